/*
 * Reads the port layout file into three static lists, one per library type, and answers lookups on
 * them by index, by ISO family ID or by spool name. FInitListeConfigTiroir must run first; until
 * then the lists are empty, and the count and search lookups return 0 or null. The whole file is
 * read into one string and parsed three times with a forward XML reader. Each pass keeps only the
 * spools under a DISTRIBUTEUR element whose type matches the requested library. The lookups take
 * upper-case library keys, not the mixed-case type names used while parsing.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Windows.Forms;

namespace CFGDistributeur
{
	public class AScListeConfigurationPorts
	{
		private const string kszLIB				= "LIB";
		private const string kszName			= "Name";
		private const string kszTitre			= "ConfigPortTiroir";
		private const string kszLIBRAIRIE		= "DISTRIBUTEUR";
		private const string kszType			= "type";
		private const string kszLIBRAIRIE_FIN	= "/DISTRIBUTEUR";
		private const string kszTIROIR			= "TIROIR";
		private const string kszTIROIR_FIN		= "/TIROIR";
		private const string kszPARAMETRE			= "PARAMETRE";
		private const string kszIDFamilleISO		= "IDFamilleISO";
		private const string kszTailleTiroir		= "tailleTiroir";
		private const string kszNomTiroir			= "nomTiroir";

		private const string kszPORT			= "PORT";
		private const string kszEmplacement	= "emplacement";
		private const string kszPosition		= "position";
		private const string kszNom			= "nom";
		private const string kszVDT				= "VDT";
		private const string kszTiret			= "-";

		private const string kszPneumatique		= "PNEUMATIQUE";
		private const string kszHydraulique		= "HYDRAULIQUE";
        private const string kszHydrProportionnel = "HYDRPROPORTIONNEL";

        private static ArrayList tVListeConfigPortHydrProp = new ArrayList();
		private static ArrayList tVListeConfigPortHydr = new ArrayList();
		private static ArrayList tVListeConfigPortPneu = new ArrayList();


		/// <summary>
		/// When the file is missing, a message is shown and the three lists keep whatever they held
		/// before.
		/// </summary>
		public static void FInitListeConfigTiroir()
		{ 
			string pathFichierConfig = AScAccesBDComposant.szGetSetCurrentDirectory + @"\ValveConfigurator\PortConfiguration.xml";
			if (!File.Exists(pathFichierConfig))
			{
				MessageBox.Show(AScBDPolyglotte.szFTraduction("Error while opening the file") + " PortConfiguration.xml");
				return;
			}

			StreamReader sFichier = File.OpenText(pathFichierConfig);
			string strLigne;
			string szTotalLigne = "";

			while ((strLigne = sFichier.ReadLine()) != null)
			{
				// Lines are joined without separators, so line breaks disappear before the string
				// is parsed.
				szTotalLigne += strLigne;
			}
			sFichier.Close();

			//Enregistrement des lib. hydraulique proportionnelle
			tVListeConfigPortHydrProp = FInitListeParLibrairie("HydrauliqueProportionnel", szTotalLigne);

			//Enregistrement des librairies hydr
			tVListeConfigPortHydr = FInitListeParLibrairie("Hydraulique", szTotalLigne);

			//Enregistrement des lib. pneu
			tVListeConfigPortPneu = FInitListeParLibrairie("Pneumatique", szTotalLigne);
		}

		/// <summary>
		/// An unknown library name gives 0.
		/// </summary>
		public static int nFGetNbrDePortsMax(string szLibrairie)
		{
			switch (szLibrairie)
			{
				case kszHydraulique:
					return tVListeConfigPortHydr.Count;
				case kszHydrProportionnel:
					return tVListeConfigPortHydrProp.Count;
				case kszPneumatique:
					return tVListeConfigPortPneu.Count;
				default:
					return 0;
			}
		}

		/// <summary>
		/// The index is not checked here; an index outside the list makes ArrayList throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static AScConfigurationPort pFGetInfoTiroir(int nIndex, string szLibrairie)
		{
			switch (szLibrairie)
			{
				case kszHydraulique:
					return (AScConfigurationPort)tVListeConfigPortHydr[nIndex];
				case kszHydrProportionnel:
					return (AScConfigurationPort)tVListeConfigPortHydrProp[nIndex];
				case kszPneumatique:
					return (AScConfigurationPort)tVListeConfigPortPneu[nIndex];
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns the first spool whose ISO family ID matches, or null. An unknown library leaves
		/// the empty list in place and also gives null.
		/// </summary>
		public static AScConfigurationPort pGetByFamilleISO(string szIDFamilleISO, string szLibrairie)
		{
			ArrayList tVListeConfigTrouve = new ArrayList();
			switch (szLibrairie)
			{
				case kszHydraulique:
					tVListeConfigTrouve = tVListeConfigPortHydr;
					break;

				case kszHydrProportionnel:
					tVListeConfigTrouve = tVListeConfigPortHydrProp;
					break;

				case kszPneumatique:
					tVListeConfigTrouve = tVListeConfigPortPneu;
					break;
			}

			for (int i=0;i<tVListeConfigTrouve.Count;i++)
			{
				AScConfigurationPort pInfoTiroir = (AScConfigurationPort)tVListeConfigTrouve[i];
				if (pInfoTiroir.szGetSetIdFamilleISO==szIDFamilleISO)
					return pInfoTiroir;
			}
			return null;
		}

		public static AScConfigurationPort pGetByNomTiroir(string szNomTiroir, string szLibrairie)
		{
			ArrayList tVListeConfigTrouve = new ArrayList();
			switch (szLibrairie)
			{
				case kszHydraulique:
					tVListeConfigTrouve = tVListeConfigPortHydr;
					break;

				case kszHydrProportionnel:
					tVListeConfigTrouve = tVListeConfigPortHydrProp;
					break;

				case kszPneumatique:
					tVListeConfigTrouve = tVListeConfigPortPneu;
					break;
			}

			for (int i=0;i<tVListeConfigTrouve.Count;i++)
			{
				AScConfigurationPort pInfoTiroir = (AScConfigurationPort)tVListeConfigTrouve[i];
				if (pInfoTiroir.szGetSetNomTiroir==szNomTiroir)
					return pInfoTiroir;
			}
			return null;
		}


		/// <summary>
		/// Takes the text after the first "VDT" up to the next dash and parses it. For example,
		/// "ABVDT5-3" gives "5-3", then "5", so the result is 5. Without "VDT" the section is
		/// empty, parsing fails, and the result is 0.
		/// </summary>
		private static int nFGetNbrPorts(string szIdFamille)
		{
			int nIndex = szIdFamille.IndexOf(kszVDT);
			string szSection = "";
			if (nIndex!=-1)
				szSection = szIdFamille.Substring(nIndex+kszVDT.Length);
			nIndex = szSection.IndexOf(kszTiret);
			if (nIndex != -1)
			{
				szSection = szSection.Remove(nIndex, szSection.Length - nIndex);
			}
			try 
			{
				return int.Parse(szSection);
			}
			catch 
			{
				return 0;
			}
		}

		/// <summary>
		/// Returns the text after the first dash; for example, "ABVDT5-3" gives "3". Without a dash
		/// it returns an empty string.
		/// </summary>
		private static string szFGetVariante(string szIdFamille)
		{
			int nIndex = szIdFamille.IndexOf(kszTiret);
			if (nIndex!=-1)
				return szIdFamille.Substring(nIndex+kszTiret.Length);
			return "";
		}

		private static ArrayList FInitListeParLibrairie(string nomLibrairie, string szChaineXML)
		{
			ArrayList listeTmp = new ArrayList();
			// A PARAMETRE or PORT that comes before any TIROIR of the matching library writes to
			// this placeholder, which is never added to the list.
			AScConfigurationPort pInfoTiroir = new AScConfigurationPort();
			XmlParserContext context = new XmlParserContext(null, null, null, System.Xml.XmlSpace.None);
			// The string is parsed as an element fragment. The resolver is cleared so that no
			// external resources are loaded.
			XmlTextReader xmlTexte	 = new XmlTextReader(szChaineXML, XmlNodeType.Element, context);
			xmlTexte.XmlResolver = null;

			bool bParcourLibrairie	= false;

			while (xmlTexte.Read()) 
			{
				if (xmlTexte.IsStartElement()) 
				{ 
					switch (xmlTexte.LocalName) 
					{ 
						case kszLIB :
						{
							string szAttributTrouve = xmlTexte.GetAttribute(kszName );
							// A LIB element with any other name ends the read and returns the
							// layouts found so far, an empty list when it comes first.
							if (szAttributTrouve != kszTitre)
								return listeTmp;
							break;
						}

						case kszLIBRAIRIE : 
						{
							string szTypeLibrairiTrouve = xmlTexte.GetAttribute(kszType);
							// Later TIROIR, PARAMETRE and PORT elements are kept only while the
							// most recent DISTRIBUTEUR type equals the requested library name.
							if (szTypeLibrairiTrouve == nomLibrairie)
								bParcourLibrairie = true;
							else 
								bParcourLibrairie = false;
							break;
						}

						case kszTIROIR :
						{
							if (bParcourLibrairie)
							{
								// The spool is added before its details are read, so each later
								// PARAMETRE and PORT fills the last spool added.
								pInfoTiroir = new AScConfigurationPort();
								listeTmp.Add(pInfoTiroir);
							}
							break;
						}

						case kszPARAMETRE:
						{
							if (bParcourLibrairie)
							{
								//Ajout info crée
								pInfoTiroir.szGetSetIdFamilleISO = xmlTexte.GetAttribute(kszIDFamilleISO);
								// The port count and the variant are both derived from the ISO
								// family ID just read.
								pInfoTiroir.nGetSetNbrPort = nFGetNbrPorts(pInfoTiroir.szGetSetIdFamilleISO);
								pInfoTiroir.szGetSetVariante = szFGetVariante(pInfoTiroir.szGetSetIdFamilleISO);
								try 
								{
									// A missing or non-numeric size gives 0.
									pInfoTiroir.nGetSetTailleTiroir = int.Parse(xmlTexte.GetAttribute(kszTailleTiroir));
								}
								catch
								{
									pInfoTiroir.nGetSetTailleTiroir = 0;
								}
								pInfoTiroir.szGetSetNomTiroir = xmlTexte.GetAttribute(kszNomTiroir);
							}
							break;
						}

						case kszPORT :
						{
							if (bParcourLibrairie)
							{
								string szEmplacement				= xmlTexte.GetAttribute(kszEmplacement);

								int nPosition;
								try 
								{
									// A missing or non-numeric position gives 0.
									nPosition = int.Parse(xmlTexte.GetAttribute(kszPosition));
								}
								catch
								{
									nPosition = 0;
								}
								
								string szNom						= xmlTexte.GetAttribute(kszNom);

								pInfoTiroir.FSetPort(szEmplacement, nPosition, szNom);
							}
							break;
						}
					}
				}

			}
			return listeTmp;
		}
	}
}
