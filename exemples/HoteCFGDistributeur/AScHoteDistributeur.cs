using System;
using System.IO;
using System.Windows.Forms;
using CFGDistributeur;

namespace HoteCFGDistributeur
{
	/// <summary>
	/// Hôte d'exemple du CFGDistributeur : fait la part de l'application hôte, et rien de plus.
	/// Il répond aux évènements du contrôle avec son propre répertoire et le texte du fichier XML
	/// donné en ligne de commande, et affiche ce que le contrôle envoie.
	/// </summary>
	public class AScHoteDistributeur : Form
	{
		private CFGDistributeurProxy pVDistributeur;
		private string szVChaineXML;

		public AScHoteDistributeur( string szFichierXML )
		{
			//Chaine XML transmise au controle : vide s'il n'y a pas de fichier
			szVChaineXML = ( szFichierXML != null ) ? File.ReadAllText( szFichierXML ) : "";

			pVDistributeur = new CFGDistributeurProxy();
			pVDistributeur.EVENEMENT_FGetCheminCourant += new CFGDistributeurProxy.IEGetPathEventEventHandler( FGetCheminCourant );
			pVDistributeur.EVENEMENT_FGetChaineXMLFromAS += new CFGDistributeurProxy.IEGetXMLASEventEventHandler( FGetChaineXMLFromAS );
			pVDistributeur.EVENEMENT_FToucheAPPLY += new CFGDistributeurProxy.IEToucheAPPLYEventEventHandler( FToucheAPPLY );
			pVDistributeur.EVENEMENT_FToucheAPPLYProvisoire += new CFGDistributeurProxy.IEToucheAPPLYProvisoireEventEventHandler( FToucheAPPLYProvisoire );
			pVDistributeur.EVENEMENT_FLancerAide += new CFGDistributeurProxy.IEAideEventEventHandler( FLancerAide );
			pVDistributeur.EVENEMENT_FActiverClavier += new CFGDistributeurProxy.IEActiverClavierEventHandler( FActiverClavier );

			Text = "CFGDistributeur";
			ClientSize = new System.Drawing.Size( 600, 500 );
			pVDistributeur.Dock = DockStyle.Fill;
			Controls.Add( pVDistributeur );

			//La page est chargée une fois la fenêtre affichée
			Shown += new EventHandler( FPageChargee );
		}

		public CFGDistributeurProxy pGetDistributeur
		{
			get
			{
				return pVDistributeur;
			}
		}

		private void FPageChargee( object sender, EventArgs e )
		{
			pVDistributeur.FGetSetPageHTMLChargee = "PageChargee";
		}

		//Le controle retire le premier caractère puis coupe deux fois au dernier "\" : il retrouve ce répertoire
		private void FGetCheminCourant()
		{
			string szRepertoire = Path.GetDirectoryName( typeof( AScHoteDistributeur ).Assembly.Location );
			pVDistributeur.FGetSetCheminCourant = @"\" + szRepertoire + @"\Hote\Page.htm";
		}

		private void FGetChaineXMLFromAS()
		{
			if( szVChaineXML != "" )
			{
				pVDistributeur.FGetSetChaineXMLFromAS = szVChaineXML;
			}
		}

		private void FToucheAPPLY()
		{
			Console.WriteLine( "APPLY " + pVDistributeur.FGetSetChaineXML );
		}

		private void FToucheAPPLYProvisoire()
		{
			Console.WriteLine( "APPLYProvisoire " + pVDistributeur.FGetSetChaineXML );
		}

		private void FLancerAide()
		{
			Console.WriteLine( "Aide " + pVDistributeur.FGetSetNomFichierAide );
		}

		private void FActiverClavier()
		{
			pVDistributeur.Focus();
		}

		[STAThread]
		static void Main( string[] aszArguments )
		{
			Application.Run( new AScHoteDistributeur( aszArguments.Length > 0 ? aszArguments[0] : null ) );
		}
	}
}
