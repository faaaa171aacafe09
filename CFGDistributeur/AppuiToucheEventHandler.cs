/*
 * Defines a key event signature that passes bEtatAppuye alongside the KeyEventArgs.
 */
namespace CFGDistributeur
{
    using System;
    using System.Windows.Forms;

    public delegate void AppuiToucheEventHandler(Object sender, KeyEventArgs e, bool bEtatAppuye);
}
