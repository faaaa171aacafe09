using System;
using System.Drawing;
using System.Windows.Forms;

namespace EditeurDeCourbe
{
    // Cette classe représente le panel graphique sur lequel vont être affichées les courbes et le rectangle de zoom.
    // Elle s'occupe de dessiner le quadrillage du graphe.
    // Elle va aussi avoir un champ d'informations concernant les échelles des axes des abscisses et des ordonnées.
    public class AScGraphique : IDisposable
    {
        // Déclaration des variables constantes.
        private const int knMargeGauche = 50; // marge à gauche du panel.
        private const int knMargeDroite = 10;	// marge à droite du panel.
        private const int knMargeHaute = 15;	// marge en haut du panel.
        private const int knMargeBasse = 20;	// marge en bas du panel.
        private const int knNbrGrilleX = 20; // nombre de pas de grille sur x.
        private const int knNbrGrilleY = 20; // nombre de pas de grille sur y.
        private const int knMarge = 1; // petite marge pour l'affichage de la grille.
        // valeurs limites utilisées lorsqu'une conversion en pixels sort de la plage affichable.
        private const int knEntierMax = 200000000;
        private const int knEntierMin = -200000000;

        // Déclaration des variables globales.
        private AScPanelGraphique pVFenetreAffichage; // le panel graphique.
        private AScEditeurDeCourbe pVFormParent; // Le form graphique.

        private Double XMin; // Les valeurs minimales sur X.
        private Double XMax; // Les valeurs maximales sur X.
        private Double YMin; // Les valeurs minimales sur Y.
        private Double YMax; // Les valeurs maximales sur Y.

        private Double XMinOrigine; // Les valeurs minimales sur X d'origine.
        private Double XMaxOrigine; // Les valeurs maximales sur X d'origine.
        private Double YMinOrigine; // Les valeurs minimales sur Y d'origine.
        private Double YMaxOrigine; // Les valeurs maximales sur Y d'origine.

        // Les noms des unités sur les deux axes.

        private String szVNomUniteX;
        private String szVNomUniteY;

        // Les étiquettes éventuelles sur les deux axes.

        private String szVEtiquetteXMax;
        private String szVEtiquetteXMin;
        private String szVEtiquetteYMax;
        private String szVEtiquetteYMin;

        // Et leurs positions exactes.

        private Int32 nVPositionXMax;
        private Int32 nVPositionXMin;
        private Int32 nVPositionYMax;
        private Int32 nVPositionYMin;

        private Color CouleurFondGrille; // Couleur du fond du quadrillage.
        private Color CouleurGrille; // Couleur du quadrillage.
        private Color CouleurSelection; // Couleur de la sélection des fenêtres.
        private Color CouleurCourbes; // Couleur par défaut des courbes.

        // Les points où il faut placer le quadrillage.
        // Le point en coordonnées finennées du coin gauche du panel sur lequel sera dessiné le quadrillage.
        private Point tVCoordonneesReference;
        private Int32 nVHauteurGraphique; // hauteur du graphique.
        private Int32 nVLargeurGraphique; // Largeur du graphique.

        private Int32 nVPasGrilleX; // pas de grille sur X en pixels.
        private Int32 nVPasGrilleY; // pas de grille sur Y en pixels.
        // valeurs en réelles.
        private Double rVIntervalleGrilleX; // Intervalle réelle correspondant à un pas de grille.
        private Double rVIntervalleGrilleY; // Intervalle réelle correspondant à un pas de grille.

        // Coordonnées du point représentant l'intersection des axes x et y par rapport au graphique.
        private PointF tVCoordonneesAxes0;

        // Dimensions d'un pixel par rapport au plan réel.

        private Double rVPixelX;
        private Double rVPixelY;
        private Double rVReelleX;
        private Double rVReelleY;

        // Nombre de pas en négatif et de pas en positif.

        private Int32 nVNbrPasNegX;
        private Int32 nVNbrPasPosX;
        private Int32 nVNbrPasNegY;
        private Int32 nVNbrPasPosY;

