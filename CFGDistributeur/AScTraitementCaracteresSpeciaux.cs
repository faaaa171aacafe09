/*
 * Turns encoded spaces back into plain spaces in a string through one static helper.
 */
using System;

namespace CFGDistributeur
{
    public class AScTraitementCaracteresSpeciaux
    {
        public AScTraitementCaracteresSpeciaux()
        {
        }

        /// <summary>
        /// Convert string
        /// </summary>
        static public String FConvert(String szChaine)
        {
            // Only the sequence "%20" is replaced; a null argument throws NullReferenceException.
            szChaine = szChaine.Replace("%20", " ");
            return szChaine;
        }
    }
}
