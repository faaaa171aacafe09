/*
 * Looks up the names of commands compatible with a command, identified by its integer IDT. The
 * names are read once from the Composants ODBC database, and the hard-coded table in
 * AScCompatibiliteCommandes is used by name when that read fails. getCommandesCompatiblesBD loads
 * the rows on first use through bGetListeDesCompatibiliteDesCommandes. That method splits each
 * row's comma-separated value with aFConvertirChaineEnListe and caches the result as a tCommande
 * in a static list. A static flag records whether the load worked; once it is false, later calls
 * stay on the fallback and never query the database again. All state is static and shared by every
 * caller.
 */
using System;
using System.Collections;

using System.Data;
using System.Data.Odbc;

//---------------------------------------
namespace CFGDistributeur
{
    //=========================================================================

    public class AScCompatibiliteCommandeBD
    {
        /// <summary>
        /// Cached form of one query row: its three integer columns and the compatible names split
        /// from the property value.
        /// </summary>
        private struct tCommande
        {
            public int nIDA;
            public int nIDF;
            public int nIDT;
            public System.Collections.ArrayList aCompatibilite;

            public tCommande(int nAIDA, int nAIDF, int nAIDT,
                System.Collections.ArrayList aACompatibilite)
            {
                nIDA = nAIDA;
                nIDF = nAIDF;
                nIDT = nAIDT;
                aCompatibilite = aACompatibilite;
            }
        }

        //---------------------------------------
        private const string kszConnexionBDComposant = "DSN=Composants;PWD=<password>;" +
            "Persist Security Info=false";
        /// <summary>
        /// Reader columns 0 to 3 follow this SELECT order; only rows whose property name is
        /// CommandeCompatible and whose IDFamilleISO starts with CMD are returned.
        /// </summary>
        private const string kszRequeteCompatibiliteCommande = "SELECT Composant.IDA, " +
          "Composant.IDF, Composant.IDT, ListeProprietesDUnComposant.ValeurParDefaut" +
          "\tFROM Composant INNER JOIN " +
          "ListeProprietesDUnComposant ON Composant.ID = ListeProprietesDUnComposant.idComposant " +
          "WHERE (((Composant.IDA)=1027) AND ((Composant.IDFamilleISO) Like 'CMD%') AND " +
          "((ListeProprietesDUnComposant.Nom)='CommandeCompatible'))";

        /// <summary>
        /// Starts true so that the first call tries the database; it becomes false when the load
        /// throws or reads no row, and from then on the database is not queried again.
        /// </summary>
        private static bool bVBDCorrecte = true;

        /// <summary>
        /// Filled by bGetListeDesCompatibiliteDesCommandes and kept for the life of the process; an
        /// empty list while the flag is still true triggers a load.
        /// </summary>
        private static System.Collections.ArrayList aVListeDesCompatibiliteCommandesBD =
            new System.Collections.ArrayList();

        /// <summary>
        /// One shared instance is returned by getCommandesCompatiblesBD and is cleared and refilled
        /// on each call, so a list returned earlier changes with the next call.
        /// </summary>
        private static System.Collections.ArrayList aVListeCompatibiliteCodee = new System.Collections.ArrayList();

