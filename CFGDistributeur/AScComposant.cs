using System;
using System.Drawing;
using System.Windows.Forms;

namespace CFGDistributeur
{
public class AscComposant : Button
{
	#region fields
	// constantes
 	private const String kszHydraulique = "1027";
	private const String kszPneumatique = "1283";
	private	const String kszHydrProportionnel = "9731"; //Code IDA d'un composant Hydraulique Proportionnel
	private	const String kszNomHydrProportionnel = "HYDRPROPORTIONNEL";
	private const String kszHydrauliqueEMF = "1034";
	private const String kszPneumatiqueEMF = "1290";
	private const String kszFactoryEMF = "11";
	private const String kszGAUCHE = "GAUCHE";
	private const String kszDROITE = "DROITE";
	private const int knDureeDoubleClick = 200; //200 msec entre les deux clicks
	// types de composants recherchés dans la liste des composants
	private const int knCOMMANDE = 0;
	private const int knTIROIR = 1;
	private const int knCOMMANDE_PROP = 2;
	private const int knTIROIR_PROP = 3;

	// ces attributs sont les variables locales des propriétés de cette classe
	private Object pVFenetreRoot;
	private String szVIDA, szVIDF, szVIDT, szVNomSymbole, szVIDAtelier, szVIDFamilleISO, szVIDComportement;
	private String szVIDASymbole, szVIDFSymbole, szVIDTSymbole;
	private String szVEmplacement;
	// objet crée à partir de la Size class
	// représentant a taille en pixels de la BBox de la pVImageEMF
	// NOTE : pVSizeImage <> pSizeComposant
	private Size tVBBoxImage;
	// objet crée à partir de la Size class
	// représentant la boîte englobante du composant dans Distributeur.NET (en pixels)
	// NOTE : pVSizeImage <> pSizeComposant
	private Size tVBBoxComposant;
	// objet crée à partir de la Point class
	// représentant les coordonnées en pixels de l'objet courant dans le contexte de dessin stocké dans le container pVFenetreAffichage
	private Point tVCoordonnees;
	// objet contenant ce composant
	private System.Windows.Forms.Panel pVFenetreAffichage;
	// objet Bitmap stockant l'image du composant
	private Image tVImageEMF;
	// state of the connector
	private bool bVCompoSelectionne;
	// objet Bitmap allégé (miniature de l'image du composant)
	private Image tVImageThumbnail;
	// echelle de dessin
	private float rEchelleDessin;
	// flag précisant si le composant est une cmmande vierge non encore sélectionnée par l'utilisateur
	private bool bVIsCommandeVierge;
	// flag précisant que ce composant doit être créé pour aller dans la fenetre de selection d'équipements
	private bool bVCreationCommande;
	// flag indiquant si ce composant a été créé pour la fenetre d'affichage de l'AScListeComposants
	private bool bVComposantCreePourAffichage;
	// flag indiquant si ce composant est un tiroir. Il est initialisé dans la fonction bGetIsComposantTiroir
	private bool bVIsComposantTiroir;
	// info sur le type de raccord des ports si c'est un tiroir
    private AScConfigurationPort pVInfoTiroir;
	#endregion

	#region constructors
	public AscComposant()
	{
	}

	public AscComposant(String szIDA, String szIDF, String szIDT,
						String szIDASymbole, String szIDFSymbole, String szIDTSymbole)
	{
		szVIDA        = szIDA;
		szVIDF        = szIDF;
		szVIDT        = szIDT;
		szVIDASymbole = szIDASymbole;
		szVIDFSymbole = szIDFSymbole;
		szVIDTSymbole = szIDTSymbole;
	}
	#endregion

	#region properties
	public bool bGetSetIsComposantTiroir
	{
		get
		{
			return bVIsComposantTiroir;
		}
		set
		{
			bVIsComposantTiroir = value;
		}
	}

	public bool bGetSetIsCommandeVierge
	{
		get
		{
			return bVIsCommandeVierge;
		}
		set
		{
			bVIsCommandeVierge = value;
		}
	}

	public bool bGetSetCreationCommande
	{
		get
		{
			return bVCreationCommande;
		}
		set
		{
			bVCreationCommande = value;
		}
	}

	public Object pGetSetFenetreRoot
	{
		get
		{
			return pVFenetreRoot;
		}
		set
		{
			pVFenetreRoot = value;
		}
	}

	public String szGetSetCodeIDA
	{
		get
		{
			return szVIDA;
		}
		set
		{
			szVIDA = value;
		}
	}

