/*
 * Converts a valve (distributeur) description between an XML string and in-memory state: general
 * values in fields, plus three ArrayLists of tiroir, commande and port objects, with canal objects
 * hung on each tiroir. bFLectureXML parses the string with an XmlTextReader, fills the fields and
 * appends objects to the lists. szFEcritureXML rebuilds an XML string from the same state by plain
 * concatenation through the Write helpers. The writer emits GENERALE, then COMMANDE, TIROIR, PORT
 * and CANAL elements, which is the order the reader relies on: GENERALE before any TIROIR, and
 * each TIROIR before its CANAL elements. Units read from a proportional TIROIR are also copied
 * into AScAccesBDComposant, and FInitCanauxTiroir later copies them onto a tiroir whose channels
 * it extracts from raw text by string search.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using System.Windows.Forms;


namespace CFGDistributeur
{
	public class AScTraitementsXML
	{
		// Constantes permttant d'isoler les mots cle dans le fichier XML.
		private const string kszLIB						= "LIB";
		/// <summary>
		/// kszName and kszValve together form the check on the LIB element: bFLectureXML accepts
		/// only Name="Valve" and returns false for any other name.
		/// </summary>
		private const string kszName					= "Name";
		private const string kszValve					= "Valve";
		private const string kszGENERALE				= "GENERALE";
		private const string kszNbrDePort				= "nbrDePorts";
		private const string kszNbrDeTiroirs			= "nbrDeTiroirs";
		private const string kszIDFamilleISOTiroir		= "IDFamilleISOTiroir";
		private const string kszPositionInitiale		= "positionInitiale";
		private const string kszProportionnel			= "proportionnel";
		private const string kszNomCommandeGauche		= "nomCommandeGauche";
		private const string kszNomCommandeDroite		= "nomCommandeDroite";
		private const string kszLibrairie				= "librairie";
		private const string kszCoordPort1X				= "cordPort1X";
		private const string kszCoordPort1Y				= "cordPort1Y";
		private const string kszLangue					= "langue";
		private const string kszInitCourbeDeplacement	= "initCourbeDeplacement";
		private const string kszInitCourbesTiroirs		= "initCourbesTiroirs";
		private const string kszOffPosition				= "offPosition";
		private const string kszOffPositionProp			= "offPositionIsProp";
		private const string kszTIROIR					= "TIROIR";
		/// <summary>
		/// Same text as kszPositionPort; the same position attribute name is read on both TIROIR
		/// and PORT elements, and only the element being handled tells them apart.
		/// </summary>
		private const string kszPosition				= "position";
		/// <summary>
		/// The tiroir ID constants share the attribute names idA, idF and idT with the commande ID
		/// constants below, and kszNomTiroir shares symbole with kszNomCommande.
		/// </summary>
		private const string kszIDATiroir				= "idA";
		private const string kszIDFTiroir				= "idF";
		private const string kszIDTTiroir				= "idT";
		private const string kszNomTiroir				= "symbole";
		private const string kszNbrDeCanaux				= "nbrDeCanaux";
		private const string kszPressionDiffRef			= "pressionDiffRef";
		private const string kszUnitePression			= "unitePression";
		private const string kszConversionPression		= "conversionPression";
		private const string kszUniteDebit				= "uniteDebit";
		private const string kszConversionDebit			= "conversionDebit";
		private const string kszPORT					= "PORT";
		private const string kszEmplacementPort			= "emplacement";
		private const string kszPositionPort			= "position";
		private const string kszNomPort					= "valeur";
		private const string kszNumeroPort				= "numeroConnecteur";
		private const string kszCOMMANDE				= "COMMANDE";
		private const string kszIndex					= "index";
		private const string kszIndexParent				= "indexParent";
		private const string kszIDACommande				= "idA";
		private const string kszIDFCommande				= "idF";
		private const string kszIDTCommande				= "idT";
		private const string kszNomCommande				= "symbole";
		private const string kszEmplacementCommande		= "emplacement";
		private const string kszLiaison					= "liaison";
		private const string kszCoordonneeX				= "x";
		private const string kszCoordonneeY				= "y";
		private const string kszCommentaire				= "commentaire";
		private const string kszTagname1				= "Tagname1";
		private const string kszTagname2				= "Tagname2";
		private const string kszCleLienVariable			= "key";
		private const string kszCANAL					= "CANAL";
		private const string kszNumeroTiroir			= "numTiroir";
		/// <summary>
		/// Same text as kszIndex, so szFRechercheDansXML, which matches by plain text, finds
		/// whichever index attribute comes first in the string it is given, COMMANDE or CANAL.
		/// </summary>
		private const string kszIndexCanal				= "index";
		private const string kszGrilleHorizontale		= "grilleHorizontale";
		private const string kszGrilleVerticale			= "grilleVerticale";
		private const string kszTypeCanal				= "type";
		private const string kszDebitNominal			= "debitNominal";

		// Traitement en ecriture
		private const string szEnteteXML				= @"<?xml version=""1.0""?>";
		/// <summary>
		/// Opening tag written by szFEcritureXML; its Name value matches the check in bFLectureXML,
		/// and WriteEndElement(kszLIB) writes the matching &lt;/LIB&gt;.
		/// </summary>
		private const string szLIB						= @"<LIB Name=""Valve"">";
		/// <summary>
		/// Pieces assembled by the Write helpers: an element comes out as &lt;NAME attr="value"
		/// attr2="value" /&gt; with a space after each attribute.
		/// </summary>
		private const string TagDebut					= "<";
		private const string TagFin						= @"/>";
		private const string TagEspace					= " ";
		/// <summary>
		/// TagEgaleEntier (=") also serves szFRechercheDansXML as the text that follows an
		/// attribute name, and TagFinEgale is the closing quote where it stops reading the value.
		/// </summary>
		private const string TagEgaleEntier				= @"=""";
		private const string TagEgale					= "=";
		private const string TagFinEgale				= @"""";

		/// <summary>
		/// FInitCanauxTiroir parses its string only when this prefix appears somewhere in it.
		/// </summary>
		private const string kszFormatXML				= "<?xml";

		// Mots cle
		private const string kszTrue					= "true";				// Mot clé pour une variable à l'état VRAI
		private const string kszFalse					= "false";				// Mot clé pour une variable à l'état FAUX
		private const string kszVDT						= "VDT";				// Préfixe d'une distributeur
		private const string kszPneumatique				= "PNEUMATIQUE";		// Librairie pneumatique
		private const string kszHydraulique				= "HYDRAULIQUE";		// Librairie hydraulique
		private const string kszHydrProportionnel		= "HYDRPROPORTIONNEL";	// Librairie hydraulique propotionnnel
		/// <summary>
		/// kszCodeHydrProportionnel is compared with szCodeGlobalAtelier in szFEcritureXML to turn
		/// on the proportional attributes and the CANAL section. kszCodePneumatique and
		/// kszCodeHydraulique are written as the idA of commandes whose family is CMDP or CMDH.
		/// </summary>
		private const string kszCodePneumatique			= "1283";				// Identifiant du disctributeur pneumatique				
		private const string kszCodeHydraulique			= "1027";				// Identifiant du disctributeur hydraulique
		private const string kszCodeHydrProportionnel	= "9731";				// Identifiant du disctributeur hydraulique proportionnel
		private const string kszMotCleConstructionTemporaire = "ConstructionTemporaire";	// Type de pièece temporaire
		private const string kszMotCleConstructionInvalide	 = "ConstructionInvalide";	// Type de pièece invalide

		// Constantes de réinitialisation du distributeur avec les valeurs par défaut.
		private const string kszChaineXMLParDefaut = "<?xml version=\"1.0\" ?> " +
														"<LIB Name=\"Valve\"> " +
														"<GENERALE nbrDePorts=\"3\" nbrDeTiroirs=\"2\" positionInitiale=\"2\" proportionnel=\"false\" nomCommandeGauche=\"PA\" nomCommandeDroite=\"PB\" librairie=\"HYDRAULIQUE\" cordPort1X=\"680\" cordPort1Y=\"1180\" langue=\"Fr\" /> " +
														"<COMMANDE index=\"1\" indexParent=\"0\" idA=\"1027\" idF=\"10\" idT=\"16000025\" symbole=\"1291-11-16000025-1\" emplacement=\"GAUCHE\" liaison=\"PARALLELE\" x=\"0\" y=\"588\" commentaire=\"Lever\" key=\"0\" Tagname1=\"\" Tagname2=\"\" /> " +
														"<COMMANDE index=\"2\" indexParent=\"0\" idA=\"1027\" idF=\"10\" idT=\"16000023\" symbole=\"1291-11-16000023-1\" emplacement=\"DROITE\" liaison=\"PARALLELE\" x=\"0\" y=\"4705\" commentaire=\"Spring Return\" key=\"0\" Tagname1=\"\" Tagname2=\"\" /> " +
														"<TIROIR position=\"1\" idA=\"1027\" idF=\"10\" idT=\"16030401\" symbole=\"1035-11-16030401-1\" /> " +
														"<TIROIR position=\"2\" idA=\"1027\" idF=\"10\" idT=\"16030502\" symbole=\"1035-11-16030502-1\" /> " +
														"<PORT emplacement=\"HAUT\" position=\"1\" valeur=\"A\" numeroConnecteur=\"1\" /> " +
														"<PORT emplacement=\"BAS\" position=\"1\" valeur=\"P\" numeroConnecteur=\"0\" /> " +
														"<PORT emplacement=\"BAS\" position=\"3\" valeur=\"T\" numeroConnecteur=\"2\" /> " +
														"</LIB>";
		/// <summary>
		/// A proportional hydraulic description in the layout bFLectureXML reads: offPosition in
		/// GENERALE, channel and unit attributes on each TIROIR, and CANAL elements placed after
		/// both TIROIR elements so each can find its owner.
		/// </summary>
		private const string kszChaineXMLProp	   = "<?xml version=\"1.0\" ?> " +
														"<LIB Name=\"Valve\"> " +
														"<GENERALE nbrDePorts=\"2\"  nbrDeTiroirs=\"2\"  positionInitiale=\"2\"  proportionnel=\"true\"  nomCommandeGauche=\"PA\"  nomCommandeDroite=\"PB\"  librairie=\"HYDRPROPORTIONNEL\"  cordPort1X=\"680\" cordPort1Y=\"1180\" langue=\"Ho\" offPosition=\"2\" offPositionIsProp=\"0\" /> " +
														"<TIROIR position=\"1\"  idA=\"9731\"  idF=\"10\"  idT=\"16020101\"  symbole=\"\" nbrDeCanaux=\"2\"\tpressionDiffRef=\"500.0\" unitePression=\"Bar\" conversionPression=\"0.01\" uniteDebit=\"LPM\" conversionDebit=\"60000.0\" /> " +
														"<TIROIR position=\"2\"  idA=\"9731\"  idF=\"10\"  idT=\"16020201\"  symbole=\"\" nbrDeCanaux=\"2\"\tpressionDiffRef=\"475.0\" unitePression=\"Bar\" conversionPression=\"0.01\" uniteDebit=\"LPM\" conversionDebit=\"60000.0\" /> " +
														"<PORT emplacement=\"HAUT\"  position=\"2\"  valeur=\"A\"  numeroConnecteur=\"1\"   /> " +
														"<PORT emplacement=\"BAS\"  position=\"2\"  valeur=\"P\"  numeroConnecteur=\"0\"   /> " +
														"<COMMANDE index=\"1\"  indexParent=\"0\"  idA=\"9731\"  idF=\"10\"  idT=\"16010022\"  symbole=\"\"  emplacement=\"GAUCHE\"  liaison=\"PARALLELE\"  x=\"0\"  y=\"588\"  commentaire=\"\"   /> " +
														"<COMMANDE index=\"2\"  indexParent=\"0\"  idA=\"9731\"  idF=\"10\"  idT=\"16010023\"  symbole=\"\"  emplacement=\"DROITE\"  liaison=\"PARALLELE\"  x=\"0\"  y=\"588\"  commentaire=\"\"   /> " +
														"<CANAL\tnumTiroir=\"1\" index=\"1\" grilleHorizontale=\"1\" grilleVerticale=\"3\" type=\"P\" debitNominal=\"0.00133\" /> " +
														"<CANAL\tnumTiroir=\"1\" index=\"2\" grilleHorizontale=\"2\" grilleVerticale=\"5\" type=\"P\" debitNominal=\"0.00133\" /> " +
														"<CANAL\tnumTiroir=\"2\" index=\"1\" grilleHorizontale=\"2\" grilleVerticale=\"-1\" type=\"\" debitNominal=\"0.00133\" /> " +
														"<CANAL\tnumTiroir=\"2\" index=\"2\" grilleHorizontale=\"2\" grilleVerticale=\"5\" type=\"P\" debitNominal=\"0.00133\" /> " +
														"</LIB>";
		/// <summary>
		/// Another proportional description with four ports and channels of three and two per
		/// tiroir. Its proportionnel flag is false, but bFLectureXML keys the proportional reads on
		/// librairie, so they still happen. The long decimal tails still parse with the "." format.
		/// </summary>
		private const string kszChaineXMLProp2     = "<?xml version=\"1.0\" ?> " +
														"<LIB Name=\"Valve\"> " +
														"<GENERALE nbrDePorts=\"4\" nbrDeTiroirs=\"2\" positionInitiale=\"2\" proportionnel=\"false\" nomCommandeGauche=\"PA\" nomCommandeDroite=\"PB\" librairie=\"HYDRPROPORTIONNEL\" cordPort1X=\"1020\" cordPort1Y=\"1480\" langue=\"Ho\" offPosition=\"2\" offPositionIsProp=\"0\" />" +
														"<COMMANDE index=\"2\" indexParent=\"0\" idA=\"9731\" idF=\"10\" idT=\"16010001\" symbole=\"\" emplacement=\"GAUCHE\" liaison=\"PARALLELE\" x=\"0\" y=\"0\" commentaire=\"\" key=\"0\" Tagname1=\"\" Tagname2=\"\" />" +
														"<COMMANDE index=\"1\" indexParent=\"0\" idA=\"9731\" idF=\"10\" idT=\"16010001\" symbole=\"\" emplacement=\"DROITE\" liaison=\"PARALLELE\" x=\"0\" y=\"-250\" commentaire=\"\" key=\"0\" Tagname1=\"\" Tagname2=\"\" /> " +
														"<TIROIR position=\"1\" idA=\"9731\" idF=\"10\" idT=\"16040409\" symbole=\"\" nbrDeCanaux=\"3\" pressionDiffRef=\"500.00000000000000000000\" unitePression=\"Bar\" conversionPression=\"0.01000000000000000000\" uniteDebit=\"LPM\" conversionDebit=\"60000.00000000000000000000\" />" +
														"<TIROIR position=\"2\" idA=\"9731\" idF=\"10\" idT=\"16040311\" symbole=\"\" nbrDeCanaux=\"2\" pressionDiffRef=\"500.00000000000000000000\" unitePression=\"Bar\" conversionPression=\"0.01000000000000000000\" uniteDebit=\"LPM\" conversionDebit=\"60000.00000000000000000000\" />" +
														"<PORT emplacement=\"BAS\" position=\"1\" valeur=\"1\" numeroConnecteur=\"0\" />" +
														"<PORT emplacement=\"HAUT\" position=\"1\" valeur=\"2\" numeroConnecteur=\"1\" />" +
														"<PORT emplacement=\"HAUT\" position=\"3\" valeur=\"3\" numeroConnecteur=\"2\" />" +
														"<PORT emplacement=\"BAS\" position=\"3\" valeur=\"4\" numeroConnecteur=\"3\" />" +
														"<CANAL numTiroir=\"1\" index=\"1\" grilleHorizontale=\"1\" grilleVerticale=\"-1\" type=\"P\" debitNominal=\"0.00133000000000000000\" />" +
														"<CANAL numTiroir=\"1\" index=\"2\" grilleHorizontale=\"1\" grilleVerticale=\"5\" type=\"I\" debitNominal=\"0.00133000000000000000\" />" +
														"<CANAL numTiroir=\"1\" index=\"3\" grilleHorizontale=\"3\" grilleVerticale=\"-1\" type=\"P\" debitNominal=\"0.00133000000000000000\" />" +
														"<CANAL numTiroir=\"2\" index=\"1\" grilleHorizontale=\"1\" grilleVerticale=\"-1\" type=\"P\" debitNominal=\"0.00133000000000000000\" />" +
														"<CANAL numTiroir=\"2\" index=\"2\" grilleHorizontale=\"3\" grilleVerticale=\"-1\" type=\"P\" debitNominal=\"0.00133000000000000000\" />" +
														"</LIB> ";
														

		/// <summary>
		/// General values filled from the GENERALE element by bFLectureXML and written back by
		/// szFEcritureXML; they keep these initial values until a GENERALE element is read.
		/// </summary>
		private int nVNbrDePorts						= 0;
		private int nVNbrDeTiroirs						= 0;
		/// <summary>
		/// Symbol written on every TIROIR by szFEcritureXML. bFLectureXML overwrites it from each
		/// TIROIR it reads, so the last one wins.
		/// </summary>
		private string szVIDFamilleISOTiroir			= "";
		/// <summary>
		/// Only the Origine property setters change this and nVPositionInitialeOrigine.
		/// szFEcritureXML compares them with the current tiroir count and initial position to
		/// choose initCourbeDeplacement and initCourbesTiroirs.
		/// </summary>
		private int nVNbrDeTiroirsOrigine				= 0;
		private int nVPositionInitiale					= 0;
		private int nVPositionInitialeOrigine			= 0;
		private bool bVProportionnel					= false;
		private string szVNomCommandeGauche				= "";
		private string szVNomCommandeDroite				= "";
		private string szVLibrairie						= "";
		private int nVCoordonneesPort1X					= 0;
		private int nVCoordonneesPort1Y					= 0;
		/// <summary>
		/// Kept until a GENERALE element supplies langue, which then replaces it, even with null
		/// when the attribute is absent.
		/// </summary>
		private string szVLangue						= "En";

		/// <summary>
		/// Read from offPosition and offPositionIsProp only for the HYDRPROPORTIONNEL library.
		/// Written only when szCodeGlobalAtelier equals kszCodeHydrProportionnel.
		/// </summary>
		private int nVOffPosition						= 0;
		private int nVDessinerTraitProp					= 0;

		/// <summary>
		/// Hold AScComposantTiroir, AScComposantCommande and AScPort objects respectively.
		/// bFLectureXML appends to them without clearing, so loading twice into one instance keeps
		/// the first load's items as well.
		/// </summary>
		private ArrayList aVParametreDesTiroirs			= new ArrayList();
		private ArrayList aVParametreDesCommandes		= new ArrayList();
		private ArrayList aVParametreDesPorts			= new ArrayList();


		//***********************************************************************************************
		// Nom					: AScTraitementsXML
		// Date de création		: 2004-04-15
		// Fonction				: AScTraitementsXML
		// Description			: Constructeur
		//***********************************************************************************************
		public AScTraitementsXML()
		{

		}


		//***********************************************************************************************
		// Nom                  : nGetSetNbrDePorts
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetNbrDePorts
		{
			get
			{
				return nVNbrDePorts;
			}
			set
			{
				nVNbrDePorts = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : nGetSetNbrDeTiroirs
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetNbrDeTiroirs
		{
			get
			{
				return nVNbrDeTiroirs;
			}
			set
			{
				nVNbrDeTiroirs = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : szGetSetIDFamilleISOTiroir
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public string szGetSetIDFamilleISOTiroir
		{
			get
			{
				return szVIDFamilleISOTiroir;
			}
			set
			{
				szVIDFamilleISOTiroir = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : nGetSetNbrDeTiroirsOrigine
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetNbrDeTiroirsOrigine
		{
			get
			{
				return nVNbrDeTiroirsOrigine;
			}
			// Only this setter and the constructor-time value feed nVNbrDeTiroirsOrigine, which
			// szFEcritureXML compares with nVNbrDeTiroirs.
			set
			{
				nVNbrDeTiroirsOrigine = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : nGetSetPositionInitiale
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetPositionInitiale
		{
			get
			{
				return nVPositionInitiale;
			}
			set
			{
				nVPositionInitiale = value;
			}
		}

		//***********************************************************************************************
		// Nom                  : nGetSetPositionInitialeOrigine
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetPositionInitialeOrigine
		{
			get
			{
				return nVPositionInitialeOrigine;
			}
			// Feeds the origin that szFEcritureXML compares with nVPositionInitiale for both curve
			// flags.
			set
			{
				nVPositionInitialeOrigine = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : bGetSetProportionnel
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public bool bGetSetProportionnel
		{
			get
			{
				return bVProportionnel;
			}
			set
			{
				bVProportionnel = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : szGetSetNomCommandeGauche
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public string szGetSetNomCommandeGauche
		{
			get
			{
				return szVNomCommandeGauche;
			}
			set
			{
				szVNomCommandeGauche = value;
			}
		}

		//***********************************************************************************************
		// Nom                  : szGetSetNomCommandeDroite
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public string szGetSetNomCommandeDroite
		{
			get
			{
				return szVNomCommandeDroite;
			}
			set
			{
				szVNomCommandeDroite = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : szGetSetLibrairie
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public string szGetSetLibrairie
		{
			get 
			{
				return szVLibrairie;
			}
			// szFEcritureXML writes any value other than PNEUMATIQUE or HYDRPROPORTIONNEL as
			// HYDRAULIQUE, whatever is stored here.
			set
			{
				szVLibrairie = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : nGetSetCoordonneesPort1X
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetCoordonneesPort1X
		{
			get
			{
				return nVCoordonneesPort1X;
			}
			set
			{
				nVCoordonneesPort1X = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : nGetSetCoordonneesPort1Y
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetCoordonneesPort1Y
		{
			get
			{
				return nVCoordonneesPort1Y;
			}
			set
			{
				nVCoordonneesPort1Y = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : szGetSetLangue
		// Date de création		: 2004-03-12
		// Description			: Prop
		//***********************************************************************************************
		public string szGetSetLangue
		{
			get
			{
				return szVLangue;
			}
			set
			{
				szVLangue = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : aGetSetParametreDesTiroirs
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public ArrayList aGetSetParametreDesTiroirs
		{
			// Returns the live list, not a copy, so tiroirs a caller adds are written by
			// szFEcritureXML and found by pFRechercherTiroir.
			get
			{
				return aVParametreDesTiroirs;
			}
			// Replacing the list makes later reads append to, and writes iterate over, the new
			// list.
			set
			{
				aVParametreDesTiroirs = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : aGetSetParametreDesCommandes
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public ArrayList aGetSetParametreDesCommandes
		{
			get
			{
				return aVParametreDesCommandes;
			}
			set
			{
				aVParametreDesCommandes = value;
			}
		}

		//***********************************************************************************************
		// Nom                  : aGetSetParametreDesPorts
		// Date de création		: 2004-02-13
		// Description			: Prop
		//***********************************************************************************************
		public ArrayList aGetSetParametreDesPorts
		{
			get
			{
				return aVParametreDesPorts;
			}
			set
			{
				aVParametreDesPorts = value;
			}
		}

		//***********************************************************************************************
		// Nom                  : nGetSetDessinerTraitsProp
		// Date de création		: 2004-10-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetDessinerTraitsProp
		{
			// Backed by the offPositionIsProp attribute of GENERALE.
			get
			{
				return nVDessinerTraitProp;
			}
			set
			{
				nVDessinerTraitProp = value;
			}
		}


		//***********************************************************************************************
		// Nom                  : nGetSetOffPosition
		// Date de création		: 2004-10-13
		// Description			: Prop
		//***********************************************************************************************
		public int nGetSetOffPosition
		{
			get
			{
				return nVOffPosition;
			}
			set
			{
				nVOffPosition = value;
			}
		}



		//***********************************************************************************************
		// Nom                  : bFLectureXML
		// Date de création		: 2004-02-13
		// Description			: Lecture du fichier XML qui tient compte de toutes les informations du 
		//						  Distributeur de manière absolue.
		// Sortie			    : bool    --> Retour le succès de la lecture du fichier XML
		//***********************************************************************************************
		public bool bFLectureXML(String szChaineXML)
		{
			// Stays false unless a GENERALE element is read, so a string without one fails even
			// when its other elements load into the lists.
			bool blnVRetour = false;

			// Decimal separator fixed to "." so values such as 500.0 or 0.00133 parse the same way
			// whatever the current culture.
			NumberFormatInfo myFormat = new NumberFormatInfo();
			myFormat.NumberDecimalSeparator = ".";

			// Only the exact empty string is replaced by the default; a null argument is not.
			if(szChaineXML == "")
			{
				// An empty input loads kszChaineXMLParDefaut, the default three-port hydraulic
				// valve with two spools.
				szChaineXML = kszChaineXMLParDefaut;
			}

			// No name table, namespace manager or xml:lang is supplied; the context only lets the
			// reader take the string itself as an element fragment rather than as a file path.
			XmlParserContext pContext	= new XmlParserContext(null, null, null, XmlSpace.None);
			XmlTextReader textReader	= new XmlTextReader(szChaineXML, XmlNodeType.Element, pContext);

			// Lecture des données des periphériques dans le fichier XML
			while(textReader.Read())
			{
				// Self-closing elements such as <PORT ... /> count as start elements, so every
				// element of the layout reaches the switch.
				if (textReader.IsStartElement())
				{
					// Recherche du mot clé dans la ligne de text
					switch (textReader.LocalName)
					{
						case kszLIB:
						{
							// A LIB whose Name is not Valve ends the read at once with false;
							// objects appended before that point stay in the lists.
							if(textReader.GetAttribute(kszName) == kszValve)
							{
							}
							else
								return false;						
						}break;
											

						case kszGENERALE:
						{
							// Each int.Parse or Boolean.Parse throws when its attribute is absent,
							// because GetAttribute then returns null, and the exception leaves
							// this method. Boolean.Parse accepts true or false in any letter case.
							nVNbrDePorts			= int.Parse(textReader.GetAttribute(kszNbrDePort));
							nVNbrDeTiroirs			= int.Parse(textReader.GetAttribute(kszNbrDeTiroirs));
							nVPositionInitiale		= int.Parse(textReader.GetAttribute(kszPositionInitiale));
							bVProportionnel			= Boolean.Parse(textReader.GetAttribute(kszProportionnel));
							szVNomCommandeGauche	= textReader.GetAttribute(kszNomCommandeGauche);
							szVNomCommandeDroite	= textReader.GetAttribute(kszNomCommandeDroite);
							szVLibrairie			= textReader.GetAttribute(kszLibrairie);
							nVCoordonneesPort1X		= int.Parse(textReader.GetAttribute(kszCoordPort1X));
							nVCoordonneesPort1Y		= int.Parse(textReader.GetAttribute(kszCoordPort1Y));
							szVLangue				= textReader.GetAttribute(kszLangue);

							// offPosition and offPositionIsProp are required only for this
							// library; for the others the previous values stay.
							if(szVLibrairie == kszHydrProportionnel)
							{
								nVOffPosition				= int.Parse(textReader.GetAttribute(kszOffPosition));
								nVDessinerTraitProp			= int.Parse(textReader.GetAttribute(kszOffPositionProp));
							}

							blnVRetour				= true;

						}break;


						case kszTIROIR:
						{
							AScComposantTiroir oTiroir;
							oTiroir							= new AScComposantTiroir();
							oTiroir.nGetSetNumeroTiroir		= int.Parse(textReader.GetAttribute(kszPosition));
							oTiroir.szGetSetCodeIDA			= textReader.GetAttribute(kszIDATiroir);
							oTiroir.szGetSetCodeIDF			= textReader.GetAttribute(kszIDFTiroir);
							oTiroir.szGetSetCodeIDT			= textReader.GetAttribute(kszIDTTiroir);
							oTiroir.szGetSetNomSymbole		= textReader.GetAttribute(kszNomTiroir);

							// A symbol without VDT is replaced by VDT plus the port count. For
							// example, symbole 1035-11-16030401-1 with 3 ports gives VDT3. The
							// count comes from GENERALE, which must therefore come before the
							// TIROIR elements. A TIROIR without symbole makes IndexOf throw.
							szVIDFamilleISOTiroir			= oTiroir.szGetSetNomSymbole;

							if(szVIDFamilleISOTiroir.IndexOf(kszVDT) == -1)
								szVIDFamilleISOTiroir		= kszVDT + nVNbrDePorts.ToString();

							// Lecture des champs propre à un tiroir proportionnel
							if(szVLibrairie == kszHydrProportionnel)
							{
								// Read only when an earlier GENERALE set the library to
								// HYDRPROPORTIONNEL; otherwise the tiroir keeps its own defaults
								// for these members.
								oTiroir.nGetSetNbrDeCanaux			= int.Parse(textReader.GetAttribute(kszNbrDeCanaux));
								oTiroir.rGetSetPressionDiffRef		= Double.Parse(textReader.GetAttribute(kszPressionDiffRef), myFormat);
								oTiroir.szGetSetUnitePression		= textReader.GetAttribute(kszUnitePression);
								// The units and conversion factors are also copied to
								// AScAccesBDComposant. After the read, those hold the values of
								// the last proportional TIROIR, and FInitCanauxTiroir copies them
								// onto the tiroirs it rebuilds.
								AScAccesBDComposant.szGetSetUnitePression		= oTiroir.szGetSetUnitePression;
								oTiroir.rGetSetConversionPression	= Double.Parse(textReader.GetAttribute(kszConversionPression), myFormat);
								AScAccesBDComposant.rGetSetConversionPression	= oTiroir.rGetSetConversionPression;
								oTiroir.szGetSetUniteDebit			= textReader.GetAttribute(kszUniteDebit);
								AScAccesBDComposant.szGetSetUniteDebit			= oTiroir.szGetSetUniteDebit;
								oTiroir.rGetSetConversionDebit		= Double.Parse(textReader.GetAttribute(kszConversionDebit), myFormat);
								AScAccesBDComposant.rGetSetConversionDebit		= oTiroir.rGetSetConversionDebit;
							}
							
							aVParametreDesTiroirs.Add(oTiroir);
							
						}break;


						case kszCOMMANDE:
						{
							AScComposantCommande oCommande;
							oCommande									= new AScComposantCommande();
							// index, indexParent, x and y must parse as integers; the string
							// attributes may be absent and are then stored as null.
							oCommande.nGetSetIndexCommande				= int.Parse(textReader.GetAttribute(kszIndex));
							oCommande.nGetSetIndexCommandeParente		= int.Parse(textReader.GetAttribute(kszIndexParent));
							oCommande.szGetSetCodeIDA					= textReader.GetAttribute(kszIDACommande);
							oCommande.szGetSetCodeIDF					= textReader.GetAttribute(kszIDFCommande);
							oCommande.szGetSetCodeIDT					= textReader.GetAttribute(kszIDTCommande);
							oCommande.szGetSetNomSymbole				= textReader.GetAttribute(kszNomCommande);
							oCommande.szGetSetEmplacement				= textReader.GetAttribute(kszEmplacementCommande);
							oCommande.szGetSetTypeLiaison				= textReader.GetAttribute(kszLiaison);
							oCommande.nGetSetCoordonneeX				= int.Parse(textReader.GetAttribute(kszCoordonneeX));
							oCommande.nGetSetCoordonneeY				= int.Parse(textReader.GetAttribute(kszCoordonneeY));
							oCommande.szGetSetCommentaire				= textReader.GetAttribute(kszCommentaire);
							oCommande.szGetSetCleLienVariable			= textReader.GetAttribute(kszCleLienVariable);
							oCommande.szGetSetTagname1					= textReader.GetAttribute(kszTagname1);
							oCommande.szGetSetTagname2					= textReader.GetAttribute(kszTagname2);

							aVParametreDesCommandes.Add(oCommande);

						}break;


						case kszPORT:
						{
							AScPort oPort;
							oPort						= new AScPort();
							oPort.szGetSetEmplacementPort		= textReader.GetAttribute(kszEmplacementPort);
							// position and numeroConnecteur must parse as integers; emplacement
							// and valeur are kept as written, so valeur can be a letter such as A
							// or a digit such as 2.
							oPort.nGetSetPositionPort		= int.Parse(textReader.GetAttribute(kszPositionPort));
							oPort.szGetSetNomPort			= textReader.GetAttribute(kszNomPort);
 
							oPort.nGetSetNumeroPort		= int.Parse(textReader.GetAttribute(kszNumeroPort));
							aVParametreDesPorts.Add(oPort);
						}break;


						case kszCANAL:
						{
							AScCanalTiroir canal;
							canal						= new AScCanalTiroir();
							canal.nGetSetNumeroTiroir	= int.Parse(textReader.GetAttribute(kszNumeroTiroir));
							canal.nGetSetIndexCanal		= int.Parse(textReader.GetAttribute(kszIndexCanal));
							canal.nGetSetGrilleHorizontale = int.Parse(textReader.GetAttribute(kszGrilleHorizontale));
							canal.nGetSetGrilleVerticale = int.Parse(textReader.GetAttribute(kszGrilleVerticale));
							canal.szGetSetTypeCanal = textReader.GetAttribute(kszTypeCanal);
							// debitNominal parses with the "." separator, for example 0.00133.
							canal.rGetSetDebitNominal = Double.Parse(textReader.GetAttribute(kszDebitNominal), myFormat);

							// The canal is attached to the first already-read TIROIR with the same
							// number. If none is found, as when a CANAL comes before its TIROIR,
							// the canal is dropped without error.
							AScComposantTiroir tempTiroir = pFRechercherTiroir(canal.nGetSetNumeroTiroir);
							if(tempTiroir != null)
								tempTiroir.FAjouterCanal(canal);
						}break;


						// Elements with any other name are ignored.
						default: {}break;
					}
				}
			}

			textReader.Close();

			return blnVRetour;
		}


		//***********************************************************************************************
		// Nom                  : szFEcritureXML
		// Date de création		: 2004-02-25
		// Description			: Ecriture du fichier XML qui tient compte de toutes les informations du 
		//						  Distributeur de manière absolue.
		// Sortie			    : string  --> La chaîne du fichier XML complet 
		//***********************************************************************************************
		public String szFEcritureXML(String szCodeGlobalAtelier, String szValidite)
		
		{
			// Integers and doubles are formatted with "." so the output parses back through the
			// Double.Parse calls of bFLectureXML.
			NumberFormatInfo myFormat = new NumberFormatInfo();
			myFormat.NumberDecimalSeparator = ".";

			string szChaine = "";
			
			//** Ecriture de l'entête a la chaîne XML
			szChaine = szEnteteXML;
			// Each element is opened by WriteStartElement, gets one WriteAttributeString per
			// attribute and is self-closed by WriteEndElement(""); only LIB gets a separate
			// closing tag.
			szChaine += szLIB;

			//** Ecriture des parametres des tiroirs à la chaîne XML
			szChaine += WriteStartElement(kszGENERALE);
			
			// A non-empty szValidite is used as an attribute name with the value true; for
			// example, X gives X="true". bFLectureXML does not look for it.
			if(szValidite != "")
				szChaine += WriteAttributeString(szValidite, kszTrue);

			szChaine += WriteAttributeString(kszNbrDePort,			nVNbrDePorts.ToString(myFormat));
			szChaine += WriteAttributeString(kszNbrDeTiroirs,		nVNbrDeTiroirs.ToString(myFormat));
			szChaine += WriteAttributeString(kszPositionInitiale,	nVPositionInitiale.ToString(myFormat));
			// Written in lowercase, which Boolean.Parse reads back.
			if(bVProportionnel)
				szChaine += WriteAttributeString(kszProportionnel,		kszTrue);
			else
				szChaine += WriteAttributeString(kszProportionnel,		kszFalse);

			szChaine += WriteAttributeString(kszNomCommandeGauche,	szVNomCommandeGauche);
			szChaine += WriteAttributeString(kszNomCommandeDroite,	szVNomCommandeDroite);

			// Traitement dela bibliothèque
			if(szVLibrairie == kszPneumatique)
			{
				// Any library other than PNEUMATIQUE or HYDRPROPORTIONNEL, including empty or
				// null, is written as HYDRAULIQUE.
				szChaine += WriteAttributeString(kszLibrairie,
												kszPneumatique);
			}
			else if(szVLibrairie == kszHydrProportionnel)
			{
				szChaine += WriteAttributeString(kszLibrairie,
												kszHydrProportionnel);
			}
			else
			{
				szChaine += WriteAttributeString(kszLibrairie,
												kszHydraulique);
			}

			szChaine += WriteAttributeString(kszCoordPort1X,		nVCoordonneesPort1X.ToString(myFormat));
			szChaine += WriteAttributeString(kszCoordPort1Y,		nVCoordonneesPort1Y.ToString(myFormat));
			szChaine += WriteAttributeString(kszLangue,				szVLangue);

			// These extra attributes are keyed on szCodeGlobalAtelier, while bFLectureXML keys
			// their reading on librairie being HYDRPROPORTIONNEL. The two must agree for
			// offPosition to be present when the string is read back.
			if(szCodeGlobalAtelier == kszCodeHydrProportionnel)
			{
				// True when the initial position differs from its origin; for example, origin 2
				// and current 3 give initCourbeDeplacement="true".
				if(nVPositionInitiale != nVPositionInitialeOrigine)
				{
					szChaine += WriteAttributeString(kszInitCourbeDeplacement,	kszTrue);
				}
				else
				{
					szChaine += WriteAttributeString(kszInitCourbeDeplacement,	kszFalse);
				}

				// True when the tiroir count or the initial position changed. For example, a count
				// going from 2 to 3 with position 2 unchanged gives initCourbeDeplacement false
				// and initCourbesTiroirs true.
				if(nVNbrDeTiroirs != nVNbrDeTiroirsOrigine || nVPositionInitiale != nVPositionInitialeOrigine)
				{
					szChaine += WriteAttributeString(kszInitCourbesTiroirs, kszTrue);
				}
				else
				{
					szChaine += WriteAttributeString(kszInitCourbesTiroirs, kszFalse);
				}

				szChaine += WriteAttributeString(kszOffPosition,		nVOffPosition.ToString(myFormat));
				// An int, so plain ToString() already carries no decimal separator.
				szChaine += WriteAttributeString(kszOffPositionProp,	nVDessinerTraitProp.ToString());
			}

			// Self-closes GENERALE with />.
			szChaine += WriteEndElement("");

			int i;

			// ***Ecriture de la section Commande***
			for(i = 0; i < aVParametreDesCommandes.Count; i++)
			{
				// Commandes are written in list order, but their index attribute comes from the
				// object, so an order such as index 2 then index 1 survives a round trip.
				szChaine += WriteStartElement(kszCOMMANDE);

				szChaine += WriteAttributeString(kszIndex,
					((AScComposantCommande)aVParametreDesCommandes[i]).nGetSetIndexCommande.ToString(myFormat));

				szChaine += WriteAttributeString(kszIndexParent,
					((AScComposantCommande)aVParametreDesCommandes[i]).nGetSetIndexCommandeParente.ToString(myFormat));

				string szIDCMD;
				szIDCMD = ((AScComposantCommande)aVParametreDesCommandes[i]).szGetSetIDFamilleISO;

				// idA comes from the commande's family, not from its stored szGetSetCodeIDA. CMDP
				// gives the pneumatic code, CMDH the hydraulic code, and any other family,
				// including null, gives the caller's szCodeGlobalAtelier.
				if(szIDCMD == "CMDP")
				{
					szChaine += WriteAttributeString(kszIDACommande,	kszCodePneumatique);
				}
				else if(szIDCMD == "CMDH")
				{
					szChaine += WriteAttributeString(kszIDACommande,	kszCodeHydraulique);
				}
				else
				{
					szChaine += WriteAttributeString(kszIDACommande,	szCodeGlobalAtelier);
				}

				// String.ToString with a format provider returns the same string, so idF and idT
				// are written as stored.
				szChaine += WriteAttributeString(kszIDFCommande,
					((AScComposantCommande)aVParametreDesCommandes[i]).szGetSetCodeIDF.ToString(myFormat));

				szChaine += WriteAttributeString(kszIDTCommande,
					((AScComposantCommande)aVParametreDesCommandes[i]).szGetSetCodeIDT.ToString(myFormat));

				// symbole is always written empty, and the commande's symbol name goes into
				// commentaire instead. key, Tagname1 and Tagname2 are also written empty. On
				// reading, commentaire fills szGetSetCommentaire.
				szChaine += WriteAttributeString(kszNomCommande,						"");

				szChaine += WriteAttributeString(kszEmplacementCommande,
					((AScComposantCommande)aVParametreDesCommandes[i]).szGetSetEmplacement);

				szChaine += WriteAttributeString(kszLiaison,
					((AScComposantCommande)aVParametreDesCommandes[i]).szGetSetTypeLiaison);

				szChaine += WriteAttributeString(kszCoordonneeX,
					((AScComposantCommande)aVParametreDesCommandes[i]).nGetSetCoordonneeX.ToString(myFormat));

				szChaine += WriteAttributeString(kszCoordonneeY,
					((AScComposantCommande)aVParametreDesCommandes[i]).nGetSetCoordonneeY.ToString(myFormat));

				szChaine += WriteAttributeString(kszCommentaire,		((AScComposantCommande)aVParametreDesCommandes[i]).szGetSetNomSymbole);
				szChaine += WriteAttributeString(kszCleLienVariable,	"");
				szChaine += WriteAttributeString(kszTagname1,			"");
				szChaine += WriteAttributeString(kszTagname2,			"");

				szChaine += WriteEndElement("");
			}

			// ***Ecriture de la section Tiroir***
			for(i = 0; i < aVParametreDesTiroirs.Count; i++)
			{
				AScComposantTiroir oTiroir;
				oTiroir = (AScComposantTiroir)aVParametreDesTiroirs[i];

				szChaine += WriteStartElement(kszTIROIR);
				szChaine += WriteAttributeString(kszPosition,
					oTiroir.nGetSetNumeroTiroir.ToString(myFormat));

				// Every tiroir gets idA equal to szCodeGlobalAtelier and symbole equal to the
				// shared szVIDFamilleISOTiroir, whatever its own stored values.
				szChaine += WriteAttributeString(kszIDATiroir,			szCodeGlobalAtelier);

				szChaine += WriteAttributeString(kszIDFTiroir,
											 oTiroir.szGetSetCodeIDF);

				szChaine += WriteAttributeString(kszIDTTiroir,
											 oTiroir.szGetSetCodeIDT);

				szChaine += WriteAttributeString(kszNomTiroir,
											szVIDFamilleISOTiroir);


				// Channel count, reference pressure, units and factors are written only for the
				// proportional code, matching what bFLectureXML reads for a HYDRPROPORTIONNEL
				// library.
				if(szCodeGlobalAtelier == kszCodeHydrProportionnel)
				{
					szChaine += WriteAttributeString(kszNbrDeCanaux,
												oTiroir.nGetSetNbrDeCanaux.ToString());

					szChaine += WriteAttributeString(kszPressionDiffRef,
												oTiroir.rGetSetPressionDiffRef.ToString(myFormat));

					szChaine += WriteAttributeString(kszUnitePression,
												oTiroir.szGetSetUnitePression);

					szChaine += WriteAttributeString(kszConversionPression,
												oTiroir.rGetSetConversionPression.ToString(myFormat));

					szChaine += WriteAttributeString(kszUniteDebit,
												oTiroir.szGetSetUniteDebit);

					szChaine += WriteAttributeString(kszConversionDebit,
												oTiroir.rGetSetConversionDebit.ToString(myFormat));
				}

				szChaine += WriteEndElement("");
			}

			// ***Ecriture de la section Port***
			for(i = 0; i < aVParametreDesPorts.Count; i++)
			{
				// Ports keep list order; each carries its own position and connector number.
				szChaine += WriteStartElement(kszPORT);
				szChaine += WriteAttributeString(kszEmplacementPort,
					((AScPort)aVParametreDesPorts[i]).szGetSetEmplacementPort);
				szChaine += WriteAttributeString(kszPositionPort,
					((AScPort)aVParametreDesPorts[i]).nGetSetPositionPort.ToString(myFormat));

				szChaine += WriteAttributeString(kszNomPort,
					((AScPort)aVParametreDesPorts[i]).szGetSetNomPort);

				szChaine += WriteAttributeString(kszNumeroPort,
					((AScPort)aVParametreDesPorts[i]).nGetSetNumeroPort.ToString(myFormat));

				szChaine += WriteEndElement("");
			}

			// ***Ecriture de la section Canal (points de jonction des traits)***
			if(szCodeGlobalAtelier == kszCodeHydrProportionnel)
			{
				// CANAL elements are written after every TIROIR, so pFRechercherTiroir finds each
				// owner when the string is read back. A tiroir with a null channel list adds
				// nothing.
				for(i = 0; i < aVParametreDesTiroirs.Count; i++)
				{
					AScComposantTiroir oTiroir;
					oTiroir = (AScComposantTiroir)aVParametreDesTiroirs[i];

					ArrayList pParametreDesCanaux = oTiroir.aGetSetParametreDesCanaux;

					if(pParametreDesCanaux != null)
					{
						for(int j=0; j< pParametreDesCanaux.Count; j++)
						{
							AScCanalTiroir pCanal = (AScCanalTiroir)pParametreDesCanaux[j];
							szChaine += WriteStartElement(kszCANAL);
							// Each canal writes its own stored tiroir number, and bFLectureXML
							// attaches it by that number, not by the list that held it here.
							szChaine += WriteAttributeString(kszNumeroTiroir, pCanal.nGetSetNumeroTiroir.ToString());
							szChaine += WriteAttributeString(kszIndexCanal, pCanal.nGetSetIndexCanal.ToString());
							szChaine += WriteAttributeString(kszGrilleHorizontale, pCanal.nGetSetGrilleHorizontale.ToString());
							szChaine += WriteAttributeString(kszGrilleVerticale, pCanal.nGetSetGrilleVerticale.ToString());
							szChaine += WriteAttributeString(kszTypeCanal, pCanal.szGetSetTypeCanal);
							szChaine += WriteAttributeString(kszDebitNominal, pCanal.rGetSetDebitNominal.ToString(myFormat));
							szChaine += WriteEndElement("");
						}
					}
				}
			}

			// Closes the element opened by szLIB. No line breaks are added anywhere, so the whole
			// result is one line.
			szChaine += WriteEndElement(kszLIB);

			return szChaine;
		}


		//***********************************************************************************************
		// Nom                  : pFRechercherTiroir
		// Date de création		: 2004-02-24
		// Description			: Fonction qui retourne le tiroir demandé à partir du numéro de tiroir.
		// Entrée			    : int nNumeroTiroir - Numéro du tiroir à retourner.
		// Sortie			    : AScComposantTiroir - Soit le tiroir ou null si non trouvé
		//***********************************************************************************************
		public AScComposantTiroir pFRechercherTiroir(int nNumeroTiroir)
		{
			// Linear scan in list order. The first tiroir with the number is returned, so a
			// duplicate number hides the later one; an empty list or no match gives null.
			AScComposantTiroir pTiroir = null;

			// Recherche du tiroir correspondant dans la liste.
			for(int i=0; i< aVParametreDesTiroirs.Count; i++)
			{
				pTiroir = (AScComposantTiroir)aVParametreDesTiroirs[i];

				if(pTiroir.nGetSetNumeroTiroir == nNumeroTiroir)
				{
					return pTiroir;
				}
			}

			return null;
		}



		//***********************************************************************************************
		// Nom                  : WriteStartElement
		// Date de création		: 2004-03-10
		// Nom                  : WriteEndElement
		// Date de création		: 2004-03-10
		// Nom                  : WriteElement
		// Date de création		: 2004-03-10
		// Description          : Construction du text de type ELEMENT pour le fichier XML. Permet
		//						  de simplifier le traitement d'injection du mot clé dans le 
		//						  fichier XML.
		// Paramêtres           : - Le nom de l'élément
		// Sortie			    : La chaine construite.
		//***********************************************************************************************
		//----------------------------------------------------------------------------------------------
		private string WriteStartElement(string szNomElement)
		{
			// Returns the tag name with no closing bracket because attributes follow; for example,
			// PORT gives "<PORT " and WriteEndElement("") later adds />.
			return TagDebut + szNomElement + TagEspace;
		}
		//----------------------------------------------------------------------------------------------
		private string WriteElement(string szNomElement)
		{
			return TagDebut+szNomElement+">";
		}
		//----------------------------------------------------------------------------------------------
		private string WriteEndElement(string szNomElement)
		{
			// An empty name self-closes the element in progress with />; a name yields a closing
			// tag such as </LIB>.
			if(szNomElement == "")
			{
				return TagFin;
			}
			else
			{
			   return TagDebut+"/"+szNomElement+">";
			}
		}

		//***********************************************************************************************
		// Nom                  : WriteAttributeString
		// Date de création		: 2004-03-10
		// Description          : Construction du text de type ATTRIBUT pour le fichier XML. Permet
		//						  de simplifier le traitement d'injection du mot clé dans le 
		//						  fichier XML.
		// Paramêtres           : - Le nom de l'attribut
		//						  - La valeur de l'attribut
		// Sortie			    : La chaine construite.
		//***********************************************************************************************
		private string WriteAttributeString(string szNomElement, string szValeur)
		{
			// The value is escaped, so a quote, "<" or "&" reads back unchanged in bFLectureXML.
			return szNomElement+TagEgaleEntier+System.Security.SecurityElement.Escape(szValeur)+TagFinEgale+TagEspace;
		}


		//***********************************************************************************************
		// Nom                  : FInitCanauxTiroir
		// Date de création		: 2004-10-15
		// Description			: Initialisation de la liste des canaux pour le tiroir selon sa description dans
		//							le fichier XML
		// Entrée				: oTiroir : Object AScComposantTiroir
		//							szParamXML : Rechercher le descriptif du tiroir dans cette chaîne XML
		//***********************************************************************************************
		public void FInitCanauxTiroir(AScComposantTiroir poTiroir, string szParamXML)
		{
			NumberFormatInfo myFormat = new NumberFormatInfo();
			myFormat.NumberDecimalSeparator = ".";

			// Réinitialiser les variables du tiroir
			poTiroir.nGetSetNbrDeCanaux = 0;
			// These reset values remain when the string lacks <?xml: zero channels, zero pressure,
			// empty units and factors of 1.0. The tiroir's channel list is then left as it was.
			poTiroir.rGetSetPressionDiffRef = 0.0;
			poTiroir.szGetSetUnitePression = "";
			poTiroir.rGetSetConversionPression = 1.0;
			poTiroir.szGetSetUniteDebit	= "";
			poTiroir.rGetSetConversionDebit = 1.0;

			// Si c'est un formatage de type XML
			if(szParamXML.IndexOf(kszFormatXML) != -1)
			{
				//<TIROIR position="1"  idA="9731"  idF="10"  idT="16020101"  symbole="" nbrDeCanaux="2"	pressionDiffRef="500.0" unitePression="Bar" conversionPression="0.01" uniteDebit="LPM" conversionDebit="60000.0" /> 

				string szValeur = szFRechercheDansXML(ref szParamXML,
									kszNbrDeCanaux);
				// szParamXML is this method's own copy of the caller's string, so each search
				// consumes it here without changing the caller's variable. The attributes must
				// appear in search order: nbrDeCanaux, pressionDiffRef, then for each channel
				// index, grilleHorizontale, grilleVerticale, type and debitNominal.
				poTiroir.nGetSetNbrDeCanaux	= int.Parse(szValeur);

				szValeur = szFRechercheDansXML(ref szParamXML,
					kszPressionDiffRef);
				// Parsed with "." as the decimal separator, as in bFLectureXML, whatever the
				// culture.
				poTiroir.rGetSetPressionDiffRef = Double.Parse(szValeur, myFormat);

				// The units and factors written in the string are not read; they come from
				// AScAccesBDComposant, which bFLectureXML fills from the last proportional TIROIR
				// it read.
				poTiroir.szGetSetUnitePression = AScAccesBDComposant.szGetSetUnitePression;
				poTiroir.rGetSetConversionPression = AScAccesBDComposant.rGetSetConversionPression;
				poTiroir.szGetSetUniteDebit = AScAccesBDComposant.szGetSetUniteDebit;
				poTiroir.rGetSetConversionDebit = AScAccesBDComposant.rGetSetConversionDebit;

				// When the tiroir has no list yet, a new one is given to it, so the channels built
				// below are stored on the tiroir.
				ArrayList pParametreCanaux = poTiroir.aGetSetParametreDesCanaux;
				
				// Clearing reuses the tiroir's existing list, so any holder of that list sees the
				// rebuilt channels.
				if(pParametreCanaux != null)
					pParametreCanaux.Clear();
				else
				{
					pParametreCanaux = new ArrayList();
					poTiroir.aGetSetParametreDesCanaux = pParametreCanaux;
				}


				// Créer la liste des canaux du distributeur à partir du fichier XML
				for(int i=0; i< poTiroir.nGetSetNbrDeCanaux; i++)
				{
					// One canal is built per nbrDeCanaux; with 0 the loop is skipped and the list
					// stays empty. Each pass resumes the text search where the previous one
					// stopped, so the second pass reads the second index attribute.
					AScCanalTiroir	pCanal;
					pCanal = new AScCanalTiroir();

					//<CANAL index="1" grilleHorizontale="1" grilleVerticale="3" type="P" debitNominal="0.00133" /> 

					szValeur = szFRechercheDansXML(ref szParamXML, kszIndexCanal);
					pCanal.nGetSetIndexCanal = int.Parse(szValeur);

					szValeur = szFRechercheDansXML(ref szParamXML, kszGrilleHorizontale);
					pCanal.nGetSetGrilleHorizontale = int.Parse(szValeur);
		
					szValeur = szFRechercheDansXML(ref szParamXML, kszGrilleVerticale);
					pCanal.nGetSetGrilleVerticale = int.Parse(szValeur);
		
					szValeur = szFRechercheDansXML(ref szParamXML, kszTypeCanal);
					pCanal.szGetSetTypeCanal = szValeur;
		
					szValeur = szFRechercheDansXML(ref szParamXML, kszDebitNominal);
					// "." decimal separator, as for the reference pressure above.
					pCanal.rGetSetDebitNominal = Double.Parse(szValeur, myFormat);

					// The canal takes the tiroir's own number rather than a numTiroir attribute
					// from the string, so it always matches its owner.
					pCanal.nGetSetNumeroTiroir = poTiroir.nGetSetNumeroTiroir;

					pParametreCanaux.Add(pCanal);
				}
			}
		}


		//***********************************************************************************************
		// Nom                  : szFRechercheDansXML
		// Date de création		: 2004-10-05
		// Description			: Recherche de la valeur correspondant à l'attribut d'un element XML selon
		//								nom cherché. 
		//								De plus, cette méthode supprime la chaîne recherchée de la chaîne.
		// Entrée				: szChaine : string - Chaîne de texte XML où rechercher la valeur de l'attribut
		//							szNomEtiquetteXML : string - Nom de l'atribut à trouver
		// Sortie				: szValeur de l'attribut
		//***********************************************************************************************
		private string szFRechercheDansXML(ref string szChaine, string szNomEtiquetteXML)
		{
			// Looks for the attribute name followed by =", such as index=". The match is plain
			// text, so the first occurrence in the remaining string wins. The attribute is
			// expected to be present.
			int nIndexRecherche = szChaine.IndexOf(szNomEtiquetteXML+TagEgaleEntier);

			// Everything up to and including the opening quote is removed. For example,
			// nbrDeCanaux="2" pressionDiffRef=... becomes 2" pressionDiffRef=..., leaving the
			// value at the head of the string.
			szChaine = szChaine.Remove(0, nIndexRecherche+szNomEtiquetteXML.Length+TagEgaleEntier.Length);

			// The value ends at the next quote, so the example above returns 2, and the next
			// search starts from that 2 onward.
			nIndexRecherche = szChaine.IndexOf(TagFinEgale);
			return szChaine.Substring(0, nIndexRecherche);
		}


	}
}
