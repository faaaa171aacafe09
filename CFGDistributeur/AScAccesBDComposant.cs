using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Odbc;
using System.Collections;

namespace CFGDistributeur
{
    /// <summary>
    /// Description résumée de AccesBDComposant.
    /// </summary>
    public class AScAccesBDComposant
	{
		#region ATTRIBUTS ET METHODES STATIQUES
		/// <summary>
		/// Shared by every call to aFListeComposantsDisponibleBD: each call clears it and returns
		/// this same instance, so a list kept by a caller is emptied and refilled by the next load.
		/// </summary>
		private static ArrayList aVListeComposantsDisponibles = new ArrayList();
		private static Panel	 pVFenetreAffichageProgressBar = null;
		// Construction d'une barre de progression,
		// pour visualiser le déroulement de la recopie 
		// lor de la recheche des composants dans la BD
		private static ProgressBar pVBar = null;
		/// <summary>
		/// Passing null only forgets the panel; an existing bar keeps its old parent and settings.
		/// The bar is created once and reparented on later calls.
		/// </summary>
		public static void FSetFenetreAffichageProgressBar(Panel pFenetreAffichageProgressBar)
		{
			pVFenetreAffichageProgressBar = pFenetreAffichageProgressBar;
			if (pFenetreAffichageProgressBar != null)
			{
				if (pVBar == null)
				{
					pVBar = new ProgressBar();
					pVBar.Visible = false;
				}
				pVBar.Parent  = pFenetreAffichageProgressBar;
				pVBar.Minimum = 1;
				pVBar.Maximum = 100;
				pVBar.Value   = 1;
				pVBar.Step    = 1;
				pVBar.Text    = "??";
				pVBar.Size    = new Size(300, 15);	
				// With a 400 x 90 panel the bar sits at (100, 60), a quarter across and two thirds
				// down.
				pVBar.Location   = new Point(pFenetreAffichageProgressBar.Width  /4, 
											 2 * pFenetreAffichageProgressBar.Height /3);
			}
		}
		// Méthode qui rend le nombre de composants de type commande ou tiroir
		// dans la Base de Données, suivant le type concerne
		public static int nFNombreComposantsDisponibleBD (int nTypeComposant)
		{
			// Stays 0 when the type is unknown, the connection fails or the query throws; the
			// error is then shown to the user.
			int nNbrComposants = 0;
			string szRequete = "";
			// Cas de commande
			if (nTypeComposant == knCOMMANDE)
			{
				szRequete = kszRequeteNbrCommandes;
			}
			// Cas de commande proportionnel
			else if (nTypeComposant == knCOMMANDE_PROP)
			{
				szRequete = kszRequeteNbrCommandesProp;
			}
			// Cas de tiroir
			else if (nTypeComposant == knTIROIR)
			{
				szRequete = kszRequeteNbrTiroirs;
			}
			// Cas de tiroir proportionnel
			else if (nTypeComposant == knTIROIR_PROP)
			{
				szRequete = kszRequeteNbrTiroirsProp;
			}
			// Construction de la connexion à la base de donnees composant
			OdbcConnection pConnexionBD = new OdbcConnection(kszConnexionBDComposant);
			try
			{
				OdbcCommand pRequete = new OdbcCommand (szRequete);
				pRequete.Connection = pConnexionBD;
				pConnexionBD.Open();
				OdbcDataReader pLecteur = pRequete.ExecuteReader();
				while (pLecteur.Read())
				{
					if (!pLecteur.IsDBNull(0))
					{
						// The count queries group by IDFamilleISO, so one row comes back per
						// family and the rows are summed; two CMD families of 4 and 6 give 10.
						nNbrComposants = nNbrComposants + pLecteur.GetInt32(0);
					}
				}
				pLecteur.Close();
				pRequete.Connection.Close();
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message);
			}
			finally
			{
				pConnexionBD.Close();
			}
			return nNbrComposants;
		}
		// Méthode qui rend une liste des composants disponibles en base de donnees 
		// commandes ou tiroirs
		public static ArrayList aFListeComposantsDisponibleBD(int nTypeComposant)
		{
			// The bar only shows once FSetFenetreAffichageProgressBar has been given a non-null
			// panel.
			if (pVBar != null)
			{
				pVBar.Show();
				pVBar.Visible = true;
			}
			int nNbreComposants = 0;
			string szRequete = "";
			// Cas de commande 
			if (nTypeComposant == knCOMMANDE)
			{
				szRequete      = kszRequeteCommandes;
				// These are fixed estimates of the row count, not the result of
				// nFNombreComposantsDisponibleBD; PerformStep stops at Maximum, so extra rows
				// leave the bar full.
				nNbreComposants = 90;
			}
			// Cas de commande proportionnel
			else if (nTypeComposant == knCOMMANDE_PROP)
			{
				szRequete       = kszRequeteCommandesProp;
				nNbreComposants = 90;
			}
			// Cas de tiroir
			else if (nTypeComposant == knTIROIR)
			{
				szRequete		= kszRequeteTiroirs;
				nNbreComposants = 700;
			}
			else if (nTypeComposant == knTIROIR_PROP)
			{
				szRequete		= kszRequeteTiroirsProp;
				nNbreComposants = 700;
			}
			if (pVBar != null)
			{
				pVBar.Maximum = nNbreComposants;
				// Value is reset below Maximum before the reading starts, because the bar keeps
				// the position of the last load.
				pVBar.Value = 1;
			}
			// Effacement eventuel du contenu de la liste des composants disponibles
			aVListeComposantsDisponibles.Clear();
			// Construction de la connexion à la base de donnees composant
			OdbcConnection pConnexionBD = new OdbcConnection(kszConnexionBDComposant);
			try
			{
				OdbcCommand pRequete = new OdbcCommand (szRequete);
				pRequete.Connection = pConnexionBD;
				pConnexionBD.Open();
				OdbcDataReader pLecteur = pRequete.ExecuteReader();
				// Lecture du resultat de la requete
				while (pLecteur.Read())
				{
					// Avancement de la barre de progression
					if (pVBar != null)
					{
						// One step per row read, so 90 command rows fill the bar from 1 to
						// Maximum.
						pVBar.PerformStep();
					}
					AScComposantPourListe pComposant = new AScComposantPourListe();
					if (!pLecteur.IsDBNull(0))
					{
						pComposant.szGetSetIDA = (pLecteur.GetInt32(0)).ToString();
					}
					if (!pLecteur.IsDBNull(1))
					{
						pComposant.szGetSetIDF = (pLecteur.GetInt32(1)).ToString();
					}
					if (!pLecteur.IsDBNull(2))
					{
						pComposant.szGetSetIDT = (pLecteur.GetInt32(2)).ToString();
					}
					if (!pLecteur.IsDBNull(3))
					{
						pComposant.szGetSetIDAtelier = (pLecteur.GetInt32(3)).ToString();
					}
					if (!pLecteur.IsDBNull(4))
					{
						pComposant.szGetSetIDFamilleISO= pLecteur.GetString(4);
					}
					if (!pLecteur.IsDBNull(5))
					{
						pComposant.szGetSetIDComportement = (pLecteur.GetInt32(5)).ToString();
					}
					if (!pLecteur.IsDBNull(6))
					{
						pComposant.szGetSetNomComposant = pLecteur.GetString(6);
					}
					if (!pLecteur.IsDBNull(7))
					{
						pComposant.szGetSetIDASymbole = (pLecteur.GetInt32(7)).ToString();
					}
					if (!pLecteur.IsDBNull(8))
					{
						pComposant.szGetSetIDFSymbole = (pLecteur.GetInt32(8)).ToString();
					}
					if (!pLecteur.IsDBNull(9))
					{
						pComposant.szGetSetIDTSymbole = (pLecteur.GetInt32(9)).ToString();
					}
					// En cas de tiroir long seulement, on veut relever si le tiroir
					// sera ou non affichee dans la liste des tiroirs
					if (nTypeComposant == knTIROIR && !pLecteur.IsDBNull(10))
					{
						string ValeurParDefaut = pLecteur.GetString(10);
						if (ValeurParDefaut == "0")
						{
							pComposant.bGetSetAffichageParDefaut = false;
						}
						else
						{
							pComposant.bGetSetAffichageParDefaut = true;
						}
					}
					// On ne prend en compte que les commandes et pas les tiroirs
					if (nTypeComposant == knCOMMANDE || nTypeComposant == knCOMMANDE_PROP)
					{
						// Traduction du nom des commandes si necessaire
						pComposant.szGetSetNomComposant = AScBDPolyglotte.szFTraduction(pComposant.szGetSetNomComposant);
					}
					aVListeComposantsDisponibles.Add(pComposant);
				}
				pLecteur.Close();
				pRequete.Connection.Close();
			}
			catch (OdbcException Ex)
			{
				// The messages are gathered and shown; the caller still gets whatever rows were
				// read before the failure.
				String szErreurs = "";
				for (int i = 0; i < Ex.Errors.Count; i++)
				{
					szErreurs += "Message: " + Ex.Errors[i].Message + "\n" +
					"NativeError: " + Ex.Errors[i].NativeError.ToString() + "\n" +
					"Source: " + Ex.Errors[i].Source + "\n" +
					"SQL: " + Ex.Errors[i].SQLState + "\n";
				}
				MessageBox.Show(szErreurs);
			}
			finally
			{
				pConnexionBD.Close();
			}
			if (pVBar != null)
			{
				// Hidden after both success and failure, since this runs after the finally block.
				pVBar.Visible = false;
			}
			return aVListeComposantsDisponibles;
		}
		public static ArrayList aGetListeDesCommandesExistantes()
		{
			return AScAccesBDComposant.aFListeComposantsDisponibleBD (AScAccesBDComposant.knCOMMANDE);
		}
		public static ArrayList aGetListeDesCommandesPropExistantes()
		{
			return AScAccesBDComposant.aFListeComposantsDisponibleBD (AScAccesBDComposant.knCOMMANDE_PROP);
		}
		public static ArrayList aGetListeDesTiroirsExistants()
		{
			return AScAccesBDComposant.aFListeComposantsDisponibleBD (AScAccesBDComposant.knTIROIR);
		}
		public static ArrayList aGetListeDesTiroirsPropExistants()
		{
			return AScAccesBDComposant.aFListeComposantsDisponibleBD (AScAccesBDComposant.knTIROIR_PROP);
		}