	public String szGetSetCodeIDF
	{
		get
		{
			return szVIDF;
		}
		set
		{
			szVIDF = value;
		}
	}

	public String szGetSetCodeIDT
	{
		get
		{
			return szVIDT;
		}
		set
		{
			szVIDT = value;
		}
	}

	public String szGetSetIDAtelier
	{
		get
		{
			return szVIDAtelier;
		}
		set
		{
			szVIDAtelier = value;
		}
	}

	public String szGetSetIDFamilleISO
	{
		get
		{
			return szVIDFamilleISO;
		}
		set
		{
			szVIDFamilleISO = value;
		}
	}

	public String szGetSetIDComportement
	{
		get
		{
			return szVIDComportement;
		}
		set
		{
			szVIDComportement = value;
		}
	}

	public String szGetSetNomSymbole
	{
		get
		{
			return szVNomSymbole;
		}
		set
		{
			szVNomSymbole = value;
		}
	}

	public String szGetSetCodeIDASymbole
	{
		get
		{
			return szVIDASymbole;
		}
		set
		{
			szVIDASymbole = value;
		}
	}

	public String szGetSetCodeIDFSymbole
	{
		get
		{
			return szVIDFSymbole;
		}
		set
		{
			szVIDFSymbole = value;
		}
	}

	public String szGetSetCodeIDTSymbole
	{
		get
		{
			return szVIDTSymbole;
		}
		set
		{
			szVIDTSymbole = value;
		}
	}

	//accesseurs de l'objet Size Image
	public Size tGetSetBBoxImage
	{
		get
		{
				return tVBBoxImage;
		}

		set
		{
				tVBBoxImage = value;
		}
	}
	// accesseurs de l'objet Size BBoxComposant
	public Size tGetSetBBoxComposant
	{
		get
		{
			return tVBBoxComposant;
		}

		set
		{
			tVBBoxComposant = value;
		}
	}

	public virtual Point tGetSetCoordonneesDessin
	{
		get
		{
			return tVCoordonnees;
		}

		set
		{
			tVCoordonnees = value;
			
			int nScrollX = 0;
			int nScrollY = 0;

			if(pVFenetreAffichage != null)
			{
				nScrollX = pVFenetreAffichage.AutoScrollPosition.X;
				nScrollY = pVFenetreAffichage.AutoScrollPosition.Y;
			}
			
			// AutoScrollPosition is zero or negative, so adding it turns the logical drawing
			// position into the on-screen Location. For example a logical Y of 300 with the panel
			// scrolled by 120 gives Location.Y 180.
			Point origOrdonneesImage = new Point(value.X + nScrollX , value.Y + nScrollY);
			

			Location = origOrdonneesImage;
		}
	}
		
	public String szGetSetEmplacement
	{
		get
		{
			return szVEmplacement;
		}
		set
		{
			szVEmplacement = value;
		}
	}

	// accesseurs de pVFenetreAffichage
	public System.Windows.Forms.Panel pGetSetFenetreAffichage
	{
		get
		{
			return pVFenetreAffichage;
		}
		set
		{
			pVFenetreAffichage = value;
			// PVFenetreAffichage sera le parent du composant concerné
			if (pVFenetreAffichage != null)
			{
				// Setting the parent adds this button to the panel's controls. Setting null leaves
				// the previous parent in place.
				Parent = pVFenetreAffichage;
			}
		}
	}

	public bool bGetSetIsSelectionnee
	{
		get
		{
			return bVCompoSelectionne;
		}
		set
		{
			bVCompoSelectionne = value;
			if(bVCompoSelectionne)
			{
				FActiverDragDrop(true);
				// on déclare les methodes pour le DragDrop
				DragEnter += new System.Windows.Forms.DragEventHandler(this.AScComposant_DragEnter);
				DragDrop += new System.Windows.Forms.DragEventHandler(this.AScComposant_DragDrop);
				DragOver += new System.Windows.Forms.DragEventHandler(this.AScComposant_DragOver);
			}
			else
			{
				FActiverDragDrop(false);
				// on retire les methodes pour le DragDrop
				DragEnter -= new System.Windows.Forms.DragEventHandler(this.AScComposant_DragEnter);
				DragDrop -= new System.Windows.Forms.DragEventHandler(this.AScComposant_DragDrop);
				DragOver -= new System.Windows.Forms.DragEventHandler(this.AScComposant_DragOver);
			}
		}
	}

