namespace CFGDistributeur
{
	using System;

	/// <summary>
	/// Port layout of a valve body: family, port count, variant, size, name and an ordered list of
	/// ports.
	/// </summary>
	public class AScConfigurationPort
	{

		#region "Structures de donnees"
		private struct	tPort
		{
			public	string	szEmplacement;
			public	int		nPosition;
			public	string	szNom;
		};
		#endregion

		private string			szVIdFamilleISO;
		private int				nVNbrPort;
		private string			szVVariante;
		private int				nVTailleTiroir;
		private string			szVNomTiroir;
		private System.Collections.ArrayList tVConfigPort = new System.Collections.ArrayList();

		#region "Constructeur"
		public	AScConfigurationPort()
		{
		}
		#endregion

		#region "Accesseurs de la classe"
		///<summary>
		///Methode accesseur du code Identifiant Famille ISO de l'atelier
		///</summary>
		public string szGetSetIdFamilleISO
		{
			get 
			{ 
				return szVIdFamilleISO; 
			}
			set 
			{ 
				szVIdFamilleISO = value; 
			}
		}
		///<summary>
		///Methode accesseur du nombre de ports de l'atelier
		///</summary>
		public int nGetSetNbrPort
		{
			get 
			{ 
				return nVNbrPort; 
			}
			set 
			{ 
				nVNbrPort = value; 
			}
		}
		///<summary>
		///Methode accesseur de la variante
		///</summary>
		public string szGetSetVariante
		{
			get 
			{ 
				return szVVariante; 
			}
			set 
			{ 
				szVVariante = value; 
			}
		}
		///<summary>
		///Methode accesseur de la longueur du tiroir
		///</summary>
		public int nGetSetTailleTiroir
		{
			get 
			{ 
				return nVTailleTiroir; 
			}
			set 
			{ 
				nVTailleTiroir = value; 
			}
		}
		///<summary>
		///Methode accesseur du nom du tiroir
		///</summary>
		public string szGetSetNomTiroir
		{
			get 
			{ 
				return szVNomTiroir; 
			}
			set 
			{ 
				szVNomTiroir = value; 
			}
		}

		#endregion

		#region "Methodes de la classe"
		/// <summary>
		/// Methode permettant de positionner un port de ce tiroir
		/// </summary>
		public void	FSetPort(string szEmplacement, int nPosition, string szNom)
		{
			tPort TPort;

			TPort.szEmplacement	= szEmplacement;
			TPort.nPosition		= nPosition;
			TPort.szNom			= szNom;

			// Ports are kept in call order; that order is their index. Duplicates are not checked.
			tVConfigPort.Add(TPort);
		}

		/// <summary>
		/// Methode permettant de retourner l'emplacement du port
		/// </summary>
		public string szFGetEmplacementPort(int nIndexPort)
		{
			// An index past the end gives an empty string; a negative index is not checked and
			// throws.
			if (nIndexPort < tVConfigPort.Count)
			{
				return ((tPort)tVConfigPort[nIndexPort]).szEmplacement;
			}
			else
			{
				return ("");
			}
		}

		/// <summary>
		/// Methode permettant de retourner la position du port pour l'affichage
		/// </summary>
		public int  nFGetPositionPort(int nIndexPort)
		{
			// An index past the end gives position 0.
			if (nIndexPort < tVConfigPort.Count)
			{
				return ((tPort)tVConfigPort[nIndexPort]).nPosition;
			}
			else
			{
				return (0);
			}
		}

		/// <summary>
		/// Methode permettant de retourner le nom du port
		/// </summary>
		public string szFGetNomPort(int nIndexPort)
		{
			if (nIndexPort < tVConfigPort.Count)
			{
				return ((tPort)tVConfigPort[nIndexPort]).szNom;
			}
			else
			{
				return ("");
			}
		}
		#endregion
	}
}
