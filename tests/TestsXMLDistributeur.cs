/*
 * Checks that AScTraitementsXML can read a fixed valve description, write it out, and read that
 * output back into a fresh object with no field lost. It also checks that
 * AScAccesBDComposant.FMiseAJourCanauxBD fills a spool's channel values the same way when the
 * thread runs under a German culture. The culture test changes the thread culture and puts it back
 * in a finally block.
 */
using System.Collections;
using System.Globalization;
using System.Threading;
using CFGDistributeur;
using Xunit;

namespace Tests
{
	public class TestsXMLDistributeur
	{
		/// <summary>
		/// The escaped-name check edits the T port by text replacement, so the exact substring
		/// valeur="T" must stay in this fixture.
		/// </summary>
		const string kszHydraulique = "<?xml version=\"1.0\"?><LIB Name=\"Valve\">" +
			"<GENERALE nbrDePorts=\"4\" nbrDeTiroirs=\"3\" positionInitiale=\"2\" proportionnel=\"false\" nomCommandeGauche=\"PA\" nomCommandeDroite=\"PB\" librairie=\"HYDRAULIQUE\" cordPort1X=\"680\" cordPort1Y=\"1180\" langue=\"Fr\" />" +
			"<COMMANDE index=\"1\" indexParent=\"0\" idA=\"1027\" idF=\"10\" idT=\"16000025\" symbole=\"\" emplacement=\"GAUCHE\" liaison=\"PARALLELE\" x=\"0\" y=\"588\" commentaire=\"Lever\" />" +
			"<COMMANDE index=\"2\" indexParent=\"0\" idA=\"1027\" idF=\"10\" idT=\"16000023\" symbole=\"\" emplacement=\"DROITE\" liaison=\"SERIE\" x=\"3\" y=\"-250\" commentaire=\"Spring\" />" +
			"<TIROIR position=\"1\" idA=\"1027\" idF=\"10\" idT=\"16040401\" symbole=\"VDT4\" />" +
			"<TIROIR position=\"2\" idA=\"1027\" idF=\"10\" idT=\"16040402\" symbole=\"VDT4\" />" +
			"<TIROIR position=\"3\" idA=\"1027\" idF=\"10\" idT=\"16040403\" symbole=\"VDT4\" />" +
			"<PORT emplacement=\"HAUT\" position=\"1\" valeur=\"A\" numeroConnecteur=\"0\" />" +
			"<PORT emplacement=\"HAUT\" position=\"3\" valeur=\"B\" numeroConnecteur=\"1\" />" +
			"<PORT emplacement=\"BAS\" position=\"1\" valeur=\"P\" numeroConnecteur=\"2\" />" +
			"<PORT emplacement=\"BAS\" position=\"3\" valeur=\"T\" numeroConnecteur=\"3\" />" +
			"</LIB>";

		/// <summary>
		/// Flattens the parsed state into one string: header fields joined by "/", then one
		/// ";"-ended record per command, spool and port in list order, so a single Assert.Equal
		/// catches a lost, changed or reordered entry.
		/// </summary>
		static string szFResume( AScTraitementsXML pXML )
		{
			string szResume = pXML.nGetSetNbrDePorts + "/" + pXML.nGetSetNbrDeTiroirs + "/" + pXML.nGetSetPositionInitiale + "/" + pXML.szGetSetLibrairie + "/" + pXML.szGetSetIDFamilleISOTiroir + ";";
			foreach( AScComposantCommande pCommande in pXML.aGetSetParametreDesCommandes )
			{
				szResume += pCommande.nGetSetIndexCommande + "," + pCommande.nGetSetIndexCommandeParente + "," + pCommande.szGetSetCodeIDT + "," + pCommande.szGetSetEmplacement + "," + pCommande.szGetSetTypeLiaison + "," + pCommande.nGetSetCoordonneeX + "," + pCommande.nGetSetCoordonneeY + ";";
			}
			foreach( AScComposantTiroir pTiroir in pXML.aGetSetParametreDesTiroirs )
			{
				szResume += pTiroir.nGetSetNumeroTiroir + "," + pTiroir.szGetSetCodeIDT + ";";
			}
			foreach( AScPort pPort in pXML.aGetSetParametreDesPorts )
			{
				szResume += pPort.szGetSetEmplacementPort + "," + pPort.nGetSetPositionPort + "," + pPort.szGetSetNomPort + "," + pPort.nGetSetNumeroPort + ";";
			}
			return szResume;
		}

		[Fact]
		public void EcritureRelectureGardeTiroirsCommandesEtPorts()
		{
			AScTraitementsXML pLecture = new AScTraitementsXML();
			Assert.True( pLecture.bFLectureXML( kszHydraulique ) );
			// Only the written text reaches the second reader, so anything the writer drops or
			// mangles shows up in the summary.
			string szEcrit = pLecture.szFEcritureXML( "1027", "" );

			AScTraitementsXML pRelecture = new AScTraitementsXML();
			Assert.True( pRelecture.bFLectureXML( szEcrit ) );

			// The header's last field is expected to be "VDT4", the spools' symbole, although
			// GENERALE has no such attribute; command comments are not part of the summary and go
			// unchecked.
			Assert.Equal( "4/3/2/HYDRAULIQUE/VDT4;1,0,16000025,GAUCHE,PARALLELE,0,588;2,0,16000023,DROITE,SERIE,3,-250;" +
				"1,16040401;2,16040402;3,16040403;HAUT,1,A,0;HAUT,3,B,1;BAS,1,P,2;BAS,3,T,3;", szFResume( pRelecture ) );

			// A port name holding "&", "<" or a quote reads back unchanged.
			AScTraitementsXML pNoms = new AScTraitementsXML();
			// After parsing, the name is the literal T&<", so the writer must escape it again for
			// the second read to succeed.
			Assert.True( pNoms.bFLectureXML( kszHydraulique.Replace( "valeur=\"T\"", "valeur=\"T&amp;&lt;&quot;\"" ) ) );
			AScTraitementsXML pNomsRelus = new AScTraitementsXML();
			Assert.True( pNomsRelus.bFLectureXML( pNoms.szFEcritureXML( "1027", "" ) ) );
			// Index 3 is the fourth PORT element, the T port, as long as ports keep document
			// order.
			Assert.Equal( "T&<\"", ( ( AScPort )pNomsRelus.aGetSetParametreDesPorts[3] ).szGetSetNomPort );
		}

		[Fact]
		public void LesCanauxDuTiroirChoisiSeLisentQuelleQueSoitLaCulture()
		{
			AScComposantTiroir pTiroir = new AScComposantTiroir( "9731", "10", "16020101", "", "", "" );
			CultureInfo pCulture = Thread.CurrentThread.CurrentCulture;
			// de-DE uses a comma as decimal separator, so number parsing tied to the current
			// culture would misread values such as 0.00133.
			Thread.CurrentThread.CurrentCulture = new CultureInfo( "de-DE" );
			try
			{
				AScAccesBDComposant.FMiseAJourCanauxBD( pTiroir );
			}
			finally
			{
				// Restoring in finally keeps a throw from leaving later tests on this thread under
				// de-DE.
				Thread.CurrentThread.CurrentCulture = pCulture;
			}
			Assert.Equal( 500.0, pTiroir.rGetSetPressionDiffRef );
			Assert.Equal( 0.00133, ( ( AScCanalTiroir )pTiroir.aGetSetParametreDesCanaux[0] ).rGetSetDebitNominal );
		}
	}
}