	public float rGetSetEchelleDessin
	{
		get
		{
			return rEchelleDessin;
		}
		set
		{
			rEchelleDessin = value;
		}
	}

	public AScConfigurationPort pGetSetInfoPortsTiroir
	{
		get
		{
			return pVInfoTiroir;
		}
		set
		{
			pVInfoTiroir = value;
		}
	}

	public Image pGetSetImageEMF
	{
		get
		{
			return tVImageEMF;
		}
		set
		{
			tVImageEMF = value;
		}
	}

	public Image pGetSetImageThumbnail
	{
		get
		{
			return tVImageThumbnail;
		}
		set
		{
			tVImageThumbnail = value;
		}
	}

	public bool bGetSetCreePourAffichageSeul
	{
		get
		{
			return bVComposantCreePourAffichage;
		}
		set
		{
			bVComposantCreePourAffichage = value;
		}
	}
	#endregion

	#region methods

	// Méthode permettant de passer en code noir/couleur les lignes du composant
	public void FSetSelectionComposant(bool bEtat)
	{
		if(!bEtat)
		{
			BackColor = Color.Transparent;
			ForeColor = Color.Transparent;
		}
		else
		{
			BackColor = Color.Wheat;
			ForeColor = Color.Transparent;
		}

	}// FSetSelectionComposant

	// Cette méthode peut-être définie dans les classes filles
	public virtual void FActiverDragDrop(bool bState)
	{
	}

	public virtual bool bGetIsComposantTiroir()
	{
		return false;
	}

	// set le code de compatibilite du composant dans la classe AScComposantEtConnecteurs
	public virtual void FSetCodeCompatibilite(AScComposantPourListe pComposant)
	{}

	// retourne le code de compatibilite du composant dans la classe AScComposantEtConnecteurs
	public virtual String szFGetCodeCompatibilite()
	{
		return "";
	}

	// retourne le code de compatibilite du parent du composant dans la classe AScConnecteur
	public virtual String szFGetCodeCompatibiliteParent()
	{
		return "";
	}
		
	public virtual String szGetSetCodeIDTParent()
	{
		return "";
	}
		
	protected override void OnResize(EventArgs ea)
	{
		base.OnResize(ea);
	}
		
	public virtual void FResetSelection()
	{}

	public virtual void FsupprimerComposant()
	{}

	// change la position du composant en fonction du string passé (haut, bas)
	public virtual void FChangerPositionComposant(String szSens)
	{}

	public virtual void FMiseAJourTiroir()
	{}
	#endregion

	#region custom methods
	// Méthode gérant les clics souris (simple, double, clic droit pour le DragDrop) sur le composant
	private void FGestionDesClicks(object obj, MouseEventArgs ea)
	{
		// A double click takes priority over the button test. A right double click opens the part
		// dialog and does not start a drag.
		if(ea.Clicks == 2)
		{
			FDoubleClick();
		}
		else
		{
			// clic droit
			if(ea.Button == System.Windows.Forms.MouseButtons.Right)
			{
				if(bVCompoSelectionne == false)
				{
					FImageClick();
				}

				// Only a filled command can be dragged. Spools and blank commands are selected but
				// never moved.
				if((bVIsComposantTiroir == false)&&(bVIsCommandeVierge == false))
				{
					// The rectangle carries the grab offset inside the part (X, Y) and the part's
					// size. The drop handler subtracts the offset so the part lands under the same
					// grab point.
					Rectangle DragBBox = new Rectangle(ea.X, ea.Y, tVBBoxComposant.Width, tVBBoxComposant.Height);
					AllowDrop = true;
					DoDragDrop(DragBBox, DragDropEffects.Move);
				}
			}
			else
			{
				FImageClick();
			}
		}
	}

