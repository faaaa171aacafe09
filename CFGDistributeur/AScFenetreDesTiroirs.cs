/*
 * A spool-selection window that draws the spools available for one port configuration,
 * proportional or not, as display-only controls placed left to right in rows on the inherited
 * panel. The row and column pitch come from the first control drawn, plus 20 px of spacing, and
 * all later spools use that pitch. Focus marks a control as selected, and the first selected
 * control is returned.
 */
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CFGDistributeur
{
	/// <summary>
	/// Description résumée de AScFenetreDesTiroirs.
	/// </summary>
	public class AScFenetreDesTiroirs : AScFenetreComposants
	{
		private const int knEspaceX					= 20;
		private const int knEspaceY					= 20;
		private const int knPositionDepartX = 10;
		private const int knPositionDepartY = 10;
		/// <summary>
		/// Passed both to the spool list query and to each control's image load.
		/// </summary>
		private AScConfigurationPort pVInfoTiroir	= null;
		private ArrayList aVListeTiroirDisponible	= new ArrayList();
		private bool bVTypeProportionnel				= false;

		//Constructeur avec affichage type
		public AScFenetreDesTiroirs(bool bTypeProportionnel, AScConfigurationPort pInfoTiroir)
		{
			FInitialisationTraduction();

			this.pVInfoTiroir = pInfoTiroir;
			this.bVTypeProportionnel = bTypeProportionnel;

			// Both fields are set just above, because this call reads them.
			AfficherComposantsDisponibles();
		}

		private void FSelectionnerComposantFocus()
		{
			for (int i = 0; i < aVListeTiroirDisponible.Count; i++)
			{
				if (((AScComposantTiroir)aVListeTiroirDisponible[i]).Focused)
				{
					((AScComposantTiroir)aVListeTiroirDisponible[i]).FSetSelectionComposant(true);
					((AScComposantTiroir)aVListeTiroirDisponible[i]).bGetSetIsSelectionnee = true;
				}
			}
		}

		public override void FInitialisationTraduction()
		{
			if (AScBDPolyglotte.bFVerifieLangueOK())
				Text = AScBDPolyglotte.szFTraduction("Spool Selection");
			else
				Text = "Spool Selection";

			base.FInitialisationTraduction();
		}

		public override void FResetSelectionComposants()
		{
			for (int i = 0; i < aVListeTiroirDisponible.Count; i++)
			{
				((AScComposantTiroir)aVListeTiroirDisponible[i]).FResetSelection();
			}
		}

		/// <summary>
		/// Returns the first selected spool, or null when none is selected.
		/// </summary>
		public override object pFGetComposantsSelectionne() 
		{
			for (int i = 0; i < aVListeTiroirDisponible.Count; i++)
				if (((AScComposantTiroir)aVListeTiroirDisponible[i]).bGetSetIsSelectionnee)
					return aVListeTiroirDisponible[i];
			return null;
		}

		public override void AfficherComposantsDisponibles() 
		{
			ArrayList aVListeTiroir = new ArrayList();
			ArrayList atmpListeTiroir;

			if (!bVTypeProportionnel)
				atmpListeTiroir = AScListeDesComposants.aGetListeDesTiroirsDisponibles(false, pVInfoTiroir);
			else 
				atmpListeTiroir = AScListeDesComposants.aGetListeDesTiroirsDisponibles(true, pVInfoTiroir);
				
			aVListeTiroir = (ArrayList)atmpListeTiroir.Clone();

			int nNbr = aVListeTiroir.Count;
			bool bFirst = true;
			int nPositionY = knPositionDepartY;
			int nPositionX = knPositionDepartX;

			int nLargeurZoneDessin = 0;
			int nLargeurTiroir = 0;
			int nHauteurTiroir = 0;

			for (int i = 0; i < nNbr; i++)
			{
				AScComposantPourListe ComposantTrouve = (AScComposantPourListe)aVListeTiroir[i];
				// With the "more" button visible, only spools flagged for default display are
				// drawn; with it hidden, every spool is drawn.
				if (ComposantTrouve.bGetSetAffichageParDefaut || !bGetSetbIsBoutonMoreVisible)
				{
					AScComposantTiroir pComposantTiroir = new AScComposantTiroir(ComposantTrouve.szGetSetIDA, ComposantTrouve.szGetSetIDF, 
																				ComposantTrouve.szGetSetIDT, ComposantTrouve.szGetSetIDASymbole, 
																				ComposantTrouve.szGetSetIDFSymbole, ComposantTrouve.szGetSetIDTSymbole);
					pComposantTiroir.pGetSetFenetreRoot = this;
					pComposantTiroir.bGetSetCreePourAffichageSeul = true;
					pComposantTiroir.rGetSetEchelleDessin = 1.0f;
					pComposantTiroir.FChargerImageEMF(pVInfoTiroir);
					// The pitch is measured only on the first drawn spool, so spools of other
					// sizes still step by that first size.
					if (bFirst)
					{
						bFirst				= false;
						Panel cadre			= pGetSetPanel;
						nLargeurZoneDessin	= cadre.Width;
						nLargeurTiroir		= pComposantTiroir.tGetSetBBoxComposant.Width+knEspaceX;
						nHauteurTiroir		= pComposantTiroir.tGetSetBBoxComposant.Height+knEspaceY;
					}
					pComposantTiroir.tGetSetCoordonneesDessin = new Point(nPositionX, nPositionY);
					pComposantTiroir.FDessiner(pGetSetPanel);

					aVListeTiroirDisponible.Add(pComposantTiroir);
					nPositionX +=nLargeurTiroir;
					// Example: a 500 px panel with a 100 px spool gives a 120 px pitch. After the
					// fourth spool X=490, which exceeds 500−120+10=390, so the next spool starts a
					// new row.
					if (nPositionX > nLargeurZoneDessin-nLargeurTiroir+knPositionDepartX)
					{
						nPositionX = knPositionDepartX;
						nPositionY += nHauteurTiroir;
					}
				}
			}
		}

		public override void FActiverComposantFocus()
		{
			FResetSelectionComposants();
			FSelectionnerComposantFocus();
		}

		public override bool IsFenetreCommande()
		{
			return false;
		}

		/// <summary>
		/// Disposes every drawn spool and empties the list, so the next layout starts with no
		/// controls.
		/// </summary>
		public override void InitAffichageComposant()
		{
			for (int i = 0; i < aVListeTiroirDisponible.Count; i++)
			{
				((AScComposantTiroir)aVListeTiroirDisponible[i]).Dispose();
			}
			aVListeTiroirDisponible.Clear();
		}
	}
}
