/*
 * Tests the curve editor through the sample host AScHoteEditeurDeCourbe, as a user would drive it:
 * loading, drag-zooming, the limits window, Apply and Help. Console output is redirected to a
 * StringWriter, so what the host prints for Apply and Help can be read back. The graphic and panel
 * are reached through AScCommun, whose static fields each AScEditeurDeCourbe constructor
 * overwrites, so they always refer to the editor loaded last.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EditeurDeCourbe;
using HoteEditeurDeCourbe;
using Xunit;

namespace Tests
{
	/// <summary>
	/// xUnit builds a new instance for each test and calls Dispose after it, which hides that
	/// test's host window.
	/// </summary>
	public class TestsEditeurDeCourbe : IDisposable
	{
		AScHoteEditeurDeCourbe pVHote;
		StringWriter pVSortie = new StringWriter();

		// Charge l'éditeur comme l'hôte d'exemple ; sans fichier, ferme le message d'erreur.
		void FCharger( string szFichier )
		{
			// The host's FToucheAPPLY and FLancerAide write with Console.WriteLine, so their
			// output lands in pVSortie.
			Console.SetOut( pVSortie );
			// Without a file the host never sets the XML string, so FSetChaineXMLFromAS polls 30
			// times at 100 ms and then shows "Data transfer Error"; this handler closes that box.
			Timer pTimer = AScHoteDeTest.FFenetreModale( delegate( Form pFenetre ) { pFenetre.Close(); } );
			// Sample files are looked up in an exemples folder under the test's base directory.
			pVHote = new AScHoteEditeurDeCourbe( szFichier == null ? null : Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "exemples", szFichier ) );
			pVHote.Show();
			AScHoteDeTest.FAttendre();
			pTimer.Stop();
		}

		/// <summary>
		/// Set by the AScEditeurDeCourbe constructor, so this is the graphic of the editor just
		/// loaded.
		/// </summary>
		AScGraphique pGraphique { get { return AScCommun.pGetSetGraphique; } }

		string szFLimites()
		{
			return pGraphique.rGetLimiteXMin + ";" + pGraphique.rGetLimiteXMax + ";" + pGraphique.rGetLimiteYMin + ";" + pGraphique.rGetLimiteYMax;
		}

		void FSouris( string szMethode, int nX, int nY )
		{
			// The event args carry the left button, which is the only button
			// panelGraphique_MouseDown accepts to start a drag zoom.
			AScHoteDeTest.FEvenement( AScCommun.pGetSetPanel, szMethode, new MouseEventArgs( MouseButtons.Left, 1, nX, nY, 0 ) );
		}

		void FCliquer( string szBouton )
		{
			( ( Button )pVHote.pGetEditeur.Controls.Find( szBouton, true )[0] ).PerformClick();
			AScHoteDeTest.FAttendre();
		}

		public void Dispose()
		{
			pVHote.Hide();
		}

		/// <summary>
		/// Each row gives a file and the limits expected after loading; the null row uses the
		/// editor's internal curves.
		/// </summary>
		[Theory]
		[InlineData( "courbes.xml", "-40000;40000;-0.0105;0.0105" )]
		[InlineData( null, "-100;100;-100;100" )]
		public void ChargementDessineGrilleEtCourbes( string szFichier, string szLimites )
		{
			FCharger( szFichier );
			Assert.Equal( szLimites, szFLimites() );
			Assert.Equal( AScBDPolyglotte.szFTraduction( AScBDPolyglotte.kszVTexteZoomAll ), pVHote.pGetEditeur.Controls.Find( "button_ZoomAll", true )[0].Text );

			Rectangle tZone = pGraphique.tRectZoneGraphique;
			// The left and right edges of the plot area convert back to XMin and XMax once rounded
			// to nGetArrondiSurX decimals.
			Assert.Equal( pGraphique.rGetLimiteXMin, Math.Round( pGraphique.rFConvertPixelToReelleX( tZone.Left ), pGraphique.nGetArrondiSurX ) );
			Assert.Equal( pGraphique.rGetLimiteXMax, Math.Round( pGraphique.rFConvertPixelToReelleX( tZone.Right ), pGraphique.nGetArrondiSurX ) );

			Bitmap pImage = new Bitmap( AScCommun.pGetSetPanel.Width, AScCommun.pGetSetPanel.Height );
			AScCommun.pGetSetPanel.DrawToBitmap( pImage, new Rectangle( Point.Empty, pImage.Size ) );
			// The point is taken on a curve: (39000, 0.0036) for courbes.xml, (50, 40) for the
			// internal curves. panelGraphique_Paint fills a square of side 2 × point width + 1
			// centred on each point, so the pixel at the point itself has the curve colour.
			Point tPoint = new Point( pGraphique.nFConvertReelleToPixelX( szFichier == null ? 50 : 39000 ), pGraphique.nFConvertReelleToPixelY( szFichier == null ? 40 : 0.0036 ) );
			Assert.Equal( AScCommun.pGetSetCouleurCourbe.ToArgb(), pImage.GetPixel( tPoint.X, tPoint.Y ).ToArgb() );
			// A pixel 3 pixels inside the bottom-left corner of the plot area is expected to show
			// the background colour.
			Assert.Equal( AScCommun.pGetSetCouleurDeFond.ToArgb(), pImage.GetPixel( tZone.Left + 3, tZone.Bottom - 3 ).ToArgb() );
		}

		[Fact]
		public void LeRectangleTireZoomeEtZoomAllRevientALOrigine()
		{
			FCharger( null );
			// Pixel corners of the rectangle from (-50, 80) to (50, 20) in real units.
			int nX1 = pGraphique.nFConvertReelleToPixelX( -50 ), nX2 = pGraphique.nFConvertReelleToPixelX( 50 );
			int nY1 = pGraphique.nFConvertReelleToPixelY( 80 ), nY2 = pGraphique.nFConvertReelleToPixelY( 20 );

			FSouris( "OnMouseDown", nX1, nY1 );
			FSouris( "OnMouseMove", nX2, nY2 );
			Assert.True( pGraphique.bGetSetAfficherRectZoom );
			// Both coordinates differ from the start and lie within bounds, so
			// panelGraphique_MouseUp passes the smaller and larger X, and the larger pixel Y as
			// YMin, giving -50;50;20;80 after rounding.
			FSouris( "OnMouseUp", nX2, nY2 );
			Assert.False( pGraphique.bGetSetAfficherRectZoom );
			Assert.Equal( "-50;50;20;80", string.Join( ";", Array.ConvertAll( szFLimites().Split( ';' ), s => Math.Round( double.Parse( s ) ).ToString() ) ) );

			string szZoom = szFLimites();
			FSouris( "OnMouseDown", nX1, nY1 );
			// X = 150 lies outside the current limits, so bFBornesDepassees rejects the release
			// and the limits stay unchanged.
			FSouris( "OnMouseUp", pGraphique.nFConvertReelleToPixelX( 150 ), nY2 );
			Assert.Equal( szZoom, szFLimites() );

			// ZoomAll passes the original limits back to FSetLimites.
			FCliquer( "button_ZoomAll" );
			Assert.Equal( "-100;100;-100;100", szFLimites() );
		}

		/// <summary>
		/// Rows: a valid range is applied; an inverted range is not; Default then OK, Cancel and
		/// Escape all leave the original limits.
		/// </summary>
		[Theory]
		[InlineData( "-10", "10", "button_OK", "-10;10;-100;100" )]
		[InlineData( "10", "-10", "button_OK", "-100;100;-100;100" )]
		[InlineData( "-10", "10", "buttonDefaut,button_OK", "-100;100;-100;100" )]
		[InlineData( "-10", "10", "button_Cancel", "-100;100;-100;100" )]
		[InlineData( "-10", "10", "Escape", "-100;100;-100;100" )]
		public void LaFenetreDesLimitesNAppliqueQueDesLimitesValides( string szXMin, string szXMax, string szBoutons, string szLimites )
		{
			FCharger( null );
			// Starts from the original limits, so any unchanged case expects -100;100;-100;100.
			FCliquer( "button_ZoomAll" );
			string szAffiche = null;
			// Runs when button_Zoom_Click opens AScLimitesGraphique with ShowDialog.
			AScHoteDeTest.FFenetreModale( delegate( Form pFenetre )
			{
				szAffiche = pFenetre.Controls.Find( "label_XMin", true )[0].Text + ";" + pFenetre.Controls.Find( "label_UniteX", true )[0].Text + ";" + pFenetre.Controls.Find( "button_Cancel", true )[0].Text;
				pFenetre.Controls.Find( "textBox_XMin", true )[0].Text = szXMin;
				pFenetre.Controls.Find( "textBox_XMax", true )[0].Text = szXMax;
				foreach( string szBouton in szBoutons.Split( ',' ) )
				{
					if( szBouton == "Escape" )
					{
						AScHoteDeTest.FEvenement( pFenetre, "OnKeyDown", new KeyEventArgs( Keys.Escape ) );
					}
					else
					{
						( ( Button )pFenetre.Controls.Find( szBouton, true )[0] ).PerformClick();
					}
				}
			} );
			FCliquer( "button_Zoom" );
			// The limits window shows XMin -100, the X unit "%" and a translated Cancel label.
			Assert.Equal( "-100;%;" + AScBDPolyglotte.szFTraduction( "Cancel" ), szAffiche );
			Assert.Equal( szLimites, szFLimites() );
		}

		[Fact]
		public void ApplyEcritEDC2ASEtLEnvoieAideLeveSonEvenement()
		{
			FCharger( "courbes.xml" );
			FCliquer( "button_Apply" );
			string szSortie = pVSortie.ToString();
			// Takes the text after the last "APPLY " up to the end of that line, which is the XML
			// string the host printed.
			string szXML = szSortie.Substring( szSortie.LastIndexOf( "APPLY " ) + 6 ).Split( '\n' )[0].Trim();
			Assert.Contains( "nbrDeCourbes=\"4\"", szXML );
			Assert.Contains( "nomUniteSettingName=\"LPM\"", szXML );
			// Line breaks are stripped from the file before comparing, as the printed string is a
			// single line.
			Assert.Equal( szXML, File.ReadAllText( "/tmp/EDC2AS.xml" ).Replace( "\r", "" ).Replace( "\n", "" ) );

			FCliquer( "button_Help" );
			// The host's FLancerAide prints "Aide", which must be the last output.
			Assert.EndsWith( "Aide", pVSortie.ToString().Trim() );
		}
	}
}