	// Méthode permettant de gérer les selections et doubleclick pour les composants passifs (emf)
	private void FImageClick()
	{
		// On savait déjà que ce composant était sélectionné on va devoir le décocher
		// (normalement la couleur du composant sera toujours blanche dans cet état)
		bool bState = bVCompoSelectionne;

		// on reste focalisé sur le root pour la gestion du clavier
		if(bVComposantCreePourAffichage == false)
		{
			((CFGDistributeurProxy)pVFenetreRoot).FActiverClavier();
		}

		if(pVFenetreRoot != null)
		{
			// la reinitialisation des composants n'a pas lieu d'etre si on ne veut créer la commande
			// que pour l'AScListeDesComposants (dans ce cas c'est le flag bVComposantCreePourAffichage qui le precise)
			if(bVComposantCreePourAffichage == false)
			{
				// On renvoi sur le root pour dire que le composant a été sélectionné dans le cas où on n'est pas en mode Multiple 
				// Selection. Pas besoin de renvoyer sur le root pour savoir si la touche est enfoncée car il le maintient a jour en permance
				if(Control.ModifierKeys != Keys.Control)
				{
					((CFGDistributeurProxy)pVFenetreRoot).FResetSelectionComposants();
				}
			}
			else
			{
				((AScFenetreComposants)pVFenetreRoot).FResetSelectionComposants();
				((AScFenetreComposants)pVFenetreRoot).FActiverBoutonOK(false);
			}

			// bState was read before the selection reset above, so a click on a part that was
			// already selected unselects it.
			if (bState)
			{
				// Le composant etait selectionné (blanc) il faut donc le rendre noir
				FSetSelectionComposant(false);
				bGetSetIsSelectionnee = false;
			}
			else
			{
				FSetSelectionComposant(true);
				// Goes through the property, not the field, so that drag-drop is switched on and
				// the drag handlers are attached. The unselect branch detaches them the same way.
				bGetSetIsSelectionnee = true;

	
				// sinon il faut passer le composant en couleur
				// car on veut modifier le composant courant
				// Activation des flèches de déplacement pour les Commandes UNIQUEMENT
				if((bVComposantCreePourAffichage == false)&&(bVIsCommandeVierge == false))
				{
					if(bVIsComposantTiroir == false)
					{
						((CFGDistributeurProxy)pVFenetreRoot).FActiverFleches(true);
					}
					else
					{
						((CFGDistributeurProxy)pVFenetreRoot).FActiverBoutonSpoolSettings(true);
					}
					((CFGDistributeurProxy)pVFenetreRoot).FActiverBoutonEffacer(true);
				}
				// MAJ boutons pour fenetreListeComposants (nouveauté)
				if(bVComposantCreePourAffichage == true)
				{
					((AScFenetreComposants)pVFenetreRoot).FActiverBoutonOK(true);
				}
			}
		}
	}

