/*
 * Tests the distributor control's buttons, each inside an AScHoteDeTest host built from a sample
 * XML file. The host's recorded output is read back by event name through szFDerniereSortie. The
 * checks cover three buttons: Apply stays disabled until an edit sends a provisional string, then
 * sends a string without the temporary flag; Reset rebuilds from the last applied string without a
 * provisional send; Help reports the translated help file name.
 */
using System.IO;
using System.Windows.Forms;
using CFGDistributeur;
using Xunit;

namespace Tests
{
	public class TestsBoutonsDistributeur
	{
		/// <summary>
		/// bAllegee says whether the applied string should differ from the file found in the
		/// current directory: for proportionnel.xml it differs and carries CANAL elements the file
		/// lacks, for hydraulique.xml the two are identical.
		/// </summary>
		[Theory]
		[InlineData( "hydraulique.xml", false )]
		[InlineData( "proportionnel.xml", true )]
		public void ApplyEnvoieLaChaineEtLEcritDansLeCheminCourant( string szFichier, bool bAllegee )
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( szFichier ) )
			{
				Button pApply = pHote.pFControle<Button>( "button_Apply" );
				// Apply is disabled right after loading, before any edit.
				Assert.False( pApply.Enabled );

				pHote.pFControle<ComboBox>( "comboBox_Position" ).SelectedIndex = 0;
				// Changing the position combo makes the control send a provisional string flagged
				// ConstructionTemporaire, and that edit is what enables Apply.
				Assert.Contains( "ConstructionTemporaire=\"true\"", pHote.szFDerniereSortie( "APPLYProvisoire" ) );
				Assert.True( pApply.Enabled );

				pApply.PerformClick();
				string szXML = pHote.szFDerniereSortie( "APPLY" );
				// Index 0 of the position combo appears as positionInitiale="1", and the temporary
				// flag is gone from the applied string.
				Assert.Contains( "positionInitiale=\"1\"", szXML );
				Assert.DoesNotContain( "ConstructionTemporaire", szXML );
				Assert.Equal( szXML, pHote.pDistributeur.FGetSetChaineXML );

				// ValvePropXML.xml is read from the control's current directory and compared with
				// what Apply sent.
				string szFichierTest = File.ReadAllText( Path.Combine( AScAccesBDComposant.szGetSetCurrentDirectory, "ValvePropXML.xml" ) );
				Assert.Equal( bAllegee, szFichierTest != szXML );
				Assert.Equal( bAllegee, szXML.Contains( "<CANAL" ) && !szFichierTest.Contains( "<CANAL" ) );
				// Applying disables Apply again until the next edit.
				Assert.False( pApply.Enabled );
			}
		}

		[Fact]
		public void ResetRevientALaDerniereChaineAppliquee()
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( "hydraulique.xml" ) )
			{
				ComboBox pPosition = pHote.pFControle<ComboBox>( "comboBox_Position" );
				ComboBox pNbrTiroirs = pHote.pFControle<ComboBox>( "comboBox_NbrTiroirs" );
				pNbrTiroirs.SelectedIndex = 0;
				pHote.pFControle<CheckBox>( "checkBox1" ).Checked = true;
				Assert.Equal( 2, pHote.nFCompter<AScComposantTiroir>() );

				// The rebuild is not sent to the host as provisional XML.
				int nSortie = pHote.pVSortie.ToString().Length;
				pHote.pFControle<Button>( "button_Reset" ).PerformClick();
				Assert.DoesNotContain( "APPLYProvisoire", pHote.pVSortie.ToString().Substring( nSortie ) );
				Assert.Equal( "3", pNbrTiroirs.Text );
				Assert.Equal( "2", pPosition.Text );
				Assert.Equal( 3, pHote.nFCompter<AScComposantTiroir>() );
				Assert.False( pHote.pFControle<Button>( "button_Reset" ).Enabled );
			}
		}

		[Fact]
		public void AideDonneLeFichierTraduit()
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( "hydraulique.xml" ) )
			{
				pHote.pFControle<Button>( "button_Help" ).PerformClick();
				Assert.Equal( "DlgValveBuilder_Fr.htm", pHote.szFDerniereSortie( "Aide" ) );
			}
		}
	}
}
