/*
 * Declares a dispatch-only COM event interface with six parameterless methods. COM clients reach
 * each method through its fixed DispId value rather than its name, so these numbers must stay
 * unchanged.
 */
namespace CFGDistributeur
{
    using System.Runtime.InteropServices;

    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IControlCtrlCOMEvents
    {
        [DispId(0x60020000)]
        void EVENEMENT_FToucheAPPLY();
        [DispId(0x60020001)]
        void EVENEMENT_FToucheAPPLYProvisoire();
        [DispId(0x60020002)]
        void EVENEMENT_FLancerAide();
        [DispId(0x60020003)]
        void EVENEMENT_FGetChaineXMLFromAS();
        [DispId(0x60020004)]
        void EVENEMENT_FGetCheminCourant();
        [DispId(0x60020005)]
        void EVENEMENT_FActiverClavier();
    }
}