	// Méthode permettant de gérer les selections et doubleclick
	private void FDoubleClick()
	{
		// si le composant est crée juste pour l'affichage dans FConstructionListeComposants
		if(bVComposantCreePourAffichage == true)
		{
			// on fait FDoubleclickEffectue sur la fenetre
			if(pVFenetreRoot != null)
			{
				((AScFenetreComposants)pVFenetreRoot).FDoubleClickEffectue();
			}
		}
		else
		{
			// Attention : lorsque le curseur est en forme de flèche, si l'on double
			// clique en même temps alors le doubleclique ne fonctionne pas !!!
			// c'est pourquoi je met le curseur en forme de sablier
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			if(bVIsComposantTiroir)
			{
				AScFenetreDesTiroirs clCompsTiroirs = null;
				// The proportional hydraulic library has its own spool dialog, chosen by library
				// name and not by this part's codes.
				if(AScAccesBDComposant.pGetSetRootApplication.szGetLibrairie == kszNomHydrProportionnel)
				{
					clCompsTiroirs = new AScFenetreDesTiroirs(true, pVInfoTiroir);
				}
				else
				{
					clCompsTiroirs = new AScFenetreDesTiroirs(false, pVInfoTiroir);
				}
				clCompsTiroirs.ShowDialog();
				System.Windows.Forms.Cursor.Current = Cursors.Default;

				AScComposantTiroir clTempTiroir = (AScComposantTiroir)clCompsTiroirs.pFGetComposantsSelectionne();
				// test de null dû au comportement spécial du "Designed Form"
				if (clTempTiroir != null)
				{
					szVIDA     = clTempTiroir.szGetSetCodeIDA;
					szVIDF     = clTempTiroir.szGetSetCodeIDF;
					szVIDT      = clTempTiroir.szGetSetCodeIDT;
					szVNomSymbole = clTempTiroir.szGetSetNomSymbole;
					// Releasing both images forces FChargerImageEMF to reload the newly chosen
					// symbol.
					FDisposeImage();
					// il faut indiquer a FChargerImageEMF que nous ne sommes plus en état de commande vierge
					bVIsCommandeVierge = false;

                    // mise à jour du tiroir
                    if (szVIDA == kszHydrProportionnel)
                    {
                        // Only proportional hydraulic spools update their spool settings.
                        this.FMiseAJourTiroir();
                        if (bVIsComposantTiroir)
                        {
                            ((CFGDistributeurProxy)pVFenetreRoot).FActiverBoutonSpoolSettings(true);
                        }
                    }

					// contruction du nouveau distributeur
					((CFGDistributeurProxy)pVFenetreRoot).FConstructionDistributeur();
					
					// on le selectionne automatiquement
					FSetSelectionComposant(true);
					bVCompoSelectionne = true;
				}
                clCompsTiroirs.Dispose();
                clCompsTiroirs = null;
            }
			else
			{
				AScFenetreDesCommandes clCompsCommande = null;
				if(AScAccesBDComposant.pGetSetRootApplication.szGetLibrairie == kszNomHydrProportionnel)
				{
					clCompsCommande = new AScFenetreDesCommandes(szVEmplacement);
				}
				else
				{
					String szCodeCompTete   = szFGetCodeCompatibiliteParent();
					String szCodeIDTsymbole = szGetSetCodeIDTParent();
					int nNbrTiroirsMini = 0;
					nNbrTiroirsMini = ((CFGDistributeurProxy)pVFenetreRoot).nFGetNbrTiroirs();

					clCompsCommande = new AScFenetreDesCommandes(szCodeIDTsymbole, szCodeCompTete, nNbrTiroirsMini, szVEmplacement);
				}
				clCompsCommande.ShowDialog();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;



				AScComposantCommande clTempCommande = (AScComposantCommande)clCompsCommande.pFGetComposantsSelectionne();
				// test de null dû au comportement spécial du "Designed Form"
				if (clTempCommande != null)
				{
					szVIDA     = clTempCommande.szGetSetCodeIDA;
					szVIDF     = clTempCommande.szGetSetCodeIDF;
					szVIDT      = clTempCommande.szGetSetCodeIDT;
					szVNomSymbole = clTempCommande.szGetSetNomSymbole;
					FDisposeImage();

					// Cas où l'on a rentré une nouvelle commande on indique qu'il faut ajouter un connecteur
					// Cas où la commande existait déjà on n'a juste a sa mettre a jour
					if (bVIsCommandeVierge)
					{
						// il faut indiquer a FChargerImageEMF que nous ne sommes plus en état de commande vierge
						bVCreationCommande = true;
					}
					else
					{
						bVCreationCommande = false;
					}
					bVIsCommandeVierge = false;

					// contruction du nouveau distributeur
					((CFGDistributeurProxy)pVFenetreRoot).FConstructionDistributeur();
					((CFGDistributeurProxy)pVFenetreRoot).FConstructionDistributeur();
					
					// on le selectionne automatiquement
					FSetSelectionComposant(true);
					bVCompoSelectionne = true;

					((CFGDistributeurProxy)pVFenetreRoot).FActiverFleches(true);
					((CFGDistributeurProxy)pVFenetreRoot).FActiverBoutonEffacer(true);
				}
				// On libère la mémoire réservée par la fenêtre des commandes.
				clCompsCommande.Dispose();
				clCompsCommande = null;
			}

			
			// On met a jour les flèches de déplacement
			if(pVFenetreRoot != null)
			{
				((CFGDistributeurProxy)pVFenetreRoot).FRafraichissementControls();
			}
		}
	}

