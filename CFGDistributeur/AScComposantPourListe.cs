using System;

namespace CFGDistributeur {
	/// <summary>
	/// Description résumée de AScComposantPourListe.
	/// </summary>
	public class AScComposantPourListe {
		private string szVIDA				= "";
		private string szVIDF				= "";
		private string szVIDT				= "";
		private string szVIDASymbole		= "";
		private string szVIDFSymbole		= "";
		private string szVIDTSymbole		= "";
		private string szVIDAtelier			= "";
		private string IDFamilleISO			= "";

		private string szIDComportement		= "";
		private string szComposantsCompatibles = "";
		/// <summary>
		/// Defaults to "GAUCHE" until a name is assigned; this is the label text shown in the
		/// command windows.
		/// </summary>
		private string szVNomComposant		= "GAUCHE";
		private string szEmplacement		= "";
		/// <summary>
		/// True by default, so an entry is shown even when the More button is visible unless the
		/// reader clears this flag.
		/// </summary>
		private bool bVAffichageParDefaut	= true;

		public AScComposantPourListe() 
		{}

		public AScComposantPourListe(string szIDASymbole, string szIDFSymbole, string szIDTSymbole) {
			szVIDASymbole		= szIDASymbole;
			szVIDFSymbole		= szIDFSymbole;
			szVIDTSymbole		= szIDTSymbole;
		}

		/// <summary>
		/// ID Atelier tel qu'il a ete lu
		/// </summary>
		public string szGetSetIDA {
			get {
				return szVIDA;
			}
			set {
				szVIDA	= value;
			}
		}

		/// <summary>
		/// ID Famille tel qu'il a ete lu
		/// </summary>
		public string szGetSetIDF {
			get {
				return szVIDF;
			}
			set {
				szVIDF	= value;
			}
		}

		/// <summary>
		/// ID Type tel qu'il a ete lu
		/// </summary>
		public string szGetSetIDT {
			get {
				return szVIDT;
			}
			set {
				szVIDT	= value;
			}
		}

		/// <summary>
		/// ID ATELIER du symbole
		/// </summary>
		public string szGetSetIDASymbole {
			get {
				return szVIDASymbole;
			}
			set {
				szVIDASymbole	= value;
			}
		}

		/// <summary>
		/// ID FAMILLE du symbole
		/// </summary>
		public string szGetSetIDFSymbole {
			get {
				return szVIDFSymbole;
			}
			set {
				szVIDFSymbole	= value;
			}
		}

		/// <summary>
		/// ID TYPE du symbole
		/// </summary>
		public string szGetSetIDTSymbole {
			get {
				return szVIDTSymbole;
			}
			set {
				szVIDTSymbole	= value;
			}
		}

		/// <summary>
		/// ID Atelier tel qu'il a ete lu
		/// </summary>
		public string szGetSetIDAtelier {
			get {
				return szVIDAtelier;
			}
			set {
				szVIDAtelier	= value;
			}
		}

		/// <summary>
		/// ID Famille tel qu'il a ete lu
		/// </summary>
		public string szGetSetIDFamilleISO {
			get {
				return IDFamilleISO;
			}
			set {
				IDFamilleISO	= value;
			}
		}

		public string szGetSetIDComportement {
			get {
				return szIDComportement;
			}
			set {
				szIDComportement	= value;
			}
		}

		public string szGetSetComposantsCompatibles {
			get {
				return szComposantsCompatibles;
			}
			set {
				szComposantsCompatibles	= value;
			}
		}

		public string szGetSetNomComposant {
			get {
				return szVNomComposant;
			}
			set {
				szVNomComposant	= value;
			}
		}

		/// <summary>
		/// Written by the command windows before drawing and then copied onto the drawn component.
		/// </summary>
		public string szGetSetEmplacement {
			get {
				return szEmplacement;
			}
			set {
				szEmplacement	= value;
			}
		}

		public bool bGetSetAffichageParDefaut {
			get {
				return bVAffichageParDefaut;
			}
			set {
				bVAffichageParDefaut	= value;
			}
		}
	}
}