        // L'arrondi des labels de la grille en abscisse et en ordonnée.

        private Int32 nVArrondiSurX;
        private Int32 nVArrondiSurY;

        // Variables pour le rectangle de Zoom.
        private Point tVPointDepart;	// Point de départ du rectangle de zoom.
        private Point tVPointFin;  // Point de fin du rectangle de zoom.

        private Boolean bVRectangleZoomPresent;   // Si le rectangle de zoom doit être dessiné ou non.

        private Color tVColorDragRect; // Couleur du rectangle de sélection.

        // Constructeur : le graphique dessine son quadrillage sur le panel du form parent.
        public AScGraphique(AScPanelGraphique pFenetreAffichage, AScEditeurDeCourbe pFormParent)
        {
            pVFenetreAffichage = pFenetreAffichage;
            pVFormParent = pFormParent;
            pVFenetreAffichage.Paint += new PaintEventHandler(this.PanelOnPaint);
            FCalculerZoneGraphique();
        }

        // La zone du graphique est le panel moins les marges, ramenée à un nombre entier de pas de grille.
        private void FCalculerZoneGraphique()
        {
            tVCoordonneesReference = new Point(knMargeGauche, knMargeHaute);
            nVPasGrilleX = (pVFenetreAffichage.Width - knMargeGauche - knMargeDroite) / knNbrGrilleX;
            nVPasGrilleY = (pVFenetreAffichage.Height - knMargeHaute - knMargeBasse) / knNbrGrilleY;
            nVLargeurGraphique = nVPasGrilleX * knNbrGrilleX;
            nVHauteurGraphique = nVPasGrilleY * knNbrGrilleY;
        }

        // Initialisation des limites d'origine, des unités et des étiquettes à partir de la chaîne XML.
        public void FInitialiserGraphique(AScTraitementsXML pTraitementsXML)
        {
            XMinOrigine = pTraitementsXML.rGetSetXMin;
            XMaxOrigine = pTraitementsXML.rGetSetXMax;
            YMinOrigine = pTraitementsXML.rGetSetYMin;
            YMaxOrigine = pTraitementsXML.rGetSetYMax;

            szVNomUniteX = pTraitementsXML.szGetSetNomUniteX;
            szVNomUniteY = pTraitementsXML.szGetSetNomUniteY;

            szVEtiquetteXMax = pTraitementsXML.szGetSetEtiquetteXMax;
            szVEtiquetteXMin = pTraitementsXML.szGetSetEtiquetteXMin;
            szVEtiquetteYMax = pTraitementsXML.szGetSetEtiquetteYMax;
            szVEtiquetteYMin = pTraitementsXML.szGetSetEtiquetteYMin;

            nVPositionXMax = pTraitementsXML.nGetSetPositionXMax;
            nVPositionXMin = pTraitementsXML.nGetSetPositionXMin;
            nVPositionYMax = pTraitementsXML.nGetSetPositionYMax;
            nVPositionYMin = pTraitementsXML.nGetSetPositionYMin;

            FSetLimites(XMinOrigine, XMaxOrigine, YMinOrigine, YMaxOrigine);
        }

        // Changement des limites courantes puis recalcul du graphique.
        public void FSetLimites(Double rXMin, Double rXMax, Double rYMin, Double rYMax)
        {
            XMin = rXMin;
            XMax = rXMax;
            YMin = rYMin;
            YMax = rYMax;

            FCalculerZoneGraphique();

            // Dimensions d'un pixel dans le plan réel et d'une unité réelle en pixels.
            rVPixelX = (XMax - XMin) / nVLargeurGraphique;
            rVPixelY = (YMax - YMin) / nVHauteurGraphique;
            rVReelleX = nVLargeurGraphique / (XMax - XMin);
            rVReelleY = nVHauteurGraphique / (YMax - YMin);

            // L'origine des axes par rapport au coin haut gauche du graphique.
            tVCoordonneesAxes0 = new PointF((Single)(-XMin * rVReelleX), (Single)(YMax * rVReelleY));

            nVArrondiSurX = nFArrondiSignificatif(XMax - XMin);
            nVArrondiSurY = nFArrondiSignificatif(YMax - YMin);

            pVFenetreAffichage.Invalidate();
        }