	// Méthode permettant de gérer les différences de style entre le composant vide ou non
	// On charge au passage l'image (bitmap ou le gif pour la commande vide) du composant à afficher 
	// qui sera redessiner par la suite par la méthode OnPaint
	// on donne aussi les dimensions du renctangle encadrant tout le composant
	public virtual Image FChargerImageEMF(AScConfigurationPort pInfoTiroir)
	{
		AScComposantPourListe clTempComposant = null;

		// si l'image n'a pas encore été chargée
		// on est obligé de relire le composant
		if(tVImageEMF == null)
		{
			// test si c'est un composant tiroir
			bVIsComposantTiroir = bGetIsComposantTiroir();

			// si le composant n'est pas créé pour l'affichage seul
			if(bVComposantCreePourAffichage == false)
			{
				if(bVIsComposantTiroir == false)
				{
					// si le code passé en paramètre est non-vide
					if((szVIDA != "")||(szVIDF != "")||(szVIDT != ""))
					{
						if(szVIDA == kszHydrProportionnel)
						{
							clTempComposant = AScListeDesComposants.pFVerifieSiComposantExiste(knCOMMANDE_PROP,
																							   szVIDA, szVIDF, szVIDT);
						}
						else
						{
							clTempComposant = AScListeDesComposants.pFVerifieSiComposantExiste(knCOMMANDE,
																							   szVIDA, szVIDF, szVIDT);
						}

					}
					// On passe le code de compatibilité précédemment récupéré
					FSetCodeCompatibilite(clTempComposant);
				}
				else
				{
					bVIsComposantTiroir = true;
					// si le code passé en paramètre est non-vide
					if((szVIDA != "")||(szVIDF != "")||(szVIDT != ""))
					{
						if(szVIDA == kszHydrProportionnel)
						{
							clTempComposant = AScListeDesComposants.pFVerifieSiComposantExiste(knTIROIR_PROP,
																							   szVIDA, szVIDF, szVIDT);
						}
						else
						{
							clTempComposant = AScListeDesComposants.pFVerifieSiComposantExiste(knTIROIR,
																							   szVIDA, szVIDF, szVIDT);
						}
					}
				}
			}
			else
			{
				if(bVIsComposantTiroir == true)
				{
					// Display-only parts are not looked up in the list. They build a part from the
					// fixed EMF codes and the symbol IDT already held by this object.
					clTempComposant = new AScComposantPourListe(kszHydrauliqueEMF, kszFactoryEMF, szVIDTSymbole);
				}
				else
				{
					clTempComposant = new AScComposantPourListe(kszPneumatiqueEMF, kszFactoryEMF, szVIDTSymbole);
				}
			}

			// On lit le fichier bitmap correspondant
			String szCurrentDirectory = AScAccesBDComposant.szGetSetCurrentDirectory;

			// In display-only mode clTempComposant is always created above, so this test only lets
			// through cases where the part lookup returned a result.
			if((clTempComposant != null)||(bVComposantCreePourAffichage == true))
			{
				// The symbol folder is picked by the symbol's IDA code. Any other code loads no
				// image and ends on the blank image.
				if(clTempComposant.szGetSetIDASymbole == kszPneumatiqueEMF)
				{
					try
					{
						tVImageEMF = Image.FromStream(System.IO.File.OpenRead(szCurrentDirectory + @"\ATEPNEU\1291-11-"+clTempComposant.szGetSetIDTSymbole+"-1.sym"));
					}
					catch
					{} //surement dû à une erreur à la décompression de l'image

				}
				else if(clTempComposant.szGetSetIDASymbole == kszHydrauliqueEMF)
				{

					try
					{ 
						tVImageEMF = Image.FromStream(System.IO.File.OpenRead(szCurrentDirectory + @"\ATEHYDR\1035-11-"+clTempComposant.szGetSetIDTSymbole+"-1.sym"));
					}
					catch
					{}//surement dû à une erreur à la décompression de l'image

				}
			}
			// Any failure to find the part or to read its symbol file falls back to the blank
			// image and marks the part as a blank command. The empty catch blocks lead here.
			if((clTempComposant == null)||(tVImageEMF == null))
			{
				// gif vide
				bGetSetIsCommandeVierge = true;
				if(bVIsComposantTiroir)
				{
					try
					{
						tVImageEMF = Image.FromStream(System.IO.File.OpenRead(szCurrentDirectory + "\\ValveConfigurator\\tiroirvidenet.gif"));
					}
					catch
					{}
				}
				else
				{
					try
					{
						tVImageEMF = Image.FromStream(System.IO.File.OpenRead(szCurrentDirectory + "\\ValveConfigurator\\commandevidenet.gif"));
					}
					catch
					{}
				}
			}
		
			
			// On insere la méthode permettant de gérer les selections et doubleclick pour les composants passifs (emf)
			MouseDown -= new MouseEventHandler(FGestionDesClicks);
			MouseDown += new MouseEventHandler(FGestionDesClicks);
		}
			
		// dimensionnement du cadre englobant le composant
		if(tVImageEMF != null)
		{
			if(bGetSetIsCommandeVierge == true)
			{
				// Blank parts are drawn at 80% of the scaled size. The cast truncates toward zero,
				// so a scale of 0 gives a 0x0 box.
				tVBBoxImage.Width = (int) (tVImageEMF.Width*rEchelleDessin*0.8);
				tVBBoxImage.Height = (int) (tVImageEMF.Height*rEchelleDessin*0.8);
			}
			else
			{

				tVBBoxImage.Width = (int) (tVImageEMF.Width*rEchelleDessin);
				tVBBoxImage.Height = (int) (tVImageEMF.Height*rEchelleDessin);
			}
			tVImageThumbnail = tVImageEMF.GetThumbnailImage(tVBBoxImage.Width, tVBBoxImage.Height, null, new System.IntPtr());

			// Pour l'hydraulique il faut mirrorer le composant si son emplacement
			// est a droite et que ce n'est pas une commande vierge
			if(szGetSetEmplacement == kszDROITE && bGetSetIsCommandeVierge == false)
			{
				// The flip acts on the thumbnail only. tVImageEMF stays unmirrored, so the next
				// call can rebuild the thumbnail from it.
				tVImageThumbnail.RotateFlip(System.Drawing.RotateFlipType.RotateNoneFlipX);
			}

			// Il faut que le composant dispose d'informations cartesiennes
			// stockees dans l'attribut tVBBoxComposant afin d'eviter des erreurs
			// par des renvois d'infos a CFGDistributeurProxy.cs
			tVBBoxComposant.Height = tVImageThumbnail.Height;
			// tVBBoxComposant is set from the thumbnail after the flip. The drag rectangle and the
			// button size in FDessiner both read it.
			tVBBoxComposant.Width  = tVImageThumbnail.Width; 
			if((bVIsComposantTiroir == true)&&(bVIsCommandeVierge == true)&&(pInfoTiroir != null))
			{
				// Only a blank spool is widened by its port configuration, in quarters: a spool
				// size of 6 gives 1.5, so a 40-pixel thumbnail becomes a 60-pixel wide box. The
				// height still follows the thumbnail.
				double rTailleTiroir = pInfoTiroir.nGetSetTailleTiroir/4.0;
				tVBBoxComposant.Width = (int) (tVImageThumbnail.Width * rTailleTiroir);
			}
		}

		return tVImageEMF;
	}