		// En cas de tiroir proportionnel, ce traitement mettra à jour les canaux
		public static void FMiseAJourCanauxBD(AScComposantTiroir pTiroir)
		{
			// Construction de la requete
			string szCodeIDT = pTiroir.szGetSetCodeIDT.ToString();
			// The spool IDT goes in as an ODBC "?" parameter rather than being pasted into the
			// text.
			string szRequete = kszRequetePropCanauxProportionnelDebut
				+ "?" + kszRequetePropCanauxProportionnelFin;
			// Construction de la connexion à la base de donnees composant
			string szValeurParDefaut = "";
			OdbcConnection pConnexionBD = new OdbcConnection(kszConnexionBDComposant);
			try
			{
				OdbcCommand pRequete = new OdbcCommand (szRequete);
				// int.Parse throws on a non-numeric IDT; the catch then skips the channel update
				// and shows the error.
				pRequete.Parameters.Add("@IDT", OdbcType.Int).Value = int.Parse(szCodeIDT.Trim());
				pRequete.Connection = pConnexionBD;
				pConnexionBD.Open();
				OdbcDataReader pLecteur = pRequete.ExecuteReader();
				// Lecture du resultat de la requete
				while (pLecteur.Read())
				{
					if (!pLecteur.IsDBNull(0))
					{
						// When several rows match, the last non-null value wins; with no row, ""
						// is passed on to FInitCanauxTiroir.
						szValeurParDefaut= pLecteur.GetString(0);
					}
				}
				pLecteur.Close();
				pRequete.Connection.Close();
				// Acces au fichier XML et mise à jour des canaux
				AScTraitementsXML pTraitementsXML = new AScTraitementsXML();
				pTraitementsXML.FInitCanauxTiroir(pTiroir, szValeurParDefaut);
			}
			catch (Exception Ex)
			{
				MessageBox.Show(Ex.Message);
			}
			finally
			{
				pConnexionBD.Close();
			}
		}
		#endregion

