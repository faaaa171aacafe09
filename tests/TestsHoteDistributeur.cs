/*
 * Redirects console output, builds the distributor host from an optional file in the base
 * directory's "exemples" folder, shows it and pumps messages so its handlers run. Static helpers
 * simulate input through protected Control methods, answer modal dialogs with a polling timer, and
 * read printed lines by event name. Parallel tests are disabled because Console.SetOut is
 * process-wide.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CFGDistributeur;
using HoteCFGDistributeur;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Tests
{
	/// <summary>
	/// Joint le CFGDistributeur comme le fait l'hôte d'exemple, et lit ce qu'il imprime.
	/// </summary>
	public class AScHoteDeTest : IDisposable
	{
		public AScHoteDistributeur pVHote;
		public StringWriter pVSortie = new StringWriter();

		public AScHoteDeTest( string szFichier )
		{
			// Everything the host prints from here on lands in pVSortie.
			Console.SetOut( pVSortie );
			string szChemin = szFichier == null ? null : Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "exemples", szFichier );
			pVHote = new AScHoteDistributeur( szChemin );
			pVHote.Show();
			FAttendre();
		}

		public CFGDistributeurProxy pDistributeur { get { return pVHote.pGetDistributeur; } }

		public static void FAttendre()
		{
			// A fixed five passes of DoEvents, not a wait on any condition.
			for( int n = 0; n < 5; n++ )
			{
				Application.DoEvents();
			}
		}

		// Agit sur la prochaine fenêtre modale ouverte, la dernière s'il y en a plusieurs.
		public static Timer FFenetreModale( Action<Form> pAction )
		{
			Timer pTimer = new Timer();
			pTimer.Interval = 200;
			pTimer.Tick += delegate
			{
				Form pModale = null;
				foreach( Form pFenetre in Application.OpenForms )
				{
					if( pFenetre.Modal )
					{
						pModale = pFenetre;
					}
				}
				if( pModale != null )
				{
					// Stopping first keeps the timer from firing again while the action runs.
					pTimer.Stop();
					pAction( pModale );
				}
			};
			pTimer.Start();
			return pTimer;
		}

		// Appelle une méthode protégée d'un contrôle, comme le ferait la souris ou le clavier.
		public static void FEvenement( Control pControle, string szMethode, EventArgs pArguments )
		{
			// Reflection on typeof(Control) reaches protected handlers such as OnMouseDown.
			typeof( Control ).GetMethod( szMethode, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance ).Invoke( pControle, new object[] { pArguments } );
			FAttendre();
		}

		public static void FClic( Control pControle, int nClics )
		{
			// Left button at (1,1) with no wheel delta; nClics of 2 simulates a double click.
			FEvenement( pControle, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, nClics, 1, 1, 0 ) );
		}

		public System.Collections.Generic.List<T> aFComposants<T>( Control pPanel ) where T : AscComposant
		{
			System.Collections.Generic.List<T> aListe = new System.Collections.Generic.List<T>();
			foreach( Control pControle in pPanel.Controls )
			{
				if( pControle is T && pControle.Visible && !pControle.IsDisposed )
				{
					aListe.Add( ( T )pControle );
				}
			}
			return aListe;
		}

		public T pFControle<T>( string szNom ) where T : Control
		{
			return ( T )pDistributeur.Controls.Find( szNom, true )[0];
		}

		public int nFCompter<T>()
		{
			int nNombre = 0;
			foreach( Control pControle in pFControle<Panel>( "panel1" ).Controls )
			{
				// Width > 1 skips controls collapsed to a sliver.
				if( pControle is T && pControle.Visible && pControle.Width > 1 )
				{
					nNombre++;
				}
			}
			return nNombre;
		}

		public string szFDerniereSortie( string szEvenement )
		{
			string szTexte = pVSortie.ToString();
			int nIndex = szTexte.LastIndexOf( szEvenement + " " );
			// Example: for "APPLY abc\nAide\n" and "APPLY", the index is 0 and the substring from
			// 6 gives first line "abc".
			return nIndex < 0 ? null : szTexte.Substring( nIndex + szEvenement.Length + 1 ).Split( '\n' )[0].Trim();
		}

		// L'hôte est masqué sans être libéré : la barre de progression partagée reste à son panel.
		public void Dispose()
		{
			pVHote.Hide();
		}
	}
}