	// methode de destruction des images chargées pour l'affichage graphique
	// permet de libérer de la mémoire
	public void FDisposeImage()
	{
		if(tVImageEMF != null)
		{
			tVImageEMF.Dispose();
			tVImageEMF = null;
		}
		if(tVImageThumbnail != null)
		{
			tVImageThumbnail.Dispose();
			tVImageThumbnail = null;
		}
	}

	// Méthode Dessiner (renvoi false si erreur bitmap)
	public virtual bool FDessiner(System.Windows.Forms.Panel pFenetreAffichage)
	{
		// on modifie le buffer pour pouvoir dessiner dans la fenetre
		pVFenetreAffichage = pFenetreAffichage;

		
		//composant non selectionné a la création
		bVCompoSelectionne = false;
		
		// si l'image a bien été chargée on peut commencer à dessiner le composant
		if(tVImageThumbnail != null)
		{
			Image = tVImageThumbnail;
			
			// Il faut que le composant dispose d'informations cartesiennes
			// stockees dans l'attribut tVBBoxComposant afin d'éviter des erreurs
			// par des renvois d'infos a CFGDistributeurProxy.cs
			Parent = pVFenetreAffichage;
			// One extra pixel each way around the bounding box.
			Size = new System.Drawing.Size(tVBBoxComposant.Width + 1, tVBBoxComposant.Height + 1);
			FlatStyle = FlatStyle.Flat;
			BackColor = Color.Transparent;
			ForeColor = Color.Transparent;

			// signale que la taille du composant a changé
			OnResize(EventArgs.Empty);
		}
			
		// A blank command keeps the Popup style whether or not its image loaded, so it looks
		// different from drawn parts.
		if(bGetSetIsCommandeVierge == true)
		{
			FlatStyle = FlatStyle.Popup;
		}

		// On gère les évennements clavier
		FDeclarationEvenementClavier();
		return true;
	}
		
	//permet de chopper les events Key UP et Key Down
	protected override Boolean IsInputKey(Keys keyData)
	{
		// Always false: arrow and other navigation keys are not taken as input by this button and
		// are left to normal key handling.
		return ((bVComposantCreePourAffichage == false) && false);
	}	
	#endregion

	#region events

	public event AppuiToucheEventHandler FGestionAppuiToucheEvent;

	//pour les key up et key down
	protected override void OnKeyDown(KeyEventArgs e)
	{
		// The event is raised without a null check, so FDeclarationEvenementClavier, which
		// FDessiner calls, must have run with a root set before any key reaches this control.
		FGestionAppuiToucheEvent(this, e, true);
	}

