using System;
using System.Windows;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace CFGDistributeur
{
	/// <summary>
	/// Description résumée de AScFenetreCanaux.
	/// </summary>
	public class AScFenetreCanaux : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button_Annuler;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.TextBox textBox_PressionDiffRef;
		private System.Windows.Forms.Label label_UnitePressionDiffRef;
		private System.Windows.Forms.GroupBox groupBox_DebitNominaux;
		private System.Windows.Forms.GroupBox groupBox_PressionDiffRef;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBox_OffPosition;
		private System.Windows.Forms.Panel panel1;

		private const int knEspacementDebitNominaux = 30;
		private const int knNbrMaxPort=10;
		private ArrayList ListeTextBoxDebit = new ArrayList();
		private System.Drawing.Image pVImageTiroir = null ;	//Image en mémoire du tiroir.
		private int nVOffPosition = 0;
		private int nVDessinerTraitProp = 1;
		private int nVNbrPorts = 0;
		private int[] aNbrGrilleTiroir = new int[11] {0,0,4,4,4,6,6,8,8,10,10};
		private AScComposantTiroir pVTiroir=null;
		private AScConfigurationPort pVConfigTiroir=null;

		public AScFenetreCanaux()
		{
		}

		public AScFenetreCanaux(AScComposantTiroir pTiroir,AScConfigurationPort pVInfoConfigPortsTiroir)
		{
			pVTiroir = pTiroir;
			pVConfigTiroir = pVInfoConfigPortsTiroir;
			InitializeComponent();
			this.FInitialisationTraduction();
			
			this.Text = AScBDPolyglotte.szFTraduction("SpoolSettings");
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			if (pTiroir != null)
			{
				label_UnitePressionDiffRef.Text = AScBDPolyglotte.szFTraduction(pTiroir.szGetSetUnitePression);
				textBox_PressionDiffRef.Text = (pTiroir.rGetSetPressionDiffRef * pTiroir.rGetSetConversionPression).ToString();

				int nNbrCanaux = pTiroir.aGetSetParametreDesCanaux.Count;
				// Height needed for one row per channel plus one row for the subtitle, e.g. 3
				// channels -> 4 * 30 = 120 pixels. The group box only ever grows, never shrinks
				// below its designer height.
				int nHauteurGrpBox = (nNbrCanaux + 1) * knEspacementDebitNominaux;
				if (nHauteurGrpBox > groupBox_DebitNominaux.Height)
				{
					groupBox_DebitNominaux.Height = nHauteurGrpBox;
					// The form grows with the group box; 40 pixels are kept below it for the
					// border and margin.
					this.Height = groupBox_DebitNominaux.Location.Y + nHauteurGrpBox + 40;
				}

				//on prend la meme longueur que la boite de saisie de la pression
				int nLongueurTBoxDebit = textBox_PressionDiffRef.Width;
				//on positionne la boite de saisie au meme endroit que celle de la pression
				int nPositionX = textBox_PressionDiffRef.Location.X - groupBox_PressionDiffRef.Location.X;
				int nNbrBoiteDebit = 0;

				for (int cpt = 0; cpt < nNbrCanaux; ++cpt)
				{
					AScCanalTiroir pVCanal = ((AScCanalTiroir)pTiroir.aGetSetParametreDesCanaux[cpt]);
					// Channels of type "I" get no flow box; PanelOnPaint applies the same filter,
					// so the boxes and the drawn labels cover the same channels.
					if ((pVCanal != null) && (pVCanal.szGetSetTypeCanal != "I"))
					{
						TextBox boiteTexte = new TextBox();

						//on se positionne a la ligne suivante inferieur
						Point pPositionTBDerniereInseree = new Point(nPositionX,0);
						// Rows follow the count of boxes already created, not the channel index,
						// so skipped channels leave no gap. Row 0 is kept for the subtitle, so the
						// first box sits at Y = 30.
						pPositionTBDerniereInseree.Y += (nNbrBoiteDebit + 1) * knEspacementDebitNominaux;
						//une ligne de + est saute pour le sous-titre
						++nNbrBoiteDebit;

						boiteTexte.Location = pPositionTBDerniereInseree;
						boiteTexte.Name = "DebitNominal" + cpt.ToString();
						boiteTexte.Size = new System.Drawing.Size(nLongueurTBoxDebit, 20);
						// The stored flow is multiplied by the conversion factor for display;
						// button_OK_Click divides by the same factor when saving.
						boiteTexte.Text = (pVCanal.rGetSetDebitNominal * pTiroir.rGetSetConversionDebit).ToString() ;
						//on aligne le texte a droite dans la boite de texte.
						boiteTexte.TextAlign = HorizontalAlignment.Right;
						// The Tag carries the channel so that OK can write the parsed value back
						// to it without searching.
						boiteTexte.Tag = pVCanal;
						boiteTexte.Parent = groupBox_DebitNominaux;
						ListeTextBoxDebit.Add(boiteTexte);

						//une fois que la boite de texte est créée, on cree un label avant
						Label labelDebit = new Label();
						//on se positionne a gauche de la boite de texte
						Point pPositionLabelDebit = pPositionTBDerniereInseree;
						// The index label takes the 20 pixels just left of the box and is 20
						// pixels wide.
						pPositionLabelDebit.X -= 20;
						labelDebit.Location = pPositionLabelDebit;
						labelDebit.Size = new System.Drawing.Size (20, 24);
						labelDebit.Text = pVCanal.nGetSetIndexCanal.ToString();
						labelDebit.Text += pVCanal.szGetSetTypeCanal;
						labelDebit.Parent = groupBox_DebitNominaux;
		
						//une fois que la boite de texte est créée, on cree un label a droite
						//on se positionne a droite de la zone de texte pour placer le label
						pPositionTBDerniereInseree.X = (pPositionTBDerniereInseree.X + (boiteTexte.Size.Width + knNbrMaxPort));
						Label pVLabel1 = new Label();
						pVLabel1.Location = pPositionTBDerniereInseree;
						pVLabel1.Size = new System.Drawing.Size (knEspacementDebitNominaux, 24);
						pVLabel1.Text=AScBDPolyglotte.szFTraduction(pTiroir.szGetSetUniteDebit);
						pVLabel1.Parent = groupBox_DebitNominaux;
					}
				}
				// Panel painting is hooked only when a spool is given, because PanelOnPaint reads
				// pVTiroir without a null check.
				pVImageTiroir = pTiroir.pGetSetImageThumbnail;
				panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelOnPaint);
			}
		}

		private void InitializeComponent()
		{
			this.button_Annuler = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.textBox_PressionDiffRef = new System.Windows.Forms.TextBox();
			this.label_UnitePressionDiffRef = new System.Windows.Forms.Label();
			this.groupBox_DebitNominaux = new System.Windows.Forms.GroupBox();
			this.groupBox_PressionDiffRef = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBox_OffPosition = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// button_Annuler
			// 
			this.button_Annuler.Font = new System.Drawing.Font("Arial", 8.25F);
			this.button_Annuler.Location = new System.Drawing.Point(352, 48);
			this.button_Annuler.Name = "button_Annuler";
			this.button_Annuler.Size = new System.Drawing.Size(80, 24);
			this.button_Annuler.TabIndex = 0;
			this.button_Annuler.Text = ".Annuler";
			this.button_Annuler.Click += new System.EventHandler(this.button_Annuler_Click);
			// 
			// button_OK
			// 
			this.button_OK.Font = new System.Drawing.Font("Arial", 8.25F);
			this.button_OK.Location = new System.Drawing.Point(352, 16);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(80, 24);
			this.button_OK.TabIndex = 0;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Location = new System.Drawing.Point(272, 96);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(160, 96);
			this.panel1.TabIndex = 1;
			// 
			// textBox_PressionDiffRef
			// 
			this.textBox_PressionDiffRef.Location = new System.Drawing.Point(80, 40);
			this.textBox_PressionDiffRef.Name = "textBox_PressionDiffRef";
			this.textBox_PressionDiffRef.Size = new System.Drawing.Size(120, 20);
			this.textBox_PressionDiffRef.TabIndex = 2;
			this.textBox_PressionDiffRef.Text = "0";
			this.textBox_PressionDiffRef.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label_UnitePressionDiffRef
			// 
			this.label_UnitePressionDiffRef.Location = new System.Drawing.Point(208, 40);
			this.label_UnitePressionDiffRef.Name = "label_UnitePressionDiffRef";
			this.label_UnitePressionDiffRef.Size = new System.Drawing.Size(30, 24);
			this.label_UnitePressionDiffRef.TabIndex = 4;
			this.label_UnitePressionDiffRef.Text = "?";
			// 
			// groupBox_DebitNominaux
			// 
			this.groupBox_DebitNominaux.Font = new System.Drawing.Font("Arial", 8.25F);
			this.groupBox_DebitNominaux.Location = new System.Drawing.Point(16, 80);
			this.groupBox_DebitNominaux.Name = "groupBox_DebitNominaux";
			this.groupBox_DebitNominaux.Size = new System.Drawing.Size(240, 112);
			this.groupBox_DebitNominaux.TabIndex = 5;
			this.groupBox_DebitNominaux.TabStop = false;
			this.groupBox_DebitNominaux.Text = ".DebitNominaux";
			// 
			// groupBox_PressionDiffRef
			// 
			this.groupBox_PressionDiffRef.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox_PressionDiffRef.Location = new System.Drawing.Point(16, 16);
			this.groupBox_PressionDiffRef.Name = "groupBox_PressionDiffRef";
			this.groupBox_PressionDiffRef.Size = new System.Drawing.Size(240, 56);
			this.groupBox_PressionDiffRef.TabIndex = 6;
			this.groupBox_PressionDiffRef.TabStop = false;
			this.groupBox_PressionDiffRef.Text = ".PressionDiffRef";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(264, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 32);
			this.label1.TabIndex = 8;
			this.label1.Text = "Proportionnel";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// checkBox_OffPosition
			// 
			this.checkBox_OffPosition.Location = new System.Drawing.Point(296, 56);
			this.checkBox_OffPosition.Name = "checkBox_OffPosition";
			this.checkBox_OffPosition.Size = new System.Drawing.Size(16, 16);
			this.checkBox_OffPosition.TabIndex = 9;
			this.checkBox_OffPosition.Text = "checkBox2";
			// 
			// AScFenetreCanaux
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(442, 207);
			this.Controls.Add(this.checkBox_OffPosition);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label_UnitePressionDiffRef);
			this.Controls.Add(this.groupBox_DebitNominaux);
			this.Controls.Add(this.textBox_PressionDiffRef);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button_Annuler);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.groupBox_PressionDiffRef);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AScFenetreCanaux";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Callback à appeler lorsque le panel doit s'afficher.
		/// </summary>
		private void PanelOnPaint (object obj, PaintEventArgs pea)
		{
			//centrage de l'image du tiroir dans le panel.
			int nTiroirTermine = (panel1.Width - pVTiroir.Width) / 2;
			// Offsets that centre the image in the panel; the channel labels are drawn relative to
			// the same origin.
			int nTiroirDebut = (panel1.Height - pVTiroir.Height) / 2;

			//dessin de l'image du tiroir
			pea.Graphics.DrawImage(pVImageTiroir, nTiroirTermine,nTiroirDebut);

			//taille de la grille par défaut
			int nTailleGrille = 1;
			//taille de la grille selon la configuration des ports, sinon selon le nombre de ports
			if (pVConfigTiroir!=null)
			{
				// The port configuration's spool size takes priority; the port count table is only
				// used when no configuration was given.
				nTailleGrille = pVConfigTiroir.nGetSetTailleTiroir;
			}
			else
			{
				// Index 0 and counts above 10 fall outside aNbrGrilleTiroir, so the grid size
				// stays at 1 for those counts.
				if ((nVNbrPorts > 0) && (nVNbrPorts <= knNbrMaxPort))
				{
					nTailleGrille = aNbrGrilleTiroir[nVNbrPorts];	//nombre de cases de la grille
				}
			}
			
			// Width of one grid cell, e.g. a 120 pixel spool on an 8-cell grid gives 15 pixels per
			// cell. A grid size of 0 would throw here.
			int nTaillePort = pVTiroir.Width / nTailleGrille;
			
			//outils de dessin des textes
			StringFormat tStringFormat = new StringFormat();
			tStringFormat.Alignment = StringAlignment.Center;
			Font tsFont = new Font("Arial", 7F, FontStyle.Bold);
			SolidBrush tSolidBrush = new SolidBrush(System.Drawing.Color.Blue);
			for (int nN = 0; nN < pVTiroir.aGetSetParametreDesCanaux.Count; ++nN)
			{
				AScCanalTiroir pVCanal = (AScCanalTiroir)pVTiroir.aGetSetParametreDesCanaux[nN];
				if ((pVCanal != null) && (pVCanal.szGetSetTypeCanal != "I"))
				{
					//calcul du texte dessin
					String strMessage = pVCanal.nGetSetIndexCanal.ToString();
					strMessage += pVCanal.szGetSetTypeCanal;

					//calcul du positionnement des textes
					int nPositionY=0, nPositionX =0;
					//inversion de l'echelle du Y du port.
					nPositionY = nTaillePort * -pVCanal.nGetSetGrilleVerticale;
					// The vertical grid coordinate is negated so that higher cells are drawn
					// further up, measured from 7 pixels above the image bottom.
					nPositionX = nTaillePort * pVCanal.nGetSetGrilleHorizontale;

					pea.Graphics.DrawString(strMessage, 
						tsFont, 
						tSolidBrush, 
						nPositionX + nTiroirTermine, 
						nPositionY + nTiroirDebut + pVTiroir.Height - 7, 
						tStringFormat);

				}
			}
			// The brush, font and format are created on every paint, so they are released here to
			// avoid leaking GDI handles.
			tSolidBrush.Dispose();
			tsFont.Dispose();
			tStringFormat.Dispose();
		}


		private void button_Annuler_Click(object sender, System.EventArgs e)
		{
			Close();			
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Every box is parsed before anything is stored, so a value that does not parse
				// changes nothing.
				Double.Parse(textBox_PressionDiffRef.Text);
				for (int cpt=0; cpt < ListeTextBoxDebit.Count;++cpt)
				{
					Double.Parse(((TextBox)ListeTextBoxDebit[cpt]).Text);
				}

				//mise a jour du Pression diff Ref
				pVTiroir.rGetSetPressionDiffRef = Double.Parse(textBox_PressionDiffRef.Text);
				// A zero conversion factor would divide to infinity, so 12.34 is stored instead to
				// make the problem visible.
				if (pVTiroir.rGetSetConversionPression == 0)
				{
					pVTiroir.rGetSetPressionDiffRef = 12.34;//pour montre le problème
				}
				else
				{
					// The value was entered in display units; dividing by the factor gives back
					// the stored unit.
					pVTiroir.rGetSetPressionDiffRef /= pVTiroir.rGetSetConversionPression;
				}

				//mise a jour des debits nominaux.
				for (int cpt=0; cpt < ListeTextBoxDebit.Count;++cpt)
				{
					((AScCanalTiroir)((TextBox)ListeTextBoxDebit[cpt]).Tag).rGetSetDebitNominal = Double.Parse(((TextBox)ListeTextBoxDebit[cpt]).Text);
					// Each box's value is converted back the same way as the pressure, with the
					// same zero factor guard.
					if (pVTiroir.rGetSetConversionDebit == 0)
					{
						((AScCanalTiroir)((TextBox)ListeTextBoxDebit[cpt]).Tag).rGetSetDebitNominal = 12.34;//pour montre le problème
					}
					else
					{
						((AScCanalTiroir)((TextBox)ListeTextBoxDebit[cpt]).Tag).rGetSetDebitNominal /= pVTiroir.rGetSetConversionDebit;
					}
				}

				//demande de mise à jour de la position Off
				CFGDistributeurProxy proxy = AScAccesBDComposant.pGetSetRootApplication;
				if (proxy != null)
				{
					// The off-position flag goes through the application proxy, not onto the spool
					// object.
					proxy.FSetOffPosition(pVTiroir.nGetSetNumeroTiroir,checkBox_OffPosition.Checked);
				}
			}
			catch (Exception Ex)
			{
				// A value that does not parse is shown to the user, and the window stays open
				// to correct it.
				MessageBox.Show(this, Ex.Message);
				return;
			}
			this.Close();			
		}


		/// <summary>
		/// Point d'entrée fonction de Traduction des données
		/// </summary>
		public virtual void FInitialisationTraduction()
		{
			//si la base de donnée de traduction de la langue est Ok.
			if (AScBDPolyglotte.bFVerifieLangueOK())
			{
				button_OK.Text = AScBDPolyglotte.szFTraduction("OK");
				button_Annuler.Text = AScBDPolyglotte.szFTraduction("Cancel");
				
				groupBox_PressionDiffRef.Text = AScBDPolyglotte.szFTraduction("PressionDiffRef");
				groupBox_DebitNominaux.Text = AScBDPolyglotte.szFTraduction("DebitNominaux");

			}
			else
			{
				//erreur base de donnee, on retourne toujours du texte de remplacement
				button_Annuler.Text = "Cancel";
				button_OK.Text = "OK";
			}
		}


		/// <summary>
		/// Accesseur permettant de dessiner le trait proportionnel on non
		/// </summary>
		public int nSetDessinerTraitProp
		{
			set
			{
				nVDessinerTraitProp = value;
				// The checkbox and its label are shown only for the spool whose number matches
				// nVOffPosition. nSetOffPosition therefore has to be set before this property.
				if (pVTiroir.nGetSetNumeroTiroir == nVOffPosition)
				{
					if (nVDessinerTraitProp == 0)
					{
						// A value of 0 unchecks the box; any other value checks it.
						checkBox_OffPosition.Checked = false;
					}
					else
					{
						checkBox_OffPosition.Checked = true;
					}
					checkBox_OffPosition.Visible = true;	//Affichage sur l'écran
					label1.Visible = true;
				}
				else
				{
					checkBox_OffPosition.Visible = false;	//Non Affichage sur l'écran
					label1.Visible  = false;
				}
			}
		}

		/// <summary>
		/// Accesseur permettant de recuperer le tiroir dont la fenetre propriété doit etre affichée
		/// </summary>
		public int nSetOffPosition
		{
			set
			{
				nVOffPosition = value;
			}
		}
		/// <summary>
		/// Accesseur permettant de recuperer le nombre de port dans le tiroir dont la fenetre propriété doit etre affichée
		/// </summary>
		public int nSetNbrPorts
		{
			set
			{
				// Used by PanelOnPaint only when no port configuration was given; valid values are
				// 1 to 10.
				nVNbrPorts = value;
			}
		}
	}
}
