/*
 * Serves lists of drawer and command components, with proportional variants, from four static
 * caches. Each cache is filled from AScAccesBDComposant the first time it is found empty.
 * pFVerifieSiComposantExiste looks up one component by its IDF and IDT. The two aGet methods
 * filter a cache, by ISO family or by compatibility keys and the available drawer count. All state
 * is static and shared: aListe is a scratch reference, and the single aVListeTrouvee instance is
 * cleared and refilled by each aGet call, so a list returned earlier changes when either aGet
 * method runs again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CFGDistributeur
{
    public class AScListeDesComposants
    {
        /// <summary>
        /// Caches hold shallow clones of the lists read from the database: the elements are shared,
        /// but each cache is a separate list object. An empty cache counts as not loaded, so if the
        /// database returns no rows it is queried again on every call.
        /// </summary>
        static ArrayList aVListeCommandesDisponibles = new ArrayList();
        static ArrayList aVListeTiroirsDisponibles = new ArrayList();
        static ArrayList aVListeCommandesDisponiblesProp = new ArrayList();
        static ArrayList aVListeTiroirsDisponiblesProp = new ArrayList();

        static ArrayList aListe = null;
        /// <summary>
        /// Result list returned by both aGet methods. It is the same object every time, so a caller
        /// that keeps it sees it cleared and refilled by the next call.
        /// </summary>
        static ArrayList aVListeTrouvee = new ArrayList();

        /// <summary>
        /// Values accepted by nTypeComposant in pFVerifieSiComposantExiste.
        /// </summary>
        const int knCOMMANDE = 0;
        const int knTIROIR = 1;
        const int knCOMMANDE_PROP = 2;
        const int knTIROIR_PROP = 3;

        /// <summary>
        /// Loads the chosen cache if it is empty, then returns the first component whose IDF and
        /// IDT both equal the arguments by ordinal string equality. Returns null when none match.
        /// </summary>
        public static AScComposantPourListe pFVerifieSiComposantExiste(int nTypeComposant, String szIDA, String szIDF, String szIDT)
        {
            if (nTypeComposant == knCOMMANDE)
            {
                if (aVListeCommandesDisponibles.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesCommandesExistantes();
                    aVListeCommandesDisponibles = (ArrayList)aListe.Clone();
                }
                aListe = aVListeCommandesDisponibles;
            }
            else  if (nTypeComposant == knCOMMANDE_PROP)
            {
                if (aVListeCommandesDisponiblesProp.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesCommandesPropExistantes();
                    aVListeCommandesDisponiblesProp = (ArrayList)aListe.Clone();
                }
                aListe = aVListeCommandesDisponiblesProp;
            }
            else if (nTypeComposant == knTIROIR)
            {
                if (aVListeTiroirsDisponibles.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesTiroirsExistants();
                    aVListeTiroirsDisponibles = (ArrayList)aListe.Clone();
                }
                aListe = aVListeTiroirsDisponibles;
            }
            else if (nTypeComposant == knTIROIR_PROP)
            {
                if (aVListeTiroirsDisponiblesProp.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesTiroirsPropExistants();
                    aVListeTiroirsDisponiblesProp = (ArrayList)aListe.Clone();
                }
                aListe = aVListeTiroirsDisponiblesProp;
            }

            int nNbComposants = aListe.Count;
            for (int i = 0; i < nNbComposants; i++)
            {
                // Every cached element must be an AScComposantPourListe, or this cast throws
                // InvalidCastException.
                AScComposantPourListe composantCourant = (AScComposantPourListe)aListe[i];
                if (composantCourant.szGetSetIDF == szIDF && composantCourant.szGetSetIDT == szIDT)
                {
                    return composantCourant;
                }
            }

            return null;
        }

        /// <summary>
        /// Selects drawers from the standard or proportional cache whose ISO family equals the one
        /// carried by pInfoTiroir, keeping cache order.
        /// </summary>
        public static ArrayList aGetListeDesTiroirsDisponibles(Boolean bTypeProportionnel, AScConfigurationPort pInfoTiroir)
        {
            aVListeTrouvee.Clear();
            int nNbComposants = 0;
            String szIDFamille = pInfoTiroir.szGetSetIdFamilleISO;
           
            
            if (bTypeProportionnel == false)
            {
                if (aVListeTiroirsDisponibles.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesTiroirsExistants();
                    aVListeTiroirsDisponibles = (ArrayList)aListe.Clone();
                }
                nNbComposants = aVListeTiroirsDisponibles.Count;
            }
            else
            {
                if (aVListeTiroirsDisponiblesProp.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesTiroirsPropExistants();
                    aVListeTiroirsDisponiblesProp = (ArrayList)aListe.Clone();
                }
                nNbComposants = aVListeTiroirsDisponiblesProp.Count;
            }

            for (int i = 0; i < nNbComposants; i++)
            {
                if (bTypeProportionnel == false)
                {
                    AScComposantPourListe composantCourant = (AScComposantPourListe)aVListeTiroirsDisponibles[i];
                    if (composantCourant.szGetSetIDFamilleISO == szIDFamille)
                    {
                        aVListeTrouvee.Add(composantCourant);
                    }

                }
                else
                {
                    AScComposantPourListe composantCourant = (AScComposantPourListe)aVListeTiroirsDisponiblesProp[i];
                    if (composantCourant.szGetSetIDFamilleISO == szIDFamille)
                    {
                        aVListeTrouvee.Add(composantCourant);
                    }
                }
            }

            return aVListeTrouvee;
        }

        /// <summary>
        /// Returns commands of the requested kind, optionally restricted by a compatibility key. It
        /// then drops CMDMA- commands that need more drawers than nNbrDeTiroirs.
        /// </summary>
        public static ArrayList aGetListeDesCommandesDisponibles(Boolean bTypeProportionnel, String szIDT, String szCompatibilite, int nNbrDeTiroirs)
        {
            aVListeTrouvee.Clear();
            int nNbComposants = 0;

            if (bTypeProportionnel == false)
            {
                if (aVListeCommandesDisponibles.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesCommandesExistantes();
                    aVListeCommandesDisponibles = (ArrayList)aListe.Clone();
                }
                nNbComposants = aVListeCommandesDisponibles.Count;
            }
            else
            {
                if (aVListeCommandesDisponiblesProp.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesCommandesPropExistantes();
                    aVListeCommandesDisponiblesProp = (ArrayList)aListe.Clone();
                }
                nNbComposants = aVListeCommandesDisponiblesProp.Count;
            }


            // The key "?-?-?" means no restriction: every cached command of the requested kind is
            // copied into the result.
            if (szCompatibilite == "?-?-?")
            {
                for (int i = 0; i < nNbComposants; i++)
                {
                    if (bTypeProportionnel == false)
                    {
                        aVListeTrouvee.Add(aVListeCommandesDisponibles[i]);
                    }
                    else
                    {
                        aVListeTrouvee.Add(aVListeCommandesDisponiblesProp[i]);
                    }
                }
            }
            else
            {
                // The compatible entries are matched against "atelier-famille-comportement" keys
                // built from the cache of the requested kind, loaded above.
                ArrayList aVListeCompatible = AScCompatibiliteCommandeBD.getCommandesCompatiblesBD(szIDT, szCompatibilite);

                if (aVListeCommandesDisponibles.Count == 0)
                {
                    aListe = AScAccesBDComposant.aGetListeDesCommandesExistantes();
                    aVListeCommandesDisponibles = (ArrayList)aListe.Clone();
                }
                ArrayList aVListeCommandes = aVListeCommandesDisponibles;
                if (bTypeProportionnel == true)
                {
                    aVListeCommandes = aVListeCommandesDisponiblesProp;
                }

                // Result order follows the compatibility list, not the cache. A command is added
                // once for each compatibility entry equal to its key, so repeated entries give
                // repeated results.
                for (int j = 0; j < aVListeCompatible.Count; j++)
                {
                    String szCompatible = (String)aVListeCompatible[j];
                    String szCompatibiliteCommande = "";

                    for (int i = 0; i < aVListeCommandes.Count; i++)
                    {
                        AScComposantPourListe composantCourant = (AScComposantPourListe)aVListeCommandes[i];

                        // Example: atelier "A1", family "F2" and behaviour "C3" give the key
                        // "A1-F2-C3".
                        szCompatibiliteCommande = composantCourant.szGetSetIDAtelier + "-" +
                                                  composantCourant.szGetSetIDFamilleISO + "-" +
                                                  composantCourant.szGetSetIDComportement;

                        if (szCompatible == szCompatibiliteCommande)
                        {
                            aVListeTrouvee.Add(composantCourant);
                        }
                    }
                }
            }

            // Families of the form "CMDMA-n" carry a drawer count n after the six-character
            // prefix. For example, "CMDMA-4" with nNbrDeTiroirs 3 is removed, while with 4 it
            // stays. Int32.Parse throws FormatException if the suffix is not a number.
            for (int i = 0; i < aVListeTrouvee.Count; i++)
            {
                String szCompatibiliteCommande = ((AScComposantPourListe)aVListeTrouvee[i]).szGetSetIDFamilleISO;
                Boolean bIsCompatible = szCompatibiliteCommande.StartsWith("CMDMA-");
                if (bIsCompatible == true)
                {
                    String szFormule = szCompatibiliteCommande.Remove(0,6);
                    int nFormule = Int32.Parse(szFormule);
                    if (nFormule > nNbrDeTiroirs)
                    {
                        aVListeTrouvee.RemoveAt(i);
                        // Stepping back re-examines index i, which now holds the element that
                        // followed the removed one; without this step that element would be
                        // skipped.
                        i--;
                    }
                }
            }
            return aVListeTrouvee;
        }
    }
}
