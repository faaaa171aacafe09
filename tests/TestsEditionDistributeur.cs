/*
 * Tests editing in the distributor control. It covers combos and the proportional box sending
 * provisional strings, swapping a spool through the spool window, choosing commands through the
 * command window, moving and deleting commands, spool settings, and edited port names. The helpers
 * search panel1 for a spool by number, a placed command by IDT code, or a blank cell by link type
 * and parent index. Each modal window is driven by a handler armed with
 * AScHoteDeTest.FFenetreModale before the click that opens it; the handler fills and closes the
 * window, and the click returns only after it closes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CFGDistributeur;
using Xunit;

namespace Tests
{
	public class TestsEditionDistributeur
	{
		/// <summary>
		/// panel1 holds the drawn spools, commands and port boxes.
		/// </summary>
		static Panel pFPanel( AScHoteDeTest pHote ) { return pHote.pFControle<Panel>( "panel1" ); }

		static AScComposantTiroir pFTiroir( AScHoteDeTest pHote, int nNumero )
		{
			// Returns null when no spool has that number.
			return pHote.aFComposants<AScComposantTiroir>( pFPanel( pHote ) ).Find( p => p.nGetSetNumeroTiroir == nNumero );
		}

		static AScComposantCommande pFCommande( AScHoteDeTest pHote, string szIDT )
		{
			// Blank cells are excluded so only placed commands match; returns null when none has
			// that code.
			return pHote.aFComposants<AScComposantCommande>( pFPanel( pHote ) ).Find( p => !p.bGetSetIsCommandeVierge && p.szGetSetCodeIDT == szIDT );
		}

		static AScComposantCommande pFCelluleVierge( AScHoteDeTest pHote, string szLiaison, int nIndexParent )
		{
			// A blank cell is identified by its link type (SERIE or PARALLELE) and the index of
			// the command it hangs from.
			return pHote.aFComposants<AScComposantCommande>( pFPanel( pHote ) ).Find( p => p.bGetSetIsCommandeVierge && p.szGetSetTypeLiaison == szLiaison && p.nGetSetIndexCommandeParente == nIndexParent );
		}

		// Double-clique une cellule, relève les commandes proposées (après More si demandé) puis choisit la première ou annule.
		static string FChoisirCommande( AScHoteDeTest pHote, AScComposantCommande pCellule, bool bMore, bool bChoisir )
		{
			// Collects proposed IDT codes in panel order, each followed by ";", so three codes
			// give "a;b;c;".
			string szProposees = "";
			// Must be armed before the double-click below, because the command window opens
			// modally from that click.
			AScHoteDeTest.FFenetreModale( delegate( Form pFenetre )
			{
				AScFenetreDesCommandes pFenetreCommandes = ( AScFenetreDesCommandes )pFenetre;
				// More changes the list of proposed commands; the proportional case below shows a
				// different set after it.
				if( bMore )
				{
					( ( Button )pFenetre.Controls.Find( "button_MoreLess", true )[0] ).PerformClick();
				}
				List<AScComposantCommande> aCommandes = pHote.aFComposants<AScComposantCommande>( pFenetreCommandes.pGetSetPanel );
				foreach( AScComposantCommande pCommande in aCommandes )
				{
					szProposees += pCommande.szGetSetCodeIDT + ";";
				}
				if( bChoisir )
				{
					// A single click selects the first proposal; Apply then places it, while Quit
					// leaves the cell blank.
					AScHoteDeTest.FClic( aCommandes[0], 1 );
				}
				( ( Button )pFenetre.Controls.Find( bChoisir ? "button_Apply" : "button_Quit", true )[0] ).PerformClick();
			} );
			AScHoteDeTest.FClic( pCellule, 2 );
			return szProposees;
		}

		[Fact]
		public void CombosEtCaseProportionnelEnvoientLaChaineProvisoire()
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( "hydraulique.xml" ) )
			{
				// Ticking the proportional box sends a provisional string with both the temporary
				// flag and proportionnel="true".
				pHote.pFControle<CheckBox>( "checkBox1" ).Checked = true;
				Assert.Contains( "ConstructionTemporaire=\"true\"", pHote.szFDerniereSortie( "APPLYProvisoire" ) );
				Assert.Contains( "proportionnel=\"true\"", pHote.szFDerniereSortie( "APPLYProvisoire" ) );

				// Three ports make the current spool invalid: the string is flagged
				// ConstructionInvalide, spool 1 turns blank and Apply stays disabled.
				pHote.pFControle<ComboBox>( "combobox_NbrPorts" ).SelectedItem = "3";
				Assert.Contains( "ConstructionInvalide=\"true\" nbrDePorts=\"3\"", pHote.szFDerniereSortie( "APPLYProvisoire" ) );
				Assert.True( pFTiroir( pHote, 1 ).bGetSetIsCommandeVierge );
				Assert.False( pHote.pFControle<Button>( "button_Apply" ).Enabled );
			}
			using( AScHoteDeTest pHote = new AScHoteDeTest( "proportionnel.xml" ) )
			{
				// Rest position index 3 is sent as offPosition="3" and leaves Apply enabled.
				pHote.pFControle<ComboBox>( "comboBox_PositionRepos" ).SelectedIndex = 3;
				Assert.Contains( "offPosition=\"3\"", pHote.szFDerniereSortie( "APPLYProvisoire" ) );
				Assert.True( pHote.pFControle<Button>( "button_Apply" ).Enabled );
			}
		}

		/// <summary>
		/// Rows give the spool to choose, how many spools appear only after More, and the expected
		/// channel count (0 skips the channel checks).
		/// </summary>
		[Theory]
		[InlineData( "hydraulique.xml", "16040404", 1, 0 )]
		[InlineData( "proportionnel.xml", "16040410", 0, 2 )]
		public void DoubleCliquerUnTiroirMetEnPlaceCeluiChoisi( string szFichier, string szIDT, int nCaches, int nCanaux )
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( szFichier ) )
			{
				int nAvant = 0, nApres = 0;
				AScHoteDeTest.FFenetreModale( delegate( Form pFenetre )
				{
					// The spool window has its own panel, separate from panel1.
					Panel pPanel = ( ( AScFenetreDesTiroirs )pFenetre ).pGetSetPanel;
					nAvant = pHote.aFComposants<AScComposantTiroir>( pPanel ).Count;
					( ( Button )pFenetre.Controls.Find( "button_MoreLess", true )[0] ).PerformClick();
					List<AScComposantTiroir> aTiroirs = pHote.aFComposants<AScComposantTiroir>( pPanel );
					nApres = aTiroirs.Count;
					// The chosen spool is clicked once, then double-clicked inside the window.
					AScHoteDeTest.FClic( aTiroirs.Find( p => p.szGetSetCodeIDT == szIDT ), 1 );
					AScHoteDeTest.FClic( aTiroirs.Find( p => p.szGetSetCodeIDT == szIDT ), 2 );
				} );
				// Double-clicking spool 1 in the drawing opens the spool window handled above.
				AScHoteDeTest.FClic( pFTiroir( pHote, 1 ), 2 );

				// More shows one extra spool for hydraulique.xml and none for proportionnel.xml.
				Assert.Equal( nAvant + nCaches, nApres );
				Assert.Equal( szIDT, pFTiroir( pHote, 1 ).szGetSetCodeIDT );
				Assert.Contains( "<TIROIR position=\"1\" idA=\"", pHote.szFDerniereSortie( "APPLYProvisoire" ) );
				Assert.Contains( "idT=\"" + szIDT + "\"", pHote.szFDerniereSortie( "APPLYProvisoire" ) );
				if( nCanaux > 0 )
				{
					// Spool 16040410 brings two channel settings and a reference pressure of 350.
					Assert.Equal( nCanaux, pFTiroir( pHote, 1 ).aGetSetParametreDesCanaux.Count );
					Assert.Equal( 350.0, pFTiroir( pHote, 1 ).rGetSetPressionDiffRef );
				}
			}
		}

		[Fact]
		public void LesCommandesProposeesSuiventLaCompatibiliteEtLaCommandeChoisieEstDessinee()
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( "pneumatique.xml" ) )
			{
				// In pneumatique.xml, the parallel cell under pilot 16000021 proposes seven
				// commands in this order.
				AScComposantCommande pPilote = pFCommande( pHote, "16000021" );
				Assert.Equal( "16000021;16000022;16000024;16000023;16000027;16000028;16000025;",
					FChoisirCommande( pHote, pFCelluleVierge( pHote, "PARALLELE", pPilote.nGetSetIndexCommande ), false, false ) );
			}
			using( AScHoteDeTest pHote = new AScHoteDeTest( "hydraulique.xml" ) )
			{
				AScComposantCommande pPilote = pFCommande( pHote, "16000021" );
				// bVBDCorrecte is a private static flag; with it false the window proposes a
				// different, shorter list. It is set back to true right after, since the static
				// value would otherwise carry into later tests.
				FieldInfo pBDCorrecte = typeof( AScCompatibiliteCommandeBD ).GetField( "bVBDCorrecte", BindingFlags.NonPublic | BindingFlags.Static );
				pBDCorrecte.SetValue( null, false );
				string szTableFixe = FChoisirCommande( pHote, pFCelluleVierge( pHote, "SERIE", pPilote.nGetSetIndexCommande ), false, false );
				pBDCorrecte.SetValue( null, true );
				Assert.Equal( "16000024;16000027;16000028;", szTableFixe );

				// With the flag restored, the serial cell proposes only 16000024, which is then
				// placed.
				Assert.Equal( "16000024;", FChoisirCommande( pHote, pFCelluleVierge( pHote, "SERIE", pPilote.nGetSetIndexCommande ), false, true ) );
				pPilote = pFCommande( pHote, "16000021" );
				// The placed command is expected under the pilot, with its own blank parallel and
				// serial cells.
				AScComposantCommande pNouvelle = pHote.aFComposants<AScComposantCommande>( pFPanel( pHote ) ).Find( p => p.szGetSetCodeIDT == "16000024" && p.nGetSetIndexCommandeParente == pPilote.nGetSetIndexCommande );
				Assert.NotNull( pNouvelle );
				Assert.NotNull( pFCelluleVierge( pHote, "PARALLELE", pNouvelle.nGetSetIndexCommande ) );
				Assert.NotNull( pFCelluleVierge( pHote, "SERIE", pNouvelle.nGetSetIndexCommande ) );
			}
			using( AScHoteDeTest pHote = new AScHoteDeTest( "proportionnel.xml" ) )
			{
				AScComposantCommande pGauche = pFCommande( pHote, "16010001" );
				AScComposantCommande pCellule = pFCelluleVierge( pHote, "PARALLELE", pGauche.nGetSetIndexCommande );
				// Without More, the left command's parallel cell proposes four commands; with
				// More, two others.
				Assert.Equal( "16010001;16010022;16010023;16030001;", FChoisirCommande( pHote, pCellule, false, false ) );
				Assert.Equal( "16110001;16310001;", FChoisirCommande( pHote, pCellule, true, false ) );

				// A command selected before More goes with its drawing: nothing stays selected.
				bool bSelectionPerimee = true;
				AScHoteDeTest.FFenetreModale( delegate( Form pFenetre )
				{
					AScFenetreDesCommandes pFenetreCommandes = ( AScFenetreDesCommandes )pFenetre;
					AScHoteDeTest.FClic( pHote.aFComposants<AScComposantCommande>( pFenetreCommandes.pGetSetPanel )[0], 1 );
					( ( Button )pFenetre.Controls.Find( "button_MoreLess", true )[0] ).PerformClick();
					// After More, nothing is selected any more.
					bSelectionPerimee = pFenetreCommandes.pFGetComposantsSelectionne() != null;
					( ( Button )pFenetre.Controls.Find( "button_Quit", true )[0] ).PerformClick();
				} );
				AScHoteDeTest.FClic( pCellule, 2 );
				Assert.False( bSelectionPerimee );
				AScComposantCommande pDroite = pFCommande( pHote, "16010023" );
				// The right-side command's parallel cell ends with 16020001 where the left side
				// ends with 16030001.
				Assert.Equal( "16010001;16010022;16010023;16020001;", FChoisirCommande( pHote, pFCelluleVierge( pHote, "PARALLELE", pDroite.nGetSetIndexCommande ), false, false ) );
			}
		}

		[Fact]
		public void LesFlechesEtLeGlisserDeplacentLaCommandeSelectionnee()
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( "hydraulique.xml" ) )
			{
				AScComposantCommande pSolenoide = pFCommande( pHote, "16000024" );
				// A single click selects the solenoid, which enables the Up button.
				AScHoteDeTest.FClic( pSolenoide, 1 );
				int nY = pSolenoide.Top;
				Button pHaut = pHote.pFControle<Button>( "bouton_Haut" );
				Assert.True( pHaut.Enabled );
				AScHoteDeTest.FEvenement( pHaut, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, 1, 1, 0 ) );
				AScHoteDeTest.FEvenement( pHaut, "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, 1, 1, 0 ) );
				Assert.True( pSolenoide.Top < nY );
				// Moving up gives a negative y in the provisional string.
				Assert.Contains( "idT=\"16000024\" symbole=\"\" emplacement=\"GAUCHE\" liaison=\"PARALLELE\" x=\"0\" y=\"-", pHote.szFDerniereSortie( "APPLYProvisoire" ) );

				// pTraitLimiteCommande is a private field that is null before the forced move and
				// set after it.
				FieldInfo pTrait = typeof( AScComposantCommande ).GetField( "pTraitLimiteCommande", BindingFlags.NonPublic | BindingFlags.Instance );
				Assert.Null( pTrait.GetValue( pSolenoide ) );
				AScComposantTiroir pCourant = pFTiroir( pHote, 2 );
				// The screen point is the right edge of spool 2 at height 30 in panel1.
				pHote.pDistributeur.FForcerPositionComposant( pFPanel( pHote ).PointToScreen( new Point( pCourant.Right, 30 ) ) );
				Assert.Equal( 30, pSolenoide.Top );
				// The solenoid is placed at top 30, with its bounding box ending at the spool's
				// left edge.
				Assert.Equal( pCourant.Left, pSolenoide.Left + pSolenoide.tGetSetBBoxComposant.Width );
				Assert.NotNull( pTrait.GetValue( pSolenoide ) );
			}
		}

		[Fact]
		public void SupprimerEnleveLeTiroirOuLaCommandeSelectionne()
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( "hydraulique.xml" ) )
			{
				AScHoteDeTest.FClic( pFTiroir( pHote, 1 ), 1 );
				pHote.pFControle<Button>( "button_Remove" ).PerformClick();
				// Removing selected spool 1 leaves a blank spool and an invalid construction.
				Assert.True( pFTiroir( pHote, 1 ).bGetSetIsCommandeVierge );
				Assert.Contains( "ConstructionInvalide", pHote.szFDerniereSortie( "APPLYProvisoire" ) );

				AScComposantCommande pSolenoide = pFCommande( pHote, "16000024" );
				AScHoteDeTest.FClic( pSolenoide, 1 );
				// The Delete key removes the selected solenoid along with pilot 16000021, while
				// 16000023 stays.
				AScHoteDeTest.FEvenement( pSolenoide, "OnKeyDown", new KeyEventArgs( Keys.Delete ) );
				Assert.Null( pFCommande( pHote, "16000024" ) );
				Assert.Null( pFCommande( pHote, "16000021" ) );
				Assert.NotNull( pFCommande( pHote, "16000023" ) );
			}
		}

		[Fact]
		public void LesReglagesDuTiroirSontEcritsDansLaChaineSuivante()
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( "proportionnel.xml" ) )
			{
				string szAffiche = null;
				bool bErreurMontree = false, bResteOuverte = false;
				// The pressure before editing is kept to check that the failed OK changes nothing.
				double rPression = pFTiroir( pHote, 2 ).rGetSetPressionDiffRef, rApresErreur = 0;
				Timer pTimerMessage = null;
				AScHoteDeTest.FFenetreModale( delegate( Form pFenetre )
				{
					szAffiche = pFenetre.Controls.Find( "textBox_PressionDiffRef", true )[0].Text + ";" + pFenetre.Controls.Find( "DebitNominal0", true )[0].Text;
					// A flow that does not parse is shown, stores nothing and keeps the window open.
					pFenetre.Controls.Find( "textBox_PressionDiffRef", true )[0].Text = "9";
					pFenetre.Controls.Find( "DebitNominal0", true )[0].Text = "x";
					// Armed inside the handler to close the error message raised by OK with an
					// unparsable flow; it is stopped once the window has closed.
					pTimerMessage = AScHoteDeTest.FFenetreModale( delegate( Form pMessage ) { bErreurMontree = true; pMessage.Close(); } );
					( ( Button )pFenetre.Controls.Find( "button_OK", true )[0] ).PerformClick();
					// Visible is read right after OK to show the window stayed open.
					bResteOuverte = pFenetre.Visible;
					rApresErreur = pFTiroir( pHote, 2 ).rGetSetPressionDiffRef;

					pFenetre.Controls.Find( "textBox_PressionDiffRef", true )[0].Text = "4";
					pFenetre.Controls.Find( "DebitNominal0", true )[0].Text = "90";
					( ( CheckBox )pFenetre.Controls.Find( "checkBox_OffPosition", true )[0] ).Checked = true;
					( ( Button )pFenetre.Controls.Find( "button_OK", true )[0] ).PerformClick();
				} );
				// Selecting spool 2 and clicking button_ParamTiroir opens the settings window
				// handled above.
				AScHoteDeTest.FClic( pFTiroir( pHote, 2 ), 1 );
				pHote.pFControle<Button>( "button_ParamTiroir" ).PerformClick();
				pTimerMessage.Stop();
				Assert.Equal( "3.5;60", szAffiche );
				Assert.True( bErreurMontree );
				Assert.True( bResteOuverte );
				Assert.Equal( rPression, rApresErreur );

				// A position change sends a new provisional string carrying the saved settings:
				// the typed 4 and 90 appear as 400 and 0.0015, and the checked box as
				// offPositionIsProp="1".
				pHote.pFControle<ComboBox>( "comboBox_Position" ).SelectedIndex = 0;
				string szXML = pHote.szFDerniereSortie( "APPLYProvisoire" );
				Assert.Contains( "offPositionIsProp=\"1\"", szXML );
				Assert.Contains( "<TIROIR position=\"2\" idA=\"9731\" idF=\"10\" idT=\"16040410\" symbole=\"VDT4\" nbrDeCanaux=\"2\" pressionDiffRef=\"400\"", szXML );
				Assert.Contains( "<CANAL numTiroir=\"2\" index=\"1\" grilleHorizontale=\"1\" grilleVerticale=\"3\" type=\"P\" debitNominal=\"0.0015\"", szXML );
			}
		}

		[Fact]
		public void LeNomEditeDUnPortEstPorteParApply()
		{
			using( AScHoteDeTest pHote = new AScHoteDeTest( "hydraulique.xml" ) )
			{
				// The port box showing "B" is renamed "Z".
				foreach( Control pControle in pFPanel( pHote ).Controls )
				{
					if( pControle is TextBox && pControle.Text == "B" )
					{
						pControle.Text = "Z";
					}
				}
				// Changing the position is the edit that enables Apply.
				pHote.pFControle<ComboBox>( "comboBox_Position" ).SelectedIndex = 0;
				pHote.pFControle<Button>( "button_Apply" ).PerformClick();
				// The renamed port is the top port at position 3.
				Assert.Contains( "<PORT emplacement=\"HAUT\" position=\"3\" valeur=\"Z\" numeroConnecteur=\"1\"", pHote.szFDerniereSortie( "APPLY" ) );

				// Reset rebuilds from the applied string: the typed name stays in its box.
				pHote.pFControle<ComboBox>( "comboBox_Position" ).SelectedIndex = 1;
				pHote.pFControle<Button>( "button_Reset" ).PerformClick();
				Assert.Contains( pFPanel( pHote ).Controls.Cast<Control>(), p => p is TextBox && p.Text == "Z" );
			}
		}
	}
}