        // Méthode publique permettant de désinscrire l'évènement Paint et de libérer les ressources.
        public void Dispose()
        {
            // Unsubscribing stops this object from drawing on the panel. Invalidate then forces a
            // repaint without the grid.
            if (pVFenetreAffichage != null)
            {
                pVFenetreAffichage.Paint -= new PaintEventHandler(this.PanelOnPaint);
                pVFenetreAffichage.Invalidate();
            }
        }

        // Les propriétés publiques pour accéder aux diverses informations avec lesquelles nous avons besoin de travailler.
        public Point tGetCoordCentreGraphique
        {
            get
            {
                // Integer division: for an odd width or height, the centre rounds down by half a
                // pixel.
                return new Point(tVCoordonneesReference.X + nVLargeurGraphique / 2, tVCoordonneesReference.Y + nVHauteurGraphique / 2);
            }
        }

        public Rectangle tRectZoneGraphique
        {
            get
            {
                return new Rectangle(tVCoordonneesReference, new Size(nVLargeurGraphique, nVHauteurGraphique));
            }
        }

        // Zone élargie d'un pixel de tous les côtés, utilisée pour supprimer jusqu'à la bordure.
        public Rectangle tRectZoneGraphiqueElargie
        {
            get
            {
                Rectangle aux = new Rectangle(tVCoordonneesReference, new Size(nVLargeurGraphique, nVHauteurGraphique));
                // One pixel on each side, so the border lines drawn on the edges of the area are
                // included.
                aux.X -= 1; aux.Y -= 1; aux.Width += 2; aux.Height += 2;
                return aux;
            }
        }

        // Méthodes pour accéder aux variables et propriétés.
        public Boolean bFBornesDepassees(Point tPoint)
        {
            Double rValeurReelleMaxX = rFConvertPixelToReelleX(tPoint.X);
            Double rValeurReelleMaxY = rFConvertPixelToReelleY(tPoint.Y);
            Double rTailleUnPixelX = rValeurReelleMaxX - rFConvertPixelToReelleX(tPoint.X - 3);
            // On Y the neighbour is taken three pixels lower (+3) because screen Y grows downward;
            // this keeps rTailleUnPixelY positive like the X one.
            Double rTailleUnPixelY = rValeurReelleMaxY - rFConvertPixelToReelleY(tPoint.Y + 3);

            // A point counts as inside while it stays within three pixels' worth of real units
            // beyond the original bounds, so a click on the border or just past it is not refused.
            // The margin is measured at the point itself, so it follows the current zoom.
            if (rValeurReelleMaxX < XMaxOrigine + rTailleUnPixelX &&
                rValeurReelleMaxX > XMinOrigine - rTailleUnPixelX &&
                rValeurReelleMaxY < YMaxOrigine + rTailleUnPixelY &&
                rValeurReelleMaxY > YMinOrigine - rTailleUnPixelY)
            {
                return false;
            }

            else
                return true;
        }

        public void InvalidateSansBkGnd()
        {
            // Only the graph area is invalidated, not the whole panel.
            pVFenetreAffichage.InvalidateSansBkGnd(tRectZoneGraphique);
        }

        public Double rGetLimiteXMin
        {
            get { return XMin; }
        }

        public Double rGetLimiteXMax
        { get { return XMax; } }

        public Double rGetLimiteYMin
        { get { return YMin; } }

        public Double rGetLimiteYMax
        { get { return YMax; } }

        public Double rGetLimiteXMinOrigine
        { get { return XMinOrigine; } }

        public Double rGetLimiteXMaxOrigine
        { get { return XMaxOrigine; } }

        public Double rGetLimiteYMinOrigine
        { get { return YMinOrigine; } }

