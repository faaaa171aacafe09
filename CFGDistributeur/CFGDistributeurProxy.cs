using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CFGDistributeur
{
	/// <summary>
	/// Classe du CFGDistributeur.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("220BB0FE-5D68-4b0c-9A84-F4FDDE2C3D31")]
	[ComSourceInterfaces(typeof(IControlCtrlCOMEvents))]

	public class CFGDistributeurProxy : System.Windows.Forms.UserControl, IControlCtrlCOMIncoming
	{
		#region CONSTANTES

		//Constantes du nombre de ports Minimum et Maximum pour CFGDistributeur
		const int NBR_PORTS_MIN_HYDR = 2;
		const int NBR_PORTS_MAX_HYDR = 10;
		const int NBR_PORTS_MIN_HYDRPROP = 2;
		const int NBR_PORTS_MAX_HYDRPROP = 9;
		const int NBR_PORTS_MIN_PNEU = 2;
		const int NBR_PORTS_MAX_PNEU = 6;

		//Index pour le Nombre de Ports par défaut : NBR_PORTS_MIN + 1
		const int INDEX_PORT_DEFAUT = 3;

		//Constantes du nombre de Tiroirs Minimum et Maximum pour CFGDistributeur
		const int NBR_TIROIR_MIN_HYDR = 2;
		const int NBR_TIROIR_MAX_HYDR = 5;
		const int NBR_TIROIR_MIN_HYDRPROP = 2;
		const int NBR_TIROIR_MAX_HYDRPROP = 5;
		const int NBR_TIROIR_MIN_PNEU = 2;
		const int NBR_TIROIR_MAX_PNEU = 4;

		//Index pour le Nombre de Tiroir par défaut : NBR_TIROIR_MIN + 1
		const int INDEX_NBR_TIROIR_DEFAUT = 2;

		//Index pour la Position Initiale par défaut : Position 2
		const int INDEX_POSITION_INITIALE = 2;

		//Constantes du type d'affichage du CFGDistributeur
		private const string kszPneumatique = "PNEUMATIQUE";
		private const string kszHydraulique = "HYDRAULIQUE";
		private const string kszHydrProportionnel = "HYDRPROPORTIONNEL";

		//Constantes du code pour le fichier xml de config
		private const string kszCodePneumatique = "1283";
		private const string kszCodeHydraulique = "1027";
		private const string kszCodeHydrProportionnel = "9731";

		//Constantes GAUCHE et DROITE pour les délacements de commandes
		private const string kszGAUCHE = "GAUCHE";
		private const string kszDROITE = "DROITE";
		private const string kszHAUT	 = "HAUT";
		private const string kszBAS	 = "BAS";

		//Constantes d'echelle du dessin
		private const float krECHELLE_MIN = 0.50f;
		private const float krECHELLE_MAX = 6.0f;
		private const float krRAPPORT_ECHELLE = 2.0f;
		private const float krECHELLE_PAR_DEFAUT = 1.5f;
		private const float krECHELLE_REDUITE = 1.0f;

		//Constante du nom du fichier XML de sauvegarde pour TEST
		private const string kszNomFichierXML = @"\ValvePropXML.xml";

		//Constantes de tempo pour les flèches de déplacements avancées
		private const int knTempoAvantAvanceRapide = 150;
		private const int knTempoAvanceRapideMin = 1;
		private const int knTempoAvanceRapide = 50;

		//Constante d'agrandissement du panel 1 en largeur
		const int knAgrandissementPanel1 = 400;

		//Constante pour la construction temporaire de la chaîne XML
		private const string kszMotCleConstructionTemporaire = "ConstructionTemporaire";
		private const string kszMotCleConstructionInvalide = "ConstructionInvalide";

		//Constants Booléennes
		private const bool kbConserverCommandes = false;
		private const bool kbInitComplete = true;

		#endregion CONSTANTES
    
		#region MEMBRES
		
		//Membres
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button button_Apply;
		private System.Windows.Forms.Button button_Reset;
		private System.Windows.Forms.Button button_Help;

		private System.Windows.Forms.ComboBox combobox_NbrPorts;
		
		private System.Windows.Forms.ComboBox comboBox_NbrTiroirs;

		private System.Windows.Forms.ComboBox comboBox_Position;

		private System.Windows.Forms.CheckBox checkBox1;

		private System.Windows.Forms.Label labelNbrPosition;
		private System.Windows.Forms.Button button_Remove;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;

		private System.Windows.Forms.Button bouton_Gauche;
		private System.Windows.Forms.Button bouton_Haut;
		private System.Windows.Forms.Button bouton_Bas;
		private System.Windows.Forms.Button buttonMOINS;
		private System.Windows.Forms.Button buttonPLUS;
		private System.Windows.Forms.Label LabelNbrdePorts;
		private string[] aTypePortHydrProp;
		private System.Windows.Forms.TextBox textBoxPageChargee;
		
		//Initialisation : nom de la librairie de symboles
		private int nVNbrPorts;
		private string szVIDFamilleISOTiroir;
		private AScConfigurationPort pVInfoConfigPortsTiroir;
		private int nVNbrDeTiroirs;
		/// <summary>
		/// Origin values are written into the XML beside the current ones and refreshed on Apply.
		/// </summary>
		private int nVNbrDeTiroirsOrigine;
		private int nVNbrDeTiroirsMin;
		private int nVNbrDeTiroirsMax;
		private int nVPositionInitiale;
		private int nVPositionInitialeOrigine;
		private bool bVProportionnel;
		private string szVNomCommandeGauche;
		private string szVNomCommandeDroite;
		private string szVLibrairie;
		private int nVCoordonneesPort1X;
		private int nVCoordonneesPort1Y;
		private string szVLangue;


		//Position de Repos
		private int nVOffPosition;
		private int nVTraitsPositionOFF;

		//Membres de communications
		private ArrayList aVListeCommandes;
		private AScComposantCommande pVCommandeRootDroite;
		private AScComposantCommande pVCommandeRootGauche;
		//Membres privés
		private ArrayList aVListeTiroirs;
		private AScProportionnel pVProportionnel;
		private ArrayList aVListePorts;

		//Data Membres Tiroir
		private Point tVPositionTiroirGauche;
		private Point tVPositionTiroirDroit;
		
		//Membre privé nVHauteurTiroir
		private int nVHauteurTiroir;
		
		//Membre privé pour gérer l'echelle du dessin
		private float rVEchelleDessin;
		//Membre privé nVLargeurReellePanel1
		private int nVLargeurReellePanel1;

		//Booléen pour la pas réinit de tout à la firt init
		private bool bVIsFullInitCombobox;

    
		//Variable pour les commandes dessinées dans le panel
		private int nVIndexDisponibles;

		//Variable Timer pour le délacement progressif des commandes
		private System.Windows.Forms.Timer pTimerDeplacement;
		private string szVDeplacement;
		private int nDeplacementProgressif;

		//Variables pour le retour COM
		private string szVCurrentDirectory;
		private string szVChaineXML;
		private string szVAncienneChaineXML;
		private string szVEvenementTransmis;

		//Variable pour le Drag&Drop
		public System.Windows.Forms.Button pVButtonDragDrop;
		/// <summary>
		/// Set just before the code invokes the checkbox handler itself, so that call sends nothing
		/// to the host.
		/// </summary>
		private bool bVEvenementCheckBoxDemande;
		/// <summary>
		/// True from page load until the first full rebuild. While set, changes are not sent to the
		/// host.
		/// </summary>
		private bool bVPremiereInit;

		//Varible TEST
		private string szVTest;

		//Déclaration de Delegate

		/// <summary>
		/// Déclaration délégué.
		/// </summary>
		public delegate void IEAideEventEventHandler();
		/// <summary>
		/// Déclaration délégué.
		/// </summary>
		public delegate void IEToucheAPPLYEventEventHandler();
		/// <summary>
		/// Déclaration délégué.
		/// </summary>
		public delegate void IEToucheAPPLYProvisoireEventEventHandler();
		/// <summary>
		/// Déclaration délégué.
		/// </summary>
		public delegate void IEGetXMLASEventEventHandler();
		/// <summary>
		/// Déclaration délégué.
		/// </summary>
		public delegate void IEGetPathEventEventHandler();
		/// <summary>
		/// Déclaration délégué.
		/// </summary>
		public delegate void IEActiverClavierEventHandler();

		private System.ComponentModel.Container components;
        private System.Windows.Forms.Button bouton_Droit;
        private System.Windows.Forms.ComboBox comboBox_PositionRepos;
        private System.Windows.Forms.Label labelSymbProp;
        private Label labelPosInitiale;
        private Label labelPosRepos;
        private Button button_ParamTiroir;

		//Evènement
		/// <summary>
		/// Déclaration.
		/// </summary>
		public event IEAideEventEventHandler EVENEMENT_FLancerAide;
		/// <summary>
		/// Déclaration.
		/// </summary>
		public event IEToucheAPPLYEventEventHandler EVENEMENT_FToucheAPPLY;
		/// <summary>
		/// Déclaration.
		/// </summary>
		public event IEToucheAPPLYProvisoireEventEventHandler EVENEMENT_FToucheAPPLYProvisoire;
		/// <summary>
		/// Déclaration.
		/// </summary>
		public event IEGetXMLASEventEventHandler EVENEMENT_FGetChaineXMLFromAS;
		/// <summary>
		/// Déclaration.
		/// </summary>
		public event IEGetPathEventEventHandler EVENEMENT_FGetCheminCourant;
		/// <summary>
		/// Déclaration.
		/// </summary>
		public event IEActiverClavierEventHandler EVENEMENT_FActiverClavier;

		#endregion MEMBRES


		/// <summary>
		/// Constructeur du CFGDistributeur.
		/// </summary>
		public CFGDistributeurProxy()
		{
			InitializeComponent();

			//Listes des composants et timer de déplacement
			aVListeCommandes = new ArrayList();
			aVListeTiroirs = new ArrayList();
			aVListePorts = new ArrayList();
			pTimerDeplacement = new System.Windows.Forms.Timer();

			rVEchelleDessin = krECHELLE_PAR_DEFAUT;

			//Arrêt du déplacement au relâchement des flèches
			bouton_Gauche.MouseUp += new System.Windows.Forms.MouseEventHandler( this.bouton_MouseUp );
			bouton_Haut.MouseUp += new System.Windows.Forms.MouseEventHandler( this.bouton_MouseUp );
			bouton_Bas.MouseUp += new System.Windows.Forms.MouseEventHandler( this.bouton_MouseUp );
			bouton_Droit.MouseUp += new System.Windows.Forms.MouseEventHandler( this.bouton_MouseUp );

			//Fenêtre racine et barre de progression pour les autres classes
			AScAccesBDComposant.pGetSetRootApplication = this;
			AScAccesBDComposant.FSetFenetreAffichageProgressBar( panel1 );

			//Token de la page chargée par l'application
			textBoxPageChargee.TextChanged += new System.EventHandler( this.PageHTMLChargee );
		}//End of CFGDistributeurProxy


		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}//End of Dispose


		#region Code généré par le Concepteur de composants

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( CFGDistributeurProxy ) );
			this.panel1 = new System.Windows.Forms.Panel();
			this.pVButtonDragDrop = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.combobox_NbrPorts = new System.Windows.Forms.ComboBox();
			this.comboBox_NbrTiroirs = new System.Windows.Forms.ComboBox();
			this.comboBox_Position = new System.Windows.Forms.ComboBox();
			this.LabelNbrdePorts = new System.Windows.Forms.Label();
			this.labelNbrPosition = new System.Windows.Forms.Label();
			this.labelSymbProp = new System.Windows.Forms.Label();
			this.comboBox_PositionRepos = new System.Windows.Forms.ComboBox();
			this.labelPosInitiale = new System.Windows.Forms.Label();
			this.labelPosRepos = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.button_Apply = new System.Windows.Forms.Button();
			this.button_Reset = new System.Windows.Forms.Button();
			this.button_Help = new System.Windows.Forms.Button();
			this.button_Remove = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.bouton_Gauche = new System.Windows.Forms.Button();
			this.bouton_Haut = new System.Windows.Forms.Button();
			this.bouton_Bas = new System.Windows.Forms.Button();
			this.bouton_Droit = new System.Windows.Forms.Button();
			this.buttonMOINS = new System.Windows.Forms.Button();
			this.buttonPLUS = new System.Windows.Forms.Button();
			this.textBoxPageChargee = new System.Windows.Forms.TextBox();
			this.button_ParamTiroir = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AllowDrop = true;
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add( this.pVButtonDragDrop );
			this.panel1.Location = new System.Drawing.Point( 24, 152 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 552, 288 );
			this.panel1.TabIndex = 5;
			this.panel1.Click += new System.EventHandler( this.panel1_Click );
			this.panel1.DragEnter += new System.Windows.Forms.DragEventHandler( this.panel1_DragEnter );
			this.panel1.DragDrop += new System.Windows.Forms.DragEventHandler( this.panel1_DragDrop );
			this.panel1.DragOver += new System.Windows.Forms.DragEventHandler( this.panel1_DragOver );
			// 
			// pVButtonDragDrop
			// 
			this.pVButtonDragDrop.BackColor = System.Drawing.Color.Transparent;
			this.pVButtonDragDrop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pVButtonDragDrop.ForeColor = System.Drawing.Color.Gray;
			this.pVButtonDragDrop.Location = new System.Drawing.Point( 0, 0 );
			this.pVButtonDragDrop.Name = "pVButtonDragDrop";
			this.pVButtonDragDrop.TabIndex = 0;
			this.pVButtonDragDrop.Visible = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add( this.checkBox1 );
			this.groupBox1.Controls.Add( this.combobox_NbrPorts );
			this.groupBox1.Controls.Add( this.comboBox_NbrTiroirs );
			this.groupBox1.Controls.Add( this.comboBox_Position );
			this.groupBox1.Controls.Add( this.LabelNbrdePorts );
			this.groupBox1.Controls.Add( this.labelNbrPosition );
			this.groupBox1.Controls.Add( this.labelSymbProp );
			this.groupBox1.Controls.Add( this.comboBox_PositionRepos );
			this.groupBox1.Controls.Add( this.labelPosInitiale );
			this.groupBox1.Controls.Add( this.labelPosRepos );
			this.groupBox1.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.groupBox1.Location = new System.Drawing.Point( 16, 8 );
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size( 568, 80 );
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point( 320, 56 );
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size( 16, 16 );
			this.checkBox1.TabIndex = 1;
			this.checkBox1.TabStop = false;
			this.checkBox1.Text = "";
			this.checkBox1.CheckedChanged += new System.EventHandler( this.checkBox1_CheckedChanged );
			// 
			// combobox_NbrPorts
			// 
			this.combobox_NbrPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combobox_NbrPorts.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.combobox_NbrPorts.Location = new System.Drawing.Point( 248, 24 );
			this.combobox_NbrPorts.Name = "combobox_NbrPorts";
			this.combobox_NbrPorts.Size = new System.Drawing.Size( 48, 22 );
			this.combobox_NbrPorts.TabIndex = 0;
			this.combobox_NbrPorts.TabStop = false;
			this.combobox_NbrPorts.SelectedIndexChanged += new System.EventHandler( this.combobox_NbrPorts_SelectedIndexChanged );
			// 
			// comboBox_NbrTiroirs
			// 
			this.comboBox_NbrTiroirs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_NbrTiroirs.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.comboBox_NbrTiroirs.Location = new System.Drawing.Point( 248, 48 );
			this.comboBox_NbrTiroirs.Name = "comboBox_NbrTiroirs";
			this.comboBox_NbrTiroirs.Size = new System.Drawing.Size( 48, 22 );
			this.comboBox_NbrTiroirs.TabIndex = 0;
			this.comboBox_NbrTiroirs.TabStop = false;
			this.comboBox_NbrTiroirs.SelectedIndexChanged += new System.EventHandler( this.comboBox_NbrTiroirs_SelectedIndexChanged );
			// 
			// comboBox_Position
			// 
			this.comboBox_Position.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_Position.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.comboBox_Position.Location = new System.Drawing.Point( 296, 24 );
			this.comboBox_Position.Name = "comboBox_Position";
			this.comboBox_Position.Size = new System.Drawing.Size( 48, 22 );
			this.comboBox_Position.TabIndex = 0;
			this.comboBox_Position.TabStop = false;
			this.comboBox_Position.SelectedIndexChanged += new System.EventHandler( this.comboBox_Position_SelectedIndexChanged );
			// 
			// LabelNbrdePorts
			// 
			this.LabelNbrdePorts.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.LabelNbrdePorts.Location = new System.Drawing.Point( 48, 24 );
			this.LabelNbrdePorts.Name = "LabelNbrdePorts";
			this.LabelNbrdePorts.Size = new System.Drawing.Size( 192, 16 );
			this.LabelNbrdePorts.TabIndex = 2;
			this.LabelNbrdePorts.Text = "";
			this.LabelNbrdePorts.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelNbrPosition
			// 
			this.labelNbrPosition.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.labelNbrPosition.Location = new System.Drawing.Point( 40, 48 );
			this.labelNbrPosition.Name = "labelNbrPosition";
			this.labelNbrPosition.Size = new System.Drawing.Size( 200, 16 );
			this.labelNbrPosition.TabIndex = 2;
			this.labelNbrPosition.Text = "";
			this.labelNbrPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSymbProp
			// 
			this.labelSymbProp.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.labelSymbProp.Location = new System.Drawing.Point( 352, 56 );
			this.labelSymbProp.Name = "labelSymbProp";
			this.labelSymbProp.Size = new System.Drawing.Size( 192, 16 );
			this.labelSymbProp.TabIndex = 2;
			this.labelSymbProp.Text = "";
			this.labelSymbProp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboBox_PositionRepos
			// 
			this.comboBox_PositionRepos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_PositionRepos.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.comboBox_PositionRepos.Location = new System.Drawing.Point( 296, 48 );
			this.comboBox_PositionRepos.Name = "comboBox_PositionRepos";
			this.comboBox_PositionRepos.Size = new System.Drawing.Size( 48, 22 );
			this.comboBox_PositionRepos.TabIndex = 0;
			this.comboBox_PositionRepos.TabStop = false;
			this.comboBox_PositionRepos.SelectedIndexChanged += new System.EventHandler( this.comboBox_PositionRepos_SelectedIndexChanged );
			// 
			// labelPosInitiale
			// 
			this.labelPosInitiale.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.labelPosInitiale.Location = new System.Drawing.Point( 352, 24 );
			this.labelPosInitiale.Name = "labelPosInitiale";
			this.labelPosInitiale.Size = new System.Drawing.Size( 192, 16 );
			this.labelPosInitiale.TabIndex = 2;
			this.labelPosInitiale.Text = "";
			this.labelPosInitiale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPosRepos
			// 
			this.labelPosRepos.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.labelPosRepos.Location = new System.Drawing.Point( 352, 48 );
			this.labelPosRepos.Name = "labelPosRepos";
			this.labelPosRepos.Size = new System.Drawing.Size( 192, 16 );
			this.labelPosRepos.TabIndex = 2;
			this.labelPosRepos.Text = "";
			this.labelPosRepos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.groupBox2.Location = new System.Drawing.Point( 16, 128 );
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size( 568, 320 );
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "";
			// 
			// button_Apply
			// 
			this.button_Apply.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.button_Apply.Location = new System.Drawing.Point( 32, 464 );
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size( 88, 24 );
			this.button_Apply.TabIndex = 8;
			this.button_Apply.TabStop = false;
			this.button_Apply.Text = "";
			this.button_Apply.Click += new System.EventHandler( this.button_Apply_Click );
			// 
			// button_Reset
			// 
			this.button_Reset.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.button_Reset.Location = new System.Drawing.Point( 256, 464 );
			this.button_Reset.Name = "button_Reset";
			this.button_Reset.Size = new System.Drawing.Size( 88, 24 );
			this.button_Reset.TabIndex = 8;
			this.button_Reset.TabStop = false;
			this.button_Reset.Text = "";
			this.button_Reset.Click += new System.EventHandler( this.button_Reset_Click );
			// 
			// button_Help
			// 
			this.button_Help.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.button_Help.Location = new System.Drawing.Point( 480, 464 );
			this.button_Help.Name = "button_Help";
			this.button_Help.Size = new System.Drawing.Size( 80, 24 );
			this.button_Help.TabIndex = 8;
			this.button_Help.TabStop = false;
			this.button_Help.Text = "";
			this.button_Help.Click += new System.EventHandler( this.button_Help_Click );
			// 
			// button_Remove
			// 
			this.button_Remove.BackColor = System.Drawing.SystemColors.Control;
			this.button_Remove.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.button_Remove.Location = new System.Drawing.Point( 472, 96 );
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.Size = new System.Drawing.Size( 96, 24 );
			this.button_Remove.TabIndex = 8;
			this.button_Remove.TabStop = false;
			this.button_Remove.Text = "";
			this.button_Remove.Click += new System.EventHandler( this.button_Remove_Click );
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add( this.label5 );
			this.groupBox3.Controls.Add( this.checkBox2 );
			this.groupBox3.Controls.Add( this.comboBox1 );
			this.groupBox3.Controls.Add( this.comboBox2 );
			this.groupBox3.Controls.Add( this.comboBox3 );
			this.groupBox3.Controls.Add( this.label6 );
			this.groupBox3.Controls.Add( this.label7 );
			this.groupBox3.Controls.Add( this.label8 );
			this.groupBox3.Location = new System.Drawing.Point( 24, -328 );
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size( 576, 110 );
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point( 280, 56 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size( 88, 16 );
			this.label5.TabIndex = 2;
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox2
			// 
			this.checkBox2.Location = new System.Drawing.Point( 256, 56 );
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size( 16, 16 );
			this.checkBox2.TabIndex = 1;
			this.checkBox2.Text = "";
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point( 200, 24 );
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size( 48, 21 );
			this.comboBox1.TabIndex = 0;
			// 
			// comboBox2
			// 
			this.comboBox2.Location = new System.Drawing.Point( 200, 48 );
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size( 48, 21 );
			this.comboBox2.TabIndex = 0;
			// 
			// comboBox3
			// 
			this.comboBox3.Location = new System.Drawing.Point( 248, 24 );
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size( 48, 21 );
			this.comboBox3.TabIndex = 0;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point( 304, 24 );
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 88, 16 );
			this.label6.TabIndex = 2;
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point( 104, 24 );
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size( 88, 16 );
			this.label7.TabIndex = 2;
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point( 48, 48 );
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size( 144, 16 );
			this.label8.TabIndex = 2;
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bouton_Gauche
			// 
			this.bouton_Gauche.Image = ( ( System.Drawing.Image )( resources.GetObject( "bouton_Gauche.Image" ) ) );
			this.bouton_Gauche.Location = new System.Drawing.Point( 248, 96 );
			this.bouton_Gauche.Name = "bouton_Gauche";
			this.bouton_Gauche.Size = new System.Drawing.Size( 32, 32 );
			this.bouton_Gauche.TabIndex = 9;
			this.bouton_Gauche.TabStop = false;
			this.bouton_Gauche.MouseDown += new System.Windows.Forms.MouseEventHandler( this.bouton_Gauche_Click );
			// 
			// bouton_Haut
			// 
			this.bouton_Haut.Image = ( ( System.Drawing.Image )( resources.GetObject( "bouton_Haut.Image" ) ) );
			this.bouton_Haut.Location = new System.Drawing.Point( 280, 96 );
			this.bouton_Haut.Name = "bouton_Haut";
			this.bouton_Haut.Size = new System.Drawing.Size( 32, 32 );
			this.bouton_Haut.TabIndex = 9;
			this.bouton_Haut.TabStop = false;
			this.bouton_Haut.MouseDown += new System.Windows.Forms.MouseEventHandler( this.bouton_Haut_Click );
			// 
			// bouton_Bas
			// 
			this.bouton_Bas.BackColor = System.Drawing.Color.Transparent;
			this.bouton_Bas.Image = ( ( System.Drawing.Image )( resources.GetObject( "bouton_Bas.Image" ) ) );
			this.bouton_Bas.Location = new System.Drawing.Point( 312, 96 );
			this.bouton_Bas.Name = "bouton_Bas";
			this.bouton_Bas.Size = new System.Drawing.Size( 32, 32 );
			this.bouton_Bas.TabIndex = 9;
			this.bouton_Bas.TabStop = false;
			this.bouton_Bas.MouseDown += new System.Windows.Forms.MouseEventHandler( this.bouton_Bas_Click );
			// 
			// bouton_Droit
			// 
			this.bouton_Droit.BackColor = System.Drawing.SystemColors.Control;
			this.bouton_Droit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bouton_Droit.Image = ( ( System.Drawing.Image )( resources.GetObject( "bouton_Droit.Image" ) ) );
			this.bouton_Droit.Location = new System.Drawing.Point( 344, 96 );
			this.bouton_Droit.Name = "bouton_Droit";
			this.bouton_Droit.Size = new System.Drawing.Size( 32, 32 );
			this.bouton_Droit.TabIndex = 9;
			this.bouton_Droit.TabStop = false;
			this.bouton_Droit.MouseDown += new System.Windows.Forms.MouseEventHandler( this.bouton_Droit_Click );
			// 
			// buttonMOINS
			// 
			this.buttonMOINS.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 255 ) ), ( ( System.Byte )( 255 ) ), ( ( System.Byte )( 192 ) ) );
			this.buttonMOINS.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.buttonMOINS.Location = new System.Drawing.Point( 152, 456 );
			this.buttonMOINS.Name = "buttonMOINS";
			this.buttonMOINS.Size = new System.Drawing.Size( 32, 24 );
			this.buttonMOINS.TabIndex = 10;
			this.buttonMOINS.Text = "-";
			this.buttonMOINS.Visible = false;
			this.buttonMOINS.Click += new System.EventHandler( this.buttonMOINS_Click );
			// 
			// buttonPLUS
			// 
			this.buttonPLUS.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 255 ) ), ( ( System.Byte )( 224 ) ), ( ( System.Byte )( 192 ) ) );
			this.buttonPLUS.Font = new System.Drawing.Font( "Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.buttonPLUS.Location = new System.Drawing.Point( 184, 456 );
			this.buttonPLUS.Name = "buttonPLUS";
			this.buttonPLUS.Size = new System.Drawing.Size( 32, 24 );
			this.buttonPLUS.TabIndex = 10;
			this.buttonPLUS.Text = "+";
			this.buttonPLUS.Visible = false;
			this.buttonPLUS.Click += new System.EventHandler( this.buttonPLUS_Click );
			// 
			// textBoxPageChargee
			// 
			this.textBoxPageChargee.Location = new System.Drawing.Point( 384, 456 );
			this.textBoxPageChargee.Name = "textBoxPageChargee";
			this.textBoxPageChargee.Size = new System.Drawing.Size( 48, 20 );
			this.textBoxPageChargee.TabIndex = 12;
			this.textBoxPageChargee.Text = "";
			this.textBoxPageChargee.Visible = false;
			// 
			// button_ParamTiroir
			// 
			this.button_ParamTiroir.BackColor = System.Drawing.SystemColors.Control;
			this.button_ParamTiroir.Font = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
			this.button_ParamTiroir.Location = new System.Drawing.Point( 32, 96 );
			this.button_ParamTiroir.Name = "button_ParamTiroir";
			this.button_ParamTiroir.Size = new System.Drawing.Size( 112, 24 );
			this.button_ParamTiroir.TabIndex = 8;
			this.button_ParamTiroir.TabStop = false;
			this.button_ParamTiroir.Text = "";
			this.button_ParamTiroir.Click += new System.EventHandler( this.button_ParamTiroir_Click );
			// 
			// CFGDistributeurProxy
			// 
			this.ClientSize = new System.Drawing.Size( 592, 469 );
			this.Controls.Add( this.textBoxPageChargee );
			this.Controls.Add( this.panel1 );
			this.Controls.Add( this.buttonMOINS );
			this.Controls.Add( this.bouton_Gauche );
			this.Controls.Add( this.button_Apply );
			this.Controls.Add( this.groupBox1 );
			this.Controls.Add( this.button_Reset );
			this.Controls.Add( this.button_Help );
			this.Controls.Add( this.button_Remove );
			this.Controls.Add( this.groupBox3 );
			this.Controls.Add( this.bouton_Haut );
			this.Controls.Add( this.bouton_Bas );
			this.Controls.Add( this.bouton_Droit );
			this.Controls.Add( this.buttonPLUS );
			this.Controls.Add( this.groupBox2 );
			this.Controls.Add( this.button_ParamTiroir );
			this.Name = "CFGDistributeurProxy";
			this.panel1.ResumeLayout( false );
			this.groupBox1.ResumeLayout( false );
			this.groupBox3.ResumeLayout( false );
			this.ResumeLayout( false );
		}//End of InitializeComponent

		#endregion


		//init of the General Parameters Group Box with the combox boxes
		private void FInitComboBox( bool bMode )
		{
			// While false, combobox_NbrPorts and comboBox_NbrTiroirs selection changes only update
			// fields and do not rebuild the drawing.
			bVIsFullInitCombobox = bMode;

			int nNumCalque;

			//POINT 3 : Init du nombre de Ports
			//=================================
			combobox_NbrPorts.Items.Clear();

			//Ajout des éléments pour le nombre de ports
			AScConfigurationPort pInfoPort;

			//remplir le tableau des nbres de ports sur le min et sur le max
			for( nNumCalque = 0; nNumCalque < AScListeConfigurationPorts.nFGetNbrDePortsMax( szVLibrairie ); nNumCalque++ )
			{
				//recupère les info du tiroir
				pInfoPort = AScListeConfigurationPorts.pFGetInfoTiroir( nNumCalque, szVLibrairie );

				if( pInfoPort != null )
				{
					combobox_NbrPorts.Items.Add( pInfoPort.szGetSetNomTiroir );
				}
			}

			int nIndex = 0;
			pInfoPort = AScListeConfigurationPorts.pGetByFamilleISO( szVIDFamilleISOTiroir, szVLibrairie );
			if( pInfoPort != null )
			{
				//sélectionne l'item avec le bon nom
				nIndex = combobox_NbrPorts.FindStringExact( pInfoPort.szGetSetNomTiroir );
				// FindStringExact returns -1 when the name is absent, which leaves the combo with
				// no selection.
				combobox_NbrPorts.SelectedIndex = nIndex;
			}
			else
			{
				combobox_NbrPorts.SelectedIndex = nIndex;
			}


			//POINT 2 : Init du nombre de Tiroirs
			//===================================
			comboBox_NbrTiroirs.Items.Clear();

			//Ajout des éléments pour le nombre de Tiroirs
			for( nNumCalque = nVNbrDeTiroirsMin; nNumCalque <= nVNbrDeTiroirsMax; nNumCalque++ )
			{
				comboBox_NbrTiroirs.Items.Add( nNumCalque );

			}
			nIndex = comboBox_NbrTiroirs.FindStringExact( nVNbrDeTiroirs.ToString() );
			comboBox_NbrTiroirs.SelectedIndex = nIndex;


			//POINT 1 et POINT 4 : Init de la position Initiale avec le bon nombre de positions
			//=================================================================================
			comboBox_Position.Items.Clear();

			//Ajout des éléments pour les positions initiales
			for( nNumCalque = 1; nNumCalque <= nVNbrDeTiroirs; nNumCalque++ )
			{
				comboBox_Position.Items.Add( nNumCalque );

			}
			// Positions run from 1, so an initial position beyond the count falls back to index 0,
			// which is position 1.
			if( nVPositionInitiale > nVNbrDeTiroirs )
			{
				//POINT 4 (Choix d'un type != du type courant) la position initiale n'est plus valide : on "synchro" avec les tiroirs
				comboBox_Position.SelectedIndex = 0;
			}
			else
			{
				//POINT 1 : Le nombre de position est resté le même lors de la modification des ports
				nIndex = comboBox_Position.FindStringExact( nVPositionInitiale.ToString() );
				comboBox_Position.SelectedIndex = nIndex;
			}


			//POINT Additionnel : Init de la position de Repos
			//================================================
			comboBox_PositionRepos.Items.Clear();

			//Ajout des éléments pour les positions de repos
			for( nNumCalque = 0; nNumCalque <= nVNbrDeTiroirs; nNumCalque++ )
			{
				comboBox_PositionRepos.Items.Add( nNumCalque );

			}
			// Rest positions run from 0, so index and value coincide. Out of range falls back to
			// 0.
			if( nVOffPosition > nVNbrDeTiroirs )
			{
				//La position de repos n'est plus valide : on "synchro" avec les tiroirs
				comboBox_PositionRepos.SelectedIndex = 0;
			}
			else
			{
				//la position de repos est restée valide
				nIndex = comboBox_PositionRepos.FindStringExact( nVOffPosition.ToString() );
				comboBox_PositionRepos.SelectedIndex = nIndex;
			}

			bVIsFullInitCombobox = true;
		}//End of FInitComboBox


		//Méthode appellée lors du changement de type
		private void combobox_NbrPorts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			object oPort;

			oPort = combobox_NbrPorts.SelectedItem;

			nVNbrPorts = 0;
			if( oPort != null )
			{
				string szNomTiroir = oPort.ToString();
				pVInfoConfigPortsTiroir = AScListeConfigurationPorts.pGetByNomTiroir( szNomTiroir, szVLibrairie );

				if( pVInfoConfigPortsTiroir != null )
				{
					nVNbrPorts = pVInfoConfigPortsTiroir.nGetSetNbrPort;
					szVIDFamilleISOTiroir = pVInfoConfigPortsTiroir.szGetSetIdFamilleISO;
				}
			}

			//Le nombre de ports doit être redéterminé et la construction totale est nécessaire
			if( bVIsFullInitCombobox )
			{	
				// In the proportional library, the roots and their commands are kept across the
				// rebuild. The other libraries drop them and create new roots.
				if( szVLibrairie == kszHydrProportionnel )
				{
					FAjustementEchelle();
					FResetDistributeur( kbConserverCommandes );
					FInitialisationDistributeurVierge( kbConserverCommandes );
					FConstructionDistributeur();
				}
				else
				{
					FAjustementEchelle();
					FResetDistributeur( kbInitComplete );
					FInitialisationDistributeurVierge( kbInitComplete );
					FConstructionDistributeur();
				}
			}
		}//End of combobox_NbrPorts_SelectedIndexChanged


		//Méthode appellée lors du changement du nombre de tiroirs
		private void comboBox_NbrTiroirs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			object oTiroir;

			oTiroir = comboBox_NbrTiroirs.SelectedItem;
			if( oTiroir != null )
			{
				nVNbrDeTiroirs = int.Parse( oTiroir.ToString() );
			}

			//Mise à jour de la liste des positions initiales
			comboBox_Position.Items.Clear();

			int nNumCalque;
			//Ajout des éléments pour les positions initiales
			for( nNumCalque = 1; nNumCalque <= nVNbrDeTiroirs; nNumCalque++ )
			{
				comboBox_Position.Items.Add( nNumCalque );

			}
			if( nVPositionInitiale > nVNbrDeTiroirs )
			{
				//La position initiale n'est plus valide : on "synchro" avec les tiroirs
				comboBox_Position.SelectedIndex = 0;
			}
			else
			{
				//la position initiale du distrib est restée "valide"
				comboBox_Position.SelectedIndex = nVPositionInitiale - 1;
			}

			//Mise à jour de la liste des positions de repos
			comboBox_PositionRepos.Items.Clear();

			for( nNumCalque = 0; nNumCalque <= nVNbrDeTiroirs; nNumCalque++ )
			{
				comboBox_PositionRepos.Items.Add( nNumCalque );

			}
			if( nVOffPosition > nVNbrDeTiroirs )
			{
				//La position de repos n'est plus valide : on "synchro" avec les tiroirs
				comboBox_PositionRepos.SelectedIndex = 0; 
			}
			else
			{
				//la position de repos du distrib est restée "valide"
				comboBox_PositionRepos.SelectedIndex = nVOffPosition;
			}

			//Le nombre de positions doit être redéterminé et la construction totale est nécessaire
			if( bVIsFullInitCombobox )
			{
				if( szVLibrairie == kszHydrProportionnel )
				{
					FAjustementEchelle();
					FResetDistributeur( kbConserverCommandes );
					FInitialisationDistributeurVierge( kbConserverCommandes );
					FConstructionDistributeur();
				}
				else
				{
					FAjustementEchelle();
					FResetDistributeur( kbInitComplete );
					FInitialisationDistributeurVierge( kbInitComplete );
					FConstructionDistributeur();
				}
			}
		}//End of comboBox_NbrTiroirs_SelectedIndexChanged


		//Méthode appellée lors du changement du numéro du tiroir de la position initiale
		private void comboBox_Position_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			object oTiroir;

			oTiroir = comboBox_Position.SelectedItem;
			if(oTiroir != null)
			{
				nVPositionInitiale = int.Parse( oTiroir.ToString() );
			}
			FMiseAJourPorts();

			//Mettre à jour les zones d'affichages de commandes
			if( pVCommandeRootDroite != null )
			{
				pVCommandeRootDroite.FVerificationZoneAffichageCommande();
			}

			if( pVCommandeRootGauche != null )
			{
				pVCommandeRootGauche.FVerificationZoneAffichageCommande();
			}

			if( !bVPremiereInit )
			{
				FEnvoyerChaineXMLProvisoireVersAS();
			}
		}//End of comboBox_Position_SelectedIndexChanged


		//Méthode appellée lors du changement du numéro du tiroir de la position de Repos
		private void comboBox_PositionRepos_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			object oTiroir;

			oTiroir = comboBox_PositionRepos.SelectedItem;
			if( oTiroir != null )
			{
				if( szVLibrairie == kszHydrProportionnel )
				{
					nVOffPosition = int.Parse( oTiroir.ToString() );
					// The rest position only applies to the proportional library. The other
					// libraries keep nVOffPosition as read and hide this combo.
					FAffichageTraitsProportionnel();

					if( !bVPremiereInit )
					{
						FEnvoyerChaineXMLProvisoireVersAS();
					}
				}
			}
		}//End of comboBox_PositionRepos_SelectedIndexChanged


		private void FAjustementEchelle()
		{
			// The wide layout applies only when there are more than 4 positions and more than 6
			// ports. The usable width becomes 552 + 400 = 952. Auto-scroll with a 400-pixel
			// horizontal margin lets the user reach the extra width. nGetDROITELimiteDroite
			// reports this widened value.
			if( ( nVNbrDeTiroirs > 4 ) && ( nVNbrPorts > 6 ) )
			{
				nVLargeurReellePanel1 = panel1.Size.Width + knAgrandissementPanel1;
				
				//Active les Scrollbars aux extremités du panel
				panel1.AutoScroll = true;
				panel1.AutoScrollMargin = new Size( knAgrandissementPanel1, 0 );
			}
			else
			{
				nVLargeurReellePanel1 = panel1.Size.Width;

				//Masque les scrollbars aux extremités du panel
				panel1.AutoScroll = false;
				panel1.AutoScrollMargin = new Size( 0, 0 );
			}
		}//End of FAjustementEchelle


		//Méthode pour le rafraichissement graphique de tous les controls
		public void FRafraichissementControls()
		{
			//panel1 : paint par défaut fonctionne avec invalidate sans paramètres

			panel1.Invalidate();
			
			//Button
			button_Reset.Invalidate();
			button_Help.Invalidate();

			//ComboBox
			combobox_NbrPorts.Invalidate();
			comboBox_NbrTiroirs.Invalidate();
			comboBox_Position.Invalidate();

			//buttons
			button_Remove.Invalidate();

			//Boutons
			bouton_Gauche.Invalidate();
			bouton_Haut.Invalidate();
			bouton_Bas.Invalidate();
			bouton_Droit.Invalidate();

			button_Apply.Invalidate();
            
			//CheckBox
			checkBox1.Invalidate();

			button_ParamTiroir.Invalidate();

			//rafraichissement controls Ports
			this.Invalidate();

			for( int nIndice = 0; nIndice < aVListePorts.Count; nIndice++ )
			{
				( ( AScPort )aVListePorts[nIndice] ).RafraichirTextBox();
			}
		}//End of FRafraichissementControls()


		//Méthode pour le reset du distrib
		private void FResetDistributeur( bool bResetComplet )
		{
			//Reset du panel
			//==============

			//vider la liste des tiroirs
			int nIndiceMax;

			// Spools are disposed to erase their images before the list is emptied.
			nIndiceMax = aVListeTiroirs.Count;
			for( int nIndice = 0; nIndice < nIndiceMax; nIndice++ )
			{
				//Dispose du tiroir : effacement de l'image dans le panel.
				( ( AScComposantTiroir )aVListeTiroirs[nIndice] ).Dispose();
			}

			aVListeTiroirs.Clear();

			//destruction du traits de proportionnel
			FSuppressionTraitsProportionnel();

			//vider la liste des ports pour les effacer du panel puisqu'ils sont seuls à s'afficher en GUI
			nIndiceMax = aVListePorts.Count;
			for( int nIndice = 0; nIndice < nIndiceMax; nIndice++ )
			{
				( ( AScPort )aVListePorts[nIndice] ).Dispose();
			}

			aVListePorts.Clear();


			//Reset des commandes
			//===================

			//vider la liste si nécessaire
			if( bResetComplet )
			{
				//root droite
				if( pVCommandeRootDroite != null )
				{
					pVCommandeRootDroite.FsupprimerComposant();
					pVCommandeRootDroite.Dispose();
					pVCommandeRootDroite = null;
				}

				//root gauche
				if( pVCommandeRootGauche != null )
				{
					pVCommandeRootGauche.FsupprimerComposant();
					pVCommandeRootGauche.Dispose();
					pVCommandeRootGauche = null;
				}

				aVListeCommandes.Clear();
			}


			//Reset des boutons et autres controls
			FActiverFleches( false );
			FActiverBoutonEffacer( false );
			FActiverBoutonSpoolSettings( false );
			FVerifierSiBoutonAppliquerActif();
		}//End of FResetDistributeur


		//Méthode pour initialiser un tiroir vierge 
		private void FInitialisationDistributeurVierge( bool bResetComplet )
		{
			//Création du tiroir
			//==================
			for( int nNumeroTiroir = 1; nNumeroTiroir <= nVNbrDeTiroirs; nNumeroTiroir++ )
			{
				//Constructeur Vierge
				AScComposantTiroir pTiroir = new AScComposantTiroir();

				//Init du tiroir du composant
				pTiroir.nGetSetNumeroTiroir = nNumeroTiroir;
				// Empty codes mark a blank spool, which keeps Apply disabled.
				pTiroir.szGetSetCodeIDA = "";
				pTiroir.szGetSetCodeIDF = "";
				pTiroir.szGetSetCodeIDT = "";

				//Ajout du tiroir
				aVListeTiroirs.Add( pTiroir );
			}

			//Création des ports
			//==================
			for( int nNumCalque = 0; nNumCalque < nVNbrPorts ; nNumCalque ++ )
			{
				AScPort pPort = new AScPort( nNumCalque, pVInfoConfigPortsTiroir );
				aVListePorts.Add( pPort );
			}
			
			//Ajout des composants Root si Clear Distributeur || nouvelle insertion
			if( bResetComplet )
			{
				FAjouterCommandesRoot();
			}//End if ClearDistributeur || NouvelleInsertion
		}//End of FInitialisationDistributeurVierge


		//Méthode appellée lorsque de la page HTML est chargée
		private void PageHTMLChargee(object sender, System.EventArgs e)
		{
			// The order matters: the host path is resolved before the port configuration list is
			// initialised. bVPremiereInit is raised before the rebuild so the load is not echoed
			// back as provisional XML.
			Cursor.Current = Cursors.WaitCursor;

			//Récupère le répertoire de l'application
			FSetCheminCourantApplication();
			AScListeConfigurationPorts.FInitListeConfigTiroir();

			FResetDistributeur( true );
			bVPremiereInit = true;

			//Set la chaine : chaine XML
			FSetChaineXMLFromAS();
			// The string read at load is the first Reset baseline.
			szVAncienneChaineXML = szVChaineXML;
			FResetDistributeurAvecXML();
			
			//Active les champs
			button_Apply.Enabled = false;
			button_Reset.Enabled = false;

			Focus();
		}//End of PageHTMLChargee


		//Méthode appellée par PageHTMLChargée pour recréer l'environnement avec les paramètres de la chaine XML
		private void FResetDistributeurAvecXML()
		{
			//Reset sans conserver les commandes
			//==================================
			FResetDistributeur( true );

			//Restaure l'environnement avec la chaine transmise pas l'Appli en InstantWatch
			//=============================================================================
			FInitialisationDistributeurViaXML( szVChaineXML );

			//Masque le bouton Spool Setting hors proportionnel
			//=================================================
			if( szVLibrairie != kszHydrProportionnel )
			{
				button_ParamTiroir.Visible = false;
			}

			//Recherche de la config des ports selon la famille ISO du tiroir
			//================================================================
			for( int nNumCalque = 0; nNumCalque < AScListeConfigurationPorts.nFGetNbrDePortsMax( szVLibrairie ) ; nNumCalque ++ )
			{
				//recupère les info du tiroir
				AScConfigurationPort pInfoTiroir = AScListeConfigurationPorts.pFGetInfoTiroir( nNumCalque, szVLibrairie );

				if( ( pInfoTiroir != null ) && ( pInfoTiroir.szGetSetIdFamilleISO == szVIDFamilleISOTiroir ) )
				{
					pVInfoConfigPortsTiroir = pInfoTiroir;
				}
			}

			//Ajustement de l'échelle du dessin à la construction du distributeur
			FAjustementEchelle();

			//Construction complète
			FConstructionTiroir();
			FConstructionCommandes();

			// The command list has been consumed by the roots at this point. It is emptied here
			// and rebuilt from the roots by szFCreationChaineXML.
			aVListeCommandes.Clear();

			FConstructionPortsEtProportionnel();

			// false keeps the selection handlers for ports and positions from rebuilding while the
			// lists are refilled. FInitComboBox sets the flag to true at its end. bVPremiereInit
			// is still true here, so the position handler sends no provisional XML.
			FInitComboBox( false );
			FRafraichissementControls();

			// From here on, user changes are sent to the host as provisional XML.
			bVPremiereInit = false;
		}//Fin de FResetDistributeurAvecXML


		//Méthode pour l'initialisation du distributeur par la chaîne de configuation fournie par AS
		private void FInitialisationDistributeurViaXML( string szDescriptionXML )
		{
			AScTraitementsXML pTraitementsXML = new AScTraitementsXML();
			if( pTraitementsXML != null )
			{
				//Lecture du fichier descriptif XML
				bool bLectureOK = pTraitementsXML.bFLectureXML( szDescriptionXML );

				if( bLectureOK )
				{
					//Controle COM
					//============
					nVNbrPorts = pTraitementsXML.nGetSetNbrDePorts;
					nVNbrDeTiroirs = pTraitementsXML.nGetSetNbrDeTiroirs;
					szVIDFamilleISOTiroir = pTraitementsXML.szGetSetIDFamilleISOTiroir;
					nVNbrDeTiroirsOrigine = nVNbrDeTiroirs;
					nVPositionInitiale = pTraitementsXML.nGetSetPositionInitiale;
					nVPositionInitialeOrigine = nVPositionInitiale;
					bVProportionnel = pTraitementsXML.bGetSetProportionnel;
					checkBox1.Checked = bVProportionnel;
					szVNomCommandeGauche = pTraitementsXML.szGetSetNomCommandeGauche;
					szVNomCommandeDroite = pTraitementsXML.szGetSetNomCommandeDroite;
					szVLibrairie = pTraitementsXML.szGetSetLibrairie;

					nVCoordonneesPort1X = pTraitementsXML.nGetSetCoordonneesPort1X;
					nVCoordonneesPort1Y = pTraitementsXML.nGetSetCoordonneesPort1Y;

					szVLangue = pTraitementsXML.szGetSetLangue;

					nVTraitsPositionOFF = pTraitementsXML.nGetSetDessinerTraitsProp;

					//Position de Repos
					nVOffPosition = pTraitementsXML.nGetSetOffPosition;
					// The stored rest position is kept only within 0..10 (NBR_PORTS_MAX_HYDR).
					// Anything else becomes 0. The combo boxes later fall back to index 0 if the
					// value exceeds the number of positions.
					if( ( nVOffPosition < 0 ) || ( nVOffPosition > NBR_PORTS_MAX_HYDR ) )
					{
						nVOffPosition = 0;
					}

					nVTraitsPositionOFF = pTraitementsXML.nGetSetDessinerTraitsProp;
					if( ( nVTraitsPositionOFF < 0 ) || ( nVTraitsPositionOFF > NBR_PORTS_MAX_HYDR ) )
					{
						nVTraitsPositionOFF = 0;
					}

					//Liste des paramètres commandes, tiroirs et ports
					//================================================
					aVListeCommandes.Clear();
					// Each list is cleared and then replaced by the reader's own list instance.
					// From here on the panel works on the reader's objects.
					aVListeCommandes = pTraitementsXML.aGetSetParametreDesCommandes;

					aVListeTiroirs.Clear();
					aVListeTiroirs = pTraitementsXML.aGetSetParametreDesTiroirs;

					aVListePorts.Clear();
					aVListePorts = pTraitementsXML.aGetSetParametreDesPorts;

					//Valeurs des variables privées différentes suivant la version
					//============================================================
					switch( szVLibrairie )
					{
						// The library sets the allowed number of positions and which controls are
						// shown. An unknown library string falls into the hydraulic limits. Only
						// the proportional library keeps the rest-position combo visible, and it
						// hides the proportional checkbox instead.
						case kszPneumatique:
							nVNbrDeTiroirsMin = NBR_TIROIR_MIN_PNEU;
							nVNbrDeTiroirsMax = NBR_TIROIR_MAX_PNEU;

							labelPosRepos.Visible = false;
							comboBox_PositionRepos.Visible = false;
							break;

						case kszHydrProportionnel:
							nVNbrDeTiroirsMin = NBR_TIROIR_MIN_HYDRPROP;
							nVNbrDeTiroirsMax = NBR_TIROIR_MAX_HYDRPROP;
							bVProportionnel = true;

							checkBox1.Visible = false;
							labelSymbProp.Visible = false;

							break;

						case kszHydraulique:
						default:
							nVNbrDeTiroirsMin = NBR_TIROIR_MIN_HYDR;
							nVNbrDeTiroirsMax = NBR_TIROIR_MAX_HYDR;

							labelPosRepos.Visible = false;
							comboBox_PositionRepos.Visible = false;

							break;
					}

					// Roots are created only if missing. FResetDistributeur(true) nulls them just
					// before, so fresh roots receive the commands that were read.
					FAjouterCommandesRoot();
				}
				else
				{
					//Erreur de lecture XML
					//=====================
					FInitialisationDistributeurVierge( true );
				}
			}


			//Initialiser les traductions
			//===========================
			FInitialisationTraduction();
		}//Fin de FInitialisationDistributeurViaXML


		//Lire la Librairie sélectionnée pour les autres classes
		public string szGetLibrairie
		{
			get
			{
				return szVLibrairie;
			}
		}//End szGetLibrairie


		//Méthode pour reconstruire le distributeur suite à des modifications
		public void FConstructionDistributeur()
		{
			//Reconstruction des tiroirs
			FConstructionTiroir();

			//Construction des commandes
			FConstructionCommandes();
            
			//Construction des ports ainsi que du portView & du proportionnel
			FConstructionPortsEtProportionnel();


			//Envoi de la chaine XML de retour en COM
			if( !bVPremiereInit )
			{
				// The first construction after load sends nothing. It only clears bVPremiereInit
				// and restores the cursor set in PageHTMLChargee.
				FEnvoyerChaineXMLProvisoireVersAS();
			}
			else
			{
				bVPremiereInit = false;
				Cursor.Current = Cursors.Default;
			}

			//En mode Proportionnel : rajout des traits de proportionnalité
			if( bVProportionnel )
			{
				FAffichageTraitsProportionnel();
			}
		}//End of FConstructionDistributeur


		//Méthode pour reconstruire les tiroirs suite à des modifications comme différents nombres de tiroirs
		private void FConstructionTiroir()
		{
			//Création des attributs du composant Tiroir
			Point tLastTiroirPosition = new Point( nVLargeurReellePanel1/2, panel1.Height/2 );
			tVPositionTiroirGauche = tLastTiroirPosition;

			for( int nNumCalque = 0; nNumCalque < aVListeTiroirs.Count; nNumCalque ++ )
			{
				AScComposantTiroir pTiroir = pFGetTiroir( nNumCalque + 1 );
				if( pTiroir != null )
				{
					pTiroir.rGetSetEchelleDessin = rVEchelleDessin;

					// Spools are chained: each one is placed from the point returned by the
					// previous one. They are fetched by number 1..Count, not by list order.
					tLastTiroirPosition = pTiroir.tFInitTiroir( this, tLastTiroirPosition,
						pVInfoConfigPortsTiroir, this );

					pTiroir.FDessiner( panel1 );
				}
			}//End for tiroir
            

			tVPositionTiroirDroit = tLastTiroirPosition;


			//Rapprochement des 2 séries de tiroirs au centre du panel
			tVPositionTiroirDroit.X ++;
			// Centres the two command anchors on the spool row. The left anchor starts at the
			// panel centre and the right one is where the last spool ended. Both are moved left by
			// half their distance. For example, with a width of 552 the centre is 276. If the last
			// spool ends at 475, it becomes 476, the delta is 100, the left anchor moves to 176
			// and the right to 376. The same delta is then applied to every spool drawing point so
			// spools and anchors stay aligned.
			int nDelta = ( tVPositionTiroirDroit.X - tVPositionTiroirGauche.X ) / 2;
			tVPositionTiroirGauche.X -= nDelta;
			tVPositionTiroirDroit.X -= nDelta;

			//Rapprochement des 2 séries de tiroirs sur la commande du 1er tiroir
			int nDeltaH = 0;

			//Test pour éviter les plantages si le "tiroir" est invalide
			if( aVListeTiroirs[0] != null )
			{
				// The anchors are raised by half the height of the first spool image. For example,
				// a height of 60 lifts them 30 pixels, so the commands attach at mid-height.
				// nVHauteurTiroir is reused later to size commands and proportional lines.
				nVHauteurTiroir = ( ( AScComposantTiroir )aVListeTiroirs[0] ).tGetSetBBoxImage.Height;
				nDeltaH = nVHauteurTiroir / 2;
				tVPositionTiroirGauche.Y -= nDeltaH;
				tVPositionTiroirDroit.Y -= nDeltaH;
			}

			//Mise à jour des coordonnées du dessin des tiroirs
			for( int nNumCalque = 0; nNumCalque < aVListeTiroirs.Count; nNumCalque ++ )
			{
				if( aVListeTiroirs[nNumCalque] != null )
				{
					Point tDrawingPoint = ( ( AScComposantTiroir )aVListeTiroirs[nNumCalque] ).tGetSetCoordonneesDessin;
					tDrawingPoint.X -= nDelta;
					tDrawingPoint.Y -= nDeltaH;
					( ( AScComposantTiroir )aVListeTiroirs[nNumCalque] ).tGetSetCoordonneesDessin = tDrawingPoint;
				}
			}//End for

			//Active ou pas le bouton Apply
			FVerifierSiBoutonAppliquerActif();

		}//End of FConstructionTiroir


		//Méthode pour reconstruire les ports,les transparents pour la toute la GUI et les pastilles & le proportionnel suite à des modifications 
		private void FConstructionPortsEtProportionnel()
		{
			bVEvenementCheckBoxDemande = true;

			if( szVLibrairie != kszHydrProportionnel )
			{
				// The handler is called directly to redraw the proportional lines.
				// bVEvenementCheckBoxDemande set just above stops it from sending provisional XML;
				// the handler clears the flag.
				checkBox1_CheckedChanged( this, null );
				checkBox1.Invalidate();
			}
			else
			{
				FAffichageTraitsProportionnel();
			}

			//Le tiroir pour les ports
			AScComposantTiroir pTiroir = pFGetTiroir( nVPositionInitiale );

			//Création des attributs du composant Ports
			for( int nNumCalque = 0; nNumCalque < aVListePorts.Count; nNumCalque ++ )
			{
				AScPort pPort = ( AScPort )aVListePorts[ nNumCalque ];
				if( pPort != null )
				{
					//retrouver l'info de config du tiroir
					for( int nNumInfoTiroir = 0; nNumInfoTiroir < AScListeConfigurationPorts.nFGetNbrDePortsMax( szVLibrairie ); nNumInfoTiroir ++ )
					{
						//recupère les info du tiroir
						AScConfigurationPort pInfoTiroir = AScListeConfigurationPorts.pFGetInfoTiroir( nNumInfoTiroir, szVLibrairie );

						if( ( pInfoTiroir != null ) && ( pInfoTiroir.szGetSetIdFamilleISO == szVIDFamilleISOTiroir ) )
						{
							pVInfoConfigPortsTiroir = pInfoTiroir;
						}
					}

					pPort.rGetSetEchelleDessin = rVEchelleDessin;

					//Elément conditionnel tiroir
					pPort.FInitPortConnexion( pTiroir, pVInfoConfigPortsTiroir );
					pPort.FDessiner( panel1 );
				}
			}//End for tiroir

			//Rafraichissement du panel en cours
			panel1.Invalidate();

		}//End of FConstructionPortsEtProportionnel



		//Méthode pour insérer les commandes vierges dans les composants racine
		private void FInsererCommandesVierges()
		{
			if( pVCommandeRootDroite != null )
			{
				pVCommandeRootDroite.FInsertionCommandeVierge();
			}
			if( pVCommandeRootGauche != null )
			{
				pVCommandeRootGauche.FInsertionCommandeVierge();
			}
		}//End of FInsererCommandesVierges


		private void FChargerImageEtDessinerCommande()
		{
			nVIndexDisponibles = 0;
			
			if( pVCommandeRootDroite != null )
			{
				pVCommandeRootDroite.FInitCommande( null, tVPositionTiroirDroit, nVHauteurTiroir, rVEchelleDessin, this );
				pVCommandeRootDroite.FDessiner( panel1 );
			}

			if( pVCommandeRootGauche != null )
			{
				pVCommandeRootGauche.FInitCommande( null, tVPositionTiroirGauche, nVHauteurTiroir, rVEchelleDessin, this );
				pVCommandeRootGauche.FDessiner( panel1 );
			}
		}//End of FChargerImageEtDessinerCommande


		//Méthode pour Initialiser les Textes en fonction de la langue sélectionnée dans l'application maître
		private void FInitialisationTraduction()
		{
			if( AScBDPolyglotte.bFSetLangue( szVLangue ) )
			{
				//Main Frame
				button_Apply.Text			= AScBDPolyglotte.szFTraduction( "Apply" );
				button_Reset.Text			= AScBDPolyglotte.szFTraduction( "Reset" );
				button_Help.Text			= AScBDPolyglotte.szFTraduction( "Help" );
				button_Remove.Text		= AScBDPolyglotte.szFTraduction( "Delete" );
				button_ParamTiroir.Text = AScBDPolyglotte.szFTraduction( "SpoolSettings" );

				groupBox2.Text				= AScBDPolyglotte.szFTraduction( "Symbol and Display Information" );
				groupBox1.Text				= AScBDPolyglotte.szFTraduction( "Global Settings" );
				LabelNbrdePorts.Text		= AScBDPolyglotte.szFTraduction( "Number of ports" );
				labelNbrPosition.Text	= AScBDPolyglotte.szFTraduction( "Number of positions" );
				labelPosInitiale.Text	= AScBDPolyglotte.szFTraduction( "Initial Position" );
				labelPosRepos.Text		= AScBDPolyglotte.szFTraduction( "PositionDeRepos" );
				labelSymbProp.Text	= AScBDPolyglotte.szFTraduction( "Proportional" );
			}
			else
			{
				groupBox1.Text = "Global Settings";
				labelSymbProp.Text = "Proportional";
				labelPosInitiale.Text = "Initial Position";
				LabelNbrdePorts.Text = "Number of ports";
				labelNbrPosition.Text = "Number of positions";
				labelPosRepos.Text = "PositionDeRepos";
				groupBox2.Text = "Symbol and Display Information";

				button_Apply.Text		= "Apply";
				button_Reset.Text		= "Reset";
				button_Help.Text		= "Help";
				button_Remove.Text		= "Delete";
				button_ParamTiroir.Text = "SpoolSettings";

			}
		}//End of FInitialisationTraduction


		//Méthode pour mettre à jour les positions des ports suite à la sélection d'un nouveau tiroir
		private void FMiseAJourPorts()
		{
			// With no spool at the initial position, ports are moved relative to (0,0).
			AScComposantTiroir pTiroirCourant = pFGetTiroir( nVPositionInitiale ); 

			Point tDrawingPoint = new Point( 0, 0 );
			if( pTiroirCourant != null )
			{
				tDrawingPoint = pTiroirCourant.tGetSetCoordonneesDessin;
			}

			//Création des attributs du composant Ports
			for( int nNumCalque = 0; nNumCalque < aVListePorts.Count; nNumCalque ++ )
			{
				AScPort pPort = ( AScPort )aVListePorts[nNumCalque];
				if( pPort != null )
				{
					//Mise à jour du port par rapport aux nouvelles coordonnées du tiroir
					pPort.FDeplacerPort( tDrawingPoint );
					pPort.FDessiner( panel1 );
				}
			}//End for port

		}//End of FMiseAJourPorts


		//Méthode pour récupérer le tiroir acctif à la position
		private AScComposantTiroir pFGetTiroir( int nNumeroTiroir )
		{
			for( int nIndex = 0; nIndex < aVListeTiroirs.Count; nIndex++ )
			{
				// Spool numbers are 1-based. Returns null when no spool has that number.
				if( ( ( AScComposantTiroir )aVListeTiroirs[nIndex] ).nGetSetNumeroTiroir == nNumeroTiroir )
				{
					return ( AScComposantTiroir )aVListeTiroirs[nIndex];
				}
			}
			return null;
		}//End of pFGetTiroir


		//Méthode pour retourne le nb de tiroirs
		public int nFGetNbrTiroirs()
		{
			return nVNbrDeTiroirs;
		}//End of nFGetNbrTiroir


		//Méthode pour récupérer la commande à une position et à un index
		private AScComposantCommande pFGetCommande( int nIndexCommande, string szPosition )
		{
			// The index is 1-based and counts only commands on the given side. Past the last one,
			// null is returned, and callers pass that on as a blank command.
			int nIndex = 0;
			for( int nCptCommandes = 0; nCptCommandes < aVListeCommandes.Count; nCptCommandes++ )
			{
				if( ( ( AScComposantCommande )aVListeCommandes[nCptCommandes] ).szGetSetEmplacement == szPosition )
				{
					nIndex++;
					if( nIndex == nIndexCommande )
					{
						return( AScComposantCommande )aVListeCommandes[nCptCommandes];
					}
				}
			}
			//Si l'index n'est pas trouvé...
			//...c'est une commande vierge
			return null;
		}//End of pFGetCommande


		//Méthode pour récupérer la commande parente d'une commande
		//c'est la commande root si index commande égale 0
		private AScComposantCommande pFGetCommandeParente( AScComposantCommande pCommande )
		{
			if( pCommande != null )
			{
				for( int nIndex = 0; nIndex < aVListeCommandes.Count; nIndex++ )
				{
					// A parent is the command on the same side whose index equals this one's
					// parent index. The roots carry index 0.
					if(	( ( AScComposantCommande )aVListeCommandes[nIndex] ).nGetSetIndexCommande == pCommande.nGetSetIndexCommandeParente
						&& ( ( AScComposantCommande )aVListeCommandes[nIndex] ).szGetSetEmplacement == pCommande.szGetSetEmplacement )
					{
						return( AScComposantCommande )aVListeCommandes[nIndex];
					}
				}
			}
			return null;
		}//End of pFGetCommandeParent


		//Méthode pour construire les commandes
		private void FConstructionCommandes()
		{
			//Insertion dans les root s'ils existent
			if( pVCommandeRootDroite != null )
			{
				for( int nCptCommande = 1; nCptCommande <= aVListeCommandes.Count; nCptCommande++ )
				{
					AScComposantCommande pCommande = pFGetCommande( nCptCommande, kszDROITE );
					pVCommandeRootDroite.FInsertionCommande( pCommande );
				}
			}
			if( pVCommandeRootGauche != null )
			{		
				for( int nCptCommande = 1; nCptCommande <= aVListeCommandes.Count; nCptCommande++ )
				{
					AScComposantCommande pCommande = pFGetCommande( nCptCommande, kszGAUCHE );
					pVCommandeRootGauche.FInsertionCommande( pCommande );
				}
			}
			//Insertion des commandes Vierges
			FInsererCommandesVierges();

			//charger l'image et les enfants et root fils et les dessiner
			FChargerImageEtDessinerCommande();

		}//End of FConstructionCommandes


		//Méthode pour ajouter les composants Root à la liste si Clear Distributeur || Nouvelle insertion
		private void FAjouterCommandesRoot()
		{
			//Constructeur
			if( pVCommandeRootDroite == null )
			{
				pVCommandeRootDroite = new AScComposantCommande();
				pVCommandeRootDroite.nGetSetIndexCommande = 0;
				pVCommandeRootDroite.szGetSetEmplacement = kszDROITE;
			}

			if( pVCommandeRootGauche == null )
			{
				pVCommandeRootGauche = new AScComposantCommande();
				pVCommandeRootGauche.nGetSetIndexCommande = 0;
				pVCommandeRootGauche.szGetSetEmplacement = kszGAUCHE;
			}
		}//End of FAjouterCommandesRoot


		//Méthode évènementielle pour le déplacement de la commande à gauche
		private void bouton_Gauche_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FDeplacementCommande( kszGAUCHE );
		}//End of bouton_Gauche_Click


		//Méthode évènementielle pour le déplacement de la commande en haut
		private void bouton_Haut_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FDeplacementCommande( kszHAUT );
		}//End of bouton_Haut_Click


		//Méthode évènementielle pour le déplacement de la commande en bas
		private void bouton_Bas_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FDeplacementCommande( kszBAS );
		}//End of bouton_Bas_Click


		//Méthode évènementielle pour le déplacement de la commande à droite
		private void bouton_Droit_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			FDeplacementCommande( kszDROITE );
		}//End of bouton_Droit_Click


		//Méthode pour déplacer la commande dans le sens donné
		public void FDeplacementCommande( string szSens )
		{
			FDeplacerCommande( szSens );

			szVDeplacement = szSens;

			//Mise en place du timer
			pTimerDeplacement.Interval = knTempoAvantAvanceRapide;
			nDeplacementProgressif = 0;

			// A handler is added on every press and must be removed with -= on release. Otherwise
			// each press adds another subscription and movement speeds up. Removing with a new
			// delegate works because delegates compare equal by target and method.
			pTimerDeplacement.Tick += new EventHandler( pTimerDeplacement_Tick );
			pTimerDeplacement.Start();
		}//End of FDeplacementCommande


		//Méthode pour mettre en place le déplacement de la commande dans le sens donné
		private void FDeplacerCommande( string szSens )
		{
			//Changement de position de la commande en fonction du Sens et du composant root
			if( pVCommandeRootDroite != null )
			{
				pVCommandeRootDroite.FChangerPositionComposant( szSens );
			}
            
			if( pVCommandeRootGauche != null )
			{
				pVCommandeRootGauche.FChangerPositionComposant( szSens );
			}
		}//End of FDeplacerCommande


		//Méthode évènementielle de l'Event Tick du timer
		private void pTimerDeplacement_Tick( object sender, System.EventArgs e )
		{
			//Déplace la commande puis Rafraichit le panel d'affichage
			FDeplacerCommande( szVDeplacement );

			//Mise à jour du nouveau Timer
			nDeplacementProgressif ++;

			//calcul tempo : en milliseconde
			int nTempo = knTempoAvanceRapide - ( 2 * nDeplacementProgressif );
			if( nTempo < knTempoAvanceRapideMin )
			{
				nTempo = knTempoAvanceRapideMin;
			}

			pTimerDeplacement.Interval = nTempo;
		}//End of pTimerDeplacement_Tick


		//Méthode évènementielle stoppant le mouvement de la commande
		private void bouton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			pTimerDeplacement.Stop();
			pTimerDeplacement.Tick -= new EventHandler( pTimerDeplacement_Tick );

			FEnvoyerChaineXMLProvisoireVersAS();
		}//End of bouton_MouseUp


		//Méthode pour resetter la selection de tous les composants
		public void FResetSelectionComposants()
		{
			FActiverFleches( false );
			FActiverBoutonEffacer( false );
			FActiverBoutonSpoolSettings( false );

			if( pVCommandeRootDroite != null )
			{
				pVCommandeRootDroite.FResetSelection();
			}
            
			if( pVCommandeRootGauche != null )
			{
				pVCommandeRootGauche.FResetSelection();
			}
            
			for( int nIndice = 0; nIndice < aVListeTiroirs.Count; nIndice++ )
			{
				( ( AScComposantTiroir )aVListeTiroirs[nIndice] ).FResetSelection();
			}
		}//End of FResetSelectionComposants


		//Méthode évènementielle du click sur le panel
		private void panel1_Click(object sender, System.EventArgs e)
		{
			FResetSelectionComposants();

			FRafraichissementControls();
		}//End of panel1_Click


		//Méthode pour effectuer le grisage des flèches de déplacements et ce dans les composants
		//bEtat = false pour griser
		public void FActiverFleches( bool bEtat )
		{
			bouton_Haut.Enabled = bEtat;
			bouton_Bas.Enabled = bEtat;
			bouton_Gauche.Enabled = bEtat;
			bouton_Droit.Enabled = bEtat;
		}//End of FActiverFleches


		//Méthode pour effectuer le grisage du bouton Delete et ce dans les composants
		//bEtat = false pour griser
		public void FActiverBoutonEffacer( bool bEtat )
		{
			button_Remove.Enabled = bEtat;
		}//End of FActiverBoutonEffacer


		//Méthode pour effectuer le grisage du bouton Spool Settings et ce dans les composants
		//bEtat = false pour griser
		public void FActiverBoutonSpoolSettings( bool bEtat )
		{
			button_ParamTiroir.Enabled = bEtat;
		}//End of FActiverBoutonSpoolSettings


		//Méthode pour activer ou désactiver le Bouton Apply s'il reste ou non des commandes vierges
		public void FVerifierSiBoutonAppliquerActif()
		{
			// Apply stays disabled while at least one spool is still blank.
			bool bEtatBouton = false;

			for( int nCpt = 0; nCpt < aVListeTiroirs.Count; nCpt++ )
			{
				if( aVListeTiroirs[nCpt] != null && ( ( AScComposantTiroir )aVListeTiroirs[nCpt] ).bGetSetIsCommandeVierge )
				{
					bEtatBouton = true;
				}
			}

			if( bEtatBouton )
			{
				button_Apply.Enabled = false;
			}
			else
			{
				button_Apply.Enabled = true;
			}

			button_Apply.Invalidate();
		}//End of FVerifierSiBoutonAppliquerActif


		//Méthode sur le click ReMove du bouton
		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			FSuppressionComposantSelectionne();
		}//End of button_Remove_Click


		//Méthode pour effectuer la "suppression" des composants selectionnés dans tous les composants
		//On entend par Suppression, le changement d'image avec l'image de commande vierge
		public void FSuppressionComposantSelectionne()
		{
			//vérification de la suppression -->pour dessiner après
			FSupprimerLaSelection();

			//Active ou pas le bouton Apply
			FVerifierSiBoutonAppliquerActif();

			//Grisage des boutons de droite avec la fleche
			FActiverFleches( false );

			FActiverBoutonEffacer( false );

			FActiverBoutonSpoolSettings( false );

			//Envoi de la chaine XML provisoire vers l'Application
			FEnvoyerChaineXMLProvisoireVersAS();	
		}//End of FSuppressionComposantSelectionne


		private void FSupprimerLaSelection()
		{
			//Parcourir tous les tiroirs à la recherche de la selection
			for( int nIndex = 0; nIndex < aVListeTiroirs.Count; nIndex++ )
			{
				if( ( ( AScComposantTiroir )aVListeTiroirs[nIndex] ).bGetSetIsSelectionnee )
				{
					//Reset du Tiroir
					( ( AScComposantTiroir )aVListeTiroirs[nIndex] ).FMofifierParametresTiroir( "", "", "", "" );

					//Si le tiroir est en position de repos
					if( ( ( AScComposantTiroir )aVListeTiroirs[nIndex] ).nGetSetNumeroTiroir == nVOffPosition )
					{
						// Clearing the spool that was the rest position resets the rest position
						// to 0.
						nVOffPosition = 0; //off pour mode Fail Safe est synchronisé avec la position neutre
					}
				}
			}

			//Reconstruction des tiroirs
			FConstructionTiroir();

			//Suppression de la commande dans le composant correspondant
			pVCommandeRootDroite.FsupprimerCommandesSelectionnees();
			pVCommandeRootGauche.FsupprimerCommandesSelectionnees();

			//Insertion des commandes Vierges
			FInsererCommandesVierges();

			//charger l'image et les enfants et root fils et les dessiner
			FChargerImageEtDessinerCommande();

			// In the wide scrolling layout (same test as FAjustementEchelle), the commands are
			// loaded and drawn a second time.
			if( nVNbrDeTiroirs > 4 && nVNbrPorts > 6 )
			{
				FChargerImageEtDessinerCommande();
			}

			//Construction des ports en mode GUI ou ports & transparents en mode 3D
			FConstructionPortsEtProportionnel();

			//Masquage du bouton Power Setting pour le signifier
			FActiverBoutonSpoolSettings( false );
		}//End of FSupprimerLaSelection


		//Méthode appelée pour transmettre les paramètres du distributeur à l'application principale (soit AS, soit toute autre GUI)
		private void button_Apply_Click(object sender, System.EventArgs e)
		{
			//Envoi de la chaine XML vers l'Application
			szVChaineXML = szFCreationChaineXML( "" );
			// The string just applied becomes the Reset baseline, and the current positions become
			// the new origins.
			szVAncienneChaineXML = szVChaineXML;

			FBoutonAPPLY_ON();

			panel1.AllowDrop = true;


			nVNbrDeTiroirsOrigine = nVNbrDeTiroirs;
			nVPositionInitialeOrigine = nVPositionInitiale;

			button_Apply.Enabled = false;
			button_Reset.Enabled = false;
		}//Fin de button_Apply_Click


		//Méthode pour créer la chaine XML avec la chaine validite = vide / ...
		private string szFCreationChaineXML( string szValidite )
		{
			//Création de la chaine
			//=====================
			AScTraitementsXML pTraitementXML = new AScTraitementsXML();
			if( pTraitementXML != null )
			{
				pTraitementXML.nGetSetNbrDePorts = nVNbrPorts;
				pTraitementXML.nGetSetNbrDeTiroirs = nVNbrDeTiroirs;
				pTraitementXML.szGetSetIDFamilleISOTiroir = szVIDFamilleISOTiroir;
				pTraitementXML.nGetSetNbrDeTiroirsOrigine = nVNbrDeTiroirsOrigine;
				pTraitementXML.nGetSetPositionInitiale = nVPositionInitiale;
				pTraitementXML.nGetSetPositionInitialeOrigine = nVPositionInitialeOrigine;
				pTraitementXML.bGetSetProportionnel = bVProportionnel;
				pTraitementXML.szGetSetNomCommandeGauche = szVNomCommandeGauche;
				pTraitementXML.szGetSetNomCommandeDroite = szVNomCommandeDroite;
				pTraitementXML.szGetSetLibrairie = szVLibrairie;
				pTraitementXML.nGetSetCoordonneesPort1X = nVCoordonneesPort1X;
				pTraitementXML.nGetSetCoordonneesPort1Y = nVCoordonneesPort1Y;
				pTraitementXML.szGetSetLangue = szVLangue;
				pTraitementXML.nGetSetOffPosition = nVOffPosition;
				pTraitementXML.nGetSetDessinerTraitsProp = nVTraitsPositionOFF;

				// The command list is rebuilt from the two roots, left side first and then right,
				// each time a string is built. The same list objects for commands, spools and
				// ports are handed to the writer, not copies.
				aVListeCommandes.Clear();

				if( pVCommandeRootGauche != null )
				{
					pVCommandeRootGauche.FRemplirTableauCommande( aVListeCommandes );
				}
				if( pVCommandeRootDroite != null )
				{
					pVCommandeRootDroite.FRemplirTableauCommande( aVListeCommandes );
				}
				pTraitementXML.aGetSetParametreDesCommandes = aVListeCommandes;
				pTraitementXML.aGetSetParametreDesTiroirs = aVListeTiroirs;
				pTraitementXML.aGetSetParametreDesPorts = aVListePorts;

			}//End if pTraitementXML


			//Vérification du code du type pour avoir la validité
			string szVerificCode = "";
			// The type code is chosen by library. Any library other than pneumatic or proportional
			// gets the hydraulic code.
			if( szVLibrairie == kszPneumatique )
			{
				szVerificCode = kszCodePneumatique;
			}
			else if( szVLibrairie == kszHydrProportionnel )
			{
				szVerificCode = kszCodeHydrProportionnel;
			}
			else
			{
				szVerificCode = kszCodeHydraulique;
			}

			string szXML = pTraitementXML.szFEcritureXML( szVerificCode, szValidite );

			if( szValidite == "" )
			{
				if( szVLibrairie == kszHydrProportionnel )
				{
					//Sauvegarde de la chaine XML allégée des ports pour le proportionnel
					FEnregistrerLaChainePourTest( szXML, true );
				}
				else
				{
					//Sauvegarde de la chaine XML pour TEST avec l'aide de InstantWatch
					FEnregistrerLaChainePourTest( szXML, false );
				}
			}

			return szXML;
		}//End of szFCreationChaineXML


		//Méthode pour envoyer la chaine XML avec la balise de validité différente de "" vers l'Application
		public void FEnvoyerChaineXMLProvisoireVersAS()
		{
			// Any spool still blank marks the string with the invalid keyword and keeps Apply
			// disabled. Otherwise the temporary keyword is used and Apply is enabled. Reset is
			// enabled in both cases.
			bool bVierge = false;
			for( int nCpt = 0; nCpt < aVListeTiroirs.Count; nCpt++ )
			{
				if( aVListeTiroirs[nCpt] != null && ( ( AScComposantTiroir )aVListeTiroirs[nCpt] ).bGetSetIsCommandeVierge )
				{
					bVierge = true;
				}
			}

			if( bVierge )
			{
				szVChaineXML = szFCreationChaineXML( kszMotCleConstructionInvalide );
				FBoutonAPPLY_PROVISOIRE();
				button_Apply.Enabled = false;
				button_Reset.Enabled = true;
			}
			else
			{
				szVChaineXML = szFCreationChaineXML( kszMotCleConstructionTemporaire );
				FBoutonAPPLY_PROVISOIRE();
              
				button_Apply.Enabled = true;
				button_Reset.Enabled = true;
			}
		}//End of FEnvoyerChaineXMLProvisoireVersAS


		//Méthode pour sauvegarder la chaine XML dans un fichier par défaut
		private void FEnregistrerLaChainePourTest( string chaineXML, bool bProportionnel )
		{
			//Récupère le répertoire de l'application
			string szFichierConfig = AScAccesBDComposant.szGetSetCurrentDirectory;

			// The file is the host directory plus "\ValvePropXML.xml". StreamWriter overwrites it
			// on every write. It is written only when szValidite is empty, which is the Apply
			// path.
			StreamWriter pFichierXML = new StreamWriter( szFichierConfig + kszNomFichierXML );

			//On retire la partie des ports pour un affichage plus clair
			if( bProportionnel )
			{
				// Only the test copy is shortened. Everything from the first "<CANAL" up to, but
				// not including, "</LIB>" is removed. Then every "nbrDeCanaux" text up to its "/>"
				// is removed. Both markers must be present, since IndexOf returning -1 makes
				// Remove throw. The loop ends because each pass removes the match it found.
				int nDebPorts = chaineXML.IndexOf( "<CANAL" );
				int nFinPorts = chaineXML.IndexOf( "</LIB>" );
				chaineXML = chaineXML.Remove( nDebPorts, nFinPorts - nDebPorts );

				while( ( nDebPorts = chaineXML.IndexOf( "nbrDeCanaux" ) ) != -1 )
				{
					nFinPorts = chaineXML.IndexOf( "/>", nDebPorts );
					chaineXML = chaineXML.Remove( nDebPorts, nFinPorts - nDebPorts );
				}
			}

			pFichierXML.Write( chaineXML );
			pFichierXML.Close();

		}//Fin de FEnregistrerLaChainePourTest


		//Méthode pour resetter le distributeur avec l'ancienne chaine XML si le reset est demandé par le signal RESET du mot Controleur
		private void button_Reset_Click(object sender, System.EventArgs e)
		{
			// Reset rebuilds from the last applied string, or from the string loaded at start if
			// Apply was never pressed. bVPremiereInit is raised first, as at load, so the rebuild
			// is not sent to the host as provisional XML.
			szVChaineXML = szVAncienneChaineXML;
			bVPremiereInit = true;
			FResetDistributeurAvecXML();
			
          
			//Active les champs
			button_Apply.Enabled = false;
			button_Reset.Enabled = false;
		}//Fin de button_Reset_Click


		//Méthode pour appeler l'aide à partir du controle
		private void button_Help_Click(object sender, System.EventArgs e)
		{
			FLancementPageHTMLAide();
		}//Fin del'évènement P Help


		//Méthode pour appeler l'aide à partir du controle
		public void FLancementPageHTMLAide()
		{
			FLancerAide();
		}//Fin de FLancementPageHTMLAide


		//Méthode appellée pour réduction de l'affichage
		private void buttonMOINS_Click(object sender, System.EventArgs e)
		{
			if( rVEchelleDessin > krECHELLE_MIN )
			{
				// The bound is checked before halving. Starting from 1.5, presses give 0.75, then
				// 0.375, then stop.
				rVEchelleDessin = rVEchelleDessin / krRAPPORT_ECHELLE;
				FConstructionTiroir();
				FChargerImageEtDessinerCommande();
				FConstructionPortsEtProportionnel(); 
			}
		}//End of buttonMOINS_Click


		//Méthode appellée pour agrandissement de l'affichage
		private void buttonPLUS_Click(object sender, System.EventArgs e)
		{
			if( rVEchelleDessin < krECHELLE_MAX )
			{
				// The bound is checked before doubling. Starting from 1.5, presses give 3, then 6,
				// then stop, because 6 is not below krECHELLE_MAX.
				rVEchelleDessin = rVEchelleDessin * krRAPPORT_ECHELLE;
				FConstructionTiroir();
				FChargerImageEtDessinerCommande();
				FConstructionPortsEtProportionnel(); 
			}
		}//End of buttonPLUS_Click


		//Méthode pour retourner l'index de commande disponible
		public int nFGetIndexCommandeDisponible()
		{
			// Indices start at 1 after each FChargerImageEtDessinerCommande resets the counter to
			// 0.
			nVIndexDisponibles ++;
			return nVIndexDisponibles;
		}//End of nFGetIndexCommandeDisponible


		//Méthode evenementielle pour le Click de la checkbox associée à la proportionnalité
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			if( checkBox1.Checked )
			{
				FAffichageTraitsProportionnel();
			}
			else
			{
				FSuppressionTraitsProportionnel();
			}

			// Only a change not requested by the code, and not during first load, is reported to
			// the host.
			if( !bVEvenementCheckBoxDemande && !bVPremiereInit )
			{
				FEnvoyerChaineXMLProvisoireVersAS();
			}

			bVEvenementCheckBoxDemande = false;
		}//End of checkBox1_CheckedChanged


		//Méthode pour affichage des traits de proportionnalité
		private void FAffichageTraitsProportionnel()
		{
			if( pVProportionnel != null )
			{
				FSuppressionTraitsProportionnel();
			}
			// Always recreated with the current anchors, spool height and scale. The old drawing
			// is disposed first. bVProportionnel is set last, because
			// FSuppressionTraitsProportionnel resets it to false.
			pVProportionnel = new AScProportionnel( tVPositionTiroirGauche, tVPositionTiroirDroit, nVHauteurTiroir, rVEchelleDessin );
			pVProportionnel.nGetSetOffPosition = nVOffPosition;
			pVProportionnel.nGetSetTraitPositionOff = nVTraitsPositionOFF;
			pVProportionnel.nSetNbrTiroir = nVNbrDeTiroirs;
			
			pVProportionnel.FDessiner( panel1 );
			bVProportionnel = true;
		}//End of FAffichageTraitsProportionnel


		//Méthode pour suppression des traits de proportionnalité
		private void FSuppressionTraitsProportionnel()
		{
			// FResetDistributeur goes through here, so after any reset bVProportionnel is false
			// until the lines are drawn again.
			bVProportionnel = false;
			if( pVProportionnel != null )
			{
				pVProportionnel.Dispose();
				pVProportionnel = null;
			}

			panel1.Invalidate();
		}//End of FSuppressionTraitsProportionnel


		//Méthode pour récupérer la position de la limite droite du PanelView
		public int nGetDROITELimiteDroite
		{
			get
			{
				return nVLargeurReellePanel1;
			}
		}//End of get


		//Méthode pour récupérer la position de la limite droite du Tiroir Droit
		public int nGetDROITELimiteGauche
		{
			get
			{
				return tVPositionTiroirDroit.X;
			}
		}//End of get


		//Méthode pour récupérer la position de la limite droite du Tiroir Gauche
		public int nGetGAUCHELimiteDroite
		{
			get
			{
				return tVPositionTiroirGauche.X;
			}
		}//End of get


		public int nGetLimiteBasse
		{
			get
			{
				return panel1.Height;
			}
		}//End of get


		//Méthode pour récupérer le tiroir courant
		public AScComposantTiroir pGetTiroirCourant
		{
			get
			{
				return pFGetTiroir( nVPositionInitiale );
			}
		}//End of get
        
        
		//Méthode d'instanciation des touches d'appuis en provenance du composant de commande
		public void FGestionAppuiToucheEvent(object sender, System.Windows.Forms.KeyEventArgs e, bool bEtatAppuye )
		{
			System.Windows.Forms.Keys uWKey = e.KeyCode;

			// Only Delete is handled. It calls FSupprimerLaSelection directly, so unlike the
			// Delete button it does not grey the buttons or send provisional XML.
			if( uWKey == System.Windows.Forms.Keys.Delete )
			{
				FSupprimerLaSelection();
			}
		}//End of FGestionAppuiTouche


		//Méthode d'instanciation pour capturer les touches d'appuis de la frame où le distributeur est appelé
		//http://dotnet.mvps.org/Dotnet.FREQUENTLY_ASKED_QUESTION/Dotnet/Winforms_Keyboard_Keys/#1
		//Return TRUE --> traite l'appuie
		//Return FALSE --> transmet l'appuie au bubble parent
		protected override bool IsInputKey( System.Windows.Forms.Keys keyData )
		{
			// Every key, arrows and Tab included, is delivered to this control instead of being
			// used for dialog navigation.
			return true;
		}//End of IsInputKey


		//Propriété pour l'affichage temporaire d'infos
		public string szGetSetTexteTest
		{
			get
			{

				return szVTest;
			}
			set
			{
				szVTest = value.ToString();
			}
		}//End of szGetSetTexteTest


		//nouvelle méthode OnKeyDown suite à la nouvelle méthode évènementielle IsInputKey : Interdiction BackSpace
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
		}//End of OnKeyDown


		//Méthode pour savoir le chemin courant en variable globale pour les classes qui ne peuvent pas l'appeler via un évènement
		private void FSetCheminCourantApplication()
		{
			FSetCheminCourant();

			string szFichierConfig = AScAccesBDComposant.szGetSetCurrentDirectory;
			// Trims the returned path: the first character goes, then everything from the last
			// backslash is cut, twice. For example "\C:\App\Bin\Sub" becomes "C:\App\Bin\Sub",
			// then "C:\App\Bin", then "C:\App". The string needs at least two backslashes after
			// the first character. Otherwise LastIndexOf returns -1 and Remove throws
			// ArgumentOutOfRangeException.
			if( szFichierConfig != "" )
			{
				//retire le premier slash
				szFichierConfig = szFichierConfig.Remove( 0, 1 );

				//Récupération de l'emplacement du dernier "\"
				int nIndexSlash = szFichierConfig.LastIndexOf( @"\" );

				//Suppressdion de la fin de la chaine
				szFichierConfig = szFichierConfig.Remove( nIndexSlash, szFichierConfig.Length - nIndexSlash );

				//Récupération de l'emplacement du dernier "\"
				nIndexSlash = szFichierConfig.LastIndexOf( @"\" );

				//Suppressdion de la fin de la chaine
				szFichierConfig = szFichierConfig.Remove( nIndexSlash, szFichierConfig.Length - nIndexSlash );
			}
			else
			{
				// Fixed install directory, used only when the host returned an empty path.
				szFichierConfig = @"C:\Program Files\Automation Studio";
			}
			//Variable du Composant
			AScAccesBDComposant.szGetSetCurrentDirectory = szFichierConfig;
		}//End of FSetCheminCourantApplication


		//Méthode de gestion du Drag & Drop 
		private void panel1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// e.X and e.Y are screen coordinates. The grab offset stored in the dragged Rectangle
			// is taken off first. AutoScrollPosition is zero or negative when scrolled, so
			// subtracting it adds the scrolled amount. For example, a panel scrolled 120 pixels
			// right gives X + 120.
			Point tPoint = new Point( e.X, e.Y );
 
           
			// This code test whether the data that the drag carries is of type Rectangle.
			if( e.Data.GetDataPresent( typeof( System.Drawing.Rectangle ) ) )
			{
				//retrait des touches réservées : infos du rectangle
				Rectangle tRectInfo = ( Rectangle )e.Data.GetData( typeof( System.Drawing.Rectangle ) );
           
				tPoint.X -= tRectInfo.X;
				tPoint.Y -= tRectInfo.Y;

              
				int nXOffset = 0;
				int nYOffset = 0;

				nXOffset = panel1.AutoScrollPosition.X;
				nYOffset = panel1.AutoScrollPosition.Y;

				//impossible de déplacer une commande derrière 0,0 dans un panel aux scrollbars
				Point pOldDragDrop = new Point ( tPoint.X - nXOffset , tPoint.Y - nYOffset );

				FForcerPositionComposant( pOldDragDrop );
			}
			
			pVButtonDragDrop.Visible = false;
		}//End of panel1_DragDrop


		//Méthode de gestion du Drag Enter
		private void panel1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}//End of panel1_DragEnter


		//Méthode de gestion du Drag Over
		private void panel1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point tPoint = new Point( e.X, e.Y );
			tPoint = panel1.PointToClient( tPoint );

			// This code test whether the data that the drag carries is of type Rectangle.
			if( e.Data.GetDataPresent( typeof( System.Drawing.Rectangle ) ) )
			{
				//retrait des touches réservées : infos du rectangle
				Rectangle tRectInfo = ( Rectangle )e.Data.GetData( typeof( System.Drawing.Rectangle ) );
           
				// Places the ghost button at the top-left corner of the dragged item and gives it
				// the item's size. This follows the mouse while dragging. It is hidden again on
				// drop.
				tPoint.X -= tRectInfo.X;
				tPoint.Y -= tRectInfo.Y;

				//Masquer totalement le bouton pour éviter les moirés clignotants de la couleur transparente active
				pVButtonDragDrop.Size = new System.Drawing.Size( tRectInfo.Width, tRectInfo.Height );
				pVButtonDragDrop.Location = tPoint;
				
				
				pVButtonDragDrop.Show();
			}
			
		}//End of panel1_DragOver


		//Méthode pour déplacer le ou les composants selon une position donnée
		public void FForcerPositionComposant( System.Drawing.Point tPoint )
		{
			if( pVCommandeRootDroite != null )
			{
				pVCommandeRootDroite.FForcerPositionComposant( tPoint );
			}
			if( pVCommandeRootGauche != null )
			{
				pVCommandeRootGauche.FForcerPositionComposant( tPoint );
			}

			//Envoi de la chaine XML de retour en COM
			FEnvoyerChaineXMLProvisoireVersAS();
		}//End of FForcerPositionComposant


		private void button_ParamTiroir_Click(object sender, System.EventArgs e)
		{
			//Vérifier s'il y a un composant tiroir sélectionné
			for( int nIndice = 0; nIndice < aVListeTiroirs.Count; nIndice++ )
			{
				AScComposantTiroir pScComposantTiroir = ( AScComposantTiroir )aVListeTiroirs[nIndice];

				if( pScComposantTiroir.bGetSetIsSelectionnee && !pScComposantTiroir.bGetSetIsCommandeVierge )
				{
					AScFenetreCanaux pFenetreCanaux = new AScFenetreCanaux( pScComposantTiroir, pVInfoConfigPortsTiroir );
					pFenetreCanaux.Location = AScAccesBDComposant.pGetSetRootApplication.Location;
					pFenetreCanaux.nSetOffPosition = nVOffPosition;
					pFenetreCanaux.nSetDessinerTraitProp = nVTraitsPositionOFF;
					pFenetreCanaux.nSetNbrPorts = nVNbrPorts;
					pFenetreCanaux.ShowDialog();
				}//End if bGetSetIsSelectionnee
			}
		}//End of Call class AScFenetreCanaux to modify canals tiroirs


		//Méthode pour positionner la zone de repos
		public void FSetOffPosition( int nNumTiroir, bool bEtatCheckBox )
		{
			// The line flag changes only when the given spool is the current rest position.
			// pVProportionnel must exist here, since it is dereferenced without a check.
			if( nNumTiroir == nVOffPosition )
			{
				if( bEtatCheckBox )
				{
					nVTraitsPositionOFF = 1;
				}
				else
				{
					nVTraitsPositionOFF = 0;
				}
			}

			//mise à jour du proportionnel
			pVProportionnel.nGetSetOffPosition = nVOffPosition;
			pVProportionnel.nGetSetTraitPositionOff = nVTraitsPositionOFF;
			pVProportionnel.nSetNbrTiroir = nVNbrDeTiroirs;
		}//End of FSetOffPosition


		#region Méthodes associées à des évènements


		//Méthode pour lancer le call back associé au bouton APPLY--> attente signal "changement de mot"
		private void FBoutonAPPLY_ON()
		{
			EVENEMENT_FToucheAPPLY();
		}//End of FBoutonAPPLY


		//Méthode pour lancer le call back associé au bouton APPLY PROVISOIRE--> PAS D'ATTENTE signal "changement de mot"
		private void FBoutonAPPLY_PROVISOIRE()
		{
			EVENEMENT_FToucheAPPLYProvisoire();
		}//End of FBoutonAPPLYProvisoire


		//Méthode pour lancer l'aide à partir du fichier HTML (call back dans AS pour appel API ws.ouvrir_page_html(file, szVLangue))
		private void FLancerAide()
		{
			EVENEMENT_FLancerAide();
		}//End of FLancerAide


		//Méthode pour émettre l'évènement de demande de renvoi de valeur
		private void FSetChaineXMLFromAS()
		{
			int n = 0;
			szVChaineXML = "";

			// Polls the host at most 30 times, 100 ms apart, so about 3 s in all. The host is
			// expected to answer the event by writing the string through FGetSetChaineXMLFromAS.
			// An empty string counts as no answer, so the loop goes on. The sleep blocks the UI
			// thread for the whole wait.
			while( ( szVChaineXML == "" ) && ( n < 30 ) ) //max 3 sec
			{
				EVENEMENT_FGetChaineXMLFromAS();

				//Pas nécessaire mais sécuritaire : sleep 100 msec pour laisser une chance à l'envoi de l'info :
				//en sa véracité ça marche sans mais j'ai eu des messages intempestifs
				System.Threading.Thread.Sleep( 100 );
				n++;
			}

			// Reached only when no string arrived in all 30 polls.
			if( szVChaineXML == "" )
			{
				//Erreur
				System.Windows.Forms.MessageBox.Show( this.ParentForm, "Data transfer Error" );
			}
		}//End of FSetChaineXMLFromAS


		//Méthode pour émettre l'évènement de demande de renvoi de valeur du chemin courant
		private void FSetCheminCourant()
		{
			int n = 0;
			szVCurrentDirectory = "";

			//Appel de l'évènement
			EVENEMENT_FGetCheminCourant();

			// The event is raised once before the loop and again on each pass, so the host gets at
			// least two requests. If no path arrives within 30 passes, the empty string is still
			// stored, and FSetCheminCourantApplication then falls back to a fixed directory.
			while( ( szVCurrentDirectory == "" ) && ( n < 30 ) ) //max 3 sec
			{
				EVENEMENT_FGetCheminCourant();

				//Pas nécessaire mais sécuritaire : sleep 100 msec pour laisser une chance à l'envoi de l'info :
				//en sa véracité ça marche sans mais j'ai eu des messages intempestifs
				System.Threading.Thread.Sleep( 100 );
				n++;
			}

			AScAccesBDComposant.szGetSetCurrentDirectory = szVCurrentDirectory;
		}//End of FSetCheminCourant


		//Méthode pour émettre l'évènement de demande d'activation du clavier
		public void FActiverClavier()
		{
			EVENEMENT_FActiverClavier();
		}//End of FActiverClavier


        #endregion Méthodes associées à des évènements


        #region Propriétés associées à des accesseurs


        //Méthode pour renvoyer la chaine XML
        public string FGetSetChaineXML
		{
			set
			{
				// A null value throws NullReferenceException on ToString. Both XML setters write
				// the same field that the polling loop waits on.
				szVChaineXML = value.ToString();
			}
			get
			{
				return szVChaineXML;
			}
		}//End of get


		//Méthode pour renvoyer la chaine XML
		public string FGetSetChaineXMLFromAS
		{
			set
			{
				szVChaineXML = value.ToString();
			}
			get
			{
				return szVChaineXML;
			}
		}//End of get


		//Méthode pour renvoyer le chemin courant de l'application
		public string FGetSetCheminCourant
		{
			set
			{
				szVCurrentDirectory = value.ToString();
			}
			get
			{
				return szVCurrentDirectory;
			}
		}//End of get


		//Méthode pour renvoyer le nom du fichier d'aide
		public string FGetSetNomFichierAide
		{
			set
			{
			}
			get
			{
				//Récupère la traduction du nom du fichier CHM
				string szNomFichierAide;
				if( szVLibrairie == kszHydrProportionnel )
				{
					szNomFichierAide = AScBDPolyglotte.szFTraduction( "Help\\Interne\\App\\DlgValvePropBuilder" );
				}
				else
				{
					szNomFichierAide = AScBDPolyglotte.szFTraduction( "Help\\Interne\\App\\DlgValveBuilder" );
				}

				// The translated help entry carries a "Default.htm|" prefix, which is removed so
				// only the file part is returned.
				szNomFichierAide = szNomFichierAide.Replace( "Default.htm|", "" );
				return szNomFichierAide;
			}
		}//End of get

		//Méthode pour renvoyer la chaine de la page HTML chargée par AS --> pas uitilisée mais comme "token" d'attente
		public string FGetSetPageHTMLChargee
		{
			set
			{
				// Any value written by the host is only shown in a hidden text box. The getter
				// always returns an empty string.
				textBoxPageChargee.Text = value.ToString();
			}
			get
			{
				return "";
			}
		}//End of get


		//Méthode pour renvoyer l'évènement transmis par le signal controleur
		public string FGetSetEvenementTransmis
		{
			set
			{
				szVEvenementTransmis = value;
			}
			get
			{
				return "";
			}
		}//End of get


		//Méthode pour récupérer la chaine de TEST
		public string FTest
		{
			//En mode Get : permet de retourner la chaine
			get
			{ 
				return szVTest;   
			}
			//En mode Set : permet d'initialiser la chaine
			set
			{ 
				szVTest = value.ToString();
			}
		}//End of FTest

        #endregion Propriétés associées à des accesseurs
    }//End of class CFGDistributeurProxy
}//End of namespace
