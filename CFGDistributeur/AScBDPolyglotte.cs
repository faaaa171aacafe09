using System;
using System.Data.Odbc;
using System.Collections;

namespace CFGDistributeur
{
    /// <summary>
    /// Description résumée de AScBDPolyglotte.
    /// </summary>
    public class AScBDPolyglotte
	{
		#region CONSTANTES UTILES POUR LA TRADUCTION
		// Traduction des textes du plugin
		// Textes des boutons de la fenêtre de paramétrage des composants
		public const string kszVTexteApply			= "Apply";
		public const string kszVTexteReset			= "Reset";
		public const string kszVTexteAide			= "Help";
		public const string kszVTexteMore			= "More";
		public const string kszVTexteLess			= "Less";
		public const string kszVTexteEffacer		= "Delete";
		public const string kszVTexteFenetreAffichage	= "Symbol and Display Information";
		public const string kszVTexteFenetreCombo		= "Global Settings";
		public const string kszVTextePort		= "Number of ports";
		public const string kszVTextePosition	= "Number of positions";
		public const string kszVTextePositionInit	= "Initial Position";
		public const string kszVTexteProportionnel	= "Proportional";
		public const string kszVTexteSelectionCommandes		= "Command Selection";
		public const string kszVTexteSelectionTiroir		= "Spool Selection";
		public const string kszVTexteOK		= "OK";
		public const string kszVTexteCancel	= "Cancel";
		public const string kszVTextePressionDiffRef	= "PressionDiffRef";
		public const string kszVTexteDebitNominaux	=  "DebitNominaux";
		public const string kszVSpoolSettings =  "SpoolSettings";
		public const string kszVTextePositionRepos =  "PositionDeRepos";
		#endregion
		private static string szVLangue = "En";
		private static bool bVLangueOK = false;
		private static ArrayList aVTexteATraduire = new ArrayList();
		private static ArrayList aVTexteTraduit = new ArrayList();

		#region CONSTANTES
		private const string kszConnexionBDPolyglotte = "DSN=Polyglotte;Persist Security Info=false";
		private const string kszDebutRequete = "SELECT Texte.";
		private const string kszFinRequete = " FROM Texte WHERE (((Texte.LangueInterne)='";
		private const string kszLangueExiste = "SELECT Liste_langues.Langue FROM Liste_langues WHERE (((Liste_langues.Abbreviation)=";
		private const string kszChargementLangueBdebut = "SELECT Texte.LangueInterne, Texte.";
		private const string kszChargementLangueBfin = " FROM Texte WHERE (((Texte.LangueInterne) Like '%'))ORDER BY Texte.LangueInterne";
		#endregion

		#region METHODES STATIQUES
		/// <summary>
		/// Only the first successful call counts: once a language is accepted, later calls return
		/// true without changing it.
		/// </summary>
		public static bool bFSetLangue(string szLangue)
		{
			if (!bVLangueOK)
			{
				// Construction de la connexion
				OdbcConnection pConnexionBD = new OdbcConnection(kszConnexionBDPolyglotte);
				// Construction de la requete
				string szRequete = kszLangueExiste + "?))";
				// Attribuete la valeur a cette variable à la langue en cours depuis le résultat de la requête
				string szLangueTrouvee = "";
				try
				{
					OdbcCommand pRequete = new OdbcCommand (szRequete);
					// ODBC binds by position, so the name "@Abbreviation" is ignored and only the
					// single "?" matters.
					pRequete.Parameters.AddWithValue("@Abbreviation", szLangue);
					pRequete.Connection = pConnexionBD;
					pConnexionBD.Open();
					OdbcDataReader pLecteur = pRequete.ExecuteReader();
					// Lecture du resultat de la requete
					while (pLecteur.Read())
					{
						if (!pLecteur.IsDBNull(0))
						{
							szLangueTrouvee = pLecteur.GetString(0);
						}
					}
					pLecteur.Close();
					pRequete.Connection.Close();
				}
				catch
				{
				}
				finally
				{
					pConnexionBD.Close();
				}
				// La langue existe vraiment : ouvrir les bases et mettre à jour la table de conversion
				if (szLangueTrouvee != "")
				{
					szVLangue = szLangue;
					bVLangueOK = true;
					FChargementTableDeTraduction();
					return bVLangueOK;
				}else
				{
					bVLangueOK = false;
					return bVLangueOK;
				}
			}else
			{
				return bVLangueOK;
			}
		}
		
		public static bool bFVerifieLangueOK()
		{
			return bVLangueOK;
		}

		public static string szFTraduction(string szTexteATraduire)
		{
			// BinarySearch assumes aVTexteATraduire is sorted case-insensitively. It is filled in
			// the ORDER BY LangueInterne order of the database, so a different collation there can
			// make existing keys unfindable. aVTexteTraduit must stay index-aligned with it.
			int nIndex = aVTexteATraduire.BinarySearch(szTexteATraduire, CaseInsensitiveComparer.Default);
			if (nIndex >= 0)
			{
				return (string)aVTexteTraduit [nIndex];
			}
			else
			{
				// The "*" prefix marks text that had no translation, so it shows on screen.
				return "*"+szTexteATraduire;
			}
		}

		public static void FChargementTableDeTraduction()
		{
			// Loaded once only; changing szVLangue afterwards does not reload the table.
			if (aVTexteATraduire.Count == 0)
			{
				// Construction de la connexion
				OdbcConnection pConnexionBD = new OdbcConnection(kszConnexionBDPolyglotte);
				// Construction de la requete
				string szRequete = kszChargementLangueBdebut + szVLangue + kszChargementLangueBfin;
				try
				{
					OdbcCommand pRequete = new OdbcCommand (szRequete);
					pRequete.Connection = pConnexionBD;
					pConnexionBD.Open();
					OdbcDataReader pLecteur = pRequete.ExecuteReader();
					// Lecture du resultat de la requete
					while (pLecteur.Read())
					{
						string szTexteAnglais = "";
						string szTexteLangue = "";
						if (!pLecteur.IsDBNull(0))
						{
							szTexteAnglais =  pLecteur.GetString(0);
						}
						if (!pLecteur.IsDBNull(1))
						{
							szTexteLangue = pLecteur.GetString(1);
						}
						// Rows missing either text are dropped so the two lists stay the same
						// length.
						if (szTexteAnglais != "" && szTexteLangue != "")
						{
							aVTexteATraduire.Add(szTexteAnglais);
							aVTexteTraduit.Add(szTexteLangue);
						}
					}
					pLecteur.Close();
					pRequete.Connection.Close();
				}
				catch 
				{
					// A failed load leaves the language refused and the table empty, so the texts
					// fall back to English and the next bFSetLangue loads again.
					aVTexteATraduire.Clear();
					aVTexteTraduit.Clear();
					bVLangueOK = false;
				}
				finally
				{
					pConnexionBD.Close();
				}
			}
		}
		#endregion
	}
}
