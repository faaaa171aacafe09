using System;
using System.Drawing;
using System.Windows.Forms;

namespace CFGDistributeur
{
    /// <summary>
    /// Draws the two horizontal axes of proportional positioning above and below the spools, plus a
    /// marker for the off position.
    /// </summary>
    public class AScProportionnel :System.IDisposable
    {
        private Panel pVFenetreAffichage;

        private Graphics pVGraphique;

        private Point tVPositionTiroirGauche;
        private Point tVPositionTiroirDroit;

        private int nVHauteurTiroir;
        private double rVEchelle;

        private int nVOffPosition = 0;
        private int nVLargeurTiroir = 0;
        private int nVTraitPositionOff = 0;
        private int nVNbrTiroir = 0;

        public AScProportionnel(Point tPositionTiroirGauche, Point tPositionTiroirDroit, int nHauteurTiroir, double rEchelle)
        {
            tVPositionTiroirGauche = tPositionTiroirGauche;
            tVPositionTiroirDroit = tPositionTiroirDroit;
            nVHauteurTiroir = nHauteurTiroir;
            rVEchelle = rEchelle;
        }

        public int nGetSetOffPosition
        {
            get
            { return nVOffPosition; }

            set
            {
                nVOffPosition = value;
                if (pVFenetreAffichage != null)
                {
                    this.pVFenetreAffichage.Invalidate();
                }
            }
        }

        //force la division de la distance entre les tiroirs(taille) entre eux (pour retirer les potentiels erreur)
        public int nSetNbrTiroir
        {
            set
            {
                nVNbrTiroir = value;

                if (nVNbrTiroir != 0)
                {
                    nVLargeurTiroir = (tVPositionTiroirDroit.X - tVPositionTiroirGauche.X) / nVNbrTiroir;
       
                }
            }
        }

        public int nGetSetTraitPositionOff
        {
            get
            { return nVTraitPositionOff; }

            set
            { nVTraitPositionOff = value; }
        }
       
       

        /// <summary>
        /// Stops further painting of the axes on the panel and repaints it without them.
        /// </summary>
        public void Dispose()
        {
            if (pVFenetreAffichage != null)
            {
                pVFenetreAffichage.Paint -= new PaintEventHandler(PanelOnPaint);
                pVFenetreAffichage.Invalidate();
            }

            // The Graphics belongs to the paint event, which disposes it; only the reference is
            // dropped here.
            if (pVGraphique != null)
            {
                pVGraphique = null;
            }
        }

        public void FDessiner(System.Windows.Forms.Panel pFenetreAffichage)
        {
            pVFenetreAffichage = pFenetreAffichage;
            // Removing before adding keeps a single paint handler when this is called more than
            // once.
            pFenetreAffichage.Paint -= new PaintEventHandler(PanelOnPaint);
            pFenetreAffichage.Paint += new PaintEventHandler(PanelOnPaint);
            pFenetreAffichage.Invalidate();
        }

        /// <summary>
        /// Cette fonction dessine le positionement, proportonnel.
        /// First of all we draw the axes on which the tiroirs can be placed.
        /// 
        /// When the offset position is at one of the ends of the axes,
        /// the axes are shortened by the width of one tiroir.
        /// The offset position itself is then drawn as a small rectangle.
        /// </summary>
        private void PanelOnPaint(Object obj, PaintEventArgs pea)
        {
            pVGraphique = pea.Graphics;

            //taille des lignes où on place les tiroirs
            int nTaille = (int)(rVEchelle * 3);
            //the first axe

            int nPosFenetreX = pVFenetreAffichage.AutoScrollPosition.X;
            int nPosFenetreY = pVFenetreAffichage.AutoScrollPosition.Y;

            int nx1 = tVPositionTiroirGauche.X + nPosFenetreX;
            int ny1 = tVPositionTiroirGauche.Y + nPosFenetreY - nTaille;

            int nx2 = tVPositionTiroirDroit.X + nPosFenetreX;
            int ny2 = tVPositionTiroirDroit.Y + nPosFenetreY - nTaille;

            //the second axe
            int nx3 = tVPositionTiroirGauche.X + nPosFenetreX;
            int ny3 = tVPositionTiroirGauche.Y + nPosFenetreY + nVHauteurTiroir + nTaille;

            int nx4 = tVPositionTiroirDroit.X + nPosFenetreX;
            int ny4 = tVPositionTiroirDroit.Y + nPosFenetreY + nVHauteurTiroir + nTaille;

            // if off position at the first or the last tiroir
            // we remove the width of a tiroir from the axes
            if (nVOffPosition != 0 && nVTraitPositionOff == 0)
            {
                if (nVOffPosition == 1)
                {
                    nx1 = nx1 + nVLargeurTiroir;
                    nx3 = nx3 + nVLargeurTiroir;

                }
                else if(nVOffPosition == nVNbrTiroir)
                 {
                    nx2 = nx2 - nVLargeurTiroir;
                    nx4 = nx4 - nVLargeurTiroir;
                }

            }

            pVGraphique.DrawLine(Pens.Black, nx1, ny1, nx2, ny2);
            pVGraphique.DrawLine(Pens.Black, nx3, ny3, nx4, ny4);

            if (nVOffPosition > 10 && nVOffPosition < 0)
            {
                MessageBox.Show(nVOffPosition.ToString());
                nVOffPosition = 0;
            }
            
            //we draw the offset position
            if (nVOffPosition != 0)
            {
                //X = the first axe + the color line + the  number of tiroir we 
                //  jump to reach the offset position
                int nxOffPosition = tVPositionTiroirGauche.X + nPosFenetreX + nTaille + ((nVOffPosition - 1) * nVLargeurTiroir);

                int nyOffPosition = tVPositionTiroirGauche.Y + nPosFenetreY + nTaille  ;

                pVGraphique.DrawRectangle(Pens.White, nxOffPosition, nyOffPosition, 3, 5);
            }

            
        }
    }
}
