/*
 * A command-selection window that asks the component list for the available commands and, for each
 * one, builds a display-only command control and a name label on the inherited panel, keeping the
 * two in parallel lists. The four-argument constructor lays commands out in columns by ISO family
 * code. The one-argument constructor lays out the proportional set in rows of up to four, filtered
 * by emplacement and by whether the "more" button is visible. Each layout method sets the shared
 * fields nVPositionX, nVPositionY and nVLargeurColonne before FCreationCommande reads them, and
 * bVCommandeProp changes how FCreationCommande places labels and moves Y. Focus marks a control as
 * selected, and the first selected control is returned.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CFGDistributeur
{
	/// <summary>
	/// Description résumée de AScFenetreDesCommandes.
	/// </summary>
	public class AScFenetreDesCommandes : AScFenetreComposants
	{
		//Déclaration des types de commandes
		private const string kszCODE_PNEUMATIQUE		= "CMDP";
		private const string kszCODE_HYDRAULIQUE		= "CMDH";
		private const string kszCODE_ELECTRIQUE			= "CMDE";
		private const string kszCODE_MECANIQUE			= "CMDME";
		private const string kszCODE_MANUELLE			= "CMDMA";
		/// <summary>
		/// Compared with the emplacement passed to the one-argument constructor; any other value
		/// takes the right-hand ID ranges in AfficherCommandesPropDisponibles.
		/// </summary>
		private const string kszGAUCHE = "GAUCHE";
		private const string kszDROITE = "DROITE";
		//Tableau
		private const int knHauteurComposant		= 80;
		//Hauteur du texte
		private const int knHauteurtexte			= 30;
		//Debut du texte a la position Y
		private const int knDebutTexteY				= 30;
		//Position de départ
		private const int knPositionDepartX			= 10;
		private const int knPositionDepartY			= 10;
		//Nbr Ateliers
		private const int knNbrAtelier				= 6;
		//Conteneur des composants dessinés
		private ArrayList aVListeCommandesDisponible = new ArrayList();

		/// <summary>
		/// Filled by FCreationCommande in step with aVListeCommandesDisponible, so index i in both
		/// lists belongs to the same command.
		/// </summary>
		private ArrayList aVListeLabelCommandes = new ArrayList();
		//Taille de colonne
		private int nVLargeurColonne = 0;
		/// <summary>
		/// Current drawing position. The layout methods reset it, FCreationCommande reads it, and
		/// outside proportional mode FCreationCommande also moves it down.
		/// </summary>
		private int nVPositionY = 0;
		//Emplacement en X
		private int nVPositionX = 0;
		/// <summary>
		/// Set to true by AfficherCommandesPropDisponibles and not reset in this class. Once it is
		/// true, labels go under the image's bounding box and FCreationCommande no longer advances
		/// Y.
		/// </summary>
		private bool bVCommandeProp = false;

		/// <summary>
		/// Set only by the one-argument constructor; the column layout uses its own parameter
		/// instead.
		/// </summary>
		private string szVEmplacement = "";
		
		/// <summary>
		/// Constructeur avec affichage type
		/// </summary>
		public AScFenetreDesCommandes(string szIDT, string szCompatibilite, int nNbrDeTiroirs, string szEmplacement)
		{
			FInitialisationTraduction();

			AfficherCommandesDisponibles(szIDT, szCompatibilite, nNbrDeTiroirs, szEmplacement);
		}

        public AScFenetreDesCommandes(string szEmplacement)
        {
            FInitialisationTraduction();
            // Stored before the layout call, because AfficherCommandesPropDisponibles reads it to
            // choose the ID ranges.
            szVEmplacement = szEmplacement;
            AfficherCommandesPropDisponibles();
            FAfficherToucheMore();
        }

		public override void FInitialisationTraduction()
		{
			// When the language check fails, the untranslated English title is used.
			if (AScBDPolyglotte.bFVerifieLangueOK())
				Text = AScBDPolyglotte.szFTraduction("Command Selection");
			else
				Text = "Command Selection";
			
			base.FInitialisationTraduction();
		}

		public override void FResetSelectionComposants()
		{
			for (int i = 0; i < aVListeCommandesDisponible.Count; i++)
			{
				((AScComposantCommande)aVListeCommandesDisponible[i]).FResetSelection();
			}
		}

		/// <summary>
		/// Marks every focused command as selected. FActiverComposantFocus resets all selections
		/// first, so earlier selections do not remain.
		/// </summary>
		private void FSelectionnerComposantFocus()
		{
			for (int i = 0; i < aVListeCommandesDisponible.Count; i++)
			{
				if (((AScComposantCommande)aVListeCommandesDisponible[i]).Focused)
				{
					((AScComposantCommande)aVListeCommandesDisponible[i]).FSetSelectionComposant(true);
					((AScComposantCommande)aVListeCommandesDisponible[i]).bGetSetIsSelectionnee	= true;
				}
			}
		}

		/// <summary>
		/// Returns the first selected command in display order, or null when none is selected or
		/// the list is empty.
		/// </summary>
		public override object pFGetComposantsSelectionne() 
		{
			for (int i = 0; i < aVListeCommandesDisponible.Count; i++)
				if (((AScComposantCommande)aVListeCommandesDisponible[i]).bGetSetIsSelectionnee)
					return aVListeCommandesDisponible[i];

			return null;
		}

		/// <summary>
		/// Draws six columns, each (panel width − 10) / 6 wide; for example, a 610 px panel gives
		/// 100 px columns. Each pass scans the whole list for one family and restarts Y at the top.
		/// The last pass takes every code outside the five named families. Every item's emplacement
		/// is overwritten in every pass, including items that are not drawn in that pass.
		/// </summary>
		public void AfficherCommandesDisponibles(string szIDT, string szCompatibilite, int nNbrDeTiroirs, string szEmplacement)
		{
			ArrayList aVListeCommande = new ArrayList();
			ArrayList atmpListeCmd = AScListeDesComposants.aGetListeDesCommandesDisponibles(false,szIDT,szCompatibilite, nNbrDeTiroirs);
			// ArrayList.Clone is shallow, so the items are shared with the returned list and the
			// emplacement written below lands on those same objects.
			aVListeCommande  = (ArrayList)atmpListeCmd.Clone();
			int nNbr = aVListeCommande.Count;

			ArrayList aListeCmdTmpPneu		= new ArrayList();
			ArrayList aListeCmdTmpHydr		= new ArrayList();
			ArrayList aListeCmdTmpElect		= new ArrayList();
			ArrayList aListeCmdTmpMec		= new ArrayList();
			nVPositionX = knPositionDepartX;
			nVPositionY = knPositionDepartY;
			Panel cadre = pGetSetPanel;
			int nLargeurZoneDessin = cadre.Width;
			nVLargeurColonne = (nLargeurZoneDessin-knPositionDepartX) / knNbrAtelier;
			//Création et affichage des composantPneumatiques.
			for (int i = 0; i < nNbr; i++)
			{
				AScComposantPourListe pComposantTrouve = (AScComposantPourListe)aVListeCommande[i];
				pComposantTrouve.szGetSetEmplacement = szEmplacement;
				if (pComposantTrouve.szGetSetIDFamilleISO == kszCODE_PNEUMATIQUE)
				{
					FCreationCommande(pComposantTrouve);
					aListeCmdTmpPneu.Add(pComposantTrouve);
				}
			}

			// Moves to the next column: X shifts one column width to the right and Y goes back to
			// the top.
			nVPositionX +=nVLargeurColonne;
			nVPositionY = knPositionDepartY;
			//Hydraulique
			for (int i = 0; i < nNbr; i++)
			{
				AScComposantPourListe pComposantTrouve = (AScComposantPourListe)aVListeCommande[i];
				pComposantTrouve.szGetSetEmplacement = szEmplacement;
				if (pComposantTrouve.szGetSetIDFamilleISO == kszCODE_HYDRAULIQUE )
				{
					FCreationCommande(pComposantTrouve);
					aListeCmdTmpHydr.Add(pComposantTrouve);
				}
			}

			nVPositionX +=nVLargeurColonne;
			nVPositionY = knPositionDepartY;
			//Electrique
			for (int i = 0; i < nNbr; i++)
			{
				AScComposantPourListe pComposantTrouve = (AScComposantPourListe)aVListeCommande[i];
				pComposantTrouve.szGetSetEmplacement = szEmplacement;
				if (pComposantTrouve.szGetSetIDFamilleISO == kszCODE_ELECTRIQUE)
				{
					FCreationCommande(pComposantTrouve);
					aListeCmdTmpElect.Add(pComposantTrouve);
				}
			}

			nVPositionX +=nVLargeurColonne;
			nVPositionY = knPositionDepartY;
			//Mecanique
			for (int i = 0; i < nNbr; i++)
			{
				AScComposantPourListe pComposantTrouve = (AScComposantPourListe)aVListeCommande[i];
				pComposantTrouve.szGetSetEmplacement = szEmplacement;
				if (pComposantTrouve.szGetSetIDFamilleISO == kszCODE_MECANIQUE )
				{
					FCreationCommande(pComposantTrouve);
					aListeCmdTmpMec.Add(pComposantTrouve);
				}
			}
			nVPositionX +=nVLargeurColonne;
			nVPositionY = knPositionDepartY;
			//Manuelle
			for (int i = 0; i < nNbr; i++)
			{
				AScComposantPourListe pComposantTrouve = (AScComposantPourListe)aVListeCommande[i];
				pComposantTrouve.szGetSetEmplacement = szEmplacement;
				if (pComposantTrouve.szGetSetIDFamilleISO == kszCODE_MANUELLE )
				{
					FCreationCommande(pComposantTrouve);
					aListeCmdTmpMec.Add(pComposantTrouve);
				}
			}

			nVPositionX +=nVLargeurColonne;
			nVPositionY = knPositionDepartY;
			//Divers
			for (int i = 0; i < nNbr; i++)
			{
				AScComposantPourListe pComposantTrouve = (AScComposantPourListe)aVListeCommande[i];
				pComposantTrouve.szGetSetEmplacement = szEmplacement;
				// Anything not matching the five family codes, including an empty family ID, goes
				// into this final column.
				if (pComposantTrouve.szGetSetIDFamilleISO != kszCODE_PNEUMATIQUE &&
					pComposantTrouve.szGetSetIDFamilleISO != kszCODE_HYDRAULIQUE &&
					pComposantTrouve.szGetSetIDFamilleISO != kszCODE_ELECTRIQUE &&
					pComposantTrouve.szGetSetIDFamilleISO != kszCODE_MECANIQUE &&
					pComposantTrouve.szGetSetIDFamilleISO != kszCODE_MANUELLE)
				{
					FCreationCommande(pComposantTrouve);
					aListeCmdTmpMec.Add(pComposantTrouve);
				}
			}
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 453);
			this.Name = "AScFenetreDesCommandes";
		}
		#endregion

		/// <summary>
		/// Builds one display-only command control at the current position, draws it, and adds its
		/// label, recording both in the parallel lists. Returns the image bounding box with the
		/// text height added; for example, a 60×40 image gives 60×70, which the proportional layout
		/// uses as row height.
		/// </summary>
		private System.Drawing.Size FCreationCommande(AScComposantPourListe pComposantTrouve)
		{
			AScComposantCommande pComposantCommande = new AScComposantCommande(pComposantTrouve.szGetSetIDA, pComposantTrouve.szGetSetIDF, 
																			pComposantTrouve.szGetSetIDT, pComposantTrouve.szGetSetIDASymbole,
																			pComposantTrouve.szGetSetIDFSymbole, pComposantTrouve.szGetSetIDTSymbole);
			pComposantCommande.pGetSetFenetreRoot = this;
			pComposantCommande.bGetSetCreePourAffichageSeul = true;
			pComposantCommande.rGetSetEchelleDessin = 1.0f;
			pComposantCommande.szGetSetEmplacement = pComposantTrouve.szGetSetEmplacement; 
			// The image is loaded before tGetSetBBoxImage is read for the label position and for
			// the returned size.
			pComposantCommande.FChargerImageEMF(null);
			pComposantCommande.tGetSetCoordonneesDessin = new Point(nVPositionX, nVPositionY);
			Point pLabelPosition;
			// In proportional mode the label sits 10 px under the image. Otherwise it sits a fixed
			// 30 px below the control's top; for example, Y=10 gives the label Y=40.
			if (bVCommandeProp)
				pLabelPosition = new Point(pComposantCommande.tGetSetCoordonneesDessin.X, pComposantCommande.tGetSetCoordonneesDessin.Y + pComposantCommande.tGetSetBBoxImage.Height +10);
			else 
				pLabelPosition = new Point(pComposantCommande.tGetSetCoordonneesDessin.X, pComposantCommande.tGetSetCoordonneesDessin.Y + knDebutTexteY);
			pComposantCommande.FDessiner(pGetSetPanel);
			//Ajout du label correspondant au composant cree
			System.Windows.Forms.Label LabelTexte = new Label();
			LabelTexte.Text = pComposantTrouve.szGetSetNomComposant;
			LabelTexte.Parent = pGetSetPanel;
			LabelTexte.Location = pLabelPosition;
			LabelTexte.Size = new Size(nVLargeurColonne, knHauteurtexte);
			LabelTexte.ForeColor = System.Drawing.Color.Black;
			LabelTexte.Visible = true;
			aVListeCommandesDisponible.Add(pComposantCommande);
			aVListeLabelCommandes.Add(LabelTexte);
			// Only the column layout steps down 80 px per command; the proportional layout handles
			// row breaks itself.
			if (!bVCommandeProp)
                nVPositionY += knHauteurComposant;
			return new Size(pComposantCommande.tGetSetBBoxImage.Width, pComposantCommande.tGetSetBBoxImage.Height + knHauteurtexte);
		}


		public override void AfficherComposantsDisponibles() {
			AfficherCommandesPropDisponibles();
		}

		/// <summary>
		/// Lays out the proportional commands left to right, four columns of panel width / 4. Each
		/// IDT is parsed to an integer, and a non-numeric IDT stays 0 and matches no range. With
		/// GAUCHE, a visible "more" button accepts 16000000–16019999 and 16030000–16039999, and a
		/// hidden one accepts 16100000–16199999 and 16300000–16399999. Any other emplacement
		/// accepts 16000000–16029999 when the button is visible, and 16100000–16299999 when it is
		/// hidden.
		/// </summary>
		public void AfficherCommandesPropDisponibles() 
		{
			bVCommandeProp = true;

			Size sCmd			= new Size(0,0);
			int nHauteurMax = 0;

			ArrayList aVListeCommande = new ArrayList();
			ArrayList atmpListeCmd = AScListeDesComposants.aGetListeDesCommandesDisponibles(true,"","?-?-?",0);
			aVListeCommande  = (ArrayList)atmpListeCmd.Clone();
			
			int nNbr = aVListeCommande.Count;
			
			nVPositionY = knPositionDepartY;
			nVPositionX = knPositionDepartX;
			Panel cadre = pGetSetPanel;
			int nLargeurZoneDessin = cadre.Width;
			nVLargeurColonne = nLargeurZoneDessin / 4;

			for (int i = 0; i < nNbr; i++)
			{
				AScComposantPourListe pComposantTrouve = (AScComposantPourListe)aVListeCommande[i];

				int nID = 0;
				try
				{
					nID = int.Parse(pComposantTrouve.szGetSetIDT);
				}
				catch
				{}

				if (szVEmplacement == kszGAUCHE)
				{
					if (bGetSetbIsBoutonMoreVisible)
					{
						if ((nID < 16040000 && nID >= 16030000) || (nID < 16020000 && nID >= 16000000))
						{
							pComposantTrouve.szGetSetEmplacement = szVEmplacement;
							sCmd = FCreationCommande(pComposantTrouve);
							nVPositionX +=nVLargeurColonne;
						}
					}
					else
					{
						if ((nID < 16400000 && nID >= 16300000) || (nID < 16200000 && nID >= 16100000))
						{
							pComposantTrouve.szGetSetEmplacement = szVEmplacement;
							sCmd = FCreationCommande(pComposantTrouve);
							nVPositionX +=nVLargeurColonne;
						}
					}

				}
				else
				{
					if (bGetSetbIsBoutonMoreVisible)
					{
						if ((nID < 16030000 && nID >= 16020000) || (nID < 16020000 && nID >= 16000000))
						{
							pComposantTrouve.szGetSetEmplacement = szVEmplacement;
							sCmd = FCreationCommande(pComposantTrouve);
							nVPositionX +=nVLargeurColonne;
						}
					}
					else
					{
						if ((nID < 16300000 && nID >= 16200000) || (nID < 16200000 && nID >= 16100000) )
						{
							pComposantTrouve.szGetSetEmplacement = szVEmplacement;
							sCmd = FCreationCommande(pComposantTrouve);
							nVPositionX +=nVLargeurColonne;
						}
					}
				}
				// sCmd keeps its previous value when an item is skipped, so the row height tracks
				// the tallest command created since the last row break.
				if (sCmd.Height > nHauteurMax)
					nHauteurMax = sCmd.Height;

				// Example with a 400 px panel and 100 px columns: after the fourth command X=410,
				// which exceeds 400−100+10=310, so X returns to 10 and Y moves down by the tallest
				// height plus 30.
				if (nVPositionX > nLargeurZoneDessin-nVLargeurColonne+knPositionDepartX)
				{
					nVPositionX = knPositionDepartX;
					nVPositionY += nHauteurMax + knHauteurtexte;
					nHauteurMax = 0;
				}
			}
		}

		/// <summary>
		/// Resets first, so only the currently focused command ends up selected.
		/// </summary>
		public override void FActiverComposantFocus()
		{
			FResetSelectionComposants();
			FSelectionnerComposantFocus();
		}

		public override bool IsFenetreCommande()
		{
			return true;
		}

		/// <summary>
		/// Relies on both lists having the same length; both are emptied once their controls are
		/// disposed, so only the drawings of the new display are kept.
		/// </summary>
		public override void InitAffichageComposant()
		{
			for (int i = 0; i < aVListeCommandesDisponible.Count; i++)
			{
				((AScComposantCommande)aVListeCommandesDisponible[i]).Dispose();
				((Label)aVListeLabelCommandes[i]).Dispose();
			}
			aVListeCommandesDisponible.Clear();
			aVListeLabelCommandes.Clear();
		}
	}
}
