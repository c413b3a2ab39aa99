using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DatabaseRecover
{
	partial class DatabaseRecover
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		private Button btnCheckDB;
		private GroupBox grxFactorySettings;
		private Button btnApplyFS;
		private TextBox txtFactorySettings;
		private TextBox txtDBPath;
		private Label lblDBPath;
		private Button btnCompactDB;
		private Label lblResult;
		private Button btnRestoreConf;
		private Label lblConfFilePath;
		private TextBox txtConfFilePath;
		private Button btnGivePermissions;

		void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DatabaseRecover));
			this.btnCheckDB = new System.Windows.Forms.Button();
			this.grxFactorySettings = new System.Windows.Forms.GroupBox();
			this.txtFactorySettings = new System.Windows.Forms.TextBox();
			this.btnApplyFS = new System.Windows.Forms.Button();
			this.txtDBPath = new System.Windows.Forms.TextBox();
			this.lblDBPath = new System.Windows.Forms.Label();
			this.btnCompactDB = new System.Windows.Forms.Button();
			this.lblResult = new System.Windows.Forms.Label();
			this.btnRestoreConf = new System.Windows.Forms.Button();
			this.lblConfFilePath = new System.Windows.Forms.Label();
			this.txtConfFilePath = new System.Windows.Forms.TextBox();
			this.btnGivePermissions = new System.Windows.Forms.Button();
			this.grxFactorySettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCheckDB
			// 
			this.btnCheckDB.Location = new System.Drawing.Point( 18, 25 );
			this.btnCheckDB.Name = "btnCheckDB";
			this.btnCheckDB.Size = new System.Drawing.Size( 116, 53 );
			this.btnCheckDB.TabIndex = 0;
			this.btnCheckDB.Text = "Chequear base de datos";
			this.btnCheckDB.UseVisualStyleBackColor = true;
			this.btnCheckDB.Click += new System.EventHandler( this.btnCheckDB_Click );
			// 
			// grxFactorySettings
			// 
			this.grxFactorySettings.Controls.Add( this.txtFactorySettings );
			this.grxFactorySettings.Controls.Add( this.btnApplyFS );
			this.grxFactorySettings.Location = new System.Drawing.Point( 12, 220 );
			this.grxFactorySettings.Name = "grxFactorySettings";
			this.grxFactorySettings.Size = new System.Drawing.Size( 663, 115 );
			this.grxFactorySettings.TabIndex = 1;
			this.grxFactorySettings.TabStop = false;
			this.grxFactorySettings.Text = "Factory settings";
			// 
			// txtFactorySettings
			// 
			this.txtFactorySettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtFactorySettings.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.txtFactorySettings.Location = new System.Drawing.Point( 6, 19 );
			this.txtFactorySettings.Multiline = true;
			this.txtFactorySettings.Name = "txtFactorySettings";
			this.txtFactorySettings.ReadOnly = true;
			this.txtFactorySettings.Size = new System.Drawing.Size( 535, 90 );
			this.txtFactorySettings.TabIndex = 2;
			this.txtFactorySettings.Text = "Si se aplican los factory settings se parará el servicio de descargas, se perderán" +
			" todos los datos que tenga guardados.";
			// 
			// btnApplyFS
			// 
			this.btnApplyFS.Location = new System.Drawing.Point( 547, 19 );
			this.btnApplyFS.Name = "btnApplyFS";
			this.btnApplyFS.Size = new System.Drawing.Size( 100, 90 );
			this.btnApplyFS.TabIndex = 1;
			this.btnApplyFS.Text = "Aplicar factory settings";
			this.btnApplyFS.UseVisualStyleBackColor = true;
			this.btnApplyFS.Click += new System.EventHandler( this.btnApplyFS_Click );
			// 
			// txtDBPath
			// 
			this.txtDBPath.Location = new System.Drawing.Point( 18, 108 );
			this.txtDBPath.Name = "txtDBPath";
			this.txtDBPath.ReadOnly = true;
			this.txtDBPath.Size = new System.Drawing.Size( 641, 20 );
			this.txtDBPath.TabIndex = 2;
			// 
			// lblDBPath
			// 
			this.lblDBPath.AutoSize = true;
			this.lblDBPath.Location = new System.Drawing.Point( 15, 92 );
			this.lblDBPath.Name = "lblDBPath";
			this.lblDBPath.Size = new System.Drawing.Size( 126, 13 );
			this.lblDBPath.TabIndex = 3;
			this.lblDBPath.Text = "Ruta de la base de datos";
			// 
			// btnCompactDB
			// 
			this.btnCompactDB.Location = new System.Drawing.Point( 161, 25 );
			this.btnCompactDB.Name = "btnCompactDB";
			this.btnCompactDB.Size = new System.Drawing.Size( 116, 53 );
			this.btnCompactDB.TabIndex = 0;
			this.btnCompactDB.Text = "Compactar base de datos";
			this.btnCompactDB.UseVisualStyleBackColor = true;
			this.btnCompactDB.Click += new System.EventHandler( this.btnCompactDB_Click );
			// 
			// lblResult
			// 
			this.lblResult.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.lblResult.Location = new System.Drawing.Point( 15, 194 );
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size( 644, 23 );
			this.lblResult.TabIndex = 4;
			// 
			// btnRestoreConf
			// 
			this.btnRestoreConf.Location = new System.Drawing.Point( 303, 25 );
			this.btnRestoreConf.Name = "btnRestoreConf";
			this.btnRestoreConf.Size = new System.Drawing.Size( 116, 53 );
			this.btnRestoreConf.TabIndex = 5;
			this.btnRestoreConf.Text = "Restaurar archivo de configuración";
			this.btnRestoreConf.UseVisualStyleBackColor = true;
			this.btnRestoreConf.Click += new System.EventHandler( this.btnRemoveConf_Click );
			// 
			// lblConfFilePath
			// 
			this.lblConfFilePath.AutoSize = true;
			this.lblConfFilePath.Location = new System.Drawing.Point( 15, 145 );
			this.lblConfFilePath.Name = "lblConfFilePath";
			this.lblConfFilePath.Size = new System.Drawing.Size( 167, 13 );
			this.lblConfFilePath.TabIndex = 7;
			this.lblConfFilePath.Text = "Ruta del archivo de configuración";
			// 
			// txtConfFilePath
			// 
			this.txtConfFilePath.Location = new System.Drawing.Point( 18, 161 );
			this.txtConfFilePath.Name = "txtConfFilePath";
			this.txtConfFilePath.ReadOnly = true;
			this.txtConfFilePath.Size = new System.Drawing.Size( 641, 20 );
			this.txtConfFilePath.TabIndex = 6;
			// 
			// btnGivePermissions
			// 
			this.btnGivePermissions.Location = new System.Drawing.Point( 449, 25 );
			this.btnGivePermissions.Name = "btnGivePermissions";
			this.btnGivePermissions.Size = new System.Drawing.Size( 116, 53 );
			this.btnGivePermissions.TabIndex = 8;
			this.btnGivePermissions.Text = "Permisos de la base de datos";
			this.btnGivePermissions.UseVisualStyleBackColor = true;
			this.btnGivePermissions.Click += new System.EventHandler( this.btnGivePermissions_Click );
			// 
			// DatabaseRecover
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 687, 347 );
			this.Controls.Add( this.btnGivePermissions );
			this.Controls.Add( this.lblConfFilePath );
			this.Controls.Add( this.txtConfFilePath );
			this.Controls.Add( this.btnRestoreConf );
			this.Controls.Add( this.lblResult );
			this.Controls.Add( this.lblDBPath );
			this.Controls.Add( this.txtDBPath );
			this.Controls.Add( this.grxFactorySettings );
			this.Controls.Add( this.btnCompactDB );
			this.Controls.Add( this.btnCheckDB );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "DatabaseRecover";
			this.Text = "Database recovery";
			this.grxFactorySettings.ResumeLayout( false );
			this.grxFactorySettings.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}
	}
}
