using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EditeurDeCourbe
{
	/// <summary>
	/// Classe de l'EditeurDeCourbe : affiche les courbes transmises par l'application et permet
	/// de zoomer sur le graphique.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("08BD5B9E-3E4F-4415-B218-E953248491C6")]
	[ComSourceInterfaces(typeof(IControlCtrlCOMEvents))]

	public class AScEditeurDeCourbe : System.Windows.Forms.UserControl, IControlCtrlCOMIncoming
	{
		#region MEMBRES

		private AScPanelGraphique panelGraphique;
		private System.Windows.Forms.Button button_Apply;
		private System.Windows.Forms.Button button_Zoom;
		private System.Windows.Forms.Button button_ZoomAll;
		private System.Windows.Forms.Button button_Help;
		private System.Windows.Forms.TextBox textBoxPageChargee;

		//Graphique et courbes
		private AScGraphique pVGraphique;
		private AScTraitementsXML pVTraitementsXML;

		//Variables pour le zoom par Drag&Drop
		private bool bVDragZoom;
		private Point tVDepartZoom;

		//Variables pour le retour COM
		private string szVCurrentDirectory;
		private string szVChaineXML;
		private string szVEvenementTransmis;
		private string szVTest;

		/// <summary>
		/// Déclaration délégué.
		/// </summary>
		public delegate void IEAideEventEventHandler();
		public delegate void IEToucheAPPLYEventEventHandler();
		public delegate void IEToucheAPPLYProvisoireEventEventHandler();
		public delegate void IEGetXMLASEventEventHandler();
		public delegate void IEGetPathEventEventHandler();
		public delegate void IEActiverClavierEventHandler();

		/// <summary>
		/// Déclaration des évènements vers l'application.
		/// </summary>
		public event IEAideEventEventHandler EVENEMENT_FLancerAide;
		public event IEToucheAPPLYEventEventHandler EVENEMENT_FToucheAPPLY;
		public event IEToucheAPPLYProvisoireEventEventHandler EVENEMENT_FToucheAPPLYProvisoire;
		public event IEGetXMLASEventEventHandler EVENEMENT_FGetChaineXMLFromAS;
		public event IEGetPathEventEventHandler EVENEMENT_FGetCheminCourant;
		public event IEActiverClavierEventHandler EVENEMENT_FActiverClavier;

		#endregion MEMBRES


		/// <summary>
		/// Constructeur de l'EditeurDeCourbe.
		/// </summary>
		public AScEditeurDeCourbe()
		{
			InitializeComponent();

			//Le graphique dessine son quadrillage avant les courbes
			pVGraphique = new AScGraphique( panelGraphique, this );
			panelGraphique.Paint += new PaintEventHandler( this.panelGraphique_Paint );

			//Enregistrement pour les autres classes
			AScCommun.pGetSetNoyauApplication = this;
			AScCommun.pGetSetPanel = panelGraphique;
			AScCommun.pGetSetGraphique = pVGraphique;
			AScCommun.FCreationProgressBar( panelGraphique );

			//Token de la page chargée par l'application
			textBoxPageChargee.TextChanged += new System.EventHandler( this.PageHTMLChargee );
		}//End of AScEditeurDeCourbe


		#region Code généré par le Concepteur de composants

		private void InitializeComponent()
		{
			this.panelGraphique = new AScPanelGraphique();
			this.button_Apply = new System.Windows.Forms.Button();
			this.button_Zoom = new System.Windows.Forms.Button();
			this.button_ZoomAll = new System.Windows.Forms.Button();
			this.button_Help = new System.Windows.Forms.Button();
			this.textBoxPageChargee = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// panelGraphique
			// 
			this.panelGraphique.Location = new System.Drawing.Point( 8, 8 );
			this.panelGraphique.Name = "panelGraphique";
			this.panelGraphique.Size = new System.Drawing.Size( 584, 400 );
			this.panelGraphique.MouseDown += new System.Windows.Forms.MouseEventHandler( this.panelGraphique_MouseDown );
			this.panelGraphique.MouseMove += new System.Windows.Forms.MouseEventHandler( this.panelGraphique_MouseMove );
			this.panelGraphique.MouseUp += new System.Windows.Forms.MouseEventHandler( this.panelGraphique_MouseUp );
			// 
			// button_Apply
			// 
			this.button_Apply.Location = new System.Drawing.Point( 16, 416 );
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size( 96, 24 );
			this.button_Apply.Click += new System.EventHandler( this.button_Apply_Click );
			// 
			// button_Zoom
			// 
			this.button_Zoom.Location = new System.Drawing.Point( 184, 416 );
			this.button_Zoom.Name = "button_Zoom";
			this.button_Zoom.Size = new System.Drawing.Size( 96, 24 );
			this.button_Zoom.Click += new System.EventHandler( this.button_Zoom_Click );
			// 
			// button_ZoomAll
			// 
			this.button_ZoomAll.Location = new System.Drawing.Point( 296, 416 );
			this.button_ZoomAll.Name = "button_ZoomAll";
			this.button_ZoomAll.Size = new System.Drawing.Size( 96, 24 );
			this.button_ZoomAll.Click += new System.EventHandler( this.button_ZoomAll_Click );
			// 
			// button_Help
			// 
			this.button_Help.Location = new System.Drawing.Point( 488, 416 );
			this.button_Help.Name = "button_Help";
			this.button_Help.Size = new System.Drawing.Size( 96, 24 );
			this.button_Help.Click += new System.EventHandler( this.button_Help_Click );
			// 
			// textBoxPageChargee
			// 
			this.textBoxPageChargee.Name = "textBoxPageChargee";
			this.textBoxPageChargee.Visible = false;
			// 
			// AScEditeurDeCourbe
			// 
			this.ClientSize = new System.Drawing.Size( 600, 448 );
			this.Controls.Add( this.panelGraphique );
			this.Controls.Add( this.button_Apply );
			this.Controls.Add( this.button_Zoom );
			this.Controls.Add( this.button_ZoomAll );
			this.Controls.Add( this.button_Help );
			this.Controls.Add( this.textBoxPageChargee );
			this.Name = "AScEditeurDeCourbe";
			this.ResumeLayout( false );
		}//End of InitializeComponent

		#endregion


		//Méthode appellée lorsque de la page HTML est chargée
		private void PageHTMLChargee( object sender, System.EventArgs e )
		{
			Cursor.Current = Cursors.WaitCursor;
			AScCommun.FAfficherProgressBar();

			//Récupère le répertoire de l'application puis la chaine XML
			FSetCheminCourant();
			AScCommun.FStepProgressBar( 30 );
			FSetChaineXMLFromAS();
			AScCommun.FStepProgressBar( 60 );

			//Lecture de la chaine XML et paramètres d'affichage communs
			pVTraitementsXML = new AScTraitementsXML();
			pVTraitementsXML.bFLectureXML( szVChaineXML );

			AScCommun.pGetSetCouleurDeFond = pVTraitementsXML.tGetSetCouleurDeFond;
			AScCommun.pGetSetCouleurGrille = pVTraitementsXML.tGetSetCouleurGrilleAxe;
			AScCommun.pGetSetCouleurAxes = pVTraitementsXML.tGetSetCouleurGrilleAxe;
			AScCommun.pGetSetCouleurDeSelection = pVTraitementsXML.tGetSetCouleurSelection;
			AScCommun.pGetSetCouleurCourbe = pVTraitementsXML.tGetSetCouleurCourbe;
			AScCommun.pGetSetCouleurDefaut = pVTraitementsXML.tGetSetCouleurErreur;
			AScCommun.pGetSetEpaisseurCourbe = pVTraitementsXML.nGetSetEpaisseurCourbes;
			AScCommun.pGetSetLargeurDesPoints = pVTraitementsXML.nGetSetLargeurPoint;

			AScBDPolyglotte.bFSetLangue( pVTraitementsXML.szGetSetLangue );
			FInitialisationTraduction();
			AScCommun.FStepProgressBar( 90 );

			//Construction du graphique
			pVGraphique.FInitialiserGraphique( pVTraitementsXML );

			AScCommun.FCacherProgressBar();
			Cursor.Current = Cursors.Default;
		}//End of PageHTMLChargee


		//Méthode pour Initialiser les Textes en fonction de la langue sélectionnée dans l'application maître
		private void FInitialisationTraduction()
		{
			if( AScBDPolyglotte.bFVerifieLangueOK() )
			{
				button_Apply.Text = AScBDPolyglotte.szFTraduction( AScBDPolyglotte.kszVTexteApply );
				button_Help.Text = AScBDPolyglotte.szFTraduction( AScBDPolyglotte.kszVTexteAide );
				button_Zoom.Text = AScBDPolyglotte.szFTraduction( AScBDPolyglotte.kszVTexteZoom );
				button_ZoomAll.Text = AScBDPolyglotte.szFTraduction( AScBDPolyglotte.kszVTexteZoomAll );
			}
			else
			{
				button_Apply.Text = AScBDPolyglotte.kszVTexteApply;
				button_Help.Text = AScBDPolyglotte.kszVTexteAide;
				button_Zoom.Text = AScBDPolyglotte.kszVTexteZoom;
				button_ZoomAll.Text = AScBDPolyglotte.kszVTexteZoomAll;
			}
		}//End of FInitialisationTraduction


		//Méthode de dessin des courbes après le quadrillage, limitées à la zone du graphique
		private void panelGraphique_Paint( object sender, PaintEventArgs e )
		{
			if( pVTraitementsXML == null )
			{
				return;
			}

			e.Graphics.SetClip( pVGraphique.tRectZoneGraphique );
			Pen pCrayon = new Pen( AScCommun.pGetSetCouleurCourbe, AScCommun.pGetSetEpaisseurCourbe );
			SolidBrush pPinceau = new SolidBrush( AScCommun.pGetSetCouleurCourbe );
			int nLargeur = AScCommun.pGetSetLargeurDesPoints;

			foreach( AScCourbe pCourbe in pVTraitementsXML.aGetSetTableCourbes )
			{
				Point[] atPoints = new Point[pCourbe.nGetSetNbrPoints];
				for( int nIndex = 0; nIndex < atPoints.Length; nIndex++ )
				{
					atPoints[nIndex] = new Point( pVGraphique.nFConvertReelleToPixelX( pCourbe.rGetPointX( nIndex ) ),
						pVGraphique.nFConvertReelleToPixelY( pCourbe.rGetPointY( nIndex ) ) );
					e.Graphics.FillRectangle( pPinceau, atPoints[nIndex].X - nLargeur, atPoints[nIndex].Y - nLargeur, 2 * nLargeur + 1, 2 * nLargeur + 1 );
				}
				if( atPoints.Length > 1 )
				{
					e.Graphics.DrawLines( pCrayon, atPoints );
				}
			}

			pCrayon.Dispose();
			pPinceau.Dispose();
		}//End of panelGraphique_Paint


		//Début du rectangle de zoom
		private void panelGraphique_MouseDown( object sender, MouseEventArgs e )
		{
			FActiverClavier();

			if( pVTraitementsXML != null && e.Button == MouseButtons.Left )
			{
				bVDragZoom = true;
				tVDepartZoom = new Point( e.X, e.Y );
				pVGraphique.tSetDepartRectDragDrop = tVDepartZoom;
				pVGraphique.tSetFinRectDragDrop = tVDepartZoom;
			}
		}//End of panelGraphique_MouseDown


		//Dessin du rectangle de zoom
		private void panelGraphique_MouseMove( object sender, MouseEventArgs e )
		{
			if( bVDragZoom )
			{
				pVGraphique.tSetFinRectDragDrop = new Point( e.X, e.Y );
				pVGraphique.bGetSetAfficherRectZoom = true;
				pVGraphique.InvalidateSansBkGnd();
			}
		}//End of panelGraphique_MouseMove


		//Fin du rectangle de zoom : zoom sur le rectangle si le point est dans les bornes
		private void panelGraphique_MouseUp( object sender, MouseEventArgs e )
		{
			if( bVDragZoom )
			{
				bVDragZoom = false;
				pVGraphique.bGetSetAfficherRectZoom = false;

				Point tFin = new Point( e.X, e.Y );
				if( !pVGraphique.bFBornesDepassees( tFin ) && tFin.X != tVDepartZoom.X && tFin.Y != tVDepartZoom.Y )
				{
					pVGraphique.FSetLimites( pVGraphique.rFConvertPixelToReelleX( Math.Min( tVDepartZoom.X, tFin.X ) ),
						pVGraphique.rFConvertPixelToReelleX( Math.Max( tVDepartZoom.X, tFin.X ) ),
						pVGraphique.rFConvertPixelToReelleY( Math.Max( tVDepartZoom.Y, tFin.Y ) ),
						pVGraphique.rFConvertPixelToReelleY( Math.Min( tVDepartZoom.Y, tFin.Y ) ) );
				}
				else
				{
					pVGraphique.InvalidateSansBkGnd();
				}
			}
		}//End of panelGraphique_MouseUp


		//Méthode appelée pour transmettre les courbes à l'application principale
		private void button_Apply_Click( object sender, System.EventArgs e )
		{
			szVChaineXML = pVTraitementsXML.szFEcritureXML( "" );
			EVENEMENT_FToucheAPPLY();
		}//End of button_Apply_Click


		//Méthode d'ouverture de la fenêtre des limites du graphique
		private void button_Zoom_Click( object sender, System.EventArgs e )
		{
			AScLimitesGraphique pFenetreLimites = new AScLimitesGraphique( panelGraphique.PointToScreen( pVGraphique.tGetCoordCentreGraphique ) );
			pFenetreLimites.FInitFenetre( pVGraphique.rGetLimiteXMin, pVGraphique.rGetLimiteXMax,
				pVGraphique.rGetLimiteYMin, pVGraphique.rGetLimiteYMax,
				pVGraphique.rGetLimiteXMinOrigine, pVGraphique.rGetLimiteXMaxOrigine,
				pVGraphique.rGetLimiteYMinOrigine, pVGraphique.rGetLimiteYMaxOrigine,
				pVTraitementsXML.szGetSetNomUniteX, pVTraitementsXML.szGetSetNomUniteY );
			pFenetreLimites.ShowDialog();

			if( pFenetreLimites.bGetEtatValidation )
			{
				pVGraphique.FSetLimites( pFenetreLimites.rGetSetXMin, pFenetreLimites.rGetSetXMax,
					pFenetreLimites.rGetSetYMin, pFenetreLimites.rGetSetYMax );
			}
			pFenetreLimites.Dispose();
		}//End of button_Zoom_Click


		//Retour aux limites d'origine
		private void button_ZoomAll_Click( object sender, System.EventArgs e )
		{
			pVGraphique.FSetLimites( pVGraphique.rGetLimiteXMinOrigine, pVGraphique.rGetLimiteXMaxOrigine,
				pVGraphique.rGetLimiteYMinOrigine, pVGraphique.rGetLimiteYMaxOrigine );
		}//End of button_ZoomAll_Click


		//Méthode pour appeler l'aide à partir du controle
		private void button_Help_Click( object sender, System.EventArgs e )
		{
			EVENEMENT_FLancerAide();
		}//End of button_Help_Click


		#region Méthodes associées à des évènements

		//Méthode pour émettre l'évènement de demande de renvoi de valeur
		private void FSetChaineXMLFromAS()
		{
			int n = 0;
			szVChaineXML = "";

			//Attente de la réponse de l'application : max 3 sec
			while( ( szVChaineXML == "" ) && ( n < 30 ) )
			{
				EVENEMENT_FGetChaineXMLFromAS();
				System.Threading.Thread.Sleep( 100 );
				n++;
			}

			if( n == 30 )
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

			EVENEMENT_FGetCheminCourant();
			while( ( szVCurrentDirectory == "" ) && ( n < 30 ) )
			{
				EVENEMENT_FGetCheminCourant();
				System.Threading.Thread.Sleep( 100 );
				n++;
			}
		}//End of FSetCheminCourant


		//Méthode pour émettre l'évènement de demande d'activation du clavier
		public void FActiverClavier()
		{
			EVENEMENT_FActiverClavier();
		}//End of FActiverClavier

		#endregion Méthodes associées à des évènements


		#region Propriétés associées à des accesseurs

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
				return "";
			}
		}//End of get


		//Méthode pour renvoyer la chaine de la page HTML chargée par AS --> "token" d'attente
		public string FGetSetPageHTMLChargee
		{
			set
			{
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
			get
			{
				return szVTest;
			}
			set
			{
				szVTest = value.ToString();
			}
		}//End of FTest

		#endregion Propriétés associées à des accesseurs
	}//End of class AScEditeurDeCourbe
}//End of namespace
