using System;
using System.Windows.Forms;
namespace JaldeTec.Controls
{
    /// <summary>
    /// A tree view that drops left double-clicks, so a quick double-click on a checkbox cannot flip
    /// its state without the usual check events.
    /// </summary>
    public class CheckedTreeView : TreeView 
    {

        #region Public Constructors

        public CheckedTreeView() :
            base()
        {
        }

        #endregion Public Constructors


        #region Protected Methods

        // Suppress native WM_LBUTTONDBLCLK message.
        protected override void WndProc(ref Message m)
        {
            // double-clicks must not toggle the check state natively
            if (m.Msg == 0x0203)
            { // if WM_LBUTTONDBLCLK 
                // Returning without calling the base handler keeps the message away from the
                // native control.
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);

        }

        #endregion Protected Methods
    }
}
