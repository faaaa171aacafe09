using System;
using System.Drawing;
using System.Windows.Forms;



namespace EditeurDeCourbe
{
/// <summary>
/// Description résumée de AScLimitesGraphique.
/// </summary>
public class AScLimitesGraphique : System.Windows.Forms.Form
{
  private System.Windows.Forms.TextBox    textBox_YMax;			// Conteneur texte Y Max
	private System.Windows.Forms.Button     button_OK;
	private System.Windows.Forms.Button     button_Cancel;
	private System.Windows.Forms.TextBox    textBox_YMin;
	private System.Windows.Forms.TextBox    textBox_XMin;
	private System.Windows.Forms.TextBox    textBox_XMax;
  private System.Windows.Forms.Panel      panel1;
  private System.Windows.Forms.Label      label1;
  private System.Windows.Forms.Label      label_YMax;
  private System.Windows.Forms.Label      label_YMin;
  private System.Windows.Forms.Label      label_XMin;
  private System.Windows.Forms.Label      label_XMax;
  private System.Windows.Forms.Label      label_UniteY;
  private System.Windows.Forms.Label      label_UniteX;
  private System.Windows.Forms.Button     buttonDefaut;
  private double                          XMin;       // Valeur minimale de X
  private double                          XMax;       // Valeur maximale de X
  private double                          YMin;       // Valeur minimale de Y
  private double                          YMax;       // Valeur maximale de Y
  private double                          XMin_Origine; // Valeur minimale de X d'origine
  private double                          XMax_Origine; // Valeur maximale de X d'origine
  private double                          YMin_Origine; // Valeur minimale de Y d'origine
  private double                          YMax_Origine; // Valeur maximale de Y d'origine
  private String                          szVNomUniteX;
  private String                          szVNomUniteY;
  private bool                            bVEtatValidation;
  private Point                           tVCoordonneesGraphique;


  /// <summary>
  /// Constructeur : la fenetre se centre sur le centre du graphique (coordonnees ecran)
  /// </summary>
  /// <param name="tCoordonneesGraphique">Centre du graphique</param>
  public AScLimitesGraphique(Point tCoordonneesGraphique)
  {
    InitializeComponent();
    tVCoordonneesGraphique = tCoordonneesGraphique;
    if (AScBDPolyglotte.bFVerifieLangueOK())
    {
      button_OK.Text     = AScBDPolyglotte.szFTraduction("OK");
      button_Cancel.Text = AScBDPolyglotte.szFTraduction("Cancel");
      buttonDefaut.Text  = AScBDPolyglotte.szFTraduction("Default");
      label1.Text        = AScBDPolyglotte.szFTraduction("Graphic");
    }
    else
    {
      button_OK.Text     = "OK";
      button_Cancel.Text = "Cancel";
      buttonDefaut.Text  = "Default";
      label1.Text        = "Graphic";
    }
    this.KeyPreview = true;
    this.textBox_XMax.TextChanged += new System.EventHandler(this.textBox_XMax_TextChanged);
    this.textBox_XMin.TextChanged += new System.EventHandler(this.textBox_XMin_TextChanged);
    this.textBox_YMax.TextChanged += new System.EventHandler(this.textBox_YMax_TextChanged);
    this.textBox_YMin.TextChanged += new System.EventHandler(this.textBox_YMin_TextChanged);
    this.Paint += new System.Windows.Forms.PaintEventHandler(this.AScLimitesGraphique_Paint);
    this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AScLimitesGraphique_KeyDown);
  }