		#region CONSTANTES
		/// <summary>
		/// Type codes accepted by the loading methods; any other value leaves the query empty and
		/// the open or execute fails inside the try.
		/// </summary>
		private const int knCOMMANDE = 0;
		private const int knTIROIR= 1;
		private const int knCOMMANDE_PROP = 2;
		private const int knTIROIR_PROP = 3;
		private const string kszConnexionBDComposant = "DSN=Composants;PWD=YOUR_PASSWORD;Persist Security Info=false";
		private const string kszRequeteCommandes = "SELECT Composant.IDA, Composant.IDF, Composant.IDT, Composant.IDAtelier, Composant.IDFamilleISO, Composant.IDComportement,Composant.CommentaireNomAnglais, Symbole.IDA, Symbole.IDF, Symbole.IDT " +
			"FROM Symbole INNER JOIN Composant ON Symbole.ID = Composant.numSymbole " +
			"WHERE (((Composant.IDA)=1027) AND ((Composant.IDFamilleISO) Like 'CMD%'))";	
		private const string kszRequeteCommandesProp = "SELECT Composant.IDA, Composant.IDF, Composant.IDT, Composant.IDAtelier, Composant.IDFamilleISO, Composant.IDComportement,Composant.CommentaireNomAnglais, Symbole.IDA, Symbole.IDF, Symbole.IDT " +
			"FROM Symbole INNER JOIN Composant ON Symbole.ID = Composant.numSymbole " +
			"WHERE (((Composant.IDA)=9731) AND ((Composant.IDFamilleISO) Like 'CMD%'))";	
		private const string kszRequeteTiroirs = "SELECT Composant.IDA, Composant.IDF, Composant.IDT, Composant.IDAtelier, Composant.IDFamilleISO, Composant.IDComportement,Composant.CommentaireNomAnglais, Symbole.IDA, Symbole.IDF, Symbole.IDT, ListeProprietesDUnComposant.ValeurParDefaut " +
			"FROM (Symbole INNER JOIN Composant ON Symbole.ID = Composant.numSymbole) LEFT JOIN ListeProprietesDUnComposant ON Composant.ID = ListeProprietesDUnComposant.idComposant " +
			" WHERE (((Composant.IDA)=1027) AND ((Composant.IDFamilleISO) Like 'VDT%') AND ((ListeProprietesDUnComposant.Nom)='DisplayByDefault'))";	
		private const string kszRequeteTiroirsProp = "SELECT Composant.IDA, Composant.IDF, Composant.IDT, Composant.IDAtelier, Composant.IDFamilleISO, Composant.IDComportement,Composant.CommentaireNomAnglais, Symbole.IDA, Symbole.IDF, Symbole.IDT, ListeProprietesDUnComposant.ValeurParDefaut " +
			"FROM (Symbole INNER JOIN Composant ON Symbole.ID = Composant.numSymbole) LEFT JOIN ListeProprietesDUnComposant ON Composant.ID = ListeProprietesDUnComposant.idComposant " +
			" WHERE (((Composant.IDA)=9731) AND ((Composant.IDFamilleISO) Like 'VDT%') AND ((ListeProprietesDUnComposant.Nom)='DisplayByDefault'))";	
		private const string kszRequeteNbrCommandes = "SELECT Count(Composant.IDFamilleISO) AS CountOfIDFamilleISO " +
			"FROM Composant " +
			"GROUP BY Composant.IDFamilleISO, Composant.IDA " +
			"HAVING (((Composant.IDFamilleISO) Like 'CMD%') AND ((Composant.IDA)=1027))";
		/// <summary>
		/// This count uses 'CMD-HP%' while kszRequeteCommandesProp lists 'CMD%', so the two can
		/// disagree.
		/// </summary>
		private const string kszRequeteNbrCommandesProp = "SELECT Count(Composant.IDFamilleISO) AS CountOfIDFamilleISO " +
			"FROM Composant " +
			"GROUP BY Composant.IDFamilleISO, Composant.IDA " +
			"HAVING (((Composant.IDFamilleISO) Like 'CMD-HP%') AND ((Composant.IDA)=9731))";
		private const string kszRequeteNbrTiroirs = "SELECT Count(Composant.IDFamilleISO) AS CountOfIDFamilleISO " +
			"FROM Composant " +
			"GROUP BY Composant.IDFamilleISO, Composant.IDA " +
			"HAVING (((Composant.IDFamilleISO) Like 'VDT%') AND ((Composant.IDA)=1027))";	
		private const string kszRequeteNbrTiroirsProp = "SELECT Count(Composant.IDFamilleISO) AS CountOfIDFamilleISO " +
			"FROM Composant " +
			"GROUP BY Composant.IDFamilleISO, Composant.IDA " +
			"HAVING (((Composant.IDFamilleISO) Like 'VDT%') AND ((Composant.IDA)=9731))";	
		private const string kszRequetePropCanauxProportionnelDebut = "SELECT ListeProprietesDUnComposant.ValeurParDefaut"
																	+ "	FROM Composant INNER JOIN ListeProprietesDUnComposant ON Composant.ID = ListeProprietesDUnComposant.idComposant"
																	+ "	WHERE (((Composant.IDA)=9731) AND ((Composant.IDF)=10) AND ((Composant.IDT)=";
		private const string kszRequetePropCanauxProportionnelFin	= ") AND ((ListeProprietesDUnComposant.Nom)='Nominal Flows Spec'))";
		#endregion

