using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CFGDistributeur
{
	/// <summary>
	/// Description résumée de AScFenetreComposants.
	/// </summary>
	public class AScFenetreComposants : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button_Quit;
		private System.Windows.Forms.Button button_Apply;
		private System.Windows.Forms.Button button_Help;
		private System.Windows.Forms.Button button_MoreLess;
		private System.Windows.Forms.Panel panel2;
		//Booléen permettant de ne pas effacer la selection dans le cas ou
		//le user a fait fermer -> OK. (via le menu de la vitre)
		private bool bVQuitterAvecSelection=false;
		private System.Drawing.Point tVBoutonApply;
		private System.Drawing.Point tVBoutonHelp;
		private System.Drawing.Point tVBoutonQuit;
		private string szVTexteBouton_More="";
		private string szVTexteBouton_Less="";
		private bool bIsBoutonMoreVisible = true;

		/// <summary>
		/// Constructeur
		/// </summary>
		public AScFenetreComposants()
		{
			InitializeComponent();
			// The designer positions are saved so that FAfficherToucheMore can restore them after
			// the command window layout has moved the buttons.
			tVBoutonApply = button_Apply.Location;
			tVBoutonHelp = button_Help.Location;
			tVBoutonQuit = button_Quit.Location;
			//Si fenetre COMMANDE
			if(IsFenetreCommande())
			{
				button_Apply.Location = new System.Drawing.Point(96, 416);
				button_Help.Location = new System.Drawing.Point(376, 416);
				button_Quit.Location = new System.Drawing.Point(232, 416);
				button_MoreLess.Visible = false;
			}

			// OK starts disabled until a derived window calls FActiverBoutonOK.
			button_Apply.Enabled = false;
		}

		private void InitializeComponent()
		{
			this.button_Quit = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button_Apply = new System.Windows.Forms.Button();
			this.button_Help = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.button_MoreLess = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// button_Quit
			// 
			this.button_Quit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Quit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Quit.Location = new System.Drawing.Point(168, 416);
			this.button_Quit.Name = "button_Quit";
			this.button_Quit.Size = new System.Drawing.Size(112, 24);
			this.button_Quit.TabIndex = 0;
			this.button_Quit.Text = "$Annuler$";
			this.button_Quit.Click += new System.EventHandler(this.Quit_Click);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(714, 400);
			this.panel1.TabIndex = 1;
			// 
			// button_Apply
			// 
			this.button_Apply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Apply.Location = new System.Drawing.Point(32, 416);
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.Size = new System.Drawing.Size(104, 24);
			this.button_Apply.TabIndex = 2;
			this.button_Apply.Text = "$OK$";
			this.button_Apply.Click += new System.EventHandler(this.button_Apply_Click);
			// 
			// button_Help
			// 
			this.button_Help.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_Help.Location = new System.Drawing.Point(312, 416);
			this.button_Help.Name = "button_Help";
			this.button_Help.Size = new System.Drawing.Size(104, 24);
			this.button_Help.TabIndex = 3;
			this.button_Help.Text = "$Aide$";
			this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
			// 
			// panel2
			// 
			this.panel2.AutoScroll = true;
			this.panel2.BackColor = System.Drawing.SystemColors.Window;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel2.Location = new System.Drawing.Point(8, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(568, 400);
			this.panel2.TabIndex = 1;
			// 
			// button_MoreLess
			// 
			this.button_MoreLess.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_MoreLess.Location = new System.Drawing.Point(448, 416);
			this.button_MoreLess.Name = "button_MoreLess";
			this.button_MoreLess.Size = new System.Drawing.Size(104, 24);
			this.button_MoreLess.TabIndex = 3;
			this.button_MoreLess.Text = "$More$";
			this.button_MoreLess.Click += new System.EventHandler(this.button_MoreLess_Click);
			// 
			// AScFenetreComposants
			// 
			this.AcceptButton = this.button_Apply;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Quit;
			this.ClientSize = new System.Drawing.Size(730, 453);
			this.Controls.Add(this.button_Help);
			this.Controls.Add(this.button_Apply);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button_Quit);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.button_MoreLess);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AScFenetreComposants";
			this.Closed += new System.EventHandler(this.AScFenetreComposants_Closed);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Effectue l'insertion du panel contenant les composants désirés.
		/// </summary>
		public Panel pGetSetPanel
		{
			set
			{
				// Only the field is replaced; the new panel is not added to Controls here and the
				// old one is not removed.
				panel1 = value;
			}
			get
			{
				return panel1;
			}
		}

		/// <summary>
		/// Restores the default button layout and shows More/Less, undoing the command window
		/// layout.
		/// </summary>
		public void FAfficherToucheMore()
		{
			button_Apply.Location = tVBoutonApply;
			button_Help.Location = tVBoutonHelp;
			button_Quit.Location = tVBoutonQuit;
			button_MoreLess.Visible = true;
		}

		/// <summary>
		/// Point d'entrée fonction de Traduction des données
		/// </summary>
		public virtual void FInitialisationTraduction()
		{
			//si la base de donnée de traduction de la langue est Ok.
			if (AScBDPolyglotte.bFVerifieLangueOK())
			{
				button_Help.Text = AScBDPolyglotte.szFTraduction("Help");
				button_Apply.Text = AScBDPolyglotte.szFTraduction("OK");
				button_Quit.Text = AScBDPolyglotte.szFTraduction("Cancel");
				szGetSetTexteBouton_More = AScBDPolyglotte.szFTraduction("More");
				szGetSetTexteBouton_Less = AScBDPolyglotte.szFTraduction("Less");
				button_MoreLess.Text = szGetSetTexteBouton_More;
			}
			else
			{
				//erreur base de donnee, on retourne toujours du texte de remplacement
				button_Quit.Text = "Cancel";
				button_Apply.Text = "OK";
				button_Help.Text = "Help";
				szGetSetTexteBouton_More = "More";
				szGetSetTexteBouton_Less = "Less";
				button_MoreLess.Text = szGetSetTexteBouton_More;
			}
		}

		/// <summary>
		/// Fonction retournant un composant selectionné par le user
		/// Appelé si clic sur Bouton OK
		/// </summary>
		/// <returns></returns>
		public virtual object pFGetComposantsSelectionne()
		{
			return null;
		}

		/// <summary>
		/// Fonction retournant permettant de deselectionner tous les composants 
		/// d'un type fenetre particulier
		/// </summary>
		/// <returns></returns>
		public virtual void FResetSelectionComposants()
		{

		}
		/// <summary>
		/// Fonction permettant de savoir qu'une fenetre composant est celle des commandes ou pas
		/// </summary>
		/// <returns></returns>
		public virtual bool IsFenetreCommande()
		{
			return false;
		}
		/// <summary>
		/// Fonction appelée dans le cas où on a double cliqué dans une des fenetres.
		/// </summary>
		/// <returns></returns>
		public virtual void FDoubleClickEffectue()
		{
			// A double click behaves exactly like pressing OK, selection kept.
			this.button_Apply_Click(null,System.EventArgs.Empty);
		}
		#region Fonction de control des boutons

		/// <summary>
		/// Clic sur le bouton de sortie avec positionnement, 
		/// modification du composant dans le fenetre principale
		/// </summary>
		private void button_Apply_Click(object sender, System.EventArgs e)
		{
			bVQuitterAvecSelection = true;
			this.Close();
		}

		/// <summary>
		/// Clic sur le bouton de sortie sans sauvegarde de parametres
		/// </summary>
		private void Quit_Click(object sender, System.EventArgs e)
		{
			// The selection is cleared before closing, so the Closed handler finding the flag
			// false only resets it again.
			FResetSelectionComposants();
			this.Close();
		}
		/// <summary>
		/// Clic sur le bouton d'aide, demmande à afficher la page web associée
		/// à la fenetre anctuelle (appel au frontal)
		/// </summary>
		private void button_Help_Click(object sender, System.EventArgs e)
		{
			//affichage de la page web au moyen du coin aide du frontal
			CFGDistributeurProxy proxy = AScAccesBDComposant.pGetSetRootApplication;

			if (proxy != null)
			{
				proxy.FLancementPageHTMLAide();
			}
		}

		/// <summary>
		/// Callback appelé à la close de la fenetre.
		/// Si close autre que par le menu, on reset la selection.
		/// </summary>
		private void AScFenetreComposants_Closed(object sender, System.EventArgs e)
		{
			// Every close except OK, including the title bar close button, clears the selection.
			if (!bVQuitterAvecSelection)
			{
				this.FResetSelectionComposants();
				// This handler already runs after closing, so calling Close here has no further
				// effect on this form.
				this.Close();
			}
		}
		/// <summary>
		/// Activation ou desactivation du bouton OK
		/// </summary>
		/// <param name="bEtat"></param>
		public void FActiverBoutonOK(bool bEtat)
		{
			button_Apply.Enabled = bEtat;
		}
		/// <summary>
		/// Activation des composants spécifiques en focus selon le cas
		///  Propre au derivé
		/// </summary>
		public virtual void FActiverComposantFocus()
		{
		}

		public void FGestionAppuiToucheEvent(object sender, KeyEventArgs e, bool bEtatAppuye)
		{
			FActiverComposantFocus();

		}

		private void button_MoreLess_Click(object sender, System.EventArgs e)
		{
			// The button text shows the action the next click will perform, and the flag toggles
			// with it.
			if (this.bGetSetbIsBoutonMoreVisible == true)
			{
				button_MoreLess.Text = szGetSetTexteBouton_Less;
				bGetSetbIsBoutonMoreVisible = false;
				
			}
			else
			{
				button_MoreLess.Text = szGetSetTexteBouton_More;
				bGetSetbIsBoutonMoreVisible = true;	
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor; 
			// The panel is hidden while derived classes rebuild its contents and is shown once
			// they finish.
			this.panel1.Visible = false;
			this.InitAffichageComposant();
			this.AfficherComposantsDisponibles();
			this.panel1.Visible = true;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; 
		}
		public virtual void AfficherComposantsDisponibles()
		{
		}
		public virtual void InitAffichageComposant()
		{
		}
		public string szGetSetTexteBouton_More
		{
			get
			{
				return szVTexteBouton_More;
			}
			set
			{
				szVTexteBouton_More = value;
			}
		}
		public string szGetSetTexteBouton_Less
		{
			get
			{
				return szVTexteBouton_Less;
			}
			set
			{
				szVTexteBouton_Less = value;
			}			
		}
		public bool bGetSetbIsBoutonMoreVisible
		{
			get
			{
				return bIsBoutonMoreVisible;
			}
			set
			{
				bIsBoutonMoreVisible = value;
			}			
		}
		#endregion


	}
}
