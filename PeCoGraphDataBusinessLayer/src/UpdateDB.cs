/*
 * Shows a borderless, screen-centred window with a status message and a row of dots that keeps
 * growing and resetting while it stays open. On load a timer starts that adds one dot per tick,
 * and callers can replace the message through TextUpdate.
 */
using System.Drawing;
using System.Windows.Forms;
namespace PeCoGraphDataBusinessLayer
{
    public class UpdateDB : Form
    {
        #region WinForm Automatic Code
        private System.ComponentModel.IContainer components;
        #endregion
        private System.Windows.Forms.Label lblUpdate;
        private System.Windows.Forms.Timer tmrUpdate;
        private System.Windows.Forms.Label lblProgress;

        #region Constructors
        public UpdateDB()
        {
            this.InitializeComponent();
        }
        #endregion
        #region Events
        private void UpdateDB_Load(object sender, System.EventArgs e)
        {
            LoadControl();
        }
        private void LoadControl()
        {
            this.BackColor = System.Drawing.Color.Silver;
            // Clears the designer's preset dots so the animation starts from an empty row.
            this.lblProgress.Text = "";
            // At 50 ms per tick, about twenty dots appear each second.
            tmrUpdate.Interval = 50;
            tmrUpdate.Enabled = true;
        }

        /// <summary>
        /// Write-only, so callers can set the message but not read it back.
        /// </summary>
        public string TextUpdate
        {
            set { this.lblUpdate.Text = value; }
        }
        private void tmrUpdate_Tick(object sender, System.EventArgs e)
        {
            // The row grows to 49 dots, and the next tick empties it, so each cycle lasts about 50
            // ticks, roughly 2.5 seconds.
            if (lblProgress.Text.Length > 48)
            {
                lblProgress.Text = "";
            }
            else
            {
                lblProgress.Text += ".";
            }
        }
        #endregion
        #region WinForm Automatic Code
        /// <summary>
        /// The timer was created with components as its container, so disposing components also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateDB));
            this.lblUpdate = new System.Windows.Forms.Label();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.lblProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblUpdate
            // 
            this.lblUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdate.ForeColor = System.Drawing.Color.Black;
            this.lblUpdate.Location = new System.Drawing.Point(24, 50);
            this.lblUpdate.Name = "lblUpdate";
            this.lblUpdate.Size = new System.Drawing.Size(368, 28);
            this.lblUpdate.TabIndex = 0;
            this.lblUpdate.Text = "Actualizando la base de datos";
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.ForeColor = System.Drawing.Color.Black;
            this.lblProgress.Location = new System.Drawing.Point(105, 90);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(200, 16);
            this.lblProgress.TabIndex = 1;
            this.lblProgress.Text = "................................................";
            // 
            // UpdateDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(419, 134);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UpdateDB";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "UpdateDB";
            this.Load += new System.EventHandler(this.UpdateDB_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
