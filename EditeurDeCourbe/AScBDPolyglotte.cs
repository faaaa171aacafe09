using System;
using System.Data.Odbc;
using System.Collections;

//########### Fichier : AScBDPolyglotte ########################################
// 	Version		: 1.0
//	Description	: Ce fichier contient les outils de gestion de la table de tradution 
//			du programme.		
//	Date d'etat	: 25/04/2005
//		
//##############################################################################.
namespace EditeurDeCourbe
{
	/// <summary>
	/// Holds the translation table in static state shared by the whole program; the language can be
	/// set successfully only once per run.
	/// </summary>
	public  class  AScBDPolyglotte
	{
		//variable publique
		public const string kszVTexteApply="Apply";
		public const string kszVTexteReset="Reset";
		public const string kszVTexteAide="Help";
		public const string kszVTexteZoomAll="Zoom All";
		public const string kszVTexteZoom="Zoom In";
		public const string kszVTexteParametreCourbe="Curve Parameter";
		public const string kszVTexteDebitNominal="None";
		public const string kszVTexteTypeCroissance="Type de croissance";
		public const string kszVTexteCroissanceNone="Aucune contrainte";
		public const string kszVTexteDecroissance="Strictement décroissante";
		public const string kszVTexteCroissance="Strictement croissante";
		public const string kszVTexteNoParameter="No Parameter";
		
		//variable statique privée
		private static string szVLangue = "En";
		private static bool bVLangueOK = false;
		private static ArrayList aVTexteATraduire = new ArrayList();		
		private static ArrayList aVTexteTraduit = new ArrayList();
		
		//constante privée
		private const string kszConnexionBDPolyglotte = 
				"DSN=Polyglotte;Persist Security Info=false";
		private const string kszDebutRequete = "SELECT Texte.";
		private const string kszFinRequete = 
				" FROM Texte WHERE (((Texte.LangueInterne)='";
		private const string kszLangueExiste = 
				"SELECT Liste_langues.Langue FROM Liste_langues WHERE (((Liste_langues.Abbreviation)='";
		private const string kszChargementLangueBdebut = 
				"SELECT Texte.LangueInterne, Texte.";
		private const string kszChargementLangueBfin = 
				" FROM Texte WHERE (((Texte.LangueInterne) Like '%'))ORDER BY Texte.LangueInterne";
		
		/// <summary>
		/// Once a language has been accepted, later calls return true without querying the
		/// database, even if a different language is passed.
		/// </summary>
		public static bool bFSetLangue(string szLangue)
			{
				//- Vérification de la présence de la langue souhaitée --
				if (!bVLangueOK)
					{
						OdbcConnection objODBCConnection = new OdbcConnection(
															kszConnexionBDPolyglotte);
						// Single quotes are doubled so the language code stays inside the SQL
						// string literal; a null code is sent as an empty string.
						string szSQLget = kszLangueExiste + (szLangue == null ? "" : szLangue.Replace("'", "''")) + "'))";
						string szRequetteOk = "";			
						try
						{
							OdbcCommand objODBCCommande = new OdbcCommand(szSQLget);
							objODBCCommande.Connection=objODBCConnection;
							//- on ouvre la connection -
							objODBCConnection.Open();
							//- on accede a la table -
							OdbcDataReader nRequette =objODBCCommande.ExecuteReader();
							while(nRequette.Read())
							{
								if (!nRequette.IsDBNull(0))
									szRequetteOk = nRequette.GetString(0);
							}
							nRequette.Close();
							objODBCCommande.Connection.Close();
						}
						catch
						{
						}
						finally
						{
							objODBCConnection.Close();
						}
						// Any database or query error leaves szRequetteOk empty, so a failure is
						// reported as an unknown language.
						if (szRequetteOk!="")
							{
								szVLangue = szLangue;
								bVLangueOK = true;
								// The table is loaded only after szVLangue is set, because the
								// load query uses it as the column name.
								FChargementTableDeTraduction();
							}
						else
							{
								bVLangueOK = false;
							}
						return bVLangueOK;
					}
				else
					{
						return bVLangueOK;
					}
			}
		
		public static bool bFVerifieLangueOK()
			{
				return bVLangueOK;
			}

		/// <summary>
		/// The binary search assumes aVTexteATraduire is sorted to match CaseInsensitiveComparer;
		/// the load relies on the query's ORDER BY for this order.
		/// </summary>
		public static string szFTraduction(string szTexteATraduire)
			{
				//-- Recherche du texte à traduire dans la liste -- 
				int nIndex = aVTexteATraduire.BinarySearch(szTexteATraduire,
												CaseInsensitiveComparer.Default);
				if (nIndex>=0)
					return (string)aVTexteTraduit[nIndex];
				// A missing key returns the key with a leading dot, for example "Help" becomes
				// ".Help", so untranslated text shows on screen.
				return ("."+szTexteATraduire);
			}
		
		/// <summary>
		/// Loads only while the table is empty, so a second call does nothing; an error part way
		/// through empties the table and refuses the language.
		/// </summary>
		public static void FChargementTableDeTraduction()
			{
				//-- charge en memoire les données ----------------------
				if (aVTexteATraduire.Count==0)
				{ // Si la table n'a jamais été chargée
					// szVLangue is placed directly into the column list, so it has to be a column
					// name of the Texte table.
					string szChampsALire = kszChargementLangueBdebut + szVLangue +
							kszChargementLangueBfin;
					OdbcConnection objODBCConnection = new OdbcConnection(
															kszConnexionBDPolyglotte);			
					try
					{
						OdbcCommand objODBCCommande = new OdbcCommand(szChampsALire);
						objODBCCommande.Connection=objODBCConnection;
						//- on ouvre la connection -
						objODBCConnection.Open();
						//- on accede a la table textes -
						OdbcDataReader nTableTextes =objODBCCommande.ExecuteReader();
						while(nTableTextes.Read())
						{	
							string szTexteATraduireTemporaire = "";
							string szTexteTraduitTemporaire = "";
							if (!nTableTextes.IsDBNull(0))
								szTexteATraduireTemporaire = nTableTextes.GetString(0);
							if (!nTableTextes.IsDBNull(1))
								szTexteTraduitTemporaire = nTableTextes.GetString(1);
							//si on a un résultat non null
							if (szTexteATraduireTemporaire!="" &&
								szTexteTraduitTemporaire!="")
							{
								//on ajoute les deux valeurs à leur liste respective
								aVTexteATraduire.Add(szTexteATraduireTemporaire);
								aVTexteTraduit.Add(szTexteTraduitTemporaire);
							}
						}
						nTableTextes.Close();
						objODBCCommande.Connection.Close();
					}
					catch
					{
						// A failed load leaves the language refused and the table empty, so the
						// texts fall back to English and the next bFSetLangue loads again.
						aVTexteATraduire.Clear();
						aVTexteTraduit.Clear();
						bVLangueOK = false;
					}
					finally
					{
						objODBCConnection.Close();
					}
				}
			}
	}
}
