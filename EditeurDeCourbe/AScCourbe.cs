using System;
using System.Collections;

//########### Fichier : AScCourbe.cs ##############################################
//	Version		: 1.5
//	Description	: Courbe contient tout les parametres de la courbe mais aussi les
//		outils qui lui sont associes.
//
//	Date d'etat	: 5/04/2005
//		
//##############################################################################.

namespace EditeurDeCourbe
{
	/// <summary>
	/// Points are kept as two parallel lists, X and Y, and entry i of each forms one point.
	/// </summary>
	public class AScCourbe
	{
		/// <summary>
		/// nVNbrPoints is a separate counter that FAjouterPoint never updates, so it can differ
		/// from the number of stored points.
		/// </summary>
		public int nVNbrPoints =0;
		public string szNomCourbe="";
		private ArrayList aVPointX = new ArrayList();
		private ArrayList aVPointY = new ArrayList();
		public	int nGetSetNbrPoints
			{
				get
				{
					return(nVNbrPoints);
				}
				set
				{
					nVNbrPoints=value;
				}
			}
		
		
		public string szGetSetNomCourbe
			{
				get
				{
					return(szNomCourbe);
				}
				set
				{
					szNomCourbe=value;
				}
			}
		
		/// <summary>
		/// An index past the end returns 0.0 rather than throwing; a negative index is passed to
		/// ArrayList, which throws.
		/// </summary>
		public double rGetPointX(int index)
			{
				if (index<aVPointX.Count)
					return ((double)aVPointX[index]);
				return 0.0;
			}

		public double rGetPointY(int index)
			{
				if (index<aVPointY.Count)
					return ((double)aVPointY[index]);
				return 0.0;
			}

		/// <summary>
		/// X and Y are added together so the two lists keep the same length.
		/// </summary>
		public void FAjouterPoint(double X, double Y)
			{
				aVPointX.Add(X);
				aVPointY.Add(Y);
			}
	}
}
