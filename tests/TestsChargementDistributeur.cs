/*
 * Tests how the distributor control loads: with each sample file, the counts of spools and port
 * boxes and the translated labels; with no file, the error message and the fallback internal
 * description; and with the components database moved away, one message for each failing database
 * call. Modal windows are handled by timers from AScHoteDeTest.FFenetreModale, armed before the
 * call that opens them and stopped afterwards.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CFGDistributeur;
using Xunit;

namespace Tests
{
	public class TestsChargementDistributeur
	{
		/// <summary>
		/// Each row gives the file, the expected spool count, the expected number of TextBox port
		/// boxes and the text of the port-count combo.
		/// </summary>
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
				// The TextBox count is taken as the number of ports, so each TextBox found is
				// expected to be a port box.
				Assert.Equal( nPorts, pHote.nFCompter<TextBox>() );
				Assert.Equal( szPorts, pHote.pFControle<ComboBox>( "combobox_NbrPorts" ).Text );
				// The expected labels are the French texts of the buttons and group box.
				Assert.Equal( "Appliquer", pHote.pFControle<Button>( "button_Apply" ).Text );
				Assert.Equal( "Paramètres généraux", pHote.pFControle<GroupBox>( "groupBox1" ).Text );
			}
		}

		[Fact]
		public void SansReponseDeLHoteLeControleSignaleLErreurEtPrendSaDescriptionInterne()
		{
			bool bMessageFerme = false;
			// With a null file the host never supplies the XML string, so the control shows an
			// error message; this handler closes it and records that it appeared.
			Timer pTimer = AScHoteDeTest.FFenetreModale( delegate( Form pFenetre ) { bMessageFerme = true; pFenetre.Close(); } );
			using( AScHoteDeTest pHote = new AScHoteDeTest( null ) )
			{
				// Stopped once construction returns, so the timer does not close windows opened
				// later.
				pTimer.Stop();
				Assert.True( bMessageFerme );
				// The internal description has 2 spools, 3 port boxes, a non-blank spool coded
				// 16030502 and a hidden rest-position combo.
				Assert.Equal( 2, pHote.nFCompter<AScComposantTiroir>() );
				Assert.Equal( 3, pHote.nFCompter<TextBox>() );
				Assert.Contains( pHote.aFComposants<AScComposantTiroir>( pHote.pFControle<Panel>( "panel1" ) ), p => p.szGetSetCodeIDT == "16030502" && !p.bGetSetIsCommandeVierge );
				Assert.False( pHote.pFControle<ComboBox>( "comboBox_PositionRepos" ).Visible );
			}
		}

		[Fact]
		public void UneBaseDesComposantsInjoignableEstSignalee()
		{
			// La base du DSN Composants, écrite par creer_bases.sh à côté de odbc.ini, est mise de côté.
			string szBase = Path.Combine( Path.GetDirectoryName( Environment.GetEnvironmentVariable( "ODBCINI" ) ), "composants.db" );
			int nMessages = 0;
			Timer pListe = null, pCanaux = null;
			// The database file is moved aside rather than deleted, so the finally block can
			// restore it even if a call throws.
			File.Move( szBase, szBase + ".test" );
			try
			{
				// One timer is armed before each database call, so each failure's message is
				// counted and closed.
				pListe = AScHoteDeTest.FFenetreModale( delegate( Form pMessage ) { nMessages++; pMessage.Close(); } );
				AScAccesBDComposant.aGetListeDesTiroirsPropExistants();
				pCanaux = AScHoteDeTest.FFenetreModale( delegate( Form pMessage ) { nMessages++; pMessage.Close(); } );
				AScAccesBDComposant.FMiseAJourCanauxBD( new AScComposantTiroir( "9731", "10", "16020101", "", "", "" ) );
			}
			finally
			{
				// File.Move throws if the destination exists, so any file now at that path is
				// removed first; File.Delete does nothing when there is none.
				File.Delete( szBase );
				File.Move( szBase + ".test", szBase );
				pListe.Stop();
				pCanaux.Stop();
			}
			// One message for the spool list call and one for the channel update.
			Assert.Equal( 2, nMessages );
		}
	}
}