	private void InitializeComponent() 
  {
    this.textBox_YMax = new System.Windows.Forms.TextBox();
    this.button_OK = new System.Windows.Forms.Button();
    this.button_Cancel = new System.Windows.Forms.Button();
    this.textBox_YMin = new System.Windows.Forms.TextBox();
    this.textBox_XMin = new System.Windows.Forms.TextBox();
    this.textBox_XMax = new System.Windows.Forms.TextBox();
    this.panel1 = new System.Windows.Forms.Panel();
    this.label_UniteY = new System.Windows.Forms.Label();
    this.label1 = new System.Windows.Forms.Label();
    this.label_UniteX = new System.Windows.Forms.Label();
    this.label_YMax = new System.Windows.Forms.Label();
    this.label_YMin = new System.Windows.Forms.Label();
    this.label_XMin = new System.Windows.Forms.Label();
    this.label_XMax = new System.Windows.Forms.Label();
    this.buttonDefaut = new System.Windows.Forms.Button();
    this.panel1.SuspendLayout();
    this.SuspendLayout();
    // 
    // textBox_YMax
    // 
    this.textBox_YMax.Location = new System.Drawing.Point(8, 8);
    this.textBox_YMax.Name = "textBox_YMax";
    this.textBox_YMax.Size = new System.Drawing.Size(80, 20);
    this.textBox_YMax.TabIndex = 3;
    this.textBox_YMax.Text = "YMax";
    this.textBox_YMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    // 
    // button_OK
    // 
    this.button_OK.Location = new System.Drawing.Point(328, 8);
    this.button_OK.Name = "button_OK";
    this.button_OK.Size = new System.Drawing.Size(80, 24);
    this.button_OK.TabIndex = 0;
    this.button_OK.Text = "$OK$";
    this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
    // 
    // button_Cancel
    // 
    this.button_Cancel.Location = new System.Drawing.Point(328, 40);
    this.button_Cancel.Name = "button_Cancel";
    this.button_Cancel.Size = new System.Drawing.Size(80, 24);
    this.button_Cancel.TabIndex = 1;
    this.button_Cancel.Text = "$Cancel$";
    this.button_Cancel.Click += new System.EventHandler(this.buttonCancel_Click);
    // 
    // textBox_YMin
    // 
    this.textBox_YMin.Location = new System.Drawing.Point(8, 88);
    this.textBox_YMin.Name = "textBox_YMin";
    this.textBox_YMin.Size = new System.Drawing.Size(80, 20);
    this.textBox_YMin.TabIndex = 4;
    this.textBox_YMin.Text = "YMin";
    this.textBox_YMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    // 
    // textBox_XMin
    // 
    this.textBox_XMin.Location = new System.Drawing.Point(96, 120);
    this.textBox_XMin.Name = "textBox_XMin";
    this.textBox_XMin.Size = new System.Drawing.Size(80, 20);
    this.textBox_XMin.TabIndex = 5;
    this.textBox_XMin.Text = "XMin";
    // 
    // textBox_XMax
    // 
    this.textBox_XMax.Location = new System.Drawing.Point(208, 120);
    this.textBox_XMax.Name = "textBox_XMax";
    this.textBox_XMax.Size = new System.Drawing.Size(80, 20);
    this.textBox_XMax.TabIndex = 6;
    this.textBox_XMax.Text = "XMax";
    this.textBox_XMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
    // 
    // panel1
    // 
    this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    this.panel1.Controls.Add(this.label_UniteY);
    this.panel1.Controls.Add(this.label1);
    this.panel1.Controls.Add(this.label_UniteX);
    this.panel1.Location = new System.Drawing.Point(96, 8);
    this.panel1.Name = "panel1";
    this.panel1.Size = new System.Drawing.Size(192, 104);
    this.panel1.TabIndex = 3;
    // 
    // label_UniteY
    // 
    this.label_UniteY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
    this.label_UniteY.Location = new System.Drawing.Point(0, 0);
    this.label_UniteY.Name = "label_UniteY";
    this.label_UniteY.Size = new System.Drawing.Size(64, 16);
    this.label_UniteY.TabIndex = 0;
    this.label_UniteY.Text = "$UniteY$";
    // 
    // label1
    // 
    this.label1.Location = new System.Drawing.Point(48, 32);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(96, 24);
    this.label1.TabIndex = 1;
    this.label1.Text = "$Graphic$";
    this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // label_UniteX
    // 
    this.label_UniteX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
    this.label_UniteX.Location = new System.Drawing.Point(120, 80);
    this.label_UniteX.Name = "label_UniteX";
    this.label_UniteX.Size = new System.Drawing.Size(64, 16);
    this.label_UniteX.TabIndex = 2;
    this.label_UniteX.Text = "$UniteX$";
    this.label_UniteX.TextAlign = System.Drawing.ContentAlignment.BottomRight;
    // 
    // label_YMax
    // 
    this.label_YMax.Location = new System.Drawing.Point(8, 32);
    this.label_YMax.Name = "label_YMax";
    this.label_YMax.Size = new System.Drawing.Size(80, 16);
    this.label_YMax.TabIndex = 7;
    this.label_YMax.Text = "$Y Max$";
    this.label_YMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // label_YMin
    // 
    this.label_YMin.Location = new System.Drawing.Point(8, 112);
    this.label_YMin.Name = "label_YMin";
    this.label_YMin.Size = new System.Drawing.Size(80, 16);
    this.label_YMin.TabIndex = 8;
    this.label_YMin.Text = "$Y Min$";
    this.label_YMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // label_XMin
    // 
    this.label_XMin.Location = new System.Drawing.Point(96, 144);
    this.label_XMin.Name = "label_XMin";
    this.label_XMin.Size = new System.Drawing.Size(80, 16);
    this.label_XMin.TabIndex = 9;
    this.label_XMin.Text = "$X Min$";
    this.label_XMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // label_XMax
    // 
    this.label_XMax.Location = new System.Drawing.Point(208, 144);
    this.label_XMax.Name = "label_XMax";
    this.label_XMax.Size = new System.Drawing.Size(80, 16);
    this.label_XMax.TabIndex = 10;
    this.label_XMax.Text = "$X Max$";
    this.label_XMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    // 
    // buttonDefaut
    // 
    this.buttonDefaut.Location = new System.Drawing.Point(328, 120);
    this.buttonDefaut.Name = "buttonDefaut";
    this.buttonDefaut.Size = new System.Drawing.Size(80, 24);
    this.buttonDefaut.TabIndex = 2;
    this.buttonDefaut.Text = "$Default$";
    this.buttonDefaut.Click += new System.EventHandler(this.buttonDefaut_Click);
    // 
    // AScLimitesGraphique
    // 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.BackColor = System.Drawing.SystemColors.Control;
    this.ClientSize = new System.Drawing.Size(416, 165);
    this.Controls.Add(this.buttonDefaut);
    this.Controls.Add(this.label_YMax);
    this.Controls.Add(this.panel1);
    this.Controls.Add(this.button_OK);
    this.Controls.Add(this.textBox_YMax);
    this.Controls.Add(this.textBox_YMin);
    this.Controls.Add(this.textBox_XMin);
    this.Controls.Add(this.textBox_XMax);
    this.Controls.Add(this.button_Cancel);
    this.Controls.Add(this.label_XMin);
    this.Controls.Add(this.label_XMax);
    this.Controls.Add(this.label_YMin);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
    this.Name = "AScLimitesGraphique";
    this.panel1.ResumeLayout(false);
    this.ResumeLayout(false);

  }

