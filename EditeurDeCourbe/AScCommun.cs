/*
 * Holds program-wide state in static fields: the shared editor, panel and graph instances, the
 * drawing colours, thicknesses and fonts, and one progress bar. Each property reads or overwrites
 * its field without checks, so the last value set is what every reader sees next. The progress bar
 * has a fixed order of use: FCreationProgressBar attaches it to a panel, FAfficherProgressBar
 * shows it, FStepProgressBar moves it, and FCacherProgressBar hides it. Passing null to
 * FCreationProgressBar destroys the bar, and after that the other bar methods do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

//########### Fichier : AScCommun.cs ##############################################
//	Version		: 1.0
//	Description	: 
//			Variables publiques et Outils commun.
//
//	Date d'etat	: 5/04/2005
//		
//##############################################################################.


namespace EditeurDeCourbe
{
	public class AScCommun
	{
		/// <summary>
		/// These references start null and are filled only through their matching properties, so
		/// any code that reads them before they are set gets null.
		/// </summary>
		private static AScEditeurDeCourbe	pVNoyau = null;
		private static AScPanelGraphique	pVPanel = null;
		private static AScGraphique			pVGraphique = null;

		/// <summary>
		/// Startup drawing defaults; a new value set through a property is seen by the next code
		/// that reads it.
		/// </summary>
		private static Color	nVCouleurDeFond			= Color.Black;
		private static Color	nVCouleurGrille			= Color.LightSlateGray;
		private static Color	nVcouleurAxes			= Color.LightSlateGray;
		private static Color	nVCouleurDeSelection	= Color.Red;
		private static Color	nVCouleurCourbes		= Color.LightBlue;
		private static Color	nVCouleurCourbesDefaut	= Color.Yellow;

		private static int	nVEpaisseurCourbes		= 1;
		private static int	nVEpaisseurgrille		= 1;
		private static int	nVEpaisseurAxes			= 3;

		private static int		nVLargeurDesPoints			= 2;
		private static string	szVPoliceTexte				= "Arial";
		private static int		nVHauteurTexte				= 7;
		private static Color	nVCouleurTexte				= Color.Black;
		
		private static string	szVPoliceUnite				= "Arial";
		private static int		nVHauteurUnite				= 10;
		private static Color	nVCouleurUnite				= Color.Brown;

		private static Color	nCouleurPointSelectionne	= Color.LawnGreen;

		//-- variable pour la barre de progression --
		const int		knBarMin	= 1;
		/// <summary>
		/// Every bar value lies between knBarMin and knBarMax, and each attach resets the bar to
		/// knBarMin.
		/// </summary>
		const int		knBarMax	= 100;
		/// <summary>
		/// One bar is shared by every caller. It stays null until FCreationProgressBar receives a
		/// panel.
		/// </summary>
		private	static	ProgressBar pVBar = null;


		public static AScEditeurDeCourbe pGetSetNoyauApplication
		{
		get
			{
				return (pVNoyau);
			}
		set
			{
				pVNoyau = value ;
			}
		}

		public static AScPanelGraphique pGetSetPanel
		{
		get
			{
				return (pVPanel);
			}
		set
			{
				pVPanel = value;
			}
		}

		public static AScGraphique pGetSetGraphique
		{
		get
			{
				return (pVGraphique);
			}
		set
			{
				pVGraphique = value;
			}
		}

		public static Color pGetSetCouleurDeFond
		{
			get
				{
					return (nVCouleurDeFond);
				}
			set
				{
					nVCouleurDeFond = value ;
				}
		}

		public static Color pGetSetCouleurGrille
		{
			get
				{
					return (nVCouleurGrille);
				}
			set
			{
				nVCouleurGrille = value ;
			}
		}

		public static Color pGetSetCouleurAxes
		{
			get
				{
					return (nVcouleurAxes);
				}
			set
				{
					nVcouleurAxes = value ;
				}
		}

		public static Color pGetSetCouleurDeSelection
		{
			get
				{
					return (nVCouleurDeSelection);
				}
			set
				{
					nVCouleurDeSelection = value;
				}
		}

		public static Color pGetSetCouleurCourbe
		{
			get
				{
					return (nVCouleurCourbes);
				}
			set
				{
					nVCouleurCourbes = value;
				}
		}
		public static Color pGetSetCouleurDefaut
		{
			get
				{
					return (nVCouleurCourbesDefaut);
				}
			set
				{
					nVCouleurCourbesDefaut = value;
				}
		}

		public static int pGetSetEpaisseurCourbe
		{
			get
				{
				return (nVEpaisseurCourbes);
				}
			set
				{
					nVEpaisseurCourbes = value;
				}
		}

		public static int pGetSetLargeurDesPoints
		{
			get
				{
					return (nVLargeurDesPoints);
				}
			set
				{
					nVLargeurDesPoints = value;
				}
		}

		public static int pGetSetEpaisseurGrille
		{
			get
				{
					return (nVEpaisseurgrille);
				}
			set
				{
					nVEpaisseurgrille = value;
				}
		}

		public static int pGetSetEpaisseurAxes
		{
			get
				{
					return (nVEpaisseurAxes);
				}
			set
				{
					nVEpaisseurAxes = value;
				}
		}

		public static string pGetSetPoliceTexte
		{
			get
				{
					return (szVPoliceTexte);
				}
			set
				{
					szVPoliceTexte = value;
				}
		}

		public static int pGetSetHauteurTexte
		{
			get
				{
					return (nVHauteurTexte);
				}
			set
				{
					nVHauteurTexte = value;
				}
		}

		public static Color pGetSetCouleurTexte
		{
			get
				{
					return (nVCouleurTexte);
				}
			set
				{
					nVCouleurTexte = value;
				}
		}

		public static string pGetSetPoliceUnite
		{
			get
				{
					return (szVPoliceUnite);
				}
			set
				{
					szVPoliceUnite = value;
				}
		}

		public static int pGetSetHauteurUnite
		{
			get
				{
					return (nVHauteurUnite);
				}
			set
				{
					nVHauteurUnite = value;
				}
		}

		public static Color pGetSetCouleurUnite
		{
			get
				{
					return (nVCouleurUnite);
				}
			set
				{
					nVCouleurUnite = value;
				}
		}

		public static Color pGetSetCouleurPointSelectionne
		{
			get
				{
					return (nCouleurPointSelectionne);
				}
			set
				{
					nCouleurPointSelectionne = value;
				}
		}

		/// <summary>
		/// Reuses the existing bar if there is one, moves it to the given panel and resets its
		/// range, value and size. It places the bar at a quarter of the panel width and two thirds
		/// of its height, so an 800 by 600 panel puts it at (200, 400).
		/// </summary>
		public static void FCreationProgressBar(Panel pFenetreAffichageProgressBar)
			{
				if (pFenetreAffichageProgressBar!=null)
					{
						//-- Creation de la ProgressBar si elle n'existe pas --
						if (pVBar==null)
							{
								// The bar is created hidden, so it only appears once
								// FAfficherProgressBar is called.
								pVBar = new ProgressBar();
								pVBar.Visible = false;
							}
						//-- initialisation de la ProgressBar --
						//-- rattacher la ProgressBar a la fenêtre --
						pVBar.Parent = pFenetreAffichageProgressBar;
						//-- Valeur mini et maxi de la progressbar --
						pVBar.Minimum = knBarMin;
						pVBar.Maximum = knBarMax;
						//-- valeur initiale --
						pVBar.Value = knBarMin;
						//-- valeur de progression --
						pVBar.Step = 1;
						//-- texte --
						pVBar.Text="??";
						//-- dimensions de la ProgressBar --
						pVBar.Size= new Size(300,15);
						//-- Position de la ProgressBar --
						pVBar.Location = new Point((pFenetreAffichageProgressBar.Width/4),
													(2*pFenetreAffichageProgressBar.Height/3));
					}
				else
					{
						// A null panel destroys the bar and clears the field, so the show, hide
						// and step methods then do nothing until a panel is given again.
						if (pVBar!=null)
							pVBar.Dispose(); //destruction de la ProgressBar
						pVBar = null;
					}
			}
		
		public static void FAfficherProgressBar()
			{
				if (pVBar!=null)
					{
						pVBar.Show();
						pVBar.Visible = true;
					}
			}

		public static void FCacherProgressBar()
			{
				if (pVBar!=null)
					{
						pVBar.Visible = false;
					}
			}
		
		public static void FStepProgressBar(int nPourcentage)
			{
				// Multiplying and then dividing by knBarMax gives back nPourcentage, so 37 stays
				// 37. Anything below knBarMin is raised to it, so 0 or a negative value gives 1.
				int nValeurStepProgressBar = (nPourcentage * knBarMax) / knBarMax; 
				if (nValeurStepProgressBar<knBarMin)
					nValeurStepProgressBar=knBarMin;
				// Without a bar the computed value is dropped, so calling this before creation or
				// after disposal is harmless.
				if (pVBar!=null)
					{
						pVBar.Value = nValeurStepProgressBar;
					}
			}
	}
}
