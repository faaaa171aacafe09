namespace CFGDistributeur
{
    /// <summary>
    /// Description résumée de AScCanalTiroir.
    /// </summary>
    public class AScCanalTiroir
	{
		#region ACCESSEURS 
		public int nGetSetNumeroTiroir
		{
			set{nVNumeroTiroir = value;}
			get {return nVNumeroTiroir;}
		}
		private int nVNumeroTiroir = 0;

		// Différenciation des fichiers canaux suivant le tiroir
		// d'improtance.
		public int nGetSetIndexCanal
		{
			set{nVIndexCanal = value;}
			get {return nVIndexCanal;}
		}
		private int nVIndexCanal = 0;

		public int nGetSetGrilleHorizontale
		{
			set{nVGrilleHorizontale = value;}
			get {return nVGrilleHorizontale;}
		}
		private int nVGrilleHorizontale = 0;

		public int nGetSetGrilleVerticale
		{
			set{nVGrilleVerticale = value;}
			get {return nVGrilleVerticale;}
		}
		private int nVGrilleVerticale = 0;
		
		public string szGetSetTypeCanal
		{
			set{szVTypeCanal = value;}
			get {return szVTypeCanal;}
		}
		private string szVTypeCanal = "";
		
		/// <summary>
		/// The nominal flow of the channel.
		/// </summary>
		public double rGetSetDebitNominal
		{
			set{rVDebitNominal = value;}
			get {return rVDebitNominal;}
		}
		private double rVDebitNominal = 0.0;
		#endregion
	}
}
