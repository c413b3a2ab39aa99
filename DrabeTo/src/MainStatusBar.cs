using System;
using System.Drawing;
using System.Windows.Forms;
using Configurations;
using Languages;

namespace DrabeTo
{
    /// <summary>
    /// The main window's status bar: the download running now with its progress, or the last download with its
    /// result. A click asks frmMain for the download view through Maindisplay (read on frmMain's timer tick).
    /// </summary>
    public class MainStatusBar : UserControl
    {
        private PictureBox pcbResult = new PictureBox();
        private Label lblDownload = new Label();
        private ProgressBar pbrDownload = new ProgressBar();
        private sDownload mLastDownload;
        private MainDisplay mMaindisplay = MainDisplay.Help;

        public MainStatusBar()
        {
            pcbResult.SetBounds(4, 4, 16, 16);
            pcbResult.SizeMode = PictureBoxSizeMode.StretchImage;
            lblDownload.SetBounds(24, 4, 600, 16);
            lblDownload.Cursor = Cursors.Hand;
            pbrDownload.SetBounds(630, 4, 200, 16);
            pbrDownload.Visible = false;
            this.Height = 24;
            this.Controls.AddRange(new Control[] { pcbResult, lblDownload, pbrDownload });
            this.Click += new EventHandler(StatusBar_Click);
            lblDownload.Click += new EventHandler(StatusBar_Click);
            pcbResult.Click += new EventHandler(StatusBar_Click);
        }

        public int DownloadProgress
        {
            set { pbrDownload.Value = Math.Max(0, Math.Min(100, value)); }
        }

        public sDownload LastDownload
        {
            set { mLastDownload = value; }
        }

        /// <summary>
        /// Download asks frmMain for the download view; frmMain sets Help back once it has shown it.
        /// </summary>
        public MainDisplay Maindisplay
        {
            get { return mMaindisplay; }
            set { mMaindisplay = value; }
        }

        /// <summary>
        /// Shows the download running now, or the last one with its date, shop or group, and result.
        /// </summary>
        public void RefreshStatus()
        {
            string text;
            Image image = null;
            if (mLastDownload.isDownloading)
            {
                text = Language.Messages[mLastDownload.ItemType == eDownloadItemType.Group ? "LBL_DOWNLOADINGGROUP" : "LBL_DOWNLOADINGSHOP"] + mLastDownload.ItemName;
                image = ResourceImages.Download;
            }
            else if (string.IsNullOrEmpty(mLastDownload.DownloadDate))
            {
                text = Language.Messages["LBL_LASTDOWNLOAD"] + ": " + Language.Messages["LBL_NEVER"];
            }
            else
            {
                string[] results = { "LBL_DOWNLOADERROR", "LBL_DOWNLOADOK", "LBL_DOWNLOADWARNING" };
                Image[] images = { ResourceImages.Error, ResourceImages.Information, ResourceImages.Warning };
                text = Language.Messages["LBL_LASTDOWNLOAD"] + ": " + mLastDownload.DownloadDate + "  " + mLastDownload.ItemName + "  " +
                    Language.Messages[results[(int)mLastDownload.ResultDownload]];
                image = images[(int)mLastDownload.ResultDownload];
            }
            if (lblDownload.Text != text)
            {
                lblDownload.Text = text;
                pcbResult.Image = image;
            }
            pbrDownload.Visible = mLastDownload.isDownloading;
        }

        private void StatusBar_Click(object sender, EventArgs e)
        {
            mMaindisplay = MainDisplay.Download;
        }
    }
}