  /// <summary>
  /// Affichage les valeurs actuelles pour que 
  /// l'usager puisse choisir les limites du graphique
  /// </summary>
  /// <param name="AXMin">Valeur minimale de X</param>
  /// <param name="AXMax">Valeur maximale de X</param>
  /// <param name="AYMin">Valeur minimale de Y</param>
  /// <param name="AYMax">Valeur maximale de Y</param>
  /// <param name="AXMin_Origine">Valeur minimale de X d'origine</param>
  /// <param name="AXMax_Origine">Valeur maximale de X d'origine</param>
  /// <param name="AYMin_Origine">Valeur minimale de Y d'origine</param>
  /// <param name="AYMax_Origine">Valeur maximale de Y d'origine</param>
  /// <param name="szAVNomUniteX">Unité de X</param>
  /// <param name="szAVNomUniteY">Unité de Y</param>
  public void FInitFenetre(double    AXMin, 
                           double    AXMax,
                           double    AYMin,
                           double    AYMax,
                           double    AXMin_Origine,
                           double    AXMax_Origine,
                           double    AYMin_Origine,
                           double    AYMax_Origine,
                           String    szAVNomUniteX,
                           String    szAVNomUniteY)
	{
	  // The fields are set before the text boxes so that any TextChanged handler falling back to
	  // the field value on a parse failure finds the caller's value rather than a stale one.
	  XMin            = AXMin;
	  XMax            = AXMax;
	  YMin            = AYMin;
	  YMax            = AYMax;
	  // The text boxes show the current limits while the labels below show the original ones, so
	  // the user can compare both before choosing.
	  textBox_XMin.Text = AXMin.ToString();
	  textBox_XMax.Text = AXMax.ToString();
	  textBox_YMax.Text = AYMax.ToString();
	  textBox_YMin.Text = AYMin.ToString();
    XMin_Origine    = AXMin_Origine;
    XMax_Origine    = AXMax_Origine;
    YMin_Origine    = AYMin_Origine;
    YMax_Origine    = AYMax_Origine;
    label_XMax.Text   = AXMax_Origine.ToString();
    label_XMin.Text   = AXMin_Origine.ToString();
    label_YMax.Text   = AYMax_Origine.ToString();
    label_YMin.Text   = AYMin_Origine.ToString();
    label_UniteX.Text = szAVNomUniteX ;
    label_UniteY.Text = szAVNomUniteY ;
	}

