using System.IO;
using System.Windows.Forms;
using CFGDistributeur;
using Xunit;

namespace Tests
{
	public class TestsChargementDistributeur
	{
		[Theory]
		[InlineData( "hydraulique.xml", 3, 4, "4" )]
		[InlineData( "pneumatique.xml", 2, 5, "5" )]
		[InlineData( "proportionnel.xml", 3, 4, "4" )]
		public void ChargementDessineTiroirsCommandesEtPortsTraduits( string szFichier, int nTiroirs, int nPorts, string szPorts )
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( szFichier ) )
			{
				Assert.Equal( nTiroirs, pHote.pDistributeur.nFGetNbrTiroirs() );
				Assert.Equal( nTiroirs, pHote.nFCompter<AScComposantTiroir>() );
				Assert.Equal( nPorts, pHote.nFCompter<TextBox>() );
				Assert.Equal( szPorts, pHote.pFControle<ComboBox>( "combobox_NbrPorts" ).Text );
				Assert.Equal( "Appliquer", pHote.pFControle<Button>( "button_Apply" ).Text );
				Assert.Equal( "Paramètres généraux", pHote.pFControle<GroupBox>( "groupBox1" ).Text );
			}
		}

		[Fact]
		public void SansReponseDeLHoteLeControleSignaleLErreurEtPrendSaDescriptionInterne()
		{
			bool bMessageFerme = false;
			Timer pTimer = AScHoteDeTest.FFenetreModale( delegate( Form pFenetre ) { bMessageFerme = true; pFenetre.Close(); } );
			using( AScHoteDeTest pHote = new AScHoteDeTest( null ) )
			{
				pTimer.Stop();
				Assert.True( bMessageFerme );
				Assert.Equal( 2, pHote.nFCompter<AScComposantTiroir>() );
				Assert.Equal( 4, pHote.nFCompter<TextBox>() );
				Assert.True( pHote.pFControle<ComboBox>( "comboBox_PositionRepos" ).Visible );
			}
		}
	}
}
