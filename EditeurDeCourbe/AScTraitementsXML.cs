/*
 * Holds the settings and curves of a curve editor and moves them to and from XML text.
 * bFLectureXML parses a LIB element named Courbes. It fills the general fields from the GENERALE
 * attributes and builds one AScCourbe per COURBE element, filling it from the PARAMETRE and POINT
 * elements that follow. The properties expose those fields; colors, line thickness and point width
 * fall back to AScCommun defaults while they still hold their -1 markers. szFEcritureXML writes
 * the same layout to a file and returns the file's text. The two interfaces declare COM event and
 * incoming property members.
 */
using System;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace EditeurDeCourbe
{
	/// <summary>
	/// All state lives in instance fields, so one instance holds one document at a time. Each call
	/// to bFLectureXML clears the curve list and overwrites every general field when it meets a
	/// GENERALE element.
	/// </summary>
	public class AScTraitementsXML
	{
		//EDC XML
		private const string	kszLIB						= "LIB";
		/// <summary>
		/// The element and attribute names through kszY are used by both bFLectureXML and
		/// szFEcritureXML. Matching is case-sensitive, so renaming one makes files written with the
		/// old name unreadable.
		/// </summary>
		private const string	kszName						= "Name";
		private const string	kszCourbes					= "Courbes";
		private const string	kszGENERALE					= "GENERALE";
		private const string	kszNbrDeCourbes				= "nbrDeCourbes";
		private const string	kszLangue					= "langue";
		private const string	kszCheminCourant			= "cheminCourant";
		private const string	kszSettingName				= "settingName";
		private const string	kszParameterReadOnly		= "ParameterReadOnly";
		private const string	kszTypeCroissance			= "typeCroissance";
		private const string	kszYMin						= "YMin";
		private const string	kszYMax						= "YMax";
		private const string	kszXMin						= "XMin";
		private const string	kszXMax						= "XMax";
		private const string	kszNomUniteX				= "nomUniteX";
		private const string	kszNomUniteY				= "nomUniteY";
		private const string	kszNomUniteSettingName		= "nomUniteSettingName";
		private const string	kszNomX						= "nomX";
		private const string	kszNomY						= "nomY";
		private const string	kszEtiquetteXMax			= "etiquetteXMax";
		private const string	kszEtiquetteXMin			= "etiquetteXMin";
		private const string	kszEtiquetteYMax			= "etiquetteYMax";
		private const string	kszEtiquetteYMin			= "etiquetteYMin";
		private const string	kszPositionXMax				= "positionXMax";
		private const string	kszPositionXMin				= "positionXMin";
		private const string	kszPositionYMax				= "positionYMax";
		private const string	kszPositionYMin				= "positionYMin";
		private const string	kszCouleurDeFond			= "couleurDeFond";
		private const string	kszCouleurGrilleAxe			= "couleurDeGrilleAxe";
		private const string	kszCouleurSelection			= "couleurDeSelection";
		private const string	kszCouleurCourbe			= "couleurDesCourbes";
		private const string	kszCouleurErreur			= "couleurErreur";
		private const string	kszEpaisseurCourbes			= "epaisseurDesCourbes";
		private const string	kszLargeurPoint				= "largeurPoint";
		private const string	kszCOURBE					= "COURBE";
		private const string	kszPARAMETRE				= "PARAMETRE";
		private const string	kszNbrDePoints				= "nbrPoints";
		private const string	kszNomCourbe				= "nomCourbe";
		private const string	kszPOINT					= "POINT";
		private const string	kszX						= "X";
		private const string	kszY						= "Y";
		private const string	szEnteteXML					= "<?xml version=\"1.0\"?>";
		private const string	szLIB						= "<LIB Name=\"Valve\">";
		private const string	TagDebut					= "<";
		private const string	TagFin						= "/>";
		private const string	TagEspace					= " ";
		private const string	TagEgaleEntier				= "=\"";
		private const string	TagEgale					= "=";
		private const string	TagFinEgale					= "\"";
		/// <summary>
		/// The reader sets bVReadOnly only on an exact, case-sensitive match with this text; "True"
		/// or a missing attribute gives false.
		/// </summary>
		private const string	kszTrue						= "true";
		private const string	kszFalse					= "false";
		private const string	kszPneumatique				= "PNEUMATIQUE";
		private const string	kszHydraulique				= "HYDRAULIQUE";
		private const string	kszCodePneumatique			= "1283";
		private const string	kszCodeHydraulique			= "1027";
		private const string	kszMotCleConstructionTemporaire	= "ConstructionTemporaire";
		private const string	kszMotCleConstructionInvalide	= "ConstructionInvalide";

		/// <summary>
		/// Sample document with four curves of three points each, in the layout bFLectureXML
		/// expects.
		/// </summary>
		private const string	kszChaineXMLParDefautTest	= "<?xml version=\"1.0\" ?>"+
			" <LIB Name=\"Courbes\">"+
			" <GENERALE nbrDeCourbes=\"4\" langue=\"Fr\" cheminCourant=\"D:\\AS50\\Source\\Debug\\\"  settingName=\"Rated Flow\" ParameterReadOnly=\"false\" nomUniteSettingName=\"LPM\" typeCroissance=\"-1\" YMin=\"-0.0105\" YMax=\"0.0105\" XMin=\"-40000\" XMax=\"40000.0\"  nomUniteX=\"X\" nomUniteY=\"Y\" nomX=\"Maximum Differential Pressure\" nomY=\"Maximum Flow\"  etiquetteXMax=\"TexteXMax\" positionXMax=\"12\" etiquetteXMin=\"TexteXMin\" positionXMin=\"4\"  etiquetteYMax=\"TexteYMax\" positionYMax=\"18\" etiquetteYMin=\"TexteYMin\" positionYMin=\"9\"  couleurDeFond=\"-16777216\" couleurDeGrilleAxe=\"12632256\" couleurDeSelection=\"-65536\" couleurDesCourbes=\"-5383962\" couleurErreur=\"-5383000\"  epaisseurDesCourbes=\"1\"  largeurPoint=\"3\" />"+
			"<COURBE> <PARAMETRE nbrPoints=\"3\" nomCourbe=\"0.0003\" /> <POINT X=\"0.0000\" Y=\"0.0003\" /> <POINT X=\"39000.0000\" Y=\"0.00027\" /> <POINT X=\"40000.0000\" Y=\"0.0\" /> </COURBE>"+
			" <COURBE> <PARAMETRE nbrPoints=\"3\" nomCourbe=\"0.0040\" /> <POINT X=\"0.0000\" Y=\"0.0040\" /> <POINT X=\"39000.0000\" Y=\"0.0036\" /> <POINT X=\"40000.0000\" Y=\"0.0\" /> </COURBE>"+
			" <COURBE> <PARAMETRE nbrPoints=\"3\" nomCourbe=\"0.0080\" /> <POINT X=\"0.0000\" Y=\"0.0080\" /> <POINT X=\"39000.0000\" Y=\"0.0072\" /> <POINT X=\"40000.0000\" Y=\"0.0\" /> </COURBE>"+
			" <COURBE> <PARAMETRE nbrPoints=\"3\" nomCourbe=\"0.0100\" /> <POINT X=\"0.0000\" Y=\"0.0100\" /> <POINT X=\"39000.0000\" Y=\"0.0090\" /> <POINT X=\"40000.0000\" Y=\"0.0\" /> </COURBE>"+
			" </LIB>";

		/// <summary>
		/// Built-in document that bFLectureXML parses when given an empty string. Attributes such
		/// as conversionX or IDA, and the PROPRIETES element, have no case in the reader and are
		/// skipped, so only the single six-point curve and the named general fields are loaded.
		/// </summary>
		private const string	kszChaineXMLParDefautTest2	= "<?xml version=\"1.0\" ?>"+
			" <LIB Name=\"Courbes\">"+
			" <GENERALE nbrDeCourbes=\"1\" langue=\"En\" cheminCourant=\"D:\\AS50\\Source\\Debug\\\" settingName=\"propriété\" ParameterReadOnly=\"false\" typeCroissance=\"+1\" YMin=\"-100.00000000000000000000\" YMax=\"100.00000000000000000000\" XMin=\"-100.00000000000000000000\" XMax=\"100.00000000000000000000\" nomUniteSettingName=\"LLL\"  nomUniteX=\"%\" nomUniteY=\"%\" nomX=\"X Max Proportional Curve\" nomY=\"Y Max Proportional Curve\" etiquetteXMax=\"Input/InputMax\" positionXMax=\"15\" etiquetteXMin=\"\" positionXMin=\"0\" etiquetteYMax=\"Pr/Pmax\" positionYMax=\"2\" etiquetteYMin=\"\" positionYMin=\"0\" conversionX=\"1.0\" conversionY=\"1.0\" conversionNomSetting=\"1.0\" couleurDeFond=\"0\" couleurDeGrilleAxe=\"12632256\" couleurDeSelection=\"255\" couleurDesCourbes=\"16711935\" couleurErreur=\"65535\" epaisseurDesCourbes=\"1\" largeurPoint=\"3\" IDA=\"9731\" IDF=\"1\" IDT=\"131073\" />"+
			" <COURBE> <PARAMETRE nbrPoints=\"6\" nomCourbe=\"100.0\" /><POINT X=\"0.0\" Y=\"3.0\" /> <POINT X=\"10.0\" Y=\"5.0\" /> <POINT X=\"20.0\" Y=\"10.0\" /> <POINT X=\"50.0\" Y=\"40.0\" /> <POINT X=\"80.0\" Y=\"80.0\" /> <POINT X=\"100.0\" Y=\"100.0\" /> </COURBE>"+
			" <PROPRIETES NbrDeCourbes=\"1\" SettingName=\"\" XMax=\"X Max Proportional Curve\" XMin=\"X Min Proportional Curve\" YMax=\"Y Max Proportional Curve\" YMin=\"Y Min Proportional Curve\" TypeCroissance=\"+1\" />"+
			" </LIB>";
		#region Variables d'entrées
		//Général
		private int nVNbrDeCourbes = 0;
		/// <summary>
		/// Directory prefix for the output file. szFEcritureXML appends the file name directly, so
		/// the value needs its trailing separator.
		/// </summary>
		private string szCheminCourant = "";
		private string szVLangue = "En";
		private string szVSettingName = "";
		private bool bVReadOnly = false;
		private int nVTypeDeCroissance = 0;

		/// <summary>
		/// Axis bounds are parsed and written with '.' as the decimal separator, whatever the
		/// current culture.
		/// </summary>
		private double YMin = 0;
		private double YMax = 0;
		private double XMin = 0;
		private double XMax = 0;

		private string szVNomUniteX = "?";
		private string szVNomUniteY = "?";
		private string szVNomUniteSettingName = "?";
		private string szVNomX = "?";
		private string szVNomY = "?";

		/// <summary>
		/// Label texts are stored untranslated and written back as they are; only the getters
		/// translate them.
		/// </summary>
		private string szVEtiquetteXMax	= "";
		private string szVEtiquetteXMin = "";
		private string szVEtiquetteYMax = "";
		private string szVEtiquetteYMin = "";
		/// <summary>
		/// Positions stay in text form so the writer echoes them exactly as read. The int getters
		/// parse them on each access and yield 0 when the text is empty, null or not a number.
		/// </summary>
		private string szVPositionXMax = "";
		private string szVPositionXMin = "";
		private string szVPositionYMax = "";
		private string szVPositionYMin = "";

		/// <summary>
		/// Color.FromArgb(-1) is opaque white and serves as the "not set" marker. Each color getter
		/// replaces a value whose ToArgb() is -1 with the matching AScCommun default and keeps that
		/// default.
		/// </summary>
		private Color tVCouleurDeFond		= Color.FromArgb(-1);
		private Color tVCouleurGrilleAxe	= Color.FromArgb(-1);
		private Color tVCouleurSelection	= Color.FromArgb(-1);
		private Color tVCouleurCourbe		= Color.FromArgb(-1);
		private Color tVCouleurErreur		= Color.FromArgb(-1);
		/// <summary>
		/// -1 marks "not set" in the same way for the curve thickness and point width getters.
		/// </summary>
		private int nVEpaisseurCourbes = -1;
		private int nVLargeurPoint = -1;

		/// <summary>
		/// Color attributes exactly as read from the XML. szFEcritureXML writes these strings, not
		/// the Color fields, so a color assigned through a property setter is not written. They
		/// hold "0" before any read.
		/// </summary>
		private string szVCouleurDeFondOrigine		= "0";
		private string szVCouleurGrilleAxeOrigine	= "0";
		private string szVCouleurSelectionOrigine	= "0";
		private string szVCouleurCourbeOrigine		= "0";
		private string szVCouleurErreurOrigine		= "0";
		#endregion
		//Tableaux des courbes et des points
		private ArrayList aVListeDesCourbes = new ArrayList();
		/// <summary>
		/// Index of the last AScCourbe added while reading; -1 means no COURBE has been seen yet.
		/// PARAMETRE and POINT use it to reach the current curve.
		/// </summary>
		private int nVIndexListeDesCourbes = -1;

		#region Propriétés

		public AScTraitementsXML()
		{
		}

		public int nGetSetNbrDeCourbes
		{
			get{ return nVNbrDeCourbes;}
			set{ nVNbrDeCourbes = value;}
		}

		public string szGetSetCheminCourant
		{
			get{ return szCheminCourant;}
			set{ szCheminCourant = value;}
		}

		public string szGetSetLangue
		{
			get{ return szVLangue;}
			set{ szVLangue = value;}
		}

		public string szGetSetSettingName
		{
			get{ return szVSettingName;}
			set{ szVSettingName = value;}
		}

		public bool bGetSetParameterReadOnly
		{
			get{ return bVReadOnly;}
			set{ bVReadOnly = value;}
		}

		public int nGetSetTypeDeCroissance
		{
			get{ return nVTypeDeCroissance;}
			set{ nVTypeDeCroissance = value;}
		}

		public double rGetSetYMin
		{
			get{ return YMin;}
			set{ YMin = value;}
		}

		public double rGetSetYMax
		{
			get{ return YMax;}
			set{ YMax = value;}
		}

		public double rGetSetXMin
		{
			get{ return XMin;}
			set{ XMin = value;}
		}

		public double rGetSetXMax
		{
			get{ return XMax;}
			set{ XMax = value;}
		}

		public string szGetSetNomUniteX
		{
			get{ return szVNomUniteX;}
			set{ szVNomUniteX = value;}
		}

		public string szGetSetNomUniteY
		{
			get{ return szVNomUniteY;}
			set{ szVNomUniteY = value;}
		}

		public string szGetSetNomUniteSettingName
		{
			get{ return szVNomUniteSettingName;}
			set{ szVNomUniteSettingName = value;}
		}

		public string szGetSetNomX
		{
			get{ return szVNomX;}
			set{ szVNomX = value;}
		}

		public string szGetSetNomY
		{
			get{ return szVNomY;}
			set{ szVNomY = value;}
		}

		public string szGetSetEtiquetteXMax
		{
			get
			{ 
				// An empty label is returned empty without calling the translation; any other
				// stored text goes through AScBDPolyglotte.szFTraduction on every read.
				if (szVEtiquetteXMax != "")
				{
					return AScBDPolyglotte.szFTraduction(szVEtiquetteXMax);
				}
				else
				{
					return "";
				}
			}
			set{ szVEtiquetteXMax = value;}
		}

		public string szGetSetEtiquetteXMin
		{
			get
			{ 
				if (szVEtiquetteXMin != "")
				{
					return AScBDPolyglotte.szFTraduction(szVEtiquetteXMin);
				}
				else
				{
					return "";
				}
			}
			set{ szVEtiquetteXMin = value;}
		}

		public string szGetSetEtiquetteYMax
		{
			get
			{ 
				if (szVEtiquetteYMax != "")
				{
					return AScBDPolyglotte.szFTraduction(szVEtiquetteYMax);
				}
				else
				{
					return "";
				}
			}
			set{ szVEtiquetteYMax = value;}
		}

		public string szGetSetEtiquetteYMin
		{
			get
			{ 
				if (szVEtiquetteYMin != "")
				{
					return AScBDPolyglotte.szFTraduction(szVEtiquetteYMin);
				}
				else
				{
					return "";
				}
			}
			set{ szVEtiquetteYMin = value;}
		}		
		
		public int nGetSetPositionXMax
		{
			get{
				try
				{
					// int.Parse throws on null, empty or non-numeric text, and the catch turns
					// each of these into 0. The setter stores the decimal text of the value.
					return int.Parse(szVPositionXMax);
				}
				catch
				{
					return 0;
				}
			}
			set{ szVPositionXMax = value.ToString();}
		}

		public int nGetSetPositionXMin
		{
			get{
				try
				{
					return int.Parse(szVPositionXMin);
				}
				catch
				{
					return 0;
				}
			}
			set{ szVPositionXMin = value.ToString();}
		}

		public int nGetSetPositionYMax
		{
			get{
				try
				{
					return int.Parse(szVPositionYMax);
				}
				catch
				{
					return 0;
				}
			}
			set{ szVPositionYMax = value.ToString();}
		}

		public int nGetSetPositionYMin
		{
			get{
				try
				{
					return int.Parse(szVPositionYMin);
				}
				catch
				{
					return 0;
				}
			}
			set{ szVPositionYMin = value.ToString();}
		}

		public Color tGetSetCouleurDeFond
		{
			get
			{ 
				// Lazy default: while the field still equals the white -1 marker, the getter takes
				// AScCommun's background color and caches it. A color read from XML as -1 converts
				// to opaque white with ToArgb() -1, so it is replaced the same way.
				if (tVCouleurDeFond.ToArgb() == (-1))
				{
					tVCouleurDeFond = AScCommun.pGetSetCouleurDeFond;
				}
				return tVCouleurDeFond;
			}
			set{ tVCouleurDeFond = value;}
		}

		public Color tGetSetCouleurErreur
		{
			get
			{ 
				if (tVCouleurErreur.ToArgb() == (-1))
				{
					tVCouleurErreur = AScCommun.pGetSetCouleurDefaut;
				}
				return tVCouleurErreur;
			}
			set{ tVCouleurErreur = value;}
		}

		public Color tGetSetCouleurGrilleAxe
		{
			get
			{ 
				if (tVCouleurGrilleAxe.ToArgb() == (-1))
				{
					tVCouleurGrilleAxe = AScCommun.pGetSetCouleurGrille;
				}
				return tVCouleurGrilleAxe;
			}
			set{ tVCouleurGrilleAxe = value;}
		}

		public Color tGetSetCouleurSelection
		{
			get
			{ 
				if (tVCouleurSelection.ToArgb() == (-1))
				{
					tVCouleurSelection = AScCommun.pGetSetCouleurDeSelection;
				}
				return tVCouleurSelection;
			}
			set{ tVCouleurSelection = value;}
		}

		public Color tGetSetCouleurCourbe
		{
			get
			{ 
				if (tVCouleurCourbe.ToArgb() == (-1))
				{
					tVCouleurCourbe = AScCommun.pGetSetCouleurCourbe;
				}
				return tVCouleurCourbe;
			}
			set{ tVCouleurCourbe = value;}
		}

		public int nGetSetEpaisseurCourbes
		{
			get
			{ 
				// Zero or any other value is kept; only -1 triggers the AScCommun default.
				if (nVEpaisseurCourbes == (-1))
				{
					nVEpaisseurCourbes = AScCommun.pGetSetEpaisseurCourbe;
				}
				return nVEpaisseurCourbes;
			}
			set{ nVEpaisseurCourbes = value;}
		}

		public int nGetSetLargeurPoint
		{
			get
			{ 
				if (nVLargeurPoint == (-1))
				{
					nVLargeurPoint = AScCommun.pGetSetLargeurDesPoints;
				}
				return nVLargeurPoint;
			}
			set{ nVLargeurPoint = value;}
		}

		/// <summary>
		/// Exposes the list object itself, so callers adding or removing AScCourbe items change
		/// what szFEcritureXML writes. bFLectureXML clears whatever list this field holds,
		/// including one supplied through the setter.
		/// </summary>
		public ArrayList aGetSetTableCourbes
		{
			get{ return aVListeDesCourbes;}
			set{ aVListeDesCourbes = value;}
		}
		#endregion

		#region public bool bFLectureXML(string szChaineXML)
		/// <summary>
		/// Parses an XML string into the fields and curve list, and returns true only when a
		/// GENERALE element was read completely. Elements are handled in document order: COURBE
		/// appends an empty AScCourbe, and the PARAMETRE and POINT elements after it fill that
		/// curve. The list is cleared first, so an interrupted read leaves only the curves met
		/// before it stopped. A missing or malformed numeric attribute makes Parse throw, and the
		/// exception leaves this method.
		/// </summary>
		public bool bFLectureXML(string szChaineXML)
		{
			bool bEtatOK = false;
			//mise à jours des compteurs
			nVIndexListeDesCourbes = -1;
			aVListeDesCourbes.Clear();

			// Invariant format with '.' decimals for the double attributes, so "-0.0105" parses
			// the same under a culture that uses a comma. The int.Parse calls do not receive it
			// and use the current culture.
			NumberFormatInfo nfiNumberFormat = new NumberFormatInfo();
			nfiNumberFormat.NumberDecimalSeparator = ".";

			//Initialisation pour le Débug
			if (szChaineXML == "")
			{szChaineXML = kszChaineXMLParDefautTest2;}

			//Lecture du fichier
			XmlParserContext xpcContextXML = new XmlParserContext(null,null,null,XmlSpace.None);
			// The string itself is read as an element fragment, not as a file path. The null
			// resolver keeps external references from being resolved.
			XmlTextReader XMLTextReader = new XmlTextReader(szChaineXML, XmlNodeType.Element, xpcContextXML);
			XMLTextReader.XmlResolver = null;
			while (XMLTextReader.Read()) 
			{                   
				// IsStartElement moves past whitespace and other non-content nodes, so only start
				// and empty elements reach the switch. End tags and unknown element names do
				// nothing.
				if(XMLTextReader.IsStartElement())
				{
					//Affecter les valeurs des attributs à chaque éléments
					switch (XMLTextReader.LocalName)
					{
						// A LIB whose Name is anything other than "Courbes", including a missing
						// one, stops the read with false. The curve list is already cleared at
						// that point.
						case kszLIB:
							//Lecture de l'étiquette de la librairie
							if (XMLTextReader.GetAttribute(kszName) != kszCourbes)
							{
								return false;
							}
							break;
						case kszGENERALE:
							//Variables générales
							nVNbrDeCourbes = int.Parse(XMLTextReader.GetAttribute(kszNbrDeCourbes));
							szCheminCourant = XMLTextReader.GetAttribute(kszCheminCourant);
							szVLangue = XMLTextReader.GetAttribute(kszLangue);
							szVSettingName = XMLTextReader.GetAttribute(kszSettingName);
							string szReadOnly = "";
							szReadOnly = XMLTextReader.GetAttribute(kszParameterReadOnly);
							if (szReadOnly == kszTrue)
							{
								bVReadOnly = true;
							}
							else
							{
								bVReadOnly = false;
							}
							// int.Parse accepts a leading sign, so "+1" gives 1 and "-1" gives -1.
							nVTypeDeCroissance = int.Parse(XMLTextReader.GetAttribute(kszTypeCroissance));

							YMin = double.Parse(XMLTextReader.GetAttribute(kszYMin), nfiNumberFormat);
							YMax = double.Parse(XMLTextReader.GetAttribute(kszYMax), nfiNumberFormat);
							XMin = double.Parse(XMLTextReader.GetAttribute(kszXMin), nfiNumberFormat);
							XMax = double.Parse(XMLTextReader.GetAttribute(kszXMax), nfiNumberFormat);

							// GetAttribute returns null for an absent attribute, and these string
							// fields then hold null.
							szVNomUniteX = XMLTextReader.GetAttribute(kszNomUniteX);
							szVNomUniteY = XMLTextReader.GetAttribute(kszNomUniteY);
							szVNomUniteSettingName = XMLTextReader.GetAttribute(kszNomUniteSettingName);
							szVNomX = XMLTextReader.GetAttribute(kszNomX);
							szVNomY = XMLTextReader.GetAttribute(kszNomY);

							szVEtiquetteXMax = XMLTextReader.GetAttribute(kszEtiquetteXMax);
							szVEtiquetteXMin = XMLTextReader.GetAttribute(kszEtiquetteXMin);
							szVEtiquetteYMax = XMLTextReader.GetAttribute(kszEtiquetteYMax);
							szVEtiquetteYMin = XMLTextReader.GetAttribute(kszEtiquetteYMin);
							szVPositionXMax = XMLTextReader.GetAttribute(kszPositionXMax);
							szVPositionXMin = XMLTextReader.GetAttribute(kszPositionXMin);
							szVPositionYMax = XMLTextReader.GetAttribute(kszPositionYMax);
							szVPositionYMin = XMLTextReader.GetAttribute(kszPositionYMin);

							// Each color keeps its original text for writing and is converted to a
							// Color for display; a non-integer value makes int.Parse throw.
							// Example: "255" becomes R 255, G 0, B 0 after the channel swap in
							// dwFTraitementCouleur.
							szVCouleurDeFondOrigine = XMLTextReader.GetAttribute(kszCouleurDeFond);
							tVCouleurDeFond = dwFTraitementCouleur(int.Parse(szVCouleurDeFondOrigine));

							szVCouleurGrilleAxeOrigine = XMLTextReader.GetAttribute(kszCouleurGrilleAxe);
							tVCouleurGrilleAxe = dwFTraitementCouleur(int.Parse(szVCouleurGrilleAxeOrigine));

							szVCouleurSelectionOrigine = XMLTextReader.GetAttribute(kszCouleurSelection);
							tVCouleurSelection = dwFTraitementCouleur(int.Parse(szVCouleurSelectionOrigine));

							szVCouleurCourbeOrigine = XMLTextReader.GetAttribute(kszCouleurCourbe);
							tVCouleurCourbe = dwFTraitementCouleur(int.Parse(szVCouleurCourbeOrigine));
							szVCouleurErreurOrigine = XMLTextReader.GetAttribute(kszCouleurErreur);
							tVCouleurErreur = dwFTraitementCouleur(int.Parse(szVCouleurErreurOrigine));
							nVEpaisseurCourbes = int.Parse(XMLTextReader.GetAttribute(kszEpaisseurCourbes));
							nVLargeurPoint = int.Parse(XMLTextReader.GetAttribute(kszLargeurPoint));
							// Set only after every GENERALE attribute has parsed. A document
							// without GENERALE, or one where parsing throws, never returns true.
							bEtatOK = true;
							break;
						case kszCOURBE:
							//Variables spécifiques à chaque courbe
							aVListeDesCourbes.Add(new AScCourbe());
							nVIndexListeDesCourbes ++;		
							break;
						// nbrPoints is stored on the curve as given; the reader does not compare
						// it with the number of POINT elements that follow.
						case kszPARAMETRE:
							((AScCourbe)aVListeDesCourbes[nVIndexListeDesCourbes]).nGetSetNbrPoints = int.Parse(XMLTextReader.GetAttribute(kszNbrDePoints));
							((AScCourbe)aVListeDesCourbes[nVIndexListeDesCourbes]).szNomCourbe = XMLTextReader.GetAttribute(kszNomCourbe);
							break;
						case kszPOINT:
							// Both coordinates use the '.' format, so "39000.0000" parses to
							// 39000. The pair goes to the current curve through FAjouterPoint.
							double X = double.Parse(XMLTextReader.GetAttribute(kszX), nfiNumberFormat);
							double Y = double.Parse(XMLTextReader.GetAttribute(kszY), nfiNumberFormat);
							((AScCourbe)aVListeDesCourbes[nVIndexListeDesCourbes]).FAjouterPoint(X,Y);
							break;
					}
				} 
			} 
			// Reached only when the whole string has been read without an early return or an
			// exception.
			XMLTextReader.Close(); 
			return bEtatOK;
		}
		#endregion

		#region private Color dwFTraitementCouleur(int couleur)
		///Correspondance Int -> Couleurs
		private Color dwFTraitementCouleur(int couleur)
		{
			// The integer's low three bytes are split by Color.FromArgb, then rebuilt with red and
			// blue exchanged and alpha forced to 255, whatever the top byte was. Example: 255
			// gives B 255 here, and the result is R 255, G 0, B 0, alpha 255.
			Color CouleurTemporaire1 = Color.FromArgb(couleur);
			byte R = CouleurTemporaire1.R;
			byte G = CouleurTemporaire1.G;
			byte B = CouleurTemporaire1.B;
			byte A = 255;
			return Color.FromArgb(A,B,G,R);
		}
		#endregion

		#region public string szFEcritureXML(string szValidite)
		/// <summary>
		/// Writes the current fields and curves to szCheminCourant + "EDC2AS.xml" as indented XML,
		/// then reads the file back and returns its lines joined without line breaks. A non-empty
		/// szValidite is written as an extra GENERALE attribute name with the value "true". After a
		/// message box the method returns "" when the writer cannot be created; it returns "" or
		/// partial text when reading back fails.
		/// </summary>
		public string szFEcritureXML(string szValidite)
		{
			string szPathFichierXML = szCheminCourant+"EDC2AS.xml";
			string szChaine = "";

			//Initialisation de la virgule dans les nombres
			NumberFormatInfo nfiNumberFormat = new NumberFormatInfo();
			nfiNumberFormat.NumberDecimalSeparator = ".";

			XmlTextWriter tw;
			try
			{
				// A null encoding makes XmlTextWriter write UTF-8 with no encoding attribute in
				// the declaration; an existing file is overwritten.
				tw = new XmlTextWriter(szPathFichierXML,null);
			}
			catch
			{
				MessageBox.Show("Path Directory Invalid : "+szPathFichierXML);
				return "";
			}
			// The writer is closed even when a write throws, so the file is not left open.
			try
			{
			// WriteStartDocument(false) adds standalone="no" to the declaration.
			tw.Formatting = System.Xml.Formatting.Indented;
			tw.WriteStartDocument(false); 
			tw.WriteComment("Automation Studio");
			//Ecriture de la lib
			tw.WriteStartElement(kszLIB);
			tw.WriteAttributeString(kszName,kszCourbes);
				//Ecriture des variables générales
				tw.WriteStartElement(kszGENERALE);
				// An empty szValidite adds nothing; otherwise it becomes the first GENERALE
				// attribute.
				if (szValidite != "")
					tw.WriteAttributeString(szValidite,kszTrue);
				// Writes the stored count, not aVListeDesCourbes.Count, so a list changed through
				// aGetSetTableCourbes can disagree with it.
				tw.WriteAttributeString(kszNbrDeCourbes,nVNbrDeCourbes.ToString(nfiNumberFormat));
				tw.WriteAttributeString(kszLangue,szVLangue);
				tw.WriteAttributeString(kszCheminCourant,szCheminCourant);
				tw.WriteAttributeString(kszSettingName,szVSettingName);
				tw.WriteAttributeString(kszNomUniteSettingName,szVNomUniteSettingName);
				if (bVReadOnly == true)
				{
					tw.WriteAttributeString(kszParameterReadOnly,kszTrue);
				}
				else
				{
					tw.WriteAttributeString(kszParameterReadOnly,kszFalse);
				}
				tw.WriteAttributeString(kszTypeCroissance,nVTypeDeCroissance.ToString(nfiNumberFormat));

				// Doubles are written with '.' decimals so bFLectureXML parses them back with the
				// same format.
				tw.WriteAttributeString(kszYMin,YMin.ToString(nfiNumberFormat));
				tw.WriteAttributeString(kszYMax,YMax.ToString(nfiNumberFormat));
				tw.WriteAttributeString(kszXMin,XMin.ToString(nfiNumberFormat));
				tw.WriteAttributeString(kszXMax,XMax.ToString(nfiNumberFormat));
				tw.WriteAttributeString(kszNomUniteX,szVNomUniteX);
				tw.WriteAttributeString(kszNomUniteY,szVNomUniteY);
				tw.WriteAttributeString(kszNomX,szVNomX);
				tw.WriteAttributeString(kszNomY,szVNomY);

				// Raw label texts are written, not the translated values the getters return.
				tw.WriteAttributeString(kszEtiquetteXMax,szVEtiquetteXMax);
				tw.WriteAttributeString(kszEtiquetteXMin,szVEtiquetteXMin);
				tw.WriteAttributeString(kszEtiquetteYMax,szVEtiquetteYMax);
				tw.WriteAttributeString(kszEtiquetteYMin,szVEtiquetteYMin);
				tw.WriteAttributeString(kszPositionXMax,szVPositionXMax);
				tw.WriteAttributeString(kszPositionXMin,szVPositionXMin);
				tw.WriteAttributeString(kszPositionYMax,szVPositionYMax);
				tw.WriteAttributeString(kszPositionYMin,szVPositionYMin);

				// Colors go out as the integer text read earlier, in the byte order of the input,
				// not the swapped Color values.
				tw.WriteAttributeString(kszCouleurDeFond,szVCouleurDeFondOrigine);
				tw.WriteAttributeString(kszCouleurGrilleAxe,szVCouleurGrilleAxeOrigine);
				tw.WriteAttributeString(kszCouleurSelection,szVCouleurSelectionOrigine);
				tw.WriteAttributeString(kszCouleurCourbe,szVCouleurCourbeOrigine);
				tw.WriteAttributeString(kszCouleurErreur,szVCouleurErreurOrigine);
				// Thickness and width are written from the fields directly. A value still at -1 is
				// written as -1, not as the AScCommun default the getters would supply.
				tw.WriteAttributeString(kszEpaisseurCourbes,nVEpaisseurCourbes.ToString(nfiNumberFormat));
				tw.WriteAttributeString(kszLargeurPoint,nVLargeurPoint.ToString(nfiNumberFormat));

				tw.WriteEndElement();
                
				//Ecriture des courbes
				int iCourbe;
				AScCourbe oCourbe;
				int iPointCourbe;
				// One COURBE per list entry, each holding a PARAMETRE element followed by its
				// POINT elements. This is the order the reader needs to attach points to the right
				// curve.
				for (iCourbe = 0; iCourbe < aVListeDesCourbes.Count; iCourbe++) 
				{
				oCourbe = (AScCourbe)aVListeDesCourbes[iCourbe];
					tw.WriteStartElement(kszCOURBE);
					//Debut de la courbe
					tw.WriteStartElement(kszPARAMETRE, null);
					tw.WriteAttributeString(kszNbrDePoints,oCourbe.nGetSetNbrPoints.ToString(nfiNumberFormat));
					tw.WriteAttributeString(kszNomCourbe,oCourbe.szGetSetNomCourbe);
					tw.WriteEndElement();
					//Ecriture des points de la courbe
					for (iPointCourbe = 0; iPointCourbe < (oCourbe.nGetSetNbrPoints); iPointCourbe++) 
					{
						tw.WriteStartElement(kszPOINT, null);
						tw.WriteAttributeString(kszX,oCourbe.rGetPointX(iPointCourbe).ToString(nfiNumberFormat));
						tw.WriteAttributeString(kszY,oCourbe.rGetPointY(iPointCourbe).ToString(nfiNumberFormat));
						tw.WriteEndElement();
					}
					//Fin de la courbe
					tw.WriteEndElement();
				}
			tw.WriteEndElement();
            tw.Flush();
			}
			finally
			{
            // The finally closes the writer even when a write throws; the exception still leaves
            // the method, and the file is not read back.
            tw.Close();
			}
			
			//Méthode pour lire le fichier en un string
			try
			{
				// Reads back the file just written. ReadLine drops line breaks, so the indentation
				// spaces stay but the lines run together in the returned string.
				using (StreamReader sr = new StreamReader(szPathFichierXML))
				{
					String line;
					// Lecture de toutes les lignes du fichier
					while ((line = sr.ReadLine()) != null) 
					{
						szChaine = szChaine + line;
					}
				}
			}
			catch(Exception exception)
			{
				// A read failure is only logged to the console; the text gathered so far, possibly
				// empty, is still returned.
				Console.WriteLine("The file could not be read:"); 
				Console.WriteLine(exception.Message);
			}
			return szChaine;
		}
		#endregion
	}

	///Dans cette section, il y a la définition des interfaces des évènements du control envoyés à AS
	/// <summary> Control_ActiveX     Event interface </summary>
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
	public interface IControlCtrlCOMEvents
	{
		/// <summary>
		/// Each DispId is fixed so a client dispatching by id reaches the right event; changing one
		/// breaks existing bindings to it.
		/// </summary>
		[System.Runtime.InteropServices.DispId(1610743808)]
		void EVENEMENT_FToucheAPPLY();
		[System.Runtime.InteropServices.DispId(1610743809)]
		void EVENEMENT_FToucheAPPLYProvisoire();
		[System.Runtime.InteropServices.DispId(1610743810)]
		void EVENEMENT_FLancerAide();
		[System.Runtime.InteropServices.DispId(1610743811)]
		void EVENEMENT_FGetChaineXMLFromAS();
		[System.Runtime.InteropServices.DispId(1610743812)]
		void EVENEMENT_FGetCheminCourant();
		[System.Runtime.InteropServices.DispId(1610743813)]
		void EVENEMENT_FActiverClavier();
	} 

	//Définition des interfaces entrants du control ActivX Ctrl_COM
	public interface IControlCtrlCOMIncoming
	{
		/// <summary>
		/// Each of the six members of this interface is a read-write string property.
		/// </summary>
		string FGetSetChaineXMLFromAS
		{
			get;
			set;
		}
		string FGetSetCheminCourant
		{
			get;
			set;
		}
		string FGetSetNomFichierAide
		{
			get;
			set;
		}
		string FGetSetPageHTMLChargee
		{
			get;
			set;
		}
		string FGetSetEvenementTransmis
		{
			get;
			set;
		}
		string FTest
		{
			get;
			set;
		}
	}

}