	protected override void OnKeyUp(KeyEventArgs e)
	{
		// Si on est en mode création d'une fenetre de sélection des composants et que la touche est ENTER
		if((bVComposantCreePourAffichage == true)&&(pVFenetreRoot != null)&&(e.KeyCode == Keys.Enter))
		{
			((AScFenetreComposants)pVFenetreRoot).FDoubleClickEffectue();
		}
		else
		{
			FGestionAppuiToucheEvent(this, e, false);
		}
	}
	// Méthode permettant de gérer les évennements clavier
	public void FDeclarationEvenementClavier()
	{
		Object pFenetrePivot = pGetSetFenetreRoot;

		if(pFenetrePivot != null)
		{
			// Cas ou le composant n'est pas une compo vierge mais le sujet d'une création de liste de composants
			// on gere les evennemnts clavier uniquement dans la fenetre a créer et non dans le distributeur initial
			if(bGetSetCreePourAffichageSeul == false)
			{
				// Removing before adding keeps a single handler when FDessiner is called again for
				// the same part.
				FGestionAppuiToucheEvent -= new AppuiToucheEventHandler(((CFGDistributeurProxy)pFenetrePivot).FGestionAppuiToucheEvent);
				FGestionAppuiToucheEvent += new AppuiToucheEventHandler(((CFGDistributeurProxy)pFenetrePivot).FGestionAppuiToucheEvent);
			}
			else
			{
				FGestionAppuiToucheEvent -= new AppuiToucheEventHandler(((AScFenetreComposants)pFenetrePivot).FGestionAppuiToucheEvent);
				FGestionAppuiToucheEvent += new AppuiToucheEventHandler(((AScFenetreComposants)pFenetrePivot).FGestionAppuiToucheEvent);
			}
		}
	}// FDeclarationEvenementClavier

	private void AScComposant_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
	{
		Point absMouseCoords = new Point(e.X, e.Y);

		if(e.Data.GetDataPresent(typeof(System.Drawing.Rectangle)))
		{
			Rectangle DragBBox = (Rectangle)e.Data.GetData(typeof(Rectangle));

			// les coordonnées de la souris correspondent à la moitié inférieure gauche du DragButton
			// d'où la translation à appliquer
			absMouseCoords.X -= DragBBox.X;
			absMouseCoords.Y -= DragBBox.Y;

			// a ce point, nous sommes prêts à appliquer les changements nécessaires pour changer
			// les coordonnées de la pVButtonDragDrop

			// on donne la nouvelle position au composant
			// cette transformation est faite car les coordonnées dans AScComposant.cs sont différentes
			// coordonnées en repère avec translations dues au dessin
			int nScrollX = 0;
			int nScrollY = 0;

			nScrollX = pGetSetFenetreAffichage.AutoScrollPosition.X;
			nScrollY = pGetSetFenetreAffichage.AutoScrollPosition.Y;
			Point tCoord = new Point(absMouseCoords.X - nScrollX , absMouseCoords.Y - nScrollY);
			AScAccesBDComposant.pGetSetRootApplication.FForcerPositionComposant(tCoord);
		}
		// on enleve le DragButton
		AScAccesBDComposant.pGetSetRootApplication.pVButtonDragDrop.Visible = false;
	}

	private void AScComposant_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
	{
		e.Effect = DragDropEffects.Move;
	}

	private void AScComposant_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
	{
		Point absMouseCoords = new Point(e.X, e.Y);

		// convert screen coordinates into client coordinates
		absMouseCoords = pGetSetFenetreAffichage.PointToClient(absMouseCoords);

		if(e.Data.GetDataPresent(typeof(System.Drawing.Rectangle)))
		{
			Rectangle DragBBox = (Rectangle)e.Data.GetData(typeof(Rectangle));

			// les coordonnées de la souris correspondent au coin supèrieur gauche du DragButton
			// d'où la translation à appliquer
			absMouseCoords.X -= DragBBox.X;
			absMouseCoords.Y -= DragBBox.Y;

			// a ce point, nous sommes prêts à appliquer les changements nécessaires pour changer
			// les coordonnées de la pVButtonDragDrop

			// on donne la nouvelle position visuelle d'affichage au Drag Button
			AScAccesBDComposant.pGetSetRootApplication.pVButtonDragDrop.Size = new System.Drawing.Size(DragBBox.Width, DragBBox.Height);
			// The drag button is moved on every DragOver and hidden on drop, whether or not the
			// data was a rectangle.
			AScAccesBDComposant.pGetSetRootApplication.pVButtonDragDrop.Location = absMouseCoords;

			// on s'assure que bVButtonDragDrop est visible
			AScAccesBDComposant.pGetSetRootApplication.pVButtonDragDrop.Show();
		}
	}
	#endregion
}
}
