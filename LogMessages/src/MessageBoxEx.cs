/*
 * Builds the box in code on each call: an auto-sized form holding one flow panel with an optional
 * system icon, the wrapped text, then one button for each result. A button's DialogResult closes
 * the modal form and becomes the return value; if the timer fires first, Close ends ShowDialog
 * with DialogResult.Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Configuration
{
    /// <summary>
    /// A message box that closes itself when the timeout (milliseconds) runs out; 0 waits for the user.
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, uint timeout)
        {
            // Both are disposed when the call returns, which also stops a timer that has not
            // fired.
            using (Form f = new Form())
            using (Timer t = new Timer())
            {
                f.Text = caption;
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.StartPosition = FormStartPosition.CenterScreen;
                f.MinimizeBox = f.MaximizeBox = f.ShowInTaskbar = false;
                f.AutoSize = true;
                f.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                FlowLayoutPanel p = new FlowLayoutPanel { AutoSize = true, Padding = new Padding(10) };
                // Hand gives the error icon, Exclamation the warning icon and Question the
                // question icon, None gives no icon, and any other value, Asterisk included, gives
                // the information icon.
                Icon ico = icon == MessageBoxIcon.Hand ? SystemIcons.Error : icon == MessageBoxIcon.Exclamation ? SystemIcons.Warning
                    : icon == MessageBoxIcon.Question ? SystemIcons.Question : icon == MessageBoxIcon.None ? null : SystemIcons.Information;
                if (ico != null)
                    p.Controls.Add(new PictureBox { Image = ico.ToBitmap(), Size = ico.Size });
                p.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(480, 0) });
                // A break after the label puts the buttons on a line below the icon and text.
                p.SetFlowBreak(p.Controls[p.Controls.Count - 1], true);
                // MessageBoxButtons.OK and any value not listed get a single OK button.
                DialogResult[] results = buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel }
                    : buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                    : buttons == MessageBoxButtons.YesNoCancel ? new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }
                    : buttons == MessageBoxButtons.RetryCancel ? new[] { DialogResult.Retry, DialogResult.Cancel }
                    : buttons == MessageBoxButtons.AbortRetryIgnore ? new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }
                    : new[] { DialogResult.OK };
                foreach (DialogResult r in results)
                    p.Controls.Add(new Button { Text = r.ToString(), DialogResult = r });
                f.Controls.Add(p);
                if (timeout > 0)
                {
                    // Timer.Interval is an int, so a timeout above int.MaxValue is capped there.
                    t.Interval = (int)System.Math.Min(timeout, int.MaxValue);
                    t.Tick += delegate { t.Stop(); f.Close(); };
                    // The timer starts on Shown, so the wait counts from when the box appears.
                    f.Shown += delegate { t.Start(); };
                }
                return f.ShowDialog();
            }
        }
    }
}