        public Double rGetLimiteYMaxOrigine
        { get { return YMaxOrigine; } }

        public Int32 nGetArrondiSurX
        { get { return nVArrondiSurX; } }

        public Int32 nGetArrondiSurY
        { get { return nVArrondiSurY; } }

        // propriétés de fixation sur les points de départs et de fins pour le rectangle de Zoom.
        public Point tSetDepartRectDragDrop
        {
            set { tVPointDepart = value; }
        }

        public Point tSetFinRectDragDrop
        {
            set { tVPointFin = value; }
        }

        public Boolean bGetSetAfficherRectZoom
        {
            get { return bVRectangleZoomPresent; }
            set { bVRectangleZoomPresent = value; }
        }

        // Ici toutes les méthodes qui savent convertir une valeur réelle en valeur pixel et vice-versa.
        public Int32 nFConvertReelleToPixelX(Double rValeur)
        {
            Int32 nValeur = 0;
            // tVCoordonneesAxes0 is relative to tVCoordonneesReference, so both are added to get a
            // panel coordinate.
            Double rValeurEssai = tVCoordonneesReference.X + tVCoordonneesAxes0.X + rValeur * rVReelleX;

            // The sum is checked as a Double before any cast to Int32. A far zoom or a huge value
            // could otherwise overflow the cast. Out of range results are pinned to knEntierMax or
            // knEntierMin so lines stay drawable.
            if (rValeurEssai > knEntierMax)
            {
                nValeur = knEntierMax;
            }

            else if (rValeurEssai < knEntierMin)
            {
                nValeur = knEntierMin;
            }

            else
            {
                // Each part is truncated separately, so the result can differ by one pixel from
                // truncating rValeurEssai as a whole.
                nValeur = tVCoordonneesReference.X + (Int32)tVCoordonneesAxes0.X + (Int32)(rValeur * rVReelleX);
            }

            return nValeur;
        }

        public Int32 nFConvertReelleToPixelY(Double rValeur)
        {
            Int32 nValeur = 0;
            // Real Y grows upward but screen Y grows downward, hence the subtraction. With the
            // axis origin at 100 px and rVReelleY = 10 px per unit, a value of 2 lands 20 px above
            // the axis.
            Double rValeurEssai = tVCoordonneesReference.Y + tVCoordonneesAxes0.Y - rValeur * rVReelleY;

            // Same overflow guard as on X, applied before the cast.
            if (rValeurEssai > knEntierMax)
            {
                nValeur = knEntierMax;
            }

            else if (rValeurEssai < knEntierMin)
            {
                nValeur = knEntierMin;
            }

            else
            {
                nValeur = tVCoordonneesReference.Y + (Int32)tVCoordonneesAxes0.Y - (Int32)(rValeur * rVReelleY);
            }

            return nValeur;
        }

        public Double rFConvertPixelToReelleX(Int32 nValeur)
        {
            // This is the inverse of nFConvertReelleToPixelX. rVPixelX is real units per pixel,
            // while rVReelleX is pixels per real unit. The two must stay reciprocal or a round
            // trip drifts.
            return (nValeur - (tVCoordonneesReference.X + tVCoordonneesAxes0.X)) * rVPixelX;
        }

        public Double rFConvertPixelToReelleY(Int32 nValeur)
        {
            // The sign is inverted as in nFConvertReelleToPixelY: a pixel above the X axis gives a
            // positive value.
            return (tVCoordonneesReference.Y + tVCoordonneesAxes0.Y - nValeur) * rVPixelY;
        }

