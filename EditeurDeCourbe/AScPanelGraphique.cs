using System.Windows.Forms;
using System.Drawing;


namespace EditeurDeCourbe
{
	/// <summary>
	/// Description résumée de AScPanelGraphique. 
  /// Evite de refraichir le bkGround avant de repainter si
  /// la variable bVRafraichirFond est false
	/// </summary>
	public class AScPanelGraphique : System.Windows.Forms.Panel
	{
    //--------------
    // VARIABLES
    //--------------
    private bool  bVRafraichirFond = true;

    //--------------
    // METHODES
    //--------------

    //--------------------------------------------------------------------------
    // Fonction                 AScPanelGraphiqueConstruct
    // 
    /// <summary>
    /// Constructeur de AScPanelGraphique
    /// </summary>
    //--------------------------------------------------------------------------
    public AScPanelGraphique() : base()
    {
    }

    //--------------------------------------------------------------------------
    // Fonction                 AScPanelGraphique::InvalidateSansBkGnd
    // 
    /// <summary>
    /// Invalide le Rect (l'usager doit appeler update pour faire le repaint)
    /// </summary>
    /// <param name="tRect">rect a repeindre</param>
    //--------------------------------------------------------------------------
    public void InvalidateSansBkGnd(Rectangle tRect)
    {
      // Set a flag so that the
      // next time the form is painted
      // the background does not get repainted
      this.bVRafraichirFond = false;

      // Invalidate only marks the rectangle; the repaint happens later, or at once if the caller
      // calls Update, and the flag set above must still be false at that moment.
      this.Invalidate(tRect);
    }

    //--------------------------------------------------------------------------
    // Fonction                 AScPanelGraphique::OnPaintBackground
    // 
    /// <summary>
    /// Override du panel pour ne pas refraichir le bg
    /// </summary>
    /// <param name="pevent"></param>
    //--------------------------------------------------------------------------
    protected override void OnPaintBackground(PaintEventArgs pevent) 
    { 
      // Check the bRafraichirFond variable;
      // if true, then paint the background
      if (this.bVRafraichirFond)
      {
          // Skipping the base call leaves the previous pixels in place, which avoids flicker when
          // only part of the drawing is redrawn over itself.
          base.OnPaintBackground(pevent);
      }

      // Always turn the bRafraichirFond flag back on so
      // that the refreshing of the background will occur
      // for other paint messages.
      this.bVRafraichirFond = true;
    }

    //--------------------------------------------------------------------------
    // Fonction                 AScPanelGraphique::OnPaint
    // 
    /// <summary>
    /// Override du panel pour repeindre tous les items d'une surface
    /// </summary>
    /// <param name="pevent"></param>
    //--------------------------------------------------------------------------
    protected override void OnPaint(PaintEventArgs pevent)  
    {  
      // Perform the paint of the controls on the surface
      base.OnPaint(pevent);
    }
	}
}
