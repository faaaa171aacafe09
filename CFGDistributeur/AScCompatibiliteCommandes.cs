//---------------------------------------

namespace CFGDistributeur
{
    //=========================================================================

    public class AScCompatibiliteCommandes
    {
        //---------------------------------------
        public AScCompatibiliteCommandes() { }
        //---------------------------------------
        public static string[] getCommandesCompatibles(string commandName)
        {
            // Every call builds fresh arrays, so a caller may change a returned array without
            // affecting later calls.
            string[] listeRetourCMDP1Ref= {  "2-CMDP-2","2-CMDP-5", "2-CMDP-6", "2-CMDP-8",
			 	    			                   "1-CMDH-2", "1-CMDH-3",
                                               "3-CMDE-1","3-CMDE-2",
                                               "8-CMDME-2","8-CMDME-3", "8-CMDME-4" , 
                                               "8-CMDMA-1", "8-CMDMA-2","8-CMDMA-3"};

            string[] listeRetourCMDP2Ref= { "2-CMDP-1", "2-CMDP-5", "2-CMDP-6", "2-CMDP-8",
	 			                           "1-CMDH-1", "1-CMDH-2", "1-CMDH-3",
                                            "3-CMDE-1", "3-CMDE-2",
                                            "8-CMDME-2","8-CMDME-3", "8-CMDME-4",
                                            "8-CMDMA-1", "8-CMDMA-2","8-CMDMA-3"};

            string[] listeRetourCMDP5Ref= {  "2-CMDP-1","2-CMDP-2",
					                    	"1-CMDH-1","1-CMDH-2","1-CMDH-4","1-CMDH-5",
                                            "3-CMDE-1","3-CMDE-2",
                                            "8-CMDME-2","8-CMDME-3", "8-CMDME-4",
                                            "8-CMDMA-1","8-CMDMA-2","8-CMDMA-3"};

            // Lists are independent of each other: the 2-CMDP-2 list holds 2-CMDP-6, but this
            // 2-CMDP-6 list does not hold 2-CMDP-2, so editing one entry does not update its
            // counterpart.
            string[] listeRetourCMDP6Ref= {  "2-CMDP-1",
					       					"1-CMDH-2",
                                            "3-CMDE-1","3-CMDE-2",
                                            "8-CMDME-2","8-CMDME-3", "8-CMDME-4",
                                            "8-CMDMA-1","8-CMDMA-2","8-CMDMA-3" };

            string[] listeRetourCMDP8Ref= {  "2-CMDP-1","2-CMDP-2","2-CMDP-5","2-CMDP-9",
	 				    			        "1-CMDH-1","1-CMDH-2","1-CMDH-4","1-CMDH-5",
                                            "3-CMDE-1","3-CMDE-2",
                                            "8-CMDME-2","8-CMDME-3", "8-CMDME-4",
                                            "8-CMDMA-1","8-CMDMA-2","8-CMDMA-3"};

            string[] listeRetourCMDE1Ref= {  "2-CMDP-1","2-CMDP-2","2-CMDP-5","2-CMDP-6", "2-CMDP-8",
					 		                "1-CMDH-1","1-CMDH-2","1-CMDH-4","1-CMDH-5",
                                            "8-CMDME-2","8-CMDME-3", "8-CMDME-4",
                                            "8-CMDMA-1","8-CMDMA-2","8-CMDMA-3"};

            string[] listeRetourCMDE2Ref= {  "2-CMDP-1","2-CMDP-2","2-CMDP-5","2-CMDP-6", "2-CMDP-8",
					     					"1-CMDH-1","1-CMDH-2","1-CMDH-4","1-CMDH-5",
                                            "8-CMDME-2","8-CMDME-3", "8-CMDME-4",
                                            "8-CMDMA-1","8-CMDMA-2","8-CMDMA-3"};

            // The 8-CMDME-5 and 8-CMDME-6 lists have the same content but are separate arrays, and
            // each one contains its own command name.
            string[] listeRetourCMDME5 = { "8-CMDME-5",  "8-CMDME-6" };

            string[] listeRetourCMDME6 = { "8-CMDME-5", "8-CMDME-6" };

            // Of all these lists, only this one contains 8-CMDMA-4.
            string[] listeRetourCMDH1Ref= {  "2-CMDP-1","2-CMDP-2",
					     					"2-CMDP-5","2-CMDP-8", "2-CMDP-9",
                                            "1-CMDH-2","1-CMDH-4","1-CMDH-5",
                                            "3-CMDE-1","3-CMDE-2",
                                            "8-CMDME-2","8-CMDME-3", "8-CMDME-4",
                                            "8-CMDMA-1","8-CMDMA-2","8-CMDMA-3", "8-CMDMA-4"};

            // Unlike the 1-CMDH-1 list, this one includes its own name, 1-CMDH-2.
            string[] listeRetourCMDH2Ref= {  "2-CMDP-1","2-CMDP-2","1-CMDH-2",
					                    	"1-CMDH-4","1-CMDH-5",
                                            "3-CMDE-1","3-CMDE-2",
                                            "8-CMDME-2","8-CMDME-3", "8-CMDME-4",
                                            "8-CMDMA-1","8-CMDMA-2", "8-CMDMA-3" };

            // Returned for any name not matched below, including null, so the caller always gets
            // at least one element, here a single empty string.
            string[] szCommandeCompatibleRef = { "" };

            // Tests use exact, case-sensitive string equality, and the first test that matches
            // returns at once.
            if (commandName == "2-CMDP-1")
            {
                return listeRetourCMDP1Ref;
            }
            if (commandName == "2-CMDP-2")
            {
                return listeRetourCMDP2Ref;
            }
            // Both the 1- and 2- forms of this name select the same list.
            if ((commandName == "1-CMDP-5") || (commandName == "2-CMDP-5"))
            {
                return listeRetourCMDP5Ref;
            }
            if (commandName == "2-CMDP-6")
            {
                return listeRetourCMDP6Ref;
            }
            // As with CMDP-5, the 1- and 2- forms of this name share one list.
            if ((commandName == "1-CMDP-8") || (commandName == "2-CMDP-8"))
            {
                return listeRetourCMDP8Ref;
            }
            if (commandName == "3-CMDE-1")
            {
                return listeRetourCMDE1Ref;
            }
            if (commandName == "3-CMDE-2")
            {
                return listeRetourCMDE2Ref;
            }
            // The two CMDME names get separate but identical arrays.
            if (commandName == "8-CMDME-5")
            {
                return listeRetourCMDME5;
            }
            if (commandName == "8-CMDME-6")
            {
                return listeRetourCMDME6;
            }
            if (commandName == "1-CMDH-1")
            {
                return listeRetourCMDH1Ref;
            }
            // The else belongs only to this last test, but every earlier branch returns, so it
            // acts as the default for all unmatched names.
            if (commandName == "1-CMDH-2")
            {
                return listeRetourCMDH2Ref;
            }
            else
            {
                return szCommandeCompatibleRef;
            }
        }
    }
}