  private void buttonCancel_Click(object sender, System.EventArgs e)
  {
	  bVEtatValidation = false;
	  this.Close();
  }

  //--------------------------------------------------------------------------
  // Fonction                 AScLimitesGraphique::buttonDefaut_Click
  // 
  /// <summary>
	/// Retour au valeurs d'origine
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  //--------------------------------------------------------------------------
  private void buttonDefaut_Click(object sender, System.EventArgs e)
  {
    // Restores both the fields and the text boxes, so pressing OK right after this yields exactly
    // the original limits.
    XMin = XMin_Origine ; 
    XMax = XMax_Origine ;
    YMin = YMin_Origine ;
    YMax = YMax_Origine ; 
    textBox_XMin.Text = XMin.ToString();
	  textBox_XMax.Text = XMax.ToString();
	  textBox_YMax.Text = YMax.ToString();
	  textBox_YMin.Text = YMin.ToString();
  }  

  //--------------------------------------------------------------------------
  // Fonction                 AScLimitesGraphique::button_OK_Click
  // 
  /// <summary>
	/// Sauvegarde des valeurs validees, cinchage de la boite de dialogue
  /// </summary>
  /// <param name="sender"></param>
  /// <param name="e"></param>
  //--------------------------------------------------------------------------
  private void button_OK_Click(object sender, System.EventArgs e)
  {
    // Sauvegarde des valeurs
	  FVerificationReel(textBox_XMax.Text, ref XMax);
	  // A box that does not parse leaves its field unchanged, so OK silently keeps the previous
	  // value for that limit instead of failing.
	  FVerificationReel(textBox_XMin.Text, ref XMin);
	  FVerificationReel(textBox_YMax.Text, ref YMax);
	  FVerificationReel(textBox_YMin.Text, ref YMin);
    // On ne garde pas si les valeurs sont aberrantes
	  if(XMax - XMin>0 && YMax-YMin >0)
	  {
      // The check is strict: an equal minimum and maximum is rejected, and a NaN on either side
      // also fails the comparison. The fields keep the parsed values even when rejected, so
      // callers must read bGetEtatValidation before using them.
      bVEtatValidation = true;
    }
    else
    {
      bVEtatValidation = false;
    }
    // The dialog always closes on OK, valid or not; the caller learns the outcome only through
    // bGetEtatValidation.
    this.Close();
  }

  /// <summary>
  /// Verifie que la valeur entree est bien un reel
  /// </summary>
  /// <param name="szValeur">Valeur entree par l'usager</param>
  /// <param name="rValeur">Valeur verifiee reelle retournee</param>
  private void FVerificationReel(string szValeur, ref double rValeur)
	{
    try
    {
      // Double.Parse follows the current culture, so the decimal separator expected here matches
      // the one ToString used to fill the boxes.
      rValeur = Double.Parse(szValeur);
    }
    catch
    {
    }
  }

  private void textBox_XMax_TextChanged(object sender, System.EventArgs e)
{
  // An empty box first sets the limit to zero; the parse below then throws on the empty text and
  // the catch writes "0" back into the box.
  if(textBox_XMax.Text == "")
    XMax = 0 ;

  try 
  {
    XMax = Double.Parse(textBox_XMax.Text);
  }
  catch
  {
    // Writing the last good value back into the box raises TextChanged again, which now parses
    // successfully and stops the cycle.
    textBox_XMax.Text = XMax.ToString();
  }
}

  private void textBox_XMin_TextChanged(object sender, System.EventArgs e)
  {
    // An empty box becomes zero: the parse throws on empty text and the catch then puts "0" into
    // the box.
    if(textBox_XMin.Text == "")
      XMin = 0 ;

    try 
    {
      XMin = Double.Parse(textBox_XMin.Text);
    }
    catch
    {
      // Resetting the text re-enters this handler once with text that parses, so the field and the
      // box end up agreeing.
      textBox_XMin.Text = XMin.ToString();
    }
  }

