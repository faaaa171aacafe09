/*
 * Shows one port of a drawer on a drawing panel as a short vertical line plus a small text box
 * holding the port's name. The constructor takes location (HAUT or BAS), offset and name from the
 * drawer configuration. FInitPortConnexion then computes the port point from the drawer's
 * coordinates and bounding box and places the text box. FDessiner attaches the text box and a
 * paint handler to the panel, and PanelOnPaint draws the line on each repaint. FDeplacerPort
 * shifts both by the drawer's movement, edits in the box update the name, and Dispose detaches
 * from the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace CFGDistributeur
{
    public class AScPort : System.IDisposable
    {
        const String kszPneumatique = "PNEUMATIQUE";
        const String kszHydraulique = "HYDRAULIQUE";

        /// <summary>
        /// BAS ports start at the drawer's bottom edge and their line extends downward; HAUT ports
        /// start at its top edge and extend upward.
        /// </summary>
        const String kszHAUT = "HAUT";
        const String kszBAS  = "BAS";
        /// <summary>
        /// Unscaled line length and text box size in pixels; each is multiplied by rVEchelleDessin
        /// and truncated to int where used.
        /// </summary>
        const int knLongueurTrait = 15;

        const int knTextBoxWidth = 9;
        const int knTextBoxHeight = 12;

        const int knAjustementSurY = 1;
        const int knAjustementSurX = 1;


        private String szVEmplacement; 
        private int nVPosition = 0;
        private String szVNom;
        private int nVNumeroPort;
        /// <summary>
        /// The scale is read by FInitPortConnexion and PanelOnPaint, so it must be set before
        /// FInitPortConnexion for the box size to match the line.
        /// </summary>
        private float rVEchelleDessin = 1;

        /// <summary>
        /// Port anchor point and the drawer coordinates it was derived from, both in content
        /// coordinates without scroll offset. FDeplacerPort uses their difference to follow the
        /// drawer.
        /// </summary>
        private Point tVCoordonneesPort;    
        private Point tVCoordonneesTiroir;

        private TextBox pVTextBoxPort;

        private Graphics pVGraphique;
        private Panel pVFenetreAffichage;

        /// <summary>
        /// Detaching the paint handler and invalidating lets the panel repaint without this port's
        /// line.
        /// </summary>
        public void Dispose()
        {
            if (pVTextBoxPort != null)
            {
                pVTextBoxPort.Dispose();
            }

            if (pVGraphique != null)
            {
                pVGraphique.Dispose();
            }

            if (pVFenetreAffichage != null)
            {
                pVFenetreAffichage.Paint -= new PaintEventHandler(PanelOnPaint);
                pVFenetreAffichage.Invalidate();
            }
        }

        public String szGetSetEmplacementPort
        {
            get
            { return szVEmplacement; }

            set
            { szVEmplacement = value; }
        }

        public String szGetSetNomPort
        {
            get
            { return szVNom; }

            set
            { szVNom = value; }
        }

        public int nGetSetPositionPort
        {
            get
            { return nVPosition; }

            set
            { nVPosition = value; }
        }

        public int nGetSetNumeroPort
        {
            get
            { return nVNumeroPort; }

            set
            { nVNumeroPort = value; }
        }

        public float rGetSetEchelleDessin
        {
            get
            { return rVEchelleDessin; }

            set
            { rVEchelleDessin = value; }
        }

        public AScPort()
        {
        }

        public AScPort(int nNumeroPort, AScConfigurationPort pInfoTiroir)
        {
            nVNumeroPort = nNumeroPort;
            FInitPortParDefaut(nNumeroPort, pInfoTiroir);
        }

        /// <summary>
        /// Without a configuration the port gets an empty location and name and offset 0.
        /// </summary>
        private void FInitPortParDefaut(int nIndexPort, AScConfigurationPort pInfoTiroir)
        {
            if (pInfoTiroir != null)
            {
                szVEmplacement = pInfoTiroir.szFGetEmplacementPort(nIndexPort);
                nVPosition = pInfoTiroir.nFGetPositionPort(nIndexPort);
                szVNom = pInfoTiroir.szFGetNomPort(nIndexPort);
            }
            else
            {
                szVEmplacement = "";
                nVPosition = 0;
                szVNom = "";
            }


        }

        /// <summary>
        /// Does nothing when pTiroirCourant is null, leaving coordinates and text box unset.
        /// </summary>
        public void FInitPortConnexion(AScComposantTiroir pTiroirCourant, AScConfigurationPort pInfoTiroir)
        {
            if (pTiroirCourant != null)
            {
                tVCoordonneesTiroir = pTiroirCourant.tGetSetCoordonneesDessin;

                tVCoordonneesPort = tVCoordonneesTiroir;            // point de coordonné le plus bas à gauche
                int nLargeurTiroir = pTiroirCourant.tGetSetBBoxComposant.Width;
                int nHauteurTiroir = pTiroirCourant.tGetSetBBoxComposant.Height;

                if (szVEmplacement == kszBAS)
                {
                    tVCoordonneesPort.Y = tVCoordonneesPort.Y + nHauteurTiroir; // ajout la hauteur du tiroir pour placer le departde la ligne à la parti la plus haute
                }

                // The offset step is a quarter of the drawer height, computed in integer
                // arithmetic as nVPosition times height, then divided by 4. For example, position
                // 2 with height 40 gives X + 20.
                tVCoordonneesPort.X = tVCoordonneesPort.X + nVPosition * nHauteurTiroir/4;// ajouter offSet
                int nlongueurMini = (int)(knLongueurTrait * rVEchelleDessin);
                int nLargeurTextBox = (int)(knTextBoxWidth * rVEchelleDessin);
                int nHauteurTextBox = (int)(knTextBoxHeight * rVEchelleDessin);

                if (pVTextBoxPort == null) // création du port pour la premiere commande créée
                {
                    pVTextBoxPort = new TextBox();

                    // The handler is attached only when the box is created, so repeated calls do
                    // not add it again; later calls just resize and move the box.
                    pVTextBoxPort.TextChanged += new System.EventHandler(this.pVTextBoxPort_TextChanged);

                    pVTextBoxPort.TabStop = false;
                    pVTextBoxPort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    pVTextBoxPort.Font = new Font("Arial", 8, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    pVTextBoxPort.AutoSize = false;
                }

                int nPosFenetreX = 0;
                int nPosFenetreY = 0;

                // AutoScrollPosition is zero or negative once the panel is scrolled, so adding it
                // turns content coordinates into panel client coordinates.
                if (pVFenetreAffichage != null)
                {
                    nPosFenetreX = pVFenetreAffichage.AutoScrollPosition.X;
                    nPosFenetreY = pVFenetreAffichage.AutoScrollPosition.Y;
                }

                Point tPoint = new Point(0, 0);
                // The box sits left of the line and ends one pixel before it. At scale 1 it is 9
                // pixels wide, so its left edge is at X - 10.
                tPoint.X = tVCoordonneesPort.X + nPosFenetreX - nLargeurTextBox - knAjustementSurX;
                pVTextBoxPort.Size = new Size(nLargeurTextBox, nHauteurTextBox);
                Size tSizeTextBox = pVTextBoxPort.Size;
                if (szVEmplacement == kszHAUT)
                {
                    tPoint.Y = tVCoordonneesPort.Y + nPosFenetreY - nlongueurMini + knAjustementSurY;
                }
                else
                {
                    // For a non-HAUT port, the box is aligned with the line's far end. At scale 1
                    // its top is Y + 15 - 12 + 1.
                    tPoint.Y = tVCoordonneesPort.Y + nPosFenetreY + nlongueurMini - tSizeTextBox.Height + knAjustementSurY;
                }
                pVTextBoxPort.Location = tPoint;
                pVTextBoxPort.Name = "";
                pVTextBoxPort.TabIndex = 0;
                // Setting the text raises TextChanged, which writes the same name back into
                // szVNom.
                pVTextBoxPort.Text = szVNom;
            }  
        }

        /// <summary>
        /// Both the text box and the port point move by the drawer's displacement: moving from
        /// (100,50) to (110,45) shifts them by +10 in X and -5 in Y. The text box from
        /// FInitPortConnexion must exist when the position changes.
        /// </summary>
        public void FDeplacerPort(Point tNouvellesCoordonnees)
        {
            if (tVCoordonneesTiroir != tNouvellesCoordonnees)
            {
                Point tLocationTextBox = pVTextBoxPort.Location;
                tLocationTextBox.X -= tVCoordonneesTiroir.X - tNouvellesCoordonnees.X;
                tLocationTextBox.Y -= tVCoordonneesTiroir.Y - tNouvellesCoordonnees.Y;
                pVTextBoxPort.Location = tLocationTextBox;
            }

            tVCoordonneesPort.X -= tVCoordonneesTiroir.X - tNouvellesCoordonnees.X;
            tVCoordonneesPort.Y -= tVCoordonneesTiroir.Y - tNouvellesCoordonnees.Y;
            tVCoordonneesTiroir = tNouvellesCoordonnees;
        }

        public void RafraichirTextBox()
        {
            if (pVTextBoxPort != null)
            {
                pVTextBoxPort.Invalidate();
                // Calling Update after Invalidate repaints the box immediately instead of waiting
                // for the message loop.
                pVTextBoxPort.Update();
            }
        }

        /// <summary>
        /// Must follow FInitPortConnexion, since the text box is used here without a null check.
        /// Removing before adding keeps exactly one paint handler per panel.
        /// </summary>
        public void FDessiner(System.Windows.Forms.Panel pFenetreAffichage)
        {
            pVFenetreAffichage = pFenetreAffichage;
            
            /* SET TEXTBOX PARENT TO PANEL */
            pVTextBoxPort.Parent = pFenetreAffichage;
            pFenetreAffichage.Paint -= new PaintEventHandler(PanelOnPaint);
            pFenetreAffichage.Paint += new PaintEventHandler(PanelOnPaint);
            pFenetreAffichage.Invalidate();
           
        }

        private void PanelOnPaint(Object obj, PaintEventArgs pea)
        {
            pVGraphique = pea.Graphics;

            int nlongueur = (int)(knLongueurTrait * rVEchelleDessin);

            if (szVEmplacement == kszBAS)
            {
                // A negated length makes the line end at Y + length, extending downward from a BAS
                // port; HAUT ports draw upward to Y - length.
                nlongueur = -nlongueur;
            }

            int nPosFenetreX = pVFenetreAffichage.AutoScrollPosition.X;
            int nPosFenetreY = pVFenetreAffichage.AutoScrollPosition.Y;

            pVGraphique.DrawLine(Pens.Black, tVCoordonneesPort.X + nPosFenetreX, tVCoordonneesPort.Y + nPosFenetreY, tVCoordonneesPort.X + nPosFenetreX, tVCoordonneesPort.Y + nPosFenetreY - nlongueur);

            // The box is invalidated after the line is drawn so it repaints over the panel.
            pVTextBoxPort.Invalidate();

        }

        private void pVTextBoxPort_TextChanged(object sender, EventArgs e)
        {
            szVNom= pVTextBoxPort.Text;
            
        }
    }
}
