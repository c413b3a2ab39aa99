/*
 * Builds a fixed-size 400 × 200 window, centred and without a taskbar button, whose only content
 * is a bold 14-point label with the configured window caption above a loading text.
 */
using System.Drawing;
using System.Windows.Forms;
using Configurations;
using Languages;

namespace DrabeTo
{
    /// <summary>
    /// Start-up screen: shown by frmMain while it loads its views, closed when frmMain is activated.
    /// </summary>
    public class Splash : Form
    {
        public Splash()
        {
            General confg = new General();
            // Load fills WindowCaption from the saved settings before the label text is built.
            confg.Load();
            Label lblText = new Label();
            lblText.Dock = DockStyle.Fill;
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            lblText.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            lblText.Text = confg.WindowCaption + "\n\n" + Language.Messages["LBL_LOADING"];
            this.Controls.Add(lblText);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 200);
        }
    }
}
