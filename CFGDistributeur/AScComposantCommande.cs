namespace CFGDistributeur
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;


	/// <summary>
	/// Node of a binary tree of command cells around a valve body: each cell has at most one
	/// parallel child and one series child. Index 0 marks the root cell, which is never added to
	/// the flat table and never gets a series blank.
	/// </summary>
	public class AScComposantCommande : AscComposant
	{
		#region "Definition des variables de la classe"

		private const string		kszGAUCHE				= "GAUCHE";
		private const string		kszDROITE				= "DROITE";
		private const string		kszHAUT					= "HAUT";
		private const string		kszBAS					= "BAS";
		private const string		kszParallele			= "PARALLELE";
		private const string		kszSerie				= "SERIE";
		/// <summary>
		/// Wildcard code returned as the parent code when the parent is the root or the link is
		/// parallel, so compatibility is not narrowed by the parent.
		/// </summary>
		private const string		kszCompatibiliteMaximum = "?-?-?";
		/// <summary>
		/// Margin in pixels kept between a command and the left and top window edges, and between a
		/// right-side command and the right limit.
		/// </summary>
		private const int			knMargeFenetre			= 21;
		private const int			knMargeFenetreBasse		= 1;
		private const int			knPAS_DEPLACEMENT		= 1;

		private string				szVTagname1;
		private string				szVTagname2;
		private string				szVCleLienVariable;
		// Cellule mere
		private AScComposantCommande	pVCommandeMere			= null;

		// Cellules filles
		private AScComposantCommande	pVCommandeFilleParallele= null;
		/// <summary>
		/// Parallel and series children are owned by this cell: deleting it disposes both subtrees.
		/// </summary>
		private AScComposantCommande	pVCommandeFilleSerie	= null;

		// Position de la cellule dans le tableau d'une structure de donnees
		private int					nVIndex					= 0;

		// Position du parent de cette cellule
		private	int					nVIndexParent			= 0;

		// Type de liaison avec le parent (Serie, parallele)
		private string				szVLiaison				= "";

		// Coordonnee en X de la cellule par rapport a son parent (en pourcentage)
		private int					nVCoordonneeX			= 0;

		// Coordonnee en Y de la cellule par rapport a son parent (en pourcentage)
		private int					nVCoordonneeY			= 0;

		// Commentaire de l'element
		private string				szVCommentaire			= "";
		
		// Elements necessaire au calcul des valeurs
		private int					nVHauteurTiroir			= 0;
		private string				szVCompatibilite		= "";
		
		/// <summary>
		/// Limit line shown while a command is pushed against the valve body; created once and
		/// disposed when the command leaves the limit.
		/// </summary>
		private AScTraitLimiteCommande	pTraitLimiteCommande	= null;
		#endregion

		#region "Constructeur de la classe"

		/// <summary>
		/// Constructeur de base de la classe
		/// </summary>
		public AScComposantCommande() : base()
		{
		}

		/// <summary>
		/// Constructeur permettant la creation d'une cellule de commande vierge. (celle en pointillés)
		/// </summary>
		/// <param name="bIsCommandeVierge"> Indique si la cellule de commande est vierge</param>
		/// <param name="nIndexCommandeMere">Index de la cellule mere</param>
		/// <param name="szEmplacement">Emplacement de la cellule mere par rapport a celle ci</param>
		/// <param name="szTypeLiaison">type de liaison entre cette commande et sa mere</param>
		public AScComposantCommande(bool bIsCommandeVierge, int nIndexCommandeMere, string szEmplacement,
									string szTypeLiaison) : base()
		{
			bGetSetIsCommandeVierge = bIsCommandeVierge;
			nVIndexParent			= nIndexCommandeMere;
			// A blank cell gets index -1 so it never matches a real parent index during insertion
			// and never counts as the root.
			nVIndex					= -1;
			szGetSetEmplacement		= szEmplacement;
			szVLiaison				= szTypeLiaison;
		}

		public AScComposantCommande(string szIDA,
									string szIDF,
									string szIDT,
									string szIDASymbole,
									string szIDFSymbole,
									string szIDTSymbole) : base(szIDA, szIDF, szIDT, szIDASymbole,
																szIDFSymbole, szIDTSymbole)
		{
		}


		#endregion

		#region "Definition des accesseurs de la classe"
		///<summary>
		///Methode accesseur de l'index de la commande
		///</summary>
		public int nGetSetIndexCommande
		{
			get 
			{ 
				return nVIndex; 
			}
			set 
			{ 
				nVIndex = value; 
			}
		}

		///<summary>
		///Methode accesseur de l'index de la commande de parent
		///</summary>
		public int nGetSetIndexCommandeParente
		{
			get 
			{ 
				return nVIndexParent; 
			}
			set 
			{ 
				nVIndexParent = value; 
			}
		}
		
		///<summary>
		///Methode accesseur du type de liaison
		///</summary>
		public string szGetSetTypeLiaison
		{
			get 
			{ 
				return szVLiaison; 
			}
			set 
			{ 
				szVLiaison = value; 
			}
		}

		///<summary>
		///Methode accesseur de la valeur de la coordonnee X
		///</summary>
		public int nGetSetCoordonneeX
		{
			get 
			{ 
				return nVCoordonneeX; 
			}
			set 
			{ 
				nVCoordonneeX = value; 
			}
		}

		///<summary>
		///Methode accesseur de la valeur de la coordonnee Y
		///</summary>
		public int nGetSetCoordonneeY
		{
			get 
			{ 
				return nVCoordonneeY; 
			}
			set 
			{ 
				nVCoordonneeY = value; 
			}
		}

		///<summary>
		///Methode accesseur du commentaire de la cellule
		///</summary>
		public string szGetSetCommentaire
		{
			get 
			{ 
				return szVCommentaire; 
			}
			set 
			{ 
				szVCommentaire = value; 
			}
		}


		public string szGetSetTagname1
		{
			get 
			{ 
				return szVTagname1; 
			}
			set 
			{ 
				szVTagname1 = value; 
			}
		}

		public string szGetSetTagname2
		{
			get 
			{ 
				return szVTagname2; 
			}
			set 
			{ 
				szVTagname2 = value; 
			}
		}
		
		public string szGetSetCleLienVariable
		{
			get 
			{ 
				return szVCleLienVariable; 
			}
			set 
			{ 
				szVCleLienVariable = value; 
			}
		}

		public string szGetSetCompatibiliteCommande
		{
			get 
			{ 
				return szVCompatibilite; 
			}
			set 
			{ 
				szVCompatibilite = value; 
			}
		}
		#endregion

		#region "Methodes de la classe"
		/// <summary>
		/// Methode permettant de savoir si le composant est un tiroir ou commande
		/// </summary>
		/// <returns>Retourne faux si c'est une commande</returns>
		public override bool bGetIsComposantTiroir()
		{
			return false;
		}

		/// <summary>
		/// Methode accesseur de la position coordonnee du composant dans le dessin
		/// </summary>
		public override	Point		tGetSetCoordonneesDessin
		{
			get
			{				
				return base.tGetSetCoordonneesDessin;
			}
			set
			{
				base.tGetSetCoordonneesDessin = value;
			}
		}

		/// <summary>
		/// Methode permettant de mettre a jour le code de compatibilite de la commande
		/// </summary>
		/// <param name="pCompoExiste">Composant donnant sont code de compatibitilite</param>
		public override void	FSetCodeCompatibilite(AScComposantPourListe pCompoExiste)
		{
			if (pCompoExiste != null)
			{
				szGetSetIDAtelier		= pCompoExiste.szGetSetIDAtelier;
				szGetSetIDFamilleISO	= pCompoExiste.szGetSetIDFamilleISO;
				szGetSetIDComportement	= pCompoExiste.szGetSetIDComportement;
			}
			else
			{
				szGetSetIDAtelier		= "?";
				szGetSetIDFamilleISO	= "?";
				szGetSetIDComportement	= "?";
			}
			// Code is always three parts joined by '-', for example "A-B-C"; with no source
			// component every part becomes "?", giving "?-?-?".
			szVCompatibilite = szGetSetIDAtelier + "-" + szGetSetIDFamilleISO + "-" + szGetSetIDComportement;
		}
		
		/// <summary>
		/// Methode permettant de retourner le code de compatibilite propre a ce composant
		/// </summary>
		/// <returns>Retourne le code de compatibilite</returns>
		public override string		szFGetCodeCompatibilite()
		{
			return szVCompatibilite;
		}

		/// <summary>
		/// Methode permettant de retourner le code de compatibilite du parent de ce composant
		/// </summary>
		/// <returns>Retourne le code de compatibilite du parent</returns>
		public override string		szFGetCodeCompatibiliteParent()
		{
			if (pVCommandeMere != null)
			{
				// Parallel commands and children of the root are checked against the wildcard
				// code, not against the parent's own code.
				if (pVCommandeMere.nGetSetIndexCommande == 0
					|| szVLiaison == kszParallele)
					return kszCompatibiliteMaximum;
				else
					return pVCommandeMere.szFGetCodeCompatibilite();
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Methode permettant de retourner le code TIDP du parent de ce composant
		/// </summary>
		/// <returns>Retourne le code TIDP du parent</returns>
		public override string		szGetSetCodeIDTParent()
		{
			if (pVCommandeMere != null)
			{
				// Same rule as the compatibility code: no parent IDT for parallel links or
				// children of the root.
				if (pVCommandeMere.nGetSetIndexCommande == 0
					|| szVLiaison == kszParallele)
					return "";
				else
					return pVCommandeMere.szGetSetCodeIDT;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Methode permettant de désélectionner le composant ainsi que rès composants filles
		/// </summary>
		public override void	FResetSelection()
		{
			// Children are cleared first, then this cell, so the whole subtree ends up unselected.
			if (pVCommandeFilleParallele != null)
			{
				pVCommandeFilleParallele.FResetSelection();
			}

			if (pVCommandeFilleSerie != null)
			{
				pVCommandeFilleSerie.FResetSelection();
			}
			
			bGetSetIsSelectionnee = false;
			FSetSelectionComposant(false);
		}

		/// <summary>
		/// Methode permettant d'inserer une cellule dans l'arbre des cellules en fonction
		/// de la valeur du parent de la cellule a inserer
		/// </summary>
		/// <param name="pCommande">Cellule a inserer dans l'arbre</param>
		public void FInsertionCommande(AScComposantCommande pCommande)
		{
			if (pCommande != null)
			{
				// Insertion only attaches when this cell is the parent; an occupied slot leaves
				// the command unattached, with nothing returned or raised.
				if (pCommande.nGetSetIndexCommandeParente == nGetSetIndexCommande)
				{
					if (pCommande.szGetSetTypeLiaison == kszParallele)
					{
						if (pVCommandeFilleParallele == null)
						{
							pVCommandeFilleParallele = pCommande;
							return;
						}
					}
					else if (pCommande.szGetSetTypeLiaison == kszSerie)
					{
						if (pVCommandeFilleSerie == null)
						{
							pVCommandeFilleSerie = pCommande;
							return;
						}
					}
				}
				else
				{
					// Indexes are unique, so searching both subtrees attaches the command in at
					// most one place.
					if (pVCommandeFilleParallele != null)
					{
						pVCommandeFilleParallele.FInsertionCommande(pCommande);
					}
					
					if (pVCommandeFilleSerie != null)
					{
						pVCommandeFilleSerie.FInsertionCommande(pCommande);
					}
				}
			}
		}

		/// <summary>
		/// Methode permettant de proposer l'insertion d'une commande vierge sur tous les emplacement libre
		/// </summary>
		public void FInsertionCommandeVierge()
		{
			// Blank cells never receive blank children; only real commands offer free slots.
			if (!bGetSetIsCommandeVierge)
			{
				if (pVCommandeFilleParallele == null)
				{
					bool bIsCommandeVierge = true;
					pVCommandeFilleParallele = new AScComposantCommande(bIsCommandeVierge, nGetSetIndexCommande,
																		szGetSetEmplacement, kszParallele);
				}
				else
				{
					pVCommandeFilleParallele.FInsertionCommandeVierge();
				}

				if (pVCommandeFilleSerie == null)
				{
					// The root accepts no series child, only parallel ones.
					if (nGetSetIndexCommande != 0)
					{
						bool bIsCommandeVierge = true;
						pVCommandeFilleSerie = new AScComposantCommande(bIsCommandeVierge, nGetSetIndexCommande,
																		szGetSetEmplacement, kszSerie);
					}
				}
				else
				{
					pVCommandeFilleSerie.FInsertionCommandeVierge();
				}
			}
		}

		/// <summary>
		/// Methode permettant de savoir si la commande est serie autorisee sous cette commande par rapport a la 
		/// table de compatilite.
		/// </summary>
		/// <returns>Retonre vrai ou faux</returns>
		private bool	bIsCommandeFilleAutorisee()
		{
			ArrayList aTeteDeLignes = AScCompatibiliteCommandeBD.getCommandesCompatiblesBD(szGetSetCodeIDT, szVCompatibilite);

			// An empty first entry means no command is compatible; the list is assumed to hold at
			// least one entry.
			if ((string)aTeteDeLignes[0] != "")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Methode permettant de deplacer une commande a l'ecran 
		/// </summary>
		/// <param name="szSens">Sens du deplacement</param>
		public override void	FChangerPositionComposant(string szSens)
		{
			if (!bGetSetIsCommandeVierge)
			{
				if (bGetSetIsSelectionnee)
				{
					// Holds the old position; after clamping it becomes the applied offset, used
					// to move blank children by the same amount.
					Point tCoord = tGetSetCoordonneesDessin;
					Point tDifference = tGetSetCoordonneesDessin;

					switch (szSens)
					{
						case kszGAUCHE:
							tCoord.X -= knPAS_DEPLACEMENT;
							break;
						case kszDROITE:
							tCoord.X += knPAS_DEPLACEMENT;
							break;
						case kszHAUT:
							tCoord.Y -= knPAS_DEPLACEMENT;
							break;
						case kszBAS:
							tCoord.Y += knPAS_DEPLACEMENT;
							break;
						default:
							break;
					}

					// Clamping happens before the offset is computed, so blank children follow the
					// actual move, not the requested one.
					tCoord	= FVerifierLimitesCommande(tCoord);
					tGetSetCoordonneesDessin = tCoord;
					tDifference.X = tCoord.X - tDifference.X;
					tDifference.Y = tCoord.Y - tDifference.Y;

					// Real children keep their screen position, so their percentages relative to
					// this cell are recomputed; blank children are moved instead.
					FRecalculPourcentage();
					if (pVCommandeFilleParallele != null && !pVCommandeFilleParallele.bGetSetIsCommandeVierge)
					{
						pVCommandeFilleParallele.FRecalculPourcentage();
					}
					if (pVCommandeFilleSerie != null && !pVCommandeFilleSerie.bGetSetIsCommandeVierge)
					{
						pVCommandeFilleSerie.FRecalculPourcentage();
					}

					// Deplacement des cellules vierges
					if (pVCommandeFilleParallele != null)
					{
						pVCommandeFilleParallele.FChangerPositionCommandeVierge(tDifference);
					}
					if (pVCommandeFilleSerie != null)
					{
						pVCommandeFilleSerie.FChangerPositionCommandeVierge(tDifference);
					}
				}

				// Propagation aux commandes filles des modifications
				if (pVCommandeFilleParallele != null)
				{
					// Propagation runs whether or not this cell is selected, so a selected cell
					// deep in the tree is still found.
					pVCommandeFilleParallele.FChangerPositionComposant(szSens);
				}
				if (pVCommandeFilleSerie != null)
				{
					pVCommandeFilleSerie.FChangerPositionComposant(szSens);
				}
			}
		}

		/// <summary>
		/// Method used to verify the Limits of the commands
		/// </summary>
		/// <param name="tCoord"> coordonne to verify </param>
		/// <returns>Return the valid coordonne</returns>
		private Point	FVerifierLimitesCommande(Point tCoord)
		{
			// With no root window, the coordinates come back unchanged.
			CFGDistributeurProxy pFenetreCFG = (CFGDistributeurProxy)pGetSetFenetreRoot;
			if (pFenetreCFG != null)
			{
				AScComposantTiroir pTiroir	= pFenetreCFG.pGetTiroirCourant;
				// Despite the names, Droit holds the body's left edge X and Gauche its right edge
				// X; Basse is the top Y and Haute the bottom Y.
				int nPositionTiroirDroit	= pTiroir.tGetSetCoordonneesDessin.X;
				int nPositionTiroirGauche	= nPositionTiroirDroit + pTiroir.tGetSetBBoxComposant.Width;
				int nPositionTiroirBasse	= pTiroir.tGetSetCoordonneesDessin.Y;
				int nPositionTiroirHaute	= nPositionTiroirBasse + pTiroir.tGetSetBBoxComposant.Height;

				bool bTraitLimiteDroite = false;
				bool bTraitLimiteGauche = false;
				
				if (szGetSetEmplacement == kszDROITE)
				{
					if(tCoord.X > pFenetreCFG.nGetDROITELimiteDroite - tGetSetBBoxComposant.Width - knMargeFenetre)
					{
						tCoord.X = pFenetreCFG.nGetDROITELimiteDroite - tGetSetBBoxComposant.Width - knMargeFenetre;
					}

					// Verification que la commande ne touche pas de composants
					if((tCoord.Y >= nPositionTiroirBasse - tGetSetBBoxComposant.Height) &&
						(tCoord.Y < nPositionTiroirHaute))
					{
						// Verification que les commandes droites ne passent pas à gauche
						if(tCoord.X < pFenetreCFG.nGetDROITELimiteGauche)
						{
							tCoord.X = pFenetreCFG.nGetDROITELimiteGauche;
						}
					}
					else if (tCoord.X <= nPositionTiroirGauche)
					{
						tCoord.X = nPositionTiroirGauche;
						bTraitLimiteDroite = true;
					}
					
					//Affichage du trait si la commande est à la limite
					if(bTraitLimiteDroite)
					{
						// Creation du trait de limite de la commande
						if(pTraitLimiteCommande == null)
						{
							// The line is vertical at the clamped X, running from the top of the
							// drawing to its lower limit.
							Point tDebut = new Point(tCoord.X,0);
							Point tFin   = new Point(tCoord.X, pFenetreCFG.nGetLimiteBasse);

							pTraitLimiteCommande = new AScTraitLimiteCommande(tCoord, tDebut, tFin,
																		nPositionTiroirBasse,
																		nPositionTiroirHaute,
																		pGetSetFenetreAffichage);
						}
					}
					else
					{
						if (pTraitLimiteCommande != null)
						{
							pTraitLimiteCommande.Dispose();
							pTraitLimiteCommande = null;
						}
					}

				}
				else
				{
					if(tCoord.X < knMargeFenetre)
					{
						tCoord.X = knMargeFenetre;
					}

					// Verification que la commande ne touche pas de composants
					if((tCoord.Y >= nPositionTiroirBasse - tGetSetBBoxComposant.Height) &&
						(tCoord.Y < nPositionTiroirHaute))
					{
						// Verification que les commandes gauches ne passent pas à droite
						if(tCoord.X > pFenetreCFG.nGetGAUCHELimiteDroite - tGetSetBBoxComposant.Width)
						{
							tCoord.X = pFenetreCFG.nGetGAUCHELimiteDroite - tGetSetBBoxComposant.Width;
						}
					}
					else if (tCoord.X >= nPositionTiroirDroit - tGetSetBBoxComposant.Width)
					{
						tCoord.X = nPositionTiroirDroit - tGetSetBBoxComposant.Width;
						bTraitLimiteGauche = true;
					}
					// Affichage du trait si la limite est atteinte
					if(bTraitLimiteGauche)
					{
						if(pTraitLimiteCommande == null)
						{
							Point tDebut = new Point(nPositionTiroirDroit, 0);
							Point tFin   = new Point(nPositionTiroirDroit, pFenetreCFG.nGetLimiteBasse);
							
							pTraitLimiteCommande = new AScTraitLimiteCommande(tCoord, tDebut, tFin,
																			  nPositionTiroirBasse,
																			  nPositionTiroirHaute,
																			  pGetSetFenetreAffichage);
						}
					}
					else
					{
						if (pTraitLimiteCommande != null)
						{
							pTraitLimiteCommande.Dispose();
							pTraitLimiteCommande = null;
						}
					}
				}
				// Verification que la commande est bien dans la fenetre
				if (tCoord.Y < knMargeFenetre)
					tCoord.Y = knMargeFenetre;

				// Keeps the whole bounding box above the lower limit, with a 1 pixel margin.
				if (tCoord.Y > (pFenetreCFG.nGetLimiteBasse - tGetSetBBoxComposant.Height - knMargeFenetreBasse))
					tCoord.Y = pFenetreCFG.nGetLimiteBasse - tGetSetBBoxComposant.Height - knMargeFenetreBasse;
			}

			return tCoord;
		}

		/// <summary>
		/// Methode permettant de verifier la zone d'affichage et modifier les coordonnees pour mettre le composants dedans
		/// </summary>
		public void		FVerificationZoneAffichageCommande()
		{
			if (!bGetSetIsCommandeVierge)
			{
				// Any old limit line is dropped first; clamping creates a new one if the command
				// still sits at a limit.
				if(pTraitLimiteCommande != null)
				{
					pTraitLimiteCommande.Dispose();
					pTraitLimiteCommande = null;
				}

				Point tCoord = tGetSetCoordonneesDessin;
				Point tDifference = tGetSetCoordonneesDessin;
				tGetSetCoordonneesDessin = FVerifierLimitesCommande(tCoord);
				tDifference.X = tGetSetCoordonneesDessin.X - tCoord.X;
				tDifference.Y = tGetSetCoordonneesDessin.Y - tCoord.Y;

				FRecalculPourcentage();
				if (pVCommandeFilleParallele != null && !pVCommandeFilleParallele.bGetSetIsCommandeVierge)
				{
					pVCommandeFilleParallele.FRecalculPourcentage();
				}
				if (pVCommandeFilleSerie != null && !pVCommandeFilleSerie.bGetSetIsCommandeVierge)
				{
					pVCommandeFilleSerie.FRecalculPourcentage();
				}

				// Deplacement des cellules vierges
				if (pVCommandeFilleParallele != null)
				{
					pVCommandeFilleParallele.FChangerPositionCommandeVierge(tDifference);
				}
				if (pVCommandeFilleSerie != null)
				{
					pVCommandeFilleSerie.FChangerPositionCommandeVierge(tDifference);
				}
			}

			//Propagation aux commandes filles des modifications
			if (pVCommandeFilleParallele != null)
			{
				pVCommandeFilleParallele.FVerificationZoneAffichageCommande();
			}
			if (pVCommandeFilleSerie != null)
			{
				pVCommandeFilleSerie.FVerificationZoneAffichageCommande();
			}
		}

		/// <summary>
		/// Methode permettant de recalculer le pourcentage de placement des composants en fonction du parent
		/// </summary>
		public void		FRecalculPourcentage()
		{
			if (pVCommandeMere != null)
			{
				if (szGetSetEmplacement == kszGAUCHE)
				{
					// Offsets are stored in hundredths of a percent of the valve body height. For
					// example, a 50 px offset with height 400 gives 50*10000/400 = 1250. Integer
					// division truncates, and a height of 0 throws.
					nGetSetCoordonneeX = ((tGetSetCoordonneesDessin.X - pVCommandeMere.tGetSetCoordonneesDessin.X + tGetSetBBoxImage.Width) * 10000) / nVHauteurTiroir;
				}
				else
				{
					// Right-side commands are measured from the parent's right edge, left-side
					// ones from the parent's left edge plus this image width.
					nGetSetCoordonneeX = ((tGetSetCoordonneesDessin.X - (pVCommandeMere.tGetSetCoordonneesDessin.X + pVCommandeMere.tGetSetBBoxImage.Width))*10000)/nVHauteurTiroir;
				}
				nGetSetCoordonneeY = ((tGetSetCoordonneesDessin.Y - pVCommandeMere.tGetSetCoordonneesDessin.Y) * 10000) / nVHauteurTiroir;
			}
		}

		/// <summary>
		/// Methode permettant de deplacer une cellule de commande vierge
		/// </summary>
		/// <param name="tDifference">Decalage a appliquer</param>
		public void		FChangerPositionCommandeVierge(Point tDifference)
		{
			if (bGetSetIsCommandeVierge)
			{
				Point tNewCoord = tGetSetCoordonneesDessin;
				tNewCoord.X += tDifference.X;
				tNewCoord.Y += tDifference.Y;

				tGetSetCoordonneesDessin = tNewCoord;
			}
		}

		/// <summary>
		/// Methode permettant de remplir un tableau de cellules
		/// </summary>
		/// <param name="pTableau ">Tableau contenant les cellules</param>
		public void		FRemplirTableauCommande(ArrayList pTableau)
		{
			// The root and blank cells are left out; the order is parent first, then the parallel
			// subtree, then the series subtree.
			if (!bGetSetIsCommandeVierge && nGetSetIndexCommande != 0)
			{
				pTableau.Add(this);
			}
			if (pVCommandeFilleParallele != null)
			{
				pVCommandeFilleParallele.FRemplirTableauCommande(pTableau);
			}
			if (pVCommandeFilleSerie != null)
			{
				pVCommandeFilleSerie.FRemplirTableauCommande(pTableau);
			}
		}

		/// <summary>
		/// Methode permettant d'initialiser les informations d'une cellule
		/// </summary>
		/// <param name="pParent">Parent de la cellule</param>
		/// <param name="tPositionCommandeParente">Position de la commande parente</param>
		/// <param name="nHauteurTiroir">hauteur du tiroir</param>
		/// <param name="rEchelleDessin">Echelle du dessin</param>
		/// <param name="pFenetreRoot">Fenetre principale</param>
		public void FInitCommande(AScComposantCommande pParent, Point tPositionCommandeParente, int nHauteurTiroir,
								  float rEchelleDessin, object pFenetreRoot)
		{
			pVCommandeMere		= pParent;
			pGetSetFenetreRoot	= pFenetreRoot;
			rGetSetEchelleDessin= rEchelleDessin;
			nVHauteurTiroir		= nHauteurTiroir;
			Point tCoordonneesCommande = tPositionCommandeParente;

			// The root keeps the given position and its index; other cells get a fresh index from
			// the window and take the parent's index.
			if (nVIndex != 0)
			{
				if (!bGetSetIsCommandeVierge)
				{
					FChargerImageEMF(null);
					if (pFenetreRoot != null)
					{
						nGetSetIndexCommande = ((CFGDistributeurProxy)pFenetreRoot).nFGetIndexCommandeDisponible();
						nGetSetIndexCommandeParente = pParent.nGetSetIndexCommande;
					}
				}
				else
				{
					FChargerImageEMF(null);
					nGetSetIndexCommandeParente = pParent.nGetSetIndexCommande;
				}
					
				// Position is computed after the image is loaded because it depends on the image
				// bounding box.
				tCoordonneesCommande = tFCalculCoordonneesCommande();
					
				tGetSetCoordonneesDessin = tCoordonneesCommande;
			}
			else
			{
				tGetSetCoordonneesDessin = tCoordonneesCommande;
			}

			// Propagation aux commandes filles
			if (pVCommandeFilleParallele != null)
			{
				// Children are placed relative to this cell's computed position, so the parent
				// must be initialised first.
				pVCommandeFilleParallele.FInitCommande(this, tCoordonneesCommande, nVHauteurTiroir, rEchelleDessin, pFenetreRoot);
			}
			if (pVCommandeFilleSerie != null)
			{
				pVCommandeFilleSerie.FInitCommande(this, tCoordonneesCommande, nVHauteurTiroir, rEchelleDessin, pFenetreRoot);
			}
		}


		/// <summary>
		/// Methode permettant de calculer les coordonnees d'une cellule en fonction des informations du parent
		/// </summary>
		/// <returns>Retourne les coordonnees de la commande</returns>
		private Point tFCalculCoordonneesCommande()
		{
			Point tPositionCommande = new Point(0, 0);

			//-- Attribue de la position de reference
			if (pVCommandeMere != null)
			{
				// -- Recupere de la coordonnee X
				tPositionCommande = pVCommandeMere.tGetSetCoordonneesDessin;

				if (szGetSetEmplacement == kszDROITE)
				{
					// Right-side cells use the parent's right edge as their reference.
					tPositionCommande.X = tPositionCommande.X + pVCommandeMere.tGetSetBBoxImage.Width;
				}
			}

			//-- Recalcul de la position de reference en fonction de la largeur de l'image
			if(bGetSetIsCommandeVierge)
			{
				if(szGetSetEmplacement == kszDROITE)
				{
					if(szGetSetTypeLiaison == kszParallele)
					{
						// Correction du saut avec le parent
						tPositionCommande.X = tPositionCommande.X - pVCommandeMere.tGetSetBBoxImage.Width;
						if (pVCommandeMere.nGetSetIndexCommande != 0)
						{
							// Parallel blanks of a non-root parent sit one image height above the
							// parent.
							tPositionCommande.Y = tPositionCommande.Y - tGetSetBBoxImage.Height;
						}
					}
				}
				else
				{
					if(szGetSetTypeLiaison == kszParallele)
					{
						// Correction du saut avec le parent
						tPositionCommande.X = tPositionCommande.X + (pVCommandeMere.tGetSetBBoxImage.Width - tGetSetBBoxImage.Width);
						if (pVCommandeMere.nGetSetIndexCommande != 0)
						{
							tPositionCommande.Y = tPositionCommande.Y - tGetSetBBoxImage.Height;
						}
					}
					else
					{
						// Correction du saut avec le parent
						tPositionCommande.X = tPositionCommande.X - tGetSetBBoxImage.Width;
					}
				}
			}
			else
			{
				// On first creation, the default offset relative to the parent is stored as a
				// percentage once; the flag is then cleared so that later layouts reuse the stored
				// value.
				if (bGetSetCreationCommande)
				{
					Point tNewCoordoneesCommande = tPositionCommande;
					if(szGetSetEmplacement == kszDROITE)
					{
						if(szGetSetTypeLiaison == kszParallele)
						{
							// Correction du saut avec le parent
							tNewCoordoneesCommande.X = tNewCoordoneesCommande.X - pVCommandeMere.tGetSetBBoxImage.Width;
							if (pVCommandeMere.nGetSetIndexCommande != 0)
							{
								tNewCoordoneesCommande.Y = tNewCoordoneesCommande.Y - tGetSetBBoxImage.Height;
							}
						}
						nGetSetCoordonneeX = ((tNewCoordoneesCommande.X - tPositionCommande.X) * 10000) / nVHauteurTiroir;
						nGetSetCoordonneeY = ((tNewCoordoneesCommande.Y - tPositionCommande.Y) * 10000) / nVHauteurTiroir;
					}
					else
					{
						if(szGetSetTypeLiaison == kszParallele)
						{
							// Correction du saut avec le parent
							tNewCoordoneesCommande.X = tNewCoordoneesCommande.X + pVCommandeMere.tGetSetBBoxImage.Width;
							if (pVCommandeMere.nGetSetIndexCommande != 0)
							{
								tNewCoordoneesCommande.Y = tNewCoordoneesCommande.Y - tGetSetBBoxImage.Height;
							}
						}
						nGetSetCoordonneeX = ((tNewCoordoneesCommande.X - tPositionCommande.X) * 10000) / nVHauteurTiroir;
						nGetSetCoordonneeY = ((tNewCoordoneesCommande.Y - tPositionCommande.Y) * 10000) / nVHauteurTiroir;
					}
					bGetSetCreationCommande = false;
				}

				//-- Recuperation du decalage en coordonnee
				tPositionCommande.X = tPositionCommande.X + (nGetSetCoordonneeX * nVHauteurTiroir) / 10000;
				tPositionCommande.Y = tPositionCommande.Y + (nGetSetCoordonneeY * nVHauteurTiroir) / 10000;

				//-- Cacul de la position en x avec la largeur du Bitmap
				if (!(szGetSetEmplacement == kszDROITE))
				{
					// Left-side cells are anchored by their right edge, so the image width is
					// subtracted.
					tPositionCommande.X = tPositionCommande.X - tGetSetBBoxImage.Width;
				}
			}

			return tPositionCommande;
		}

		/// <summary>
		/// Methode permettant de supprimer les cellules selectionnees a l'écran
		/// </summary>
		public void		FsupprimerCommandesSelectionnees()
		{
			if (pVCommandeFilleParallele != null)
			{
				// Deleting a selected child also deletes its whole subtree; unselected children
				// are searched further down.
				if (pVCommandeFilleParallele.bGetSetIsSelectionnee)
				{
					pVCommandeFilleParallele.FsupprimerComposant();
					pVCommandeFilleParallele.Dispose();
					pVCommandeFilleParallele = null;
				}
				else
				{
					pVCommandeFilleParallele.FsupprimerCommandesSelectionnees();
				}
			}

			if (pVCommandeFilleSerie != null)
			{
				if (pVCommandeFilleSerie.bGetSetIsSelectionnee)
				{
					pVCommandeFilleSerie.FsupprimerComposant();
					pVCommandeFilleSerie.Dispose();
					pVCommandeFilleSerie = null;
				}
				else
				{
					pVCommandeFilleSerie.FsupprimerCommandesSelectionnees();
				}
			}
		}


		/// <summary>
		/// Methode permettant de supprimer les cellules filles de cette cellule
		/// </summary>
		public override void	FsupprimerComposant()
		{
		
			// The limit line is disposed but the field is not cleared.
			if (pTraitLimiteCommande != null)
			{
				pTraitLimiteCommande.Dispose();
			}
			if (pVCommandeFilleParallele != null)
			{
				pVCommandeFilleParallele.FsupprimerComposant();
				pVCommandeFilleParallele.Dispose();
				pVCommandeFilleParallele = null;
			}

			if (pVCommandeFilleSerie != null)
			{
				pVCommandeFilleSerie.FsupprimerComposant();
				pVCommandeFilleSerie.Dispose();
				pVCommandeFilleSerie = null;
			}
		}

			
		#region ******** Mouse Actions *************
		/// <summary>
		/// Metode permettant de dessiner le composants ainsi que ses composants filles
		/// </summary>
		/// <param name="pFenetreAffichage">Zone dans laquelle est affiche les composants (fenetre)</param>
		/// <returns>Retourne faux si la commande n'est pas autorisee</returns>
		public override bool FDessiner(Panel pFenetreAffichage)
		{
			bool bSuspendreCommande = false;

			// A series command is refused when any compatible-command entry for its parent is
			// empty; the caller then deletes it.
			if (szVLiaison == kszSerie)
			{
				int i;
				ArrayList aTeteDeLignes = AScCompatibiliteCommandeBD.getCommandesCompatiblesBD(szGetSetCodeIDTParent(), szFGetCodeCompatibiliteParent());
				for (i = 0; i < aTeteDeLignes.Count ; i++)
				{
					string szResultat;
					szResultat = (string)aTeteDeLignes[i];
					if (szResultat == "")
					{
						return false;
					}
				}
			}
			if (pVCommandeFilleParallele != null)
			{
				pVCommandeFilleParallele.FDessiner(pFenetreAffichage);
			}

			if (pVCommandeFilleSerie != null)
			{
				//Suspendre la commande
				bSuspendreCommande = pVCommandeFilleSerie.FDessiner(pFenetreAffichage);
				// A refused series child is deleted together with its subtree.
				if (!bSuspendreCommande)
				{
					pVCommandeFilleSerie.FsupprimerComposant();
					pVCommandeFilleSerie.Dispose();
					pVCommandeFilleSerie = null;
				}
			}

			pGetSetFenetreAffichage = pFenetreAffichage;
			bGetSetIsSelectionnee = false;
			if (pGetSetImageThumbnail != null)
			{
				Image = pGetSetImageThumbnail;	
		
				this.Parent = pGetSetFenetreAffichage;

				// One pixel larger than the thumbnail so the flat border does not clip the image.
				Size = new Size(pGetSetImageThumbnail.Width+1, pGetSetImageThumbnail.Height+1);

				FlatStyle = FlatStyle.Flat;

				BackColor = Color.Transparent;
				ForeColor = Color.Transparent;

				OnResize(EventArgs.Empty);
			}
			else
			{
				// Empecher tout dessin du composant (pas d'image possible) ; masqué aussi car sous Mono la taille nulle ne tient pas
				Size = new Size (0,0);
				FlatStyle = FlatStyle.Flat;
				Visible = false;
			}
			// Blank cells use the Popup style, which sets them apart from real commands.
			if (bGetSetIsCommandeVierge)
			{
				FlatStyle = FlatStyle.Popup;
			}

			FDeclarationEvenementClavier();
			return true;
		}

		/// <summary>
		/// Méthode permettant d'activer le drag and drop pour le composants des commandes
		/// </summary>
		/// <param name="bState">Active ou désactive</param>
		public override void	FActiverDragDrop(bool bState)
		{
			if(bState)
			{
				AllowDrop = true;
			}
			else
			{
				AllowDrop = false;
			}
		}

		/// <summary>
		/// Force la position du composant
		/// </summary>
		/// <param name="tPoint">point ou positionner le composant (valeur = -1 si positionner par calcul)</param>
		public void	FForcerPositionComposant(Point tPoint)
		{
			if (!bGetSetIsCommandeVierge)
			{
				// X = -1 means no forced position; once the selected cell has moved, -1 is passed
				// down so no child moves too.
				if (tPoint.X != -1)
				{
					if (bGetSetIsSelectionnee)
					{
						// The point arrives in screen coordinates and is converted to the display
						// panel's coordinates.
						tPoint	= pGetSetFenetreAffichage.PointToClient(tPoint);
						Point tDifference = tGetSetCoordonneesDessin;
						tPoint	= FVerifierLimitesCommande(tPoint);
						tGetSetCoordonneesDessin = tPoint;
						tDifference.X = tPoint.X - tDifference.X;
						tDifference.Y = tPoint.Y - tDifference.Y;

						FRecalculPourcentage();
						if (pVCommandeFilleParallele != null && !pVCommandeFilleParallele.bGetSetIsCommandeVierge)
						{
							pVCommandeFilleParallele.FRecalculPourcentage();
						}
						if (pVCommandeFilleSerie != null && !pVCommandeFilleSerie.bGetSetIsCommandeVierge)
						{
							pVCommandeFilleSerie.FRecalculPourcentage();
						}

						// Deplacement des cellules vierges
						if (pVCommandeFilleParallele != null)
						{
							pVCommandeFilleParallele.FChangerPositionCommandeVierge(tDifference);
						}
						if (pVCommandeFilleSerie != null)
						{
							pVCommandeFilleSerie.FChangerPositionCommandeVierge(tDifference);
						}
						tPoint.X = -1;
					}
				}
			}
			// Propagation aux commandes filles des modifications
			if (pVCommandeFilleParallele != null)
			{
				pVCommandeFilleParallele.FForcerPositionComposant(tPoint);
			}
			if (pVCommandeFilleSerie != null)
			{
				pVCommandeFilleSerie.FForcerPositionComposant(tPoint);
			}
		}
		#endregion
		#endregion
	}
}
