/*
 * Combo box that raises ChangeItemListSelected each time its drop-down list asks Windows for its
 * drawing colors, and exposes a public ToolTip instance.
 */
using System;
using System.Windows.Forms;

namespace DrabeTo
{
    public class ComboBoxToolTip : ComboBox
    {
        private const int WM_CTLCOLORLISTBOX = 308;

        public event EventHandler ChangeItemListSelected;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CTLCOLORLISTBOX)
            {
                if (ChangeItemListSelected != null)
                {
                    ChangeItemListSelected(this, System.EventArgs.Empty);
                }
            }

            // The message is passed on after the event, so normal list painting still happens.
            base.WndProc(ref m);
        }

        public ToolTip tooltipControl = new ToolTip();
    }
}
