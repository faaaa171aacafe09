namespace CFGDistributeur
{
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;


	/// <summary>
	/// Valve body: holds its channels, its pressure and flow units with their conversion factors,
	/// and its port layout. It has no compatibility code.
	/// </summary>
	public class AScComposantTiroir : AscComposant
	{
		#region "Definition des variables de la classe"

		// -- Numero du tiroir
		private int				nVNumeroTiroir			= 0;

		// -- Nombre de canaux par tiroir
		private int				nVNbrDeCanaux			= 0;

		// -- Pression differentiel reference pour la valve
		private double			rVPressionDiffRef		= 0;

		// -- Pression differentiel referecence nom
		private string			szVUnitePression		= "?";

		// -- Coefficient de conversion de pression
		private double			rVConversionPression	= 1;

		// -- Unite de debit
		private string			szVUniteDebit			= "?";

		// -- Coefficient de conversion de debit
		private double			rVConversionDebit		= 1;
		
		// -- Liste des parametres des canaux
		private ArrayList		aVParametreDesCanaux	= new ArrayList();
		#endregion

	
		#region "Constructeur de la classe"

		public	AScComposantTiroir() : base()
		{
		}

		public AScComposantTiroir(string szIDA,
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
		///Accesseur du numero du tiroir
		///</summary>
		public int		nGetSetNumeroTiroir
		{
			get 
			{ 
				return nVNumeroTiroir; 
			}
			set 
			{ 
				nVNumeroTiroir = value; 
			}
		}

		#endregion

		#region "Methodes de la classe"

		/// <summary>
		/// Methode permettant de savoir si le composant est un tiroir ou commande
		/// </summary>
		/// <returns>Retourne vrai si c'est un tiroir</returns>
		public override	bool	bGetIsComposantTiroir()
		{
			return true;
		}
		
		/// <summary>
		/// Methode permettant de mettre a jour le code de compatibilite de la commande
		/// </summary>
		/// <param name="pCompoExiste">Composant donnant sont code de compatibitilite</param>
		public override void	FSetCodeCompatibilite(AScComposantPourListe pCompoExiste)
		{}
		
		/// <summary>
		/// Methode permettant de retourner le code de compatibilite propre a ce composant
		/// </summary>
		/// <returns>Retourne le code de compatibilite</returns>
		public override string	szFGetCodeCompatibilite()
		{
			return "";
		}

		/// <summary>
		/// Methode permettant de retourner le code de compatibilite du parent de ce composant
		/// </summary>
		/// <returns>Retourne le code de compatibilite du parent</returns>
		public override string	szFGetCodeCompatibiliteParent()
		{
			return "";
		}
		#region "Definition des accesseurs de la classe"
		///<summary>
		///Accesseur du nombre de canaux
		///</summary>
		public int		nGetSetNbrDeCanaux
		{
			get 
			{ 
				return nVNbrDeCanaux; 
			}
			set 
			{ 
				nVNbrDeCanaux = value; 
			}
		}

		///<summary>
		///Accesseur de l'ecart de pression par rapport a la reference
		///</summary>
		public double	rGetSetPressionDiffRef
		{
			get 
			{ 
				return rVPressionDiffRef; 
			}
			set 
			{ 
				rVPressionDiffRef = value; 
			}
		}

		///<summary>
		///Accesseur du texte de l'unite reference de pression differentiel
		///</summary>
		public string	szGetSetUnitePression
		{
			get 
			{ 
				return szVUnitePression; 
			}
			set 
			{ 
				szVUnitePression = value; 
			}
		}

		///<summary>
		///Accesseur du Coefficient de conversion pour la pression
		///</summary>
		public double	rGetSetConversionPression
		{
			get 
			{ 
				return rVConversionPression; 
			}
			set 
			{ 
				rVConversionPression = value; 
			}
		}

		///<summary>
		///Accesseur du texte de l'unite reference de debit
		///</summary>
		public string	szGetSetUniteDebit
		{
			get 
			{ 
				return szVUniteDebit; 
			}
			set 
			{ 
				szVUniteDebit = value; 
			}
		}

		///<summary>
		///Accesseur du Coefficient de conversion pour le debit
		///</summary>
		public double	rGetSetConversionDebit
		{
			get 
			{ 
				return rVConversionDebit; 
			}
			set 
			{ 
				rVConversionDebit = value; 
			}
		}
		///<summary>
		///Accesseur du tableau des parametres des canaux
		///</summary>
 		public ArrayList aGetSetParametreDesCanaux
		{
			get 
			{ 
				return aVParametreDesCanaux; 
			}
			set 
			{ 
				aVParametreDesCanaux = value; 
			}
		}
		#endregion

		/// <summary>
		/// Methode permettant d'ajouter un canal a un tiroir
		/// </summary>
		/// <param name="pCanalTiroir">Canal de tiroir</param>
		public void		FAjouterCanal(AScCanalTiroir pCanalTiroir)
		{
			// Null channels are ignored; duplicates are added as they come.
			if (pCanalTiroir != null)
			{
				aVParametreDesCanaux.Add(pCanalTiroir);
			}
		}

		/// <summary>
		/// Mise a jour d'un tiroire apres un update d'un symbole.
		/// </summary>
		public override void FMiseAJourTiroir ()
		{
			// Reloads the spool's channels from the database after a symbol update.
			AScAccesBDComposant.FMiseAJourCanauxBD(this);
		}

		/// <summary>
		/// Methode permettant d'initialiser un tiroir.
		/// </summary>
		/// <param name="pParent">Pointeur sur la fenetre mere</param>
		/// <param name="tCoordonneesTiroir">Coordonnees du tiroir dans le dessin.</param>
		/// <param name="pInfoTiroir">Description du tiroir a charger.</param>
		/// <param name="pFenetreRoot">Fenetre principale</param>
		public Point	tFInitTiroir(CFGDistributeurProxy pParent, Point tCoordonneesTiroir,
									 AScConfigurationPort pInfoTiroir, object pFenetreRoot)
		{
			// A null layout keeps the port layout already stored.
			if (pInfoTiroir != null)
			{
				pGetSetInfoPortsTiroir = pInfoTiroir;
			}

			pGetSetFenetreRoot	= pFenetreRoot;

			base.tGetSetCoordonneesDessin = tCoordonneesTiroir;

			// -- On charge l'image du tiroir
			FChargerImageEMF(pInfoTiroir);	

			//-- Redefinition du point x du tiroir (decalee de la largeur de l'image).
			tCoordonneesTiroir.X = tCoordonneesTiroir.X + (tGetSetBBoxComposant.Width - 1);

			return tCoordonneesTiroir;
		}
		
		/// <summary>
		/// Methode permettant de modifier les parametres du tiroir
		/// </summary>
		/// <param name="szIDA">Code IDA du tiroir</param>
		/// <param name="szIDF">Code IDF du tiroir</param>
		/// <param name="szIDT">Code IDT du tiroir</param>
		/// <param name="szNomTiroir">Nom du tiroir</param>
		public void		FMofifierParametresTiroir(string szIDA, string szIDF, string szIDT,
												  string szNomTiroir)
		{
			// --------- On met a jour les informations du tiroir qui doivent l'etre (Nom, composants)
			szGetSetCodeIDA		= szIDA;
			szGetSetCodeIDF		= szIDF;
			szGetSetCodeIDT		= szIDT;
			szGetSetNomSymbole	= szNomTiroir;

			//------- On charge la nouvelle image correspondant aux nouveaux composants
			bGetSetIsSelectionnee = false;
			// The old image is released before the new one is loaded for the new codes.
			FDisposeImage();
			FChargerImageEMF(null);
		}

		/// <summary>
		/// Methode permettant de désélectionner le composant
		/// </summary>
		public override void	FResetSelection()
		{
			bGetSetIsSelectionnee = false;
			FSetSelectionComposant(false);
		}

		#endregion

	}
}