        //---------------------------------------
        public AScCompatibiliteCommandeBD() { }
        //---------------------------------------
        public static System.Collections.ArrayList getCommandesCompatiblesBD(string szIDT,
            string szCommandName)
        {
            aVListeCompatibiliteCodee.Clear();

            // Cette ligne en cas d'absence de compatibilité
            // When nothing matches, the caller gets a list holding a single empty string, not an
            // empty list.
            aVListeCompatibiliteCodee.Add("");

            // A non-empty cache skips the query, so the database is read only until one load
            // succeeds.
            if ((aVListeDesCompatibiliteCommandesBD.Count == 0) && (bVBDCorrecte == true))
            {
                bVBDCorrecte = bGetListeDesCompatibiliteDesCommandes();
            }

            if (bVBDCorrecte == true)
            {
                for (int i = 0; i < aVListeDesCompatibiliteCommandesBD.Count; i++)
                {
                    tCommande cmd = (tCommande)aVListeDesCompatibiliteCommandesBD[i];

                    // An empty szIDT matches no row and leaves the [""] placeholder as the result;
                    // szCommandName is not used on this path.
                    if (szIDT != "")
                    {
                        if (cmd.nIDT == System.Int32.Parse(szIDT))
                        {
                            // The first cached row with a matching IDT wins, and that row's own
                            // list is returned, not the shared one.
                            return cmd.aCompatibilite;
                        }
                    }
                }
            }
            else
            {
                // Clearing drops the placeholder, but an unknown name still yields [""] because
                // getCommandesCompatibles then returns { "" }.
                string[] aszListeDesCommandesCompatibles = AScCompatibiliteCommandes.getCommandesCompatibles(szCommandName);

                aVListeCompatibiliteCodee.Clear();

                for (int ii = 0; ii < aszListeDesCommandesCompatibles.Length; ii++)
                {
                    aVListeCompatibiliteCodee.Add(aszListeDesCommandesCompatibles[ii]);
                }

                return aVListeCompatibiliteCodee;
            }

            return aVListeCompatibiliteCodee;
        }
        //---------------------------------------
        // Retourne la liste des commandes compatibles associées à chaque commande 
        // disponible du distributeur en accédant la base de donnée des composants.
        //
        // Retourne false si on est dans l'incapacité d'aller lire les données dans la 
        // base de données
        public static bool bGetListeDesCompatibiliteDesCommandes()
        {

            // Stays false unless at least one row is read, so an empty result counts as a failure
            // just as an exception does.
            bool bRetour = false;

            // Because the cache is cleared first, a load that throws partway keeps only the rows
            // read before the exception.
            aVListeDesCompatibiliteCommandesBD.Clear();

            OdbcConnection myConnection = new OdbcConnection(kszConnexionBDComposant);

            try
            {
                OdbcCommand myCommand = new OdbcCommand(kszRequeteCompatibiliteCommande);
                myCommand.Connection = myConnection;

                // Open the connection.
                myConnection.Open();
                OdbcDataReader myReader = myCommand.ExecuteReader();

                // Fetch subsequent rows from the DataReader.
                while (myReader.Read())
                {
                    int nIDA = 0;
                    int nIDF = 0;
                    int nIDT = 0;
                    string szCompatibilite = "";

                    if (myReader.IsDBNull(0) == false)
                    {
                        nIDA = myReader.GetInt32(0);
                    }
                    if (myReader.IsDBNull(1) == false)
                    {
                        nIDF = myReader.GetInt32(1);
                    }
                    if (myReader.IsDBNull(2) == false)
                    {
                        nIDT = myReader.GetInt32(2);
                    }

                    if (myReader.IsDBNull(3) == false)
                    {
                        szCompatibilite = myReader.GetString(3);
                    }

                    // A null column becomes 0 or the empty string, so a row with no value gives a
                    // list holding one empty string.
                    ArrayList aCompatibilite = aFConvertirChaineEnListe(szCompatibilite);

                    aVListeDesCompatibiliteCommandesBD.Add(new tCommande(nIDA, nIDF, nIDT, aCompatibilite));
                    bRetour = true;
                }

                myReader.Close();

                // Always call Close when done reading.
                myConnection.Close();
            }
            catch (Exception)
            {
                bRetour = false;
            }
            finally
            {
                // fermeture de la connection
                myConnection.Close();
            }

            return bRetour;
        }

        //---------------------------------------
        private static System.Collections.ArrayList aFConvertirChaineEnListe(string szCompatibilite)
        {
            ArrayList aListeCompatiblesParCommande = new ArrayList();

            int n = 0;
            string sz = "";

            // Splits at each comma and keeps empty pieces: "A,B" gives ["A","B"], "A," gives
            // ["A",""], and "" gives [""]; the last piece is added when IndexOf returns -1, and
            // the loop then stops.
            while (n != -1)
            {
                n = szCompatibilite.IndexOf(',');

                if (n == -1)
                {
                    sz = szCompatibilite;
                }
                else
                {
                    sz = szCompatibilite.Substring(0, n);
                    // on enlève l'élément dans la chaine car il ne peut pas avoir de doublons
                    szCompatibilite = szCompatibilite.Remove(0, n + 1);
                }

                aListeCompatiblesParCommande.Add(sz);
            }

            return aListeCompatiblesParCommande;

        }
    }
}
