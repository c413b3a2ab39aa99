namespace DrabeTo
{
	partial class MainDownload
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnSaveToFile = new System.Windows.Forms.Button();
			this.gbxDownload = new System.Windows.Forms.GroupBox();
			this.btnValidateData = new System.Windows.Forms.Button();
			this.lblDownload = new System.Windows.Forms.Label();
			this.btnDwnStop = new System.Windows.Forms.Button();
			this.cbxSpsAndGrps = new CustomUIControls.ImageComboBox();
			this.pcbResultDM = new System.Windows.Forms.PictureBox();
			this.gbxDownloadType = new System.Windows.Forms.GroupBox();
			this.lblPecoInf = new System.Windows.Forms.Label();
			this.rbtnDMAll = new System.Windows.Forms.RadioButton();
			this.rbtnDMInc = new System.Windows.Forms.RadioButton();
			this.lblResultDM = new System.Windows.Forms.Label();
			this.lblLastDownloadManualDate = new System.Windows.Forms.Label();
			this.lblLastDownloadManualItem = new System.Windows.Forms.Label();
			this.lblShop = new System.Windows.Forms.Label();
			this.pbrDownload = new System.Windows.Forms.ProgressBar();
			this.lblLastDownloadManual = new System.Windows.Forms.Label();
			this.btnDwnRun = new System.Windows.Forms.Button();
			this.btnAddDownload = new System.Windows.Forms.Button();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.lstvViewLog = new CustomUIControls.ObjectListView();
			this.Result = new CustomUIControls.OLVColumn();
			this.Number = new CustomUIControls.OLVColumn();
			this.Date = new CustomUIControls.OLVColumn();
			this.Premises = new CustomUIControls.OLVColumn();
			this.Unit = new CustomUIControls.OLVColumn();
			this.Message = new CustomUIControls.OLVColumn();
			this.chkActiveFilter = new System.Windows.Forms.CheckBox();
			this.gbxAutoDownload = new System.Windows.Forms.GroupBox();
			this.lblServiceStatus = new System.Windows.Forms.Label();
			this.btnDelDownload = new System.Windows.Forms.Button();
			this.btnEditDownload = new System.Windows.Forms.Button();
			this.lstDownloads = new System.Windows.Forms.ListView();
			this.downloadTimer = new System.Windows.Forms.Timer(this.components);
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnViewLogs = new System.Windows.Forms.Button();
			this.gbxDownload.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcbResultDM)).BeginInit();
			this.gbxDownloadType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstvViewLog)).BeginInit();
			this.gbxAutoDownload.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnClear
			// 
			this.btnClear.BackColor = System.Drawing.Color.Transparent;
			this.btnClear.Location = new System.Drawing.Point(677, 546);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(90, 23);
			this.btnClear.TabIndex = 25;
			this.btnClear.Text = "Limpiar";
			this.btnClear.UseVisualStyleBackColor = false;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnSaveToFile
			// 
			this.btnSaveToFile.BackColor = System.Drawing.Color.Transparent;
			this.btnSaveToFile.Location = new System.Drawing.Point(773, 546);
			this.btnSaveToFile.Name = "btnSaveToFile";
			this.btnSaveToFile.Size = new System.Drawing.Size(152, 23);
			this.btnSaveToFile.TabIndex = 24;
			this.btnSaveToFile.Text = "Guardar en fichero";
			this.btnSaveToFile.UseVisualStyleBackColor = false;
			this.btnSaveToFile.Click += new System.EventHandler(this.btnSaveToFile_Click);
			// 
			// gbxDownload
			// 
			this.gbxDownload.Controls.Add(this.btnValidateData);
			this.gbxDownload.Controls.Add(this.lblDownload);
			this.gbxDownload.Controls.Add(this.btnDwnStop);
			this.gbxDownload.Controls.Add(this.cbxSpsAndGrps);
			this.gbxDownload.Controls.Add(this.pcbResultDM);
			this.gbxDownload.Controls.Add(this.gbxDownloadType);
			this.gbxDownload.Controls.Add(this.lblResultDM);
			this.gbxDownload.Controls.Add(this.lblLastDownloadManualDate);
			this.gbxDownload.Controls.Add(this.lblLastDownloadManualItem);
			this.gbxDownload.Controls.Add(this.lblShop);
			this.gbxDownload.Controls.Add(this.pbrDownload);
			this.gbxDownload.Controls.Add(this.lblLastDownloadManual);
			this.gbxDownload.Controls.Add(this.btnDwnRun);
			this.gbxDownload.Location = new System.Drawing.Point(20, 15);
			this.gbxDownload.Name = "gbxDownload";
			this.gbxDownload.Size = new System.Drawing.Size(905, 159);
			this.gbxDownload.TabIndex = 22;
			this.gbxDownload.TabStop = false;
			this.gbxDownload.Text = "Descargas";
			this.gbxDownload.Paint += new System.Windows.Forms.PaintEventHandler(this.gbxDownload_Paint);
			// 
			// btnValidateData
			// 
			this.btnValidateData.Location = new System.Drawing.Point(318, 81);
			this.btnValidateData.Name = "btnValidateData";
			this.btnValidateData.Size = new System.Drawing.Size(130, 23);
			this.btnValidateData.TabIndex = 45;
			this.btnValidateData.Text = "Validar datos";
			this.btnValidateData.Click += new System.EventHandler(this.btnValidateData_Click);
			// 
			// lblDownload
			// 
			this.lblDownload.AutoSize = true;
			this.lblDownload.Location = new System.Drawing.Point(864, 121);
			this.lblDownload.Name = "lblDownload";
			this.lblDownload.Size = new System.Drawing.Size(27, 13);
			this.lblDownload.TabIndex = 44;
			this.lblDownload.Text = "00%";
			this.lblDownload.Visible = false;
			// 
			// btnDwnStop
			// 
			this.btnDwnStop.Location = new System.Drawing.Point(318, 54);
			this.btnDwnStop.Name = "btnDwnStop";
			this.btnDwnStop.Size = new System.Drawing.Size(130, 23);
			this.btnDwnStop.TabIndex = 43;
			this.btnDwnStop.Text = "Cancelar descarga";
			this.btnDwnStop.Visible = false;
			this.btnDwnStop.Click += new System.EventHandler(this.btnDwnStop_Click);
			// 
			// cbxSpsAndGrps
			// 
			this.cbxSpsAndGrps.AutoComplete = true;
			this.cbxSpsAndGrps.AutoCompleteLimitText = true;
			this.cbxSpsAndGrps.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cbxSpsAndGrps.ImageList = null;
			this.cbxSpsAndGrps.Indent = 0;
			this.cbxSpsAndGrps.ItemHeight = 15;
			this.cbxSpsAndGrps.Location = new System.Drawing.Point(104, 26);
			this.cbxSpsAndGrps.Name = "cbxSpsAndGrps";
			this.cbxSpsAndGrps.ShowToolTip = false;
			this.cbxSpsAndGrps.Size = new System.Drawing.Size(167, 21);
			this.cbxSpsAndGrps.TabIndex = 42;
			this.cbxSpsAndGrps.Text = "imageComboBox1";
			// 
			// pcbResultDM
			// 
			this.pcbResultDM.Location = new System.Drawing.Point(501, 93);
			this.pcbResultDM.Name = "pcbResultDM";
			this.pcbResultDM.Size = new System.Drawing.Size(24, 24);
			this.pcbResultDM.TabIndex = 34;
			this.pcbResultDM.TabStop = false;
			this.pcbResultDM.Visible = false;
			// 
			// gbxDownloadType
			// 
			this.gbxDownloadType.Controls.Add(this.lblPecoInf);
			this.gbxDownloadType.Controls.Add(this.rbtnDMAll);
			this.gbxDownloadType.Controls.Add(this.rbtnDMInc);
			this.gbxDownloadType.Location = new System.Drawing.Point(9, 54);
			this.gbxDownloadType.Name = "gbxDownloadType";
			this.gbxDownloadType.Size = new System.Drawing.Size(247, 99);
			this.gbxDownloadType.TabIndex = 33;
			this.gbxDownloadType.TabStop = false;
			this.gbxDownloadType.Text = "Tipo de descarga";
			// 
			// lblPecoInf
			// 
			this.lblPecoInf.AutoSize = true;
			this.lblPecoInf.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
			this.lblPecoInf.Location = new System.Drawing.Point(33, 79);
			this.lblPecoInf.Name = "lblPecoInf";
			this.lblPecoInf.Size = new System.Drawing.Size(123, 13);
			this.lblPecoInf.TabIndex = 6;
			this.lblPecoInf.Text = "(Seis meses si es Peco1)";
			// 
			// rbtnDMAll
			// 
			this.rbtnDMAll.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rbtnDMAll.Location = new System.Drawing.Point(6, 62);
			this.rbtnDMAll.Name = "rbtnDMAll";
			this.rbtnDMAll.Size = new System.Drawing.Size(235, 21);
			this.rbtnDMAll.TabIndex = 4;
			this.rbtnDMAll.Text = "Todo de los últimos dos años";
			this.rbtnDMAll.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// rbtnDMInc
			// 
			this.rbtnDMInc.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rbtnDMInc.Checked = true;
			this.rbtnDMInc.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.rbtnDMInc.Location = new System.Drawing.Point(6, 26);
			this.rbtnDMInc.Name = "rbtnDMInc";
			this.rbtnDMInc.Size = new System.Drawing.Size(235, 30);
			this.rbtnDMInc.TabIndex = 5;
			this.rbtnDMInc.TabStop = true;
			this.rbtnDMInc.Text = "Incremental desde la última descarga";
			this.rbtnDMInc.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// lblResultDM
			// 
			this.lblResultDM.AutoSize = true;
			this.lblResultDM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblResultDM.Location = new System.Drawing.Point(527, 99);
			this.lblResultDM.Name = "lblResultDM";
			this.lblResultDM.Size = new System.Drawing.Size(216, 13);
			this.lblResultDM.TabIndex = 32;
			this.lblResultDM.Text = "Descargando Local: 0000005 EJEMPLO";
			this.lblResultDM.Visible = false;
			// 
			// lblLastDownloadManualDate
			// 
			this.lblLastDownloadManualDate.AutoSize = true;
			this.lblLastDownloadManualDate.Location = new System.Drawing.Point(517, 65);
			this.lblLastDownloadManualDate.Name = "lblLastDownloadManualDate";
			this.lblLastDownloadManualDate.Size = new System.Drawing.Size(159, 13);
			this.lblLastDownloadManualDate.TabIndex = 31;
			this.lblLastDownloadManualDate.Text = "Fecha:  27/10/2006 a las 14:05";
			// 
			// lblLastDownloadManualItem
			// 
			this.lblLastDownloadManualItem.AutoSize = true;
			this.lblLastDownloadManualItem.Location = new System.Drawing.Point(519, 46);
			this.lblLastDownloadManualItem.Name = "lblLastDownloadManualItem";
			this.lblLastDownloadManualItem.Size = new System.Drawing.Size(125, 13);
			this.lblLastDownloadManualItem.TabIndex = 30;
			this.lblLastDownloadManualItem.Text = "Grupo: Carrito Supervisor";
			// 
			// lblShop
			// 
			this.lblShop.AutoSize = true;
			this.lblShop.Location = new System.Drawing.Point(6, 26);
			this.lblShop.Name = "lblShop";
			this.lblShop.Size = new System.Drawing.Size(77, 13);
			this.lblShop.TabIndex = 25;
			this.lblShop.Text = "Tienda/Grupo:";
			// 
			// pbrDownload
			// 
			this.pbrDownload.Location = new System.Drawing.Point(522, 121);
			this.pbrDownload.Name = "pbrDownload";
			this.pbrDownload.Size = new System.Drawing.Size(336, 16);
			this.pbrDownload.Step = 1;
			this.pbrDownload.TabIndex = 23;
			this.pbrDownload.Visible = false;
			// 
			// lblLastDownloadManual
			// 
			this.lblLastDownloadManual.AutoSize = true;
			this.lblLastDownloadManual.Location = new System.Drawing.Point(501, 25);
			this.lblLastDownloadManual.Name = "lblLastDownloadManual";
			this.lblLastDownloadManual.Size = new System.Drawing.Size(120, 13);
			this.lblLastDownloadManual.TabIndex = 19;
			this.lblLastDownloadManual.Text = "Última descarga manual";
			// 
			// btnDwnRun
			// 
			this.btnDwnRun.Location = new System.Drawing.Point(318, 26);
			this.btnDwnRun.Name = "btnDwnRun";
			this.btnDwnRun.Size = new System.Drawing.Size(130, 23);
			this.btnDwnRun.TabIndex = 3;
			this.btnDwnRun.Text = "Descargar ahora";
			this.btnDwnRun.Click += new System.EventHandler(this.btnDwnRun_Click);
			// 
			// btnAddDownload
			// 
			this.btnAddDownload.Location = new System.Drawing.Point(12, 23);
			this.btnAddDownload.Name = "btnAddDownload";
			this.btnAddDownload.Size = new System.Drawing.Size(148, 23);
			this.btnAddDownload.TabIndex = 3;
			this.btnAddDownload.Text = "Añadir descarga";
			this.btnAddDownload.Click += new System.EventHandler(this.btnDwnSch_Click);
			// 
			// lstvViewLog
			// 
			this.lstvViewLog.AllColumns.Add(this.Result);
			this.lstvViewLog.AllColumns.Add(this.Number);
			this.lstvViewLog.AllColumns.Add(this.Date);
			this.lstvViewLog.AllColumns.Add(this.Premises);
			this.lstvViewLog.AllColumns.Add(this.Unit);
			this.lstvViewLog.AllColumns.Add(this.Message);
			this.lstvViewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Result,
            this.Number,
            this.Date,
            this.Premises,
            this.Unit,
            this.Message});
			this.lstvViewLog.FullRowSelect = true;
			this.lstvViewLog.GroupWithItemCountFormat = "{0} ({1} Download)";
			this.lstvViewLog.GroupWithItemCountSingularFormat = "{0} ({1} Download)";
			this.lstvViewLog.IgnoreCase = true;
			this.lstvViewLog.ItemRenderer = null;
			this.lstvViewLog.Location = new System.Drawing.Point(20, 336);
			this.lstvViewLog.Name = "lstvViewLog";
			this.lstvViewLog.ShowItemToolTips = true;
			this.lstvViewLog.Size = new System.Drawing.Size(905, 204);
			this.lstvViewLog.SortGroupItemsByPrimaryColumn = false;
			this.lstvViewLog.TabIndex = 26;
			this.lstvViewLog.UseAlternatingBackColors = true;
			this.lstvViewLog.UseCompatibleStateImageBehavior = false;
			this.lstvViewLog.View = System.Windows.Forms.View.Details;
			// 
			// Result
			// 
			this.Result.AspectName = "Result";
			this.Result.Text = "";
			this.Result.Width = 19;
			// 
			// Number
			// 
			this.Number.AspectName = "Number";
			this.Number.Text = "Descarga";
			this.Number.Width = 91;
			// 
			// Date
			// 
			this.Date.AspectName = "Date";
			this.Date.AspectToStringFormat = "";
			this.Date.Text = "Fecha";
			this.Date.Width = 110;
			// 
			// Premises
			// 
			this.Premises.AspectName = "Premises";
			this.Premises.Text = "Local";
			this.Premises.Width = 118;
			// 
			// Unit
			// 
			this.Unit.AspectName = "Unit";
			this.Unit.Text = "Equipo";
			this.Unit.Width = 93;
			// 
			// Message
			// 
			this.Message.AspectName = "Message";
			this.Message.Text = "Mensaje";
			this.Message.Width = 475;
			// 
			// chkActiveFilter
			// 
			this.chkActiveFilter.AutoSize = true;
			this.chkActiveFilter.Location = new System.Drawing.Point(23, 552);
			this.chkActiveFilter.Name = "chkActiveFilter";
			this.chkActiveFilter.Size = new System.Drawing.Size(86, 17);
			this.chkActiveFilter.TabIndex = 27;
			this.chkActiveFilter.Text = "Activa Filtros";
			this.chkActiveFilter.UseVisualStyleBackColor = true;
			this.chkActiveFilter.CheckedChanged += new System.EventHandler(this.chkActiveFilter_CheckedChanged);
			// 
			// gbxAutoDownload
			// 
			this.gbxAutoDownload.Controls.Add(this.lblServiceStatus);
			this.gbxAutoDownload.Controls.Add(this.btnDelDownload);
			this.gbxAutoDownload.Controls.Add(this.btnEditDownload);
			this.gbxAutoDownload.Controls.Add(this.lstDownloads);
			this.gbxAutoDownload.Controls.Add(this.btnAddDownload);
			this.gbxAutoDownload.Location = new System.Drawing.Point(20, 176);
			this.gbxAutoDownload.Name = "gbxAutoDownload";
			this.gbxAutoDownload.Size = new System.Drawing.Size(905, 153);
			this.gbxAutoDownload.TabIndex = 28;
			this.gbxAutoDownload.TabStop = false;
			this.gbxAutoDownload.Text = "groupBox2";
			this.gbxAutoDownload.Paint += new System.Windows.Forms.PaintEventHandler(this.gbxAutoDownload_Paint);
			// 
			// lblServiceStatus
			// 
			this.lblServiceStatus.AutoSize = true;
			this.lblServiceStatus.Location = new System.Drawing.Point(173, 136);
			this.lblServiceStatus.Name = "lblServiceStatus";
			this.lblServiceStatus.Size = new System.Drawing.Size(117, 13);
			this.lblServiceStatus.TabIndex = 8;
			this.lblServiceStatus.Text = "Estado del servicio: OK";
			// 
			// btnDelDownload
			// 
			this.btnDelDownload.Enabled = false;
			this.btnDelDownload.Location = new System.Drawing.Point(12, 81);
			this.btnDelDownload.Name = "btnDelDownload";
			this.btnDelDownload.Size = new System.Drawing.Size(148, 23);
			this.btnDelDownload.TabIndex = 7;
			this.btnDelDownload.Text = "Borrar descarga";
			this.btnDelDownload.Click += new System.EventHandler(this.btnDelDownload_Click);
			// 
			// btnEditDownload
			// 
			this.btnEditDownload.Enabled = false;
			this.btnEditDownload.Location = new System.Drawing.Point(12, 52);
			this.btnEditDownload.Name = "btnEditDownload";
			this.btnEditDownload.Size = new System.Drawing.Size(148, 23);
			this.btnEditDownload.TabIndex = 5;
			this.btnEditDownload.Text = "Editar descarga";
			this.btnEditDownload.Click += new System.EventHandler(this.btnEditDownload_Click);
			// 
			// lstDownloads
			// 
			this.lstDownloads.FullRowSelect = true;
			this.lstDownloads.HideSelection = false;
			this.lstDownloads.Location = new System.Drawing.Point(176, 15);
			this.lstDownloads.MultiSelect = false;
			this.lstDownloads.Name = "lstDownloads";
			this.lstDownloads.Size = new System.Drawing.Size(723, 118);
			this.lstDownloads.TabIndex = 4;
			this.lstDownloads.UseCompatibleStateImageBehavior = false;
			this.lstDownloads.View = System.Windows.Forms.View.Details;
			this.lstDownloads.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstDownloads_MouseDoubleClick);
			this.lstDownloads.SelectedIndexChanged += new System.EventHandler(this.lstDownloads_SelectedIndexChanged);
			// 
			// downloadTimer
			// 
			this.downloadTimer.Enabled = true;
			this.downloadTimer.Interval = 45000;
			this.downloadTimer.Tick += new System.EventHandler(this.downloadTimer_Tick);
			// 
			// btnRefresh
			// 
			this.btnRefresh.BackColor = System.Drawing.Color.Transparent;
			this.btnRefresh.Location = new System.Drawing.Point(581, 546);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(90, 23);
			this.btnRefresh.TabIndex = 25;
			this.btnRefresh.Text = "Refrescar";
			this.btnRefresh.UseVisualStyleBackColor = false;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnViewLogs
			// 
			this.btnViewLogs.BackColor = System.Drawing.Color.Transparent;
			this.btnViewLogs.Location = new System.Drawing.Point(434, 546);
			this.btnViewLogs.Name = "btnViewLogs";
			this.btnViewLogs.Size = new System.Drawing.Size(141, 23);
			this.btnViewLogs.TabIndex = 25;
			this.btnViewLogs.Text = "Historial de logs";
			this.btnViewLogs.UseVisualStyleBackColor = false;
			this.btnViewLogs.Click += new System.EventHandler(this.btnViewLogs_Click);
			// 
			// MainDownload
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.gbxAutoDownload);
			this.Controls.Add(this.chkActiveFilter);
			this.Controls.Add(this.btnViewLogs);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnSaveToFile);
			this.Controls.Add(this.gbxDownload);
			this.Controls.Add(this.lstvViewLog);
			this.Name = "MainDownload";
			this.Size = new System.Drawing.Size(944, 592);
			this.gbxDownload.ResumeLayout(false);
			this.gbxDownload.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pcbResultDM)).EndInit();
			this.gbxDownloadType.ResumeLayout(false);
			this.gbxDownloadType.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstvViewLog)).EndInit();
			this.gbxAutoDownload.ResumeLayout(false);
			this.gbxAutoDownload.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnSaveToFile;
		private System.Windows.Forms.GroupBox gbxDownload;
		private System.Windows.Forms.Label lblResultDM;
		private System.Windows.Forms.Label lblLastDownloadManualDate;
		private System.Windows.Forms.Label lblLastDownloadManualItem;
		private System.Windows.Forms.Label lblShop;
		private System.Windows.Forms.ProgressBar pbrDownload;
		public System.Windows.Forms.Button btnAddDownload;
		private System.Windows.Forms.Label lblLastDownloadManual;
		public System.Windows.Forms.Button btnDwnRun;
		private System.Windows.Forms.GroupBox gbxDownloadType;
		public System.Windows.Forms.RadioButton rbtnDMAll;
		public System.Windows.Forms.RadioButton rbtnDMInc;
		private System.Windows.Forms.PictureBox pcbResultDM;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private CustomUIControls.ObjectListView lstvViewLog;
		private CustomUIControls.OLVColumn Number;
		private CustomUIControls.OLVColumn Result;
		private CustomUIControls.OLVColumn Date;
		private CustomUIControls.OLVColumn Premises;
		private CustomUIControls.OLVColumn Unit;
		private CustomUIControls.OLVColumn Message;
		private System.Windows.Forms.CheckBox chkActiveFilter;
		public CustomUIControls.ImageComboBox cbxSpsAndGrps;
		private System.Windows.Forms.GroupBox gbxAutoDownload;
		public System.Windows.Forms.Button btnDwnStop;
		private System.Windows.Forms.Label lblPecoInf;
		private System.Windows.Forms.ListView lstDownloads;
		public System.Windows.Forms.Button btnEditDownload;
		public System.Windows.Forms.Button btnDelDownload;
		private System.Windows.Forms.Timer downloadTimer;
		private System.Windows.Forms.Label lblServiceStatus;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Label lblDownload;
		public System.Windows.Forms.Button btnValidateData;
		private System.Windows.Forms.Button btnViewLogs;
	}
}
