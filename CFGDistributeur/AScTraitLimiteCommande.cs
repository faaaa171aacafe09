/*
 * Draws two guide lines on a Panel: a gray dash-dot-dot line from tVDebutTrait to tVFinTrait, and
 * a solid black segment just outside the band set by the two tiroir limits. The constructor stores
 * the coordinates and calls FDessiner, which hooks PanelOnPaint to the panel's Paint event and
 * forces a repaint. Dispose unhooks the handler and repaints, so the lines disappear on the next
 * paint.
 */
namespace CFGDistributeur
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class AScTraitLimiteCommande
    {
        private Panel pVFenetreAffichage;
        private Graphics pVGraphique;

        private Point tVDebutTrait;
        private Point tVFinTrait;
        private Point tVCoordonneesComposant;

        private Int32 nVLimiteHAUTETiroirCourant;
        private Int32 nVLimiteBASSETiroirCourant;

        public AScTraitLimiteCommande(Point tCoordonneesComposant, Point tDebutTrait, Point tFinTrait,
            Int32 nLimiteHAUTETiroirCourant, Int32 nLimiteBASSETiroirCourant, Panel pFenetreAffichage)
        {
            this.tVCoordonneesComposant = tCoordonneesComposant;
            this.tVDebutTrait = tDebutTrait;
            this.tVFinTrait = tFinTrait;
            this.nVLimiteHAUTETiroirCourant = nLimiteHAUTETiroirCourant;
            this.nVLimiteBASSETiroirCourant = nLimiteBASSETiroirCourant;
            this.pVFenetreAffichage = pFenetreAffichage;
            this.FDessiner();
        }

        public void Dispose()
        {
            if (this.pVFenetreAffichage != null)
            {
                this.pVFenetreAffichage.Paint -= new PaintEventHandler(this.PanelOnPaint);
                // Without this repaint the lines would stay on screen until something else
                // invalidated the panel.
                this.pVFenetreAffichage.Invalidate();
            }
            // The Graphics belongs to the paint event, which disposes it; only the reference is
            // dropped here.
            if (this.pVGraphique != null)
            {
                this.pVGraphique = null;
            }
        }

        public void FDessiner()
        {
            // Removing before adding keeps repeated calls from attaching the handler twice, which
            // would draw everything twice per paint.
            this.pVFenetreAffichage.Paint -= new PaintEventHandler(this.PanelOnPaint);
            this.pVFenetreAffichage.Paint += new PaintEventHandler(this.PanelOnPaint);
            this.pVFenetreAffichage.Invalidate();
        }

        private void PanelOnPaint(Object obj, PaintEventArgs pea)
        {
            // This Graphics is valid only during the current paint event.
            this.pVGraphique = pea.Graphics;
            Pen pnCrayon = new Pen(Color.Gray, 1);
            pnCrayon.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

            // AutoScrollPosition is zero or negative once scrolled, so adding it turns stored
            // content coordinates into client coordinates; a start Y of 300 scrolled down by 100
            // is drawn at 200.
            Int32 nAddX = this.pVFenetreAffichage.AutoScrollPosition.X;
            Int32 nAddY = this.pVFenetreAffichage.AutoScrollPosition.Y;

            this.pVGraphique.DrawLine(pnCrayon, this.tVDebutTrait.X + nAddX, this.tVDebutTrait.Y + nAddY, this.tVFinTrait.X + nAddX, this.tVFinTrait.Y + nAddY);

            pnCrayon.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            pnCrayon.Color = Color.Black;
            // The black segment spans the band's own height; limits of 100 and 160 give 60.
            Int32 nIntervalle = this.nVLimiteBASSETiroirCourant - this.nVLimiteHAUTETiroirCourant;

            // With limits of 100 and 160, a component below 100 gets a segment from Y 160 to 220,
            // under the band; otherwise the segment runs from 40 to 100, above it.
            if (tVCoordonneesComposant.Y > this.nVLimiteHAUTETiroirCourant)
            {
                this.pVGraphique.DrawLine(pnCrayon, 
                    this.tVDebutTrait.X + nAddX, this.nVLimiteBASSETiroirCourant + nAddY, this.tVFinTrait.X + nAddX, this.nVLimiteBASSETiroirCourant + nIntervalle + nAddY);
            }
            else
            {
                this.pVGraphique.DrawLine(pnCrayon,
                    this.tVDebutTrait.X + nAddX, this.nVLimiteHAUTETiroirCourant - nIntervalle + nAddY, this.tVFinTrait.X + nAddX, this.nVLimiteHAUTETiroirCourant+ nAddY);
            }
            // A new Pen is created on each paint and released here.
            pnCrayon.Dispose();
        }
    }
}