        // Méthode qui va servir à dessiner le quadrillage sur le panel graphique.
        private void PanelOnPaint(Object obj, PaintEventArgs pea)
        {
            // création du buffer et des variables utilisées.
            Bitmap tbmpBackBuffer = new Bitmap(pVFenetreAffichage.Width, pVFenetreAffichage.Height, pea.Graphics);
            Graphics tGfx = Graphics.FromImage(tbmpBackBuffer);

            // Création des différents pinceaux et crayons nécessaires pour le dessin sur l'image Buffer.

            SolidBrush tBrushCouleurFondGrille = new SolidBrush(AScCommun.pGetSetCouleurDeFond);
            Rectangle viewRect = new Rectangle(tVCoordonneesReference, new Size(nVLargeurGraphique, nVHauteurGraphique));
            tGfx.FillRectangle(tBrushCouleurFondGrille, viewRect);

            Pen tPenCouleurGrille = new Pen(AScCommun.pGetSetCouleurGrille, AScCommun.pGetSetEpaisseurGrille);

            // On se retrouve avec 20 horizontales.

            for (Int32 compteur = 0; compteur < knNbrGrilleX; compteur++)
            {
                tGfx.DrawLine(tPenCouleurGrille,
                              tVCoordonneesReference.X,
                              tVCoordonneesReference.Y + compteur * nVPasGrilleY,
                              tVCoordonneesReference.X + nVLargeurGraphique,
                              tVCoordonneesReference.Y + compteur * nVPasGrilleY);
            }

            // Ainsi que 20 verticales.

            for (Int32 compteur = 0; compteur < knNbrGrilleY; compteur++)
            {
                tGfx.DrawLine(tPenCouleurGrille,
                              tVCoordonneesReference.X + compteur * nVPasGrilleX,
                              tVCoordonneesReference.Y,
                              tVCoordonneesReference.X + compteur * nVPasGrilleX,
                              tVCoordonneesReference.Y + nVHauteurGraphique);
            }

            // Les axes x et y.

            Pen tPenCouleurAxes = new Pen(AScCommun.pGetSetCouleurAxes, AScCommun.pGetSetEpaisseurAxes);

            // axe des y.

            if (tVCoordonneesAxes0.X >= 0 && tVCoordonneesAxes0.X <= nVLargeurGraphique)
            {
                tGfx.DrawLine(tPenCouleurAxes,
                              tVCoordonneesReference.X + tVCoordonneesAxes0.X,
                              tVCoordonneesReference.Y,
                              tVCoordonneesReference.X + tVCoordonneesAxes0.X,
                              tVCoordonneesReference.Y + nVHauteurGraphique);
            }

            // axe des x.

            if (tVCoordonneesAxes0.Y >= 0 && tVCoordonneesAxes0.Y <= nVHauteurGraphique)
            {
                tGfx.DrawLine(tPenCouleurAxes,
                              tVCoordonneesReference.X,
                              tVCoordonneesReference.Y + tVCoordonneesAxes0.Y,
                              tVCoordonneesReference.X + nVLargeurGraphique,
                              tVCoordonneesReference.Y + tVCoordonneesAxes0.Y);
            }

            // Position des valeurs sur les axes X et Y

            StringFormat centerValueX = new StringFormat();
            centerValueX.Alignment = StringAlignment.Center;
            StringFormat centerValueY = new StringFormat();
            // Far alignment right-aligns the Y values so that they end just left of the area,
            // inside the left margin.
            centerValueY.Alignment = StringAlignment.Far;

            // Création des polices à utiliser.

            Font tFonteQuadrillage = new Font(AScCommun.pGetSetPoliceTexte, AScCommun.pGetSetHauteurTexte);

            // Les pinceaux pour toutes les couleurs des textes.

            SolidBrush tBrushCouleurTexteQuadrillage = new SolidBrush(AScCommun.pGetSetCouleurTexte);

            // Tous les textes du quadrillage sur les axes X.

            for (Int32 compteurScaleX = tVCoordonneesReference.X; compteurScaleX <= tVCoordonneesReference.X + nVPasGrilleX * knNbrGrilleX; compteurScaleX = compteurScaleX + 2 * nVPasGrilleX)
            {
                Double rValeurScaleX = rFConvertPixelToReelleX(compteurScaleX);

                // Rounding to the decimals computed for the range hides Double noise from the
                // pixel-to-real conversion, such as 0.30000000000000004.
                rValeurScaleX = Math.Round(rValeurScaleX, nVArrondiSurX);

                tGfx.DrawString(rValeurScaleX.ToString(),
                                tFonteQuadrillage,
                                tBrushCouleurTexteQuadrillage,
                                compteurScaleX,
                                nVHauteurGraphique + tVCoordonneesReference.Y + 5,
                                centerValueX);

                tGfx.DrawLine(tPenCouleurAxes, compteurScaleX, tVCoordonneesReference.Y + nVHauteurGraphique, compteurScaleX, tVCoordonneesReference.Y + nVHauteurGraphique + 3);
            }

            // Tous les textes du quadrillage sur les axes Y.

            for (Int32 compteurScaleY = tVCoordonneesReference.Y; compteurScaleY <= tVCoordonneesReference.Y + nVPasGrilleY * knNbrGrilleY; compteurScaleY = compteurScaleY + 2 * nVPasGrilleY)
            {
                Double rValeurScaleY = rFConvertPixelToReelleY(compteurScaleY);

                rValeurScaleY = Math.Round(rValeurScaleY, nVArrondiSurY);

                tGfx.DrawString(rValeurScaleY.ToString(),
                                tFonteQuadrillage,
                                tBrushCouleurTexteQuadrillage,
                                tVCoordonneesReference.X - 2,
                                compteurScaleY - 4,
                                centerValueY);

                tGfx.DrawLine(tPenCouleurAxes, tVCoordonneesReference.X - 3, compteurScaleY, tVCoordonneesReference.X, compteurScaleY);
            }

            // Dessin des initiales des unités sur X et Y chacune à leur place.
            Font tFonteUnite = new Font(AScCommun.pGetSetPoliceUnite, AScCommun.pGetSetHauteurUnite, FontStyle.Bold);
            SolidBrush tBrushUniteUtilisee = new SolidBrush(AScCommun.pGetSetCouleurTexte);

            tGfx.DrawString(szVNomUniteX,
                            tFonteUnite,
                            tBrushUniteUtilisee,
                            tVCoordonneesReference.X + nVLargeurGraphique - 20,
                            tVCoordonneesReference.Y + nVHauteurGraphique + AScCommun.pGetSetHauteurUnite + 5);

            tGfx.DrawString(szVNomUniteY,
                            tFonteUnite,
                            tBrushUniteUtilisee,
                            tVCoordonneesReference.X,
                            tVCoordonneesReference.Y - AScCommun.pGetSetHauteurUnite - 5);

            // Maintenant dessiner les étiquettes éventuelles.

            if (szVEtiquetteXMax != "")
            {
                tGfx.DrawString(szVEtiquetteXMax,
                                tFonteUnite,
                                tBrushUniteUtilisee,
                                tVCoordonneesReference.X + nVPositionXMax * nVPasGrilleX,
                                tVCoordonneesReference.Y + nVHauteurGraphique + AScCommun.pGetSetHauteurUnite + 5);
            }

            if (szVEtiquetteXMin != "")
            {
                tGfx.DrawString(szVEtiquetteXMin,
                                tFonteUnite,
                                tBrushUniteUtilisee,
                                tVCoordonneesReference.X + nVPositionXMin * nVPasGrilleX,
                                tVCoordonneesReference.Y + nVHauteurGraphique + AScCommun.pGetSetHauteurUnite + 5);
            }

            StringFormat lRotateFormat = new StringFormat();
            // Vertical direction writes the Y labels along the axis, to the right of the area.
            lRotateFormat.FormatFlags = StringFormatFlags.DirectionVertical;

            if (szVEtiquetteYMax != "")
            {
                tGfx.DrawString(szVEtiquetteYMax,
                                tFonteUnite,
                                tBrushUniteUtilisee,
                                tVCoordonneesReference.X + nVLargeurGraphique + 5,
                                tVCoordonneesReference.Y + nVHauteurGraphique - nVPositionYMax * nVPasGrilleY,
                                lRotateFormat);
            }

            if (szVEtiquetteYMin != "")
            {
                tGfx.DrawString(szVEtiquetteYMin,
                                tFonteUnite,
                                tBrushUniteUtilisee,
                                tVCoordonneesReference.X + nVLargeurGraphique + 5,
                                tVCoordonneesReference.Y + nVHauteurGraphique - nVPositionYMin * nVPasGrilleY,
                                lRotateFormat);
            }

            // Maintenant on dessine le rectangle de sélection de la zone de zoom si il y en a un.

            if (bVRectangleZoomPresent)
            {
                Point tVPointHautGauche = new Point(0, 0);

                Int32 nVLargeurRectangle = 0;
                Int32 nVHauteurRectangle = 0;

                // The corners are put in order so that width and height are never negative,
                // whatever direction the drag went. DrawRectangle expects a top-left corner and a
                // positive size.
                if (tVPointFin.X >= tVPointDepart.X)
                {
                    nVLargeurRectangle = tVPointFin.X - tVPointDepart.X;
                    tVPointHautGauche.X = tVPointDepart.X;
                }

                else
                {
                    nVLargeurRectangle = tVPointDepart.X - tVPointFin.X;
                    tVPointHautGauche.X = tVPointDepart.X - nVLargeurRectangle;
                }

                if (tVPointFin.Y >= tVPointDepart.Y)
                {
                    nVHauteurRectangle = tVPointFin.Y - tVPointDepart.Y;
                    tVPointHautGauche.Y = tVPointDepart.Y;
                }

                else
                {
                    nVHauteurRectangle = tVPointDepart.Y - tVPointFin.Y;
                    tVPointHautGauche.Y = tVPointDepart.Y - nVHauteurRectangle;
                }

                // The zoom rectangle is drawn with the grid colour, not with tVColorDragRect.
                Pen tPenRectZoom = new Pen(AScCommun.pGetSetCouleurGrille, 1);
                Rectangle tRectZoom = new Rectangle(tVPointHautGauche, new Size(nVLargeurRectangle, nVHauteurRectangle));
                tGfx.DrawRectangle(tPenRectZoom, tRectZoom);
                tPenRectZoom.Dispose();
            }

            // On nettoie tout et on détruit les variables créés.

            tBrushCouleurFondGrille.Dispose();
            tPenCouleurGrille.Dispose();
            tPenCouleurAxes.Dispose();
            centerValueX.Dispose();
            centerValueY.Dispose();
            tFonteQuadrillage.Dispose();
            tBrushCouleurTexteQuadrillage.Dispose();
            tFonteUnite.Dispose();
            tBrushUniteUtilisee.Dispose();
            lRotateFormat.Dispose();

            // On colle tout cela à l'écran.

            pea.Graphics.DrawImage(tbmpBackBuffer, 0, 0);
            // The Graphics is disposed before the bitmap it draws on.
            tGfx.Dispose();
            tbmpBackBuffer.Dispose();
        }

        // Méthodes accessoires.
        private Int32 nFArrondiSignificatif(Double rValeur)
        {
            // déterminer le pas de la grille.
            Double rValeurCalcul = rValeur / 20;
            Int32 nArrondi = 0;

            // A zero range would never get a nonzero integer part and would loop forever, so it
            // returns 0 decimals.
            if (rValeurCalcul != 0)
            {
                int nComptePart = 0;

                // This multiplies by 10 until the integer part is nonzero; the count of
                // multiplications is the number of decimals kept. Example: 3 / 20 = 0.15, then
                // 1.5, so 1 decimal. 0.5 / 20 = 0.025, then 0.25, then 2.5, so 2. A range of 200
                // or more gives 10 or more after one step, so the result is 1. Negative values
                // work too, since the cast keeps the sign.
                while (nComptePart == 0)
                {
                    rValeurCalcul = rValeurCalcul * 10;
                    nComptePart = (Int32)rValeurCalcul;
                    nArrondi++;
                }
            }

            return nArrondi;
        }
    }
}