  private void textBox_YMax_TextChanged(object sender, System.EventArgs e)
  {
    // An empty box becomes zero: the parse throws on empty text and the catch then puts "0" into
    // the box.
    if(textBox_YMax.Text == "")
      YMax = 0 ;

    try 
    {
      YMax = Double.Parse(textBox_YMax.Text);
    }
    catch
    {
      // Resetting the text re-enters this handler once with text that parses, so the field and the
      // box end up agreeing.
      textBox_YMax.Text = YMax.ToString();
    }
  }

  private void textBox_YMin_TextChanged(object sender, System.EventArgs e)
  {
    // An empty box becomes zero: the parse throws on empty text and the catch then puts "0" into
    // the box.
    if(textBox_YMin.Text == "")
      YMin = 0 ;

    try 
    {
      YMin = Double.Parse(textBox_YMin.Text);
    }
    catch
    {
      // Resetting the text re-enters this handler once with text that parses, so the field and the
      // box end up agreeing.
      textBox_YMin.Text = YMin.ToString();
    }
  }

  /// <summary>
	/// rGetSetXMin
	/// Lecture et sauvegarde de X Min 
  /// </summary>
  public double rGetSetXMin
  {
    // These setters change only the field, not the text box, so a value set after FInitFenetre is
    // not shown to the user.
    get{return XMin;}
    set{XMin = value;}
  }

  /// <summary>
	/// rGetSetXMax
	/// Lecture et sauvegarde de X Max 
  /// </summary>
  public double rGetSetXMax
  {
    get{return XMax;}
    set{XMax = value;}
  }

  /// <summary>
	/// rGetSetYMin
	/// Lecture et sauvegarde de Y Min
  /// </summary>
  public double rGetSetYMin
  {
    get{return YMin;}
    set{YMin = value;}
  }

  /// <summary>
	/// rGetSetYMax
	/// Lecture et sauvegarde de Y Max
  /// </summary>
  public double rGetSetYMax
  {
    get{return YMax;}
    set{YMax = value;}
  }

  /// <summary>
	/// rGetSetXMinOrigine
	/// Lecture et sauvegarde de X Min d'origine
  /// </summary>
  public double rGetSetXMinOrigine
  {
    get{return XMin_Origine;}
    set{XMin_Origine = value;}
  }

  /// <summary>
	/// rGetSetXMaxOrigine
	/// Lecture et sauvegarde de X Max d'origine
  /// </summary>
  public double rGetSetXMaxOrigine
  {
    get{return XMax_Origine;}
    set{XMax_Origine = value;}
  }

  /// <summary>
	/// rGetSetYMinOrigine
	/// Lecture et sauvegarde de Y Min d'origine
  /// </summary>
  public double rGetSetYMinOrigine
  {
    get{return YMin_Origine;}
    set{YMin_Origine = value;}
  }

  /// <summary>
	/// rGetSetYMaxOrigine
	/// Lecture et sauvegarde de Y Max d'origine
  /// </summary>
  public double rGetSetYMaxOrigine
  {
    get{return YMax_Origine;}
    set{YMax_Origine = value;}
  }

  /// <summary>
	/// szGetSetVNomUniteX
	/// Lecture et sauvegarde de l'unite de X
  /// </summary>
  public String szGetSetVNomUniteX
  {
    get{return szVNomUniteX;}
    set{szVNomUniteX = value;}
  }

  /// <summary>
	/// szGetSetVNomUniteY
  /// Lecture et sauvegarde de l'unite de Y
  /// </summary>
  public String szGetSetVNomUniteY
  {
    get{return szVNomUniteY;}
    set{szVNomUniteY = value;}
  }

  /// <summary>
  /// Retourne la validation des donnees
	/// bGetEtatValidation
	/// Lecture de l'etat de validation
  /// </summary>
  public bool bGetEtatValidation
  {
    // True only after OK with both ranges strictly increasing; Cancel and Escape force it to
    // false.
    get{return bVEtatValidation;}
  }

  private void AScLimitesGraphique_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
  {
    // Coordonnees pour positionner la fenetre au centre de la fenetre contenant le graphique
    // Moving the form from a paint handler runs on every repaint, so the dialog keeps snapping
    // back to this point.
    this.Location = new Point(tVCoordonneesGraphique.X - this.Width/2, tVCoordonneesGraphique.Y - this.Height/2);
  }

  private void AScLimitesGraphique_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
  {
    // Escape is treated like Cancel so the caller never sees a validation left over from an
    // earlier OK.
    if (e.KeyCode == Keys.Escape)
    {
      bVEtatValidation = false;
      this.Close();
    }
  }

}
}
