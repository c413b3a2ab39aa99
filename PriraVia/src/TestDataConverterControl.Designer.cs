namespace PriraVia
{
    partial class TestDataConverterControl
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestDataConverterControl));
            this.btnStartConversion = new System.Windows.Forms.Button();
            this.lblMisarelGraphDB = new System.Windows.Forms.Label();
            this.txtPecographDB = new System.Windows.Forms.TextBox();
            this.btnGoBack = new System.Windows.Forms.Button();
            this.txtCountfilesPath = new System.Windows.Forms.TextBox();
            this.lblCountfilesPath = new System.Windows.Forms.Label();
            this.lblSelShop = new System.Windows.Forms.Label();
            this.lblDestinationPath = new System.Windows.Forms.Label();
            this.txtDestPath = new System.Windows.Forms.TextBox();
            this.btnChangeDestPath = new System.Windows.Forms.Button();
            this.txtTraces = new System.Windows.Forms.TextBox();
            this.btnShowResults = new System.Windows.Forms.Button();
            this.lstShops = new System.Windows.Forms.ListView();
            this.colShops = new System.Windows.Forms.ColumnHeader();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.btnSelectNone = new System.Windows.Forms.Button();
            this.btnCleanDestPath = new System.Windows.Forms.Button();
            this.grxFilterByDate = new CustomUIControls.CheckGroupBox();
            this.txtEndDate = new System.Windows.Forms.TextBox();
            this.txtInitDate = new System.Windows.Forms.TextBox();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.lblInitDate = new System.Windows.Forms.Label();
            this.grxFilterByDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnStartConversion
            // 
            this.btnStartConversion.Location = new System.Drawing.Point(886, 195);
            this.btnStartConversion.Name = "btnStartConversion";
            this.btnStartConversion.Size = new System.Drawing.Size(91, 43);
            this.btnStartConversion.TabIndex = 0;
            this.btnStartConversion.Text = "Start conversion";
            this.btnStartConversion.UseVisualStyleBackColor = true;
            this.btnStartConversion.Click += new System.EventHandler(this.btnStartConversion_Click);
            // 
            // lblMisarelGraphDB
            // 
            this.lblMisarelGraphDB.AutoSize = true;
            this.lblMisarelGraphDB.Location = new System.Drawing.Point(56, 30);
            this.lblMisarelGraphDB.Name = "lblMisarelGraphDB";
            this.lblMisarelGraphDB.Size = new System.Drawing.Size(75, 13);
            this.lblMisarelGraphDB.TabIndex = 1;
            this.lblMisarelGraphDB.Text = "Base de datos";
            // 
            // txtPecographDB
            // 
            this.txtPecographDB.Location = new System.Drawing.Point(285, 27);
            this.txtPecographDB.Name = "txtPecographDB";
            this.txtPecographDB.ReadOnly = true;
            this.txtPecographDB.Size = new System.Drawing.Size(311, 20);
            this.txtPecographDB.TabIndex = 2;
            // 
            // btnGoBack
            // 
            this.btnGoBack.Location = new System.Drawing.Point(886, 363);
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.Size = new System.Drawing.Size(91, 43);
            this.btnGoBack.TabIndex = 3;
            this.btnGoBack.Text = "Go back";
            this.btnGoBack.UseVisualStyleBackColor = true;
            this.btnGoBack.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // txtCountfilesPath
            // 
            this.txtCountfilesPath.Location = new System.Drawing.Point(285, 53);
            this.txtCountfilesPath.Name = "txtCountfilesPath";
            this.txtCountfilesPath.ReadOnly = true;
            this.txtCountfilesPath.Size = new System.Drawing.Size(311, 20);
            this.txtCountfilesPath.TabIndex = 5;
            // 
            // lblCountfilesPath
            // 
            this.lblCountfilesPath.AutoSize = true;
            this.lblCountfilesPath.Location = new System.Drawing.Point(56, 56);
            this.lblCountfilesPath.Name = "lblCountfilesPath";
            this.lblCountfilesPath.Size = new System.Drawing.Size(80, 13);
            this.lblCountfilesPath.TabIndex = 4;
            this.lblCountfilesPath.Text = "Count files path";
            // 
            // lblSelShop
            // 
            this.lblSelShop.AutoSize = true;
            this.lblSelShop.Location = new System.Drawing.Point(56, 112);
            this.lblSelShop.Name = "lblSelShop";
            this.lblSelShop.Size = new System.Drawing.Size(80, 13);
            this.lblSelShop.TabIndex = 6;
            this.lblSelShop.Text = "Selected shops";
            // 
            // lblDestinationPath
            // 
            this.lblDestinationPath.AutoSize = true;
            this.lblDestinationPath.Location = new System.Drawing.Point(56, 82);
            this.lblDestinationPath.Name = "lblDestinationPath";
            this.lblDestinationPath.Size = new System.Drawing.Size(201, 13);
            this.lblDestinationPath.TabIndex = 8;
            this.lblDestinationPath.Text = "Path de salida para los datos convertidos";
            // 
            // txtDestPath
            // 
            this.txtDestPath.Location = new System.Drawing.Point(285, 79);
            this.txtDestPath.Name = "txtDestPath";
            this.txtDestPath.ReadOnly = true;
            this.txtDestPath.Size = new System.Drawing.Size(280, 20);
            this.txtDestPath.TabIndex = 9;
            // 
            // btnChangeDestPath
            // 
            this.btnChangeDestPath.Location = new System.Drawing.Point(571, 76);
            this.btnChangeDestPath.Name = "btnChangeDestPath";
            this.btnChangeDestPath.Size = new System.Drawing.Size(25, 25);
            this.btnChangeDestPath.TabIndex = 10;
            this.btnChangeDestPath.Text = "...";
            this.btnChangeDestPath.UseVisualStyleBackColor = true;
            this.btnChangeDestPath.Click += new System.EventHandler(this.btnChangeDestPath_Click);
            // 
            // txtTraces
            // 
            this.txtTraces.Location = new System.Drawing.Point(59, 244);
            this.txtTraces.Multiline = true;
            this.txtTraces.Name = "txtTraces";
            this.txtTraces.ReadOnly = true;
            this.txtTraces.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTraces.Size = new System.Drawing.Size(918, 108);
            this.txtTraces.TabIndex = 11;
            // 
            // btnShowResults
            // 
            this.btnShowResults.Location = new System.Drawing.Point(59, 363);
            this.btnShowResults.Name = "btnShowResults";
            this.btnShowResults.Size = new System.Drawing.Size(91, 43);
            this.btnShowResults.TabIndex = 12;
            this.btnShowResults.Text = "Show results";
            this.btnShowResults.UseVisualStyleBackColor = true;
            this.btnShowResults.Visible = false;
            this.btnShowResults.Click += new System.EventHandler(this.btnShowResults_Click);
            // 
            // lstShops
            // 
            this.lstShops.CheckBoxes = true;
            this.lstShops.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colShops});
            this.lstShops.FullRowSelect = true;
            this.lstShops.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstShops.Location = new System.Drawing.Point(227, 112);
            this.lstShops.Name = "lstShops";
            this.lstShops.Size = new System.Drawing.Size(534, 126);
            this.lstShops.TabIndex = 69;
            this.lstShops.UseCompatibleStateImageBehavior = false;
            this.lstShops.View = System.Windows.Forms.View.Details;
            // 
            // colShops
            // 
            this.colShops.Text = "Shops";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectAll.Image")));
            this.btnSelectAll.Location = new System.Drawing.Point(767, 112);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(36, 36);
            this.btnSelectAll.TabIndex = 70;
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // btnSelectNone
            // 
            this.btnSelectNone.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectNone.Image")));
            this.btnSelectNone.Location = new System.Drawing.Point(767, 152);
            this.btnSelectNone.Name = "btnSelectNone";
            this.btnSelectNone.Size = new System.Drawing.Size(36, 36);
            this.btnSelectNone.TabIndex = 71;
            this.btnSelectNone.UseVisualStyleBackColor = true;
            this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
            // 
            // btnCleanDestPath
            // 
            this.btnCleanDestPath.Location = new System.Drawing.Point(602, 76);
            this.btnCleanDestPath.Name = "btnCleanDestPath";
            this.btnCleanDestPath.Size = new System.Drawing.Size(56, 25);
            this.btnCleanDestPath.TabIndex = 72;
            this.btnCleanDestPath.Text = "Clean";
            this.btnCleanDestPath.UseVisualStyleBackColor = true;
            this.btnCleanDestPath.Click += new System.EventHandler(this.btnCleanDestPath_Click);
            // 
            // grxFilterByDate
            // 
            this.grxFilterByDate.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grxFilterByDate.Checked = false;
            this.grxFilterByDate.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.grxFilterByDate.Controls.Add(this.txtEndDate);
            this.grxFilterByDate.Controls.Add(this.txtInitDate);
            this.grxFilterByDate.Controls.Add(this.lblEndDate);
            this.grxFilterByDate.Controls.Add(this.lblInitDate);
            this.grxFilterByDate.Location = new System.Drawing.Point(689, 27);
            this.grxFilterByDate.Name = "grxFilterByDate";
            this.grxFilterByDate.Size = new System.Drawing.Size(288, 75);
            this.grxFilterByDate.TabIndex = 68;
            this.grxFilterByDate.TabStop = false;
            this.grxFilterByDate.Text = "Filtro por fecha";
            // 
            // txtEndDate
            // 
            this.txtEndDate.Location = new System.Drawing.Point(175, 46);
            this.txtEndDate.Name = "txtEndDate";
            this.txtEndDate.Size = new System.Drawing.Size(99, 20);
            this.txtEndDate.TabIndex = 6;
            // 
            // txtInitDate
            // 
            this.txtInitDate.Location = new System.Drawing.Point(175, 22);
            this.txtInitDate.Name = "txtInitDate";
            this.txtInitDate.Size = new System.Drawing.Size(99, 20);
            this.txtInitDate.TabIndex = 4;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(10, 49);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(124, 13);
            this.lblEndDate.TabIndex = 3;
            this.lblEndDate.Text = "Fecha final (dd-MM-yyyy)";
            // 
            // lblInitDate
            // 
            this.lblInitDate.AutoSize = true;
            this.lblInitDate.Location = new System.Drawing.Point(10, 25);
            this.lblInitDate.Name = "lblInitDate";
            this.lblInitDate.Size = new System.Drawing.Size(129, 13);
            this.lblInitDate.TabIndex = 2;
            this.lblInitDate.Text = "Fecha inicio (dd-MM-yyyy)";
            // 
            // TestDataConverterControl
            // 
            this.Controls.Add(this.btnCleanDestPath);
            this.Controls.Add(this.btnSelectNone);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.lstShops);
            this.Controls.Add(this.grxFilterByDate);
            this.Controls.Add(this.btnShowResults);
            this.Controls.Add(this.txtTraces);
            this.Controls.Add(this.btnChangeDestPath);
            this.Controls.Add(this.txtDestPath);
            this.Controls.Add(this.lblDestinationPath);
            this.Controls.Add(this.lblSelShop);
            this.Controls.Add(this.txtCountfilesPath);
            this.Controls.Add(this.lblCountfilesPath);
            this.Controls.Add(this.btnGoBack);
            this.Controls.Add(this.txtPecographDB);
            this.Controls.Add(this.lblMisarelGraphDB);
            this.Controls.Add(this.btnStartConversion);
            this.Name = "TestDataConverterControl";
            this.Size = new System.Drawing.Size(1008, 423);
            this.grxFilterByDate.ResumeLayout(false);
            this.grxFilterByDate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMisarelGraphDB;
        private System.Windows.Forms.TextBox txtPecographDB;
        private System.Windows.Forms.Button btnGoBack;
        private System.Windows.Forms.Button btnStartConversion;
        private System.Windows.Forms.TextBox txtCountfilesPath;
        private System.Windows.Forms.Label lblCountfilesPath;
        private System.Windows.Forms.Label lblSelShop;
        private System.Windows.Forms.Label lblDestinationPath;
        private System.Windows.Forms.TextBox txtDestPath;
        private System.Windows.Forms.Button btnChangeDestPath;
        private System.Windows.Forms.TextBox txtTraces;
        private CustomUIControls.CheckGroupBox grxFilterByDate;
        private System.Windows.Forms.TextBox txtEndDate;
        private System.Windows.Forms.TextBox txtInitDate;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label lblInitDate;
        private System.Windows.Forms.Button btnShowResults;
        private System.Windows.Forms.ListView lstShops;
        private System.Windows.Forms.ColumnHeader colShops;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Button btnSelectNone;
        private System.Windows.Forms.Button btnCleanDestPath;
    }
}
