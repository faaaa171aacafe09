using System;
using System.IO;
using System.Windows.Forms;
using EditeurDeCourbe;

namespace HoteEditeurDeCourbe
{
	/// <summary>
	/// Hôte d'exemple de l'EditeurDeCourbe : fait la part de l'application hôte, et rien de plus.
	/// Il répond aux évènements du contrôle avec son propre répertoire et le texte du fichier XML
	/// donné en ligne de commande, et affiche ce que Apply envoie.
	/// </summary>
	public class AScHoteEditeurDeCourbe : Form
	{
		private AScEditeurDeCourbe pVEditeur;
		private string szVChaineXML;

		public AScHoteEditeurDeCourbe( string szFichierXML )
		{
			//Chaine XML transmise au controle : vide s'il n'y a pas de fichier
			szVChaineXML = ( szFichierXML != null ) ? File.ReadAllText( szFichierXML ) : "";

			pVEditeur = new AScEditeurDeCourbe();
			pVEditeur.EVENEMENT_FGetCheminCourant += new AScEditeurDeCourbe.IEGetPathEventEventHandler( FGetCheminCourant );
			pVEditeur.EVENEMENT_FGetChaineXMLFromAS += new AScEditeurDeCourbe.IEGetXMLASEventEventHandler( FGetChaineXMLFromAS );
			pVEditeur.EVENEMENT_FToucheAPPLY += new AScEditeurDeCourbe.IEToucheAPPLYEventEventHandler( FToucheAPPLY );
			pVEditeur.EVENEMENT_FLancerAide += new AScEditeurDeCourbe.IEAideEventEventHandler( FLancerAide );
			pVEditeur.EVENEMENT_FActiverClavier += new AScEditeurDeCourbe.IEActiverClavierEventHandler( FActiverClavier );

			Text = "EditeurDeCourbe";
			ClientSize = new System.Drawing.Size( 600, 448 );
			pVEditeur.Dock = DockStyle.Fill;
			Controls.Add( pVEditeur );

			//La page est chargée une fois la fenêtre affichée
			Shown += new EventHandler( FPageChargee );
		}

		public AScEditeurDeCourbe pGetEditeur
		{
			get
			{
				return pVEditeur;
			}
		}

		private void FPageChargee( object sender, EventArgs e )
		{
			pVEditeur.FGetSetPageHTMLChargee = "PageChargee";
		}

		private void FGetCheminCourant()
		{
			pVEditeur.FGetSetCheminCourant = Path.GetDirectoryName( typeof( AScHoteEditeurDeCourbe ).Assembly.Location );
		}

		private void FGetChaineXMLFromAS()
		{
			if( szVChaineXML != "" )
			{
				pVEditeur.FGetSetChaineXMLFromAS = szVChaineXML;
			}
		}

		private void FToucheAPPLY()
		{
			Console.WriteLine( "APPLY " + pVEditeur.FGetSetChaineXMLFromAS );
		}

		private void FLancerAide()
		{
			Console.WriteLine( "Aide" );
		}

		private void FActiverClavier()
		{
			pVEditeur.Focus();
		}

		[STAThread]
		static void Main( string[] aszArguments )
		{
			Application.Run( new AScHoteEditeurDeCourbe( aszArguments.Length > 0 ? aszArguments[0] : null ) );
		}
	}
}
