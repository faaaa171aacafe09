namespace CFGDistributeur
{
	using System;
	using System.Windows.Forms;
	using System.Xml.XPath;
	using System.Xml.Xsl;
	using System.Xml.Schema;

	// interface COM de la classe de contrôle
	// cette interface contient les methodes et propriétés utilisables par ActionScript
	public interface IControlCtrlCOMIncoming
	{
		// chaine xml transmise par ActionScript
		String FGetSetChaineXML
		{
			get;
			set;
		}

		// chaine xml transmise par ActionScript à l'evènement de controle
		String FGetSetChaineXMLFromAS
		{
			get;
			set;
		}

		// chemin où se trouvent les forms de cfg utilisés par le controle
		// pour recuperer le chemin on utilise evenement de controle EVENEMENT_FGetCheminCourant
		String FGetSetCheminCourant
		{
			get;
			set;
		}

		/// <summary>
		/// Help file name used when the help event is raised.
		/// </summary>
		String FGetSetNomFichierAide
		{
			get;
			set;
		}

		// page en cours
		String FGetSetPageHTMLChargee
		{
			get;
			set;
		}

		/// <summary>
		/// Holds the name of the event last passed across to the host.
		/// </summary>
		String FGetSetEvenementTransmis
		{
			get;
			set;
		}

		// nombre de tiroirs du distributeur
		int nFGetNbrTiroirs();

		String FTest
		{
			get;
			set;
		}
	}
}
