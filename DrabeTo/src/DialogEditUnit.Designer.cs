using System;
namespace DrabeTo
{
    public partial class DialogEditUnit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUnitUsername = new System.Windows.Forms.Label();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.lblConfirmCom = new System.Windows.Forms.Label();
            this.lblPassCom = new System.Windows.Forms.Label();
            this.txtConfirmCom = new System.Windows.Forms.TextBox();
            this.txtPassCom = new System.Windows.Forms.TextBox();
            this.cbxUnitUsername = new System.Windows.Forms.ComboBox();
            this.txtUnitName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbxIPAddress = new System.Windows.Forms.GroupBox();
            this.txtSecondaryAddr = new System.Windows.Forms.TextBox();
            this.lblSecondaryAddr = new System.Windows.Forms.Label();
            this.txtPrimaryAddr = new System.Windows.Forms.TextBox();
            this.lblPrimaryAddr = new System.Windows.Forms.Label();
            this.gbxUnitType = new System.Windows.Forms.GroupBox();
            this.nudNumPecos = new System.Windows.Forms.NumericUpDown();
            this.lblForceNumPecos = new System.Windows.Forms.Label();
            this.lblUnitTypeDescription = new System.Windows.Forms.Label();
            this.cmbUnitType = new System.Windows.Forms.ComboBox();
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.txtUnitType = new System.Windows.Forms.TextBox();
            this.lblUnitType = new System.Windows.Forms.Label();
            this.gbxIPAddress.SuspendLayout();
            this.gbxUnitType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumPecos)).BeginInit();
            this.SuspendLayout();
            // 
            // lblUnitUsername
            // 
            this.lblUnitUsername.AutoSize = true;
            this.lblUnitUsername.Location = new System.Drawing.Point(12, 41);
            this.lblUnitUsername.Name = "lblUnitUsername";
            this.lblUnitUsername.Size = new System.Drawing.Size(46, 13);
            this.lblUnitUsername.TabIndex = 46;
            this.lblUnitUsername.Text = "Usuario:";
            // 
            // lblUnitName
            // 
            this.lblUnitName.Location = new System.Drawing.Point(12, 15);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(55, 17);
            this.lblUnitName.TabIndex = 45;
            this.lblUnitName.Text = "Nombre:";
            // 
            // lblConfirmCom
            // 
            this.lblConfirmCom.AutoSize = true;
            this.lblConfirmCom.Location = new System.Drawing.Point(405, 41);
            this.lblConfirmCom.Name = "lblConfirmCom";
            this.lblConfirmCom.Size = new System.Drawing.Size(71, 13);
            this.lblConfirmCom.TabIndex = 48;
            this.lblConfirmCom.Text = "Confirmación:";
            // 
            // lblPassCom
            // 
            this.lblPassCom.AutoSize = true;
            this.lblPassCom.Location = new System.Drawing.Point(243, 41);
            this.lblPassCom.Name = "lblPassCom";
            this.lblPassCom.Size = new System.Drawing.Size(64, 13);
            this.lblPassCom.TabIndex = 47;
            this.lblPassCom.Text = "Contraseña:";
            // 
            // txtConfirmCom
            // 
            this.txtConfirmCom.Location = new System.Drawing.Point(495, 38);
            this.txtConfirmCom.MaxLength = 50;
            this.txtConfirmCom.Name = "txtConfirmCom";
            this.txtConfirmCom.PasswordChar = '*';
            this.txtConfirmCom.Size = new System.Drawing.Size(77, 20);
            this.txtConfirmCom.TabIndex = 44;
            this.txtConfirmCom.Text = "1324";
            // 
            // txtPassCom
            // 
            this.txtPassCom.Location = new System.Drawing.Point(323, 38);
            this.txtPassCom.MaxLength = 50;
            this.txtPassCom.Name = "txtPassCom";
            this.txtPassCom.PasswordChar = '*';
            this.txtPassCom.Size = new System.Drawing.Size(77, 20);
            this.txtPassCom.TabIndex = 43;
            this.txtPassCom.Text = "1234";
            // 
            // cbxUnitUsername
            // 
            this.cbxUnitUsername.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUnitUsername.Items.AddRange(new object[] {
            UPECO});
            this.cbxUnitUsername.Location = new System.Drawing.Point(86, 38);
            this.cbxUnitUsername.Name = "cbxUnitUsername";
            this.cbxUnitUsername.Size = new System.Drawing.Size(151, 21);
            this.cbxUnitUsername.TabIndex = 42;
            this.cbxUnitUsername.SelectedIndexChanged += new System.EventHandler(this.cbxUnitUsername_SelectedIndexChanged);
            // 
            // txtUnitName
            // 
            this.txtUnitName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUnitName.Location = new System.Drawing.Point(86, 12);
            this.txtUnitName.Name = "txtUnitName";
            this.txtUnitName.Size = new System.Drawing.Size(486, 20);
            this.txtUnitName.TabIndex = 52;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(178, 314);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(98, 24);
            this.btnOK.TabIndex = 53;
            this.btnOK.Text = "Aceptar";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(280, 314);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 24);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbxIPAddress
            // 
            this.gbxIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.gbxIPAddress.Controls.Add(this.txtSecondaryAddr);
            this.gbxIPAddress.Controls.Add(this.lblSecondaryAddr);
            this.gbxIPAddress.Controls.Add(this.txtPrimaryAddr);
            this.gbxIPAddress.Controls.Add(this.lblPrimaryAddr);
            this.gbxIPAddress.Location = new System.Drawing.Point(12, 117);
            this.gbxIPAddress.Name = "gbxIPAddress";
            this.gbxIPAddress.Size = new System.Drawing.Size(569, 95);
            this.gbxIPAddress.TabIndex = 56;
            this.gbxIPAddress.TabStop = false;
            this.gbxIPAddress.Text = "Direcciones IP";
            // 
            // txtSecondaryAddr
            // 
            this.txtSecondaryAddr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSecondaryAddr.Location = new System.Drawing.Point(153, 56);
            this.txtSecondaryAddr.Name = "txtSecondaryAddr";
            this.txtSecondaryAddr.Size = new System.Drawing.Size(330, 20);
            this.txtSecondaryAddr.TabIndex = 56;
            // 
            // lblSecondaryAddr
            // 
            this.lblSecondaryAddr.Location = new System.Drawing.Point(6, 59);
            this.lblSecondaryAddr.Name = "lblSecondaryAddr";
            this.lblSecondaryAddr.Size = new System.Drawing.Size(141, 19);
            this.lblSecondaryAddr.TabIndex = 55;
            this.lblSecondaryAddr.Text = "Secondary address";
            // 
            // txtPrimaryAddr
            // 
            this.txtPrimaryAddr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPrimaryAddr.Location = new System.Drawing.Point(153, 27);
            this.txtPrimaryAddr.Name = "txtPrimaryAddr";
            this.txtPrimaryAddr.Size = new System.Drawing.Size(330, 20);
            this.txtPrimaryAddr.TabIndex = 54;
            // 
            // lblPrimaryAddr
            // 
            this.lblPrimaryAddr.Location = new System.Drawing.Point(6, 30);
            this.lblPrimaryAddr.Name = "lblPrimaryAddr";
            this.lblPrimaryAddr.Size = new System.Drawing.Size(141, 19);
            this.lblPrimaryAddr.TabIndex = 53;
            this.lblPrimaryAddr.Text = "Primary address";
            // 
            // gbxUnitType
            // 
            this.gbxUnitType.Controls.Add(this.nudNumPecos);
            this.gbxUnitType.Controls.Add(this.lblForceNumPecos);
            this.gbxUnitType.Controls.Add(this.lblUnitTypeDescription);
            this.gbxUnitType.Controls.Add(this.cmbUnitType);
            this.gbxUnitType.Location = new System.Drawing.Point(12, 218);
            this.gbxUnitType.Name = "gbxUnitType";
            this.gbxUnitType.Size = new System.Drawing.Size(569, 90);
            this.gbxUnitType.TabIndex = 57;
            this.gbxUnitType.TabStop = false;
            this.gbxUnitType.Text = "Unit data";
            // 
            // nudNumPecos
            // 
            this.nudNumPecos.Location = new System.Drawing.Point(142, 59);
            this.nudNumPecos.Maximum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.nudNumPecos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumPecos.Name = "nudNumPecos";
            this.nudNumPecos.Size = new System.Drawing.Size(46, 20);
            this.nudNumPecos.TabIndex = 65;
            this.nudNumPecos.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblForceNumPecos
            // 
            this.lblForceNumPecos.AutoSize = true;
            this.lblForceNumPecos.Location = new System.Drawing.Point(5, 61);
            this.lblForceNumPecos.Name = "lblForceNumPecos";
            this.lblForceNumPecos.Size = new System.Drawing.Size(121, 13);
            this.lblForceNumPecos.TabIndex = 64;
            this.lblForceNumPecos.Text = "Forzar número de pecos";
            // 
            // lblUnitTypeDescription
            // 
            this.lblUnitTypeDescription.AutoSize = true;
            this.lblUnitTypeDescription.Location = new System.Drawing.Point(194, 29);
            this.lblUnitTypeDescription.Name = "lblUnitTypeDescription";
            this.lblUnitTypeDescription.Size = new System.Drawing.Size(248, 13);
            this.lblUnitTypeDescription.TabIndex = 1;
            this.lblUnitTypeDescription.Text = "Conectar con el equipo para obtener la información";
            // 
            // cmbUnitType
            // 
            this.cmbUnitType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitType.FormattingEnabled = true;
            this.cmbUnitType.Location = new System.Drawing.Point(8, 26);
            this.cmbUnitType.Name = "cmbUnitType";
            this.cmbUnitType.Size = new System.Drawing.Size(180, 21);
            this.cmbUnitType.TabIndex = 0;
            this.cmbUnitType.SelectedIndexChanged += new System.EventHandler(this.cmbUnitType_SelectedIndexChanged);
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(12, 78);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(55, 17);
            this.lblLocation.TabIndex = 58;
            this.lblLocation.Text = "Location:";
            // 
            // txtLocation
            // 
            this.txtLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLocation.Location = new System.Drawing.Point(86, 75);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(122, 20);
            this.txtLocation.TabIndex = 59;
            // 
            // txtUnitType
            // 
            this.txtUnitType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUnitType.Location = new System.Drawing.Point(317, 75);
            this.txtUnitType.Name = "txtUnitType";
            this.txtUnitType.Size = new System.Drawing.Size(122, 20);
            this.txtUnitType.TabIndex = 61;
            // 
            // lblUnitType
            // 
            this.lblUnitType.Location = new System.Drawing.Point(243, 78);
            this.lblUnitType.Name = "lblUnitType";
            this.lblUnitType.Size = new System.Drawing.Size(55, 17);
            this.lblUnitType.TabIndex = 60;
            this.lblUnitType.Text = "Unit type:";
            // 
            // DialogEditUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 362);
            this.Controls.Add(this.txtUnitType);
            this.Controls.Add(this.lblUnitType);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.gbxUnitType);
            this.Controls.Add(this.gbxIPAddress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtUnitName);
            this.Controls.Add(this.lblUnitUsername);
            this.Controls.Add(this.lblUnitName);
            this.Controls.Add(this.lblConfirmCom);
            this.Controls.Add(this.lblPassCom);
            this.Controls.Add(this.txtConfirmCom);
            this.Controls.Add(this.txtPassCom);
            this.Controls.Add(this.cbxUnitUsername);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogEditUnit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Equipo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogEditUnit_FormClosing);
            this.Load += new System.EventHandler(this.DialogEditUnit_Load);
            this.gbxIPAddress.ResumeLayout(false);
            this.gbxIPAddress.PerformLayout();
            this.gbxUnitType.ResumeLayout(false);
            this.gbxUnitType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumPecos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Controles
        private System.Windows.Forms.Label lblUnitUsername;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.Label lblConfirmCom;
        private System.Windows.Forms.Label lblPassCom;
        private System.Windows.Forms.TextBox txtConfirmCom;
        private System.Windows.Forms.TextBox txtPassCom;
        private System.Windows.Forms.ComboBox cbxUnitUsername;
        private System.Windows.Forms.TextBox txtUnitName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbxIPAddress;
        private System.Windows.Forms.TextBox txtSecondaryAddr;
        private System.Windows.Forms.Label lblSecondaryAddr;
        private System.Windows.Forms.TextBox txtPrimaryAddr;
        private System.Windows.Forms.Label lblPrimaryAddr;
        private System.Windows.Forms.GroupBox gbxUnitType;
        private System.Windows.Forms.Label lblUnitTypeDescription;
        private System.Windows.Forms.ComboBox cmbUnitType;
        private System.Windows.Forms.NumericUpDown nudNumPecos;
        private System.Windows.Forms.Label lblForceNumPecos;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.TextBox txtUnitType;
        private System.Windows.Forms.Label lblUnitType;
        #endregion
    }
}