		#region PROPRIETES
		public static string szGetSetCurrentDirectory
		{
			set {szVCurrentDirectory = value;}
			get {return szVCurrentDirectory;}
		}
		private static string szVCurrentDirectory = "";

		public static CFGDistributeurProxy pGetSetRootApplication
		{
			set {pVApplication = value;}
			get {return pVApplication;}
		}
		private static CFGDistributeurProxy pVApplication = null;

		public static string szGetSetUnitePression
		{
			set {szVUnitePression = value;}
			get {return szVUnitePression;}
		}
		/// <summary>
		/// Unit text and conversion factor are shared by the whole plugin; 1.0 leaves values as
		/// stored in the database.
		/// </summary>
		private static string szVUnitePression = "No defined";

		public static double rGetSetConversionPression
		{
			set {rVConversionPression = value;}
			get {return rVConversionPression;}
		}
		private static double rVConversionPression = 1.0;

		public static string szGetSetUniteDebit
		{
			set {szVUniteDebit = value;}
			get {return szVUniteDebit;}
		}
		private static string szVUniteDebit = "No defined";

		public static double rGetSetConversionDebit
		{
			set {rVConversionDebit = value;}
			get {return rVConversionDebit;}
		}
		private static double rVConversionDebit = 1.0;

		#endregion
	}
}
