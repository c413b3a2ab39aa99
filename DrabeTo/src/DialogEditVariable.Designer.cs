namespace DrabeTo
{
    partial class DialogEditVariable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogEditVariable));
            this.lblVariableImport = new System.Windows.Forms.Label();
            this.lblVariableName = new System.Windows.Forms.Label();
            this.txtVariableName = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbxCounters = new System.Windows.Forms.GroupBox();
            this.btnForceNumPecos = new System.Windows.Forms.Button();
            this.nudNumPecos = new System.Windows.Forms.NumericUpDown();
            this.lblForceNumPecos = new System.Windows.Forms.Label();
            this.chkPeCo08Out = new System.Windows.Forms.CheckBox();
            this.chkPeCo07Out = new System.Windows.Forms.CheckBox();
            this.chkPeCo06Out = new System.Windows.Forms.CheckBox();
            this.chkPeCo05Out = new System.Windows.Forms.CheckBox();
            this.chkPeCo04Out = new System.Windows.Forms.CheckBox();
            this.chkPeCo03Out = new System.Windows.Forms.CheckBox();
            this.chkPeCo02Out = new System.Windows.Forms.CheckBox();
            this.chkPeCo01Out = new System.Windows.Forms.CheckBox();
            this.chkPeCo08In = new System.Windows.Forms.CheckBox();
            this.chkPeCo07In = new System.Windows.Forms.CheckBox();
            this.chkPeCo06In = new System.Windows.Forms.CheckBox();
            this.chkPeCo05In = new System.Windows.Forms.CheckBox();
            this.chkPeCo04In = new System.Windows.Forms.CheckBox();
            this.chkPeCo03In = new System.Windows.Forms.CheckBox();
            this.chkPeCo02In = new System.Windows.Forms.CheckBox();
            this.chkPeCo01In = new System.Windows.Forms.CheckBox();
            this.chkOutCounters = new System.Windows.Forms.CheckBox();
            this.chkInCounters = new System.Windows.Forms.CheckBox();
            this.btnRefreshCounters = new System.Windows.Forms.Button();
            this.lblUnit = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dgVariableCounters = new System.Windows.Forms.DataGridView();
            this.cbxUnit = new ComboBoxToolTip();
            this.lblExternalCount = new System.Windows.Forms.Label();
            this.toolTipControls = new System.Windows.Forms.ToolTip(this.components);
            this.grxValidateData = new CustomUIControls.CheckGroupBox();
            this.chkZeroAdviseD = new System.Windows.Forms.CheckBox();
            this.chkZeroAdviseS = new System.Windows.Forms.CheckBox();
            this.chkZeroAdviseV = new System.Windows.Forms.CheckBox();
            this.chkZeroAdviseJ = new System.Windows.Forms.CheckBox();
            this.chkZeroAdviseX = new System.Windows.Forms.CheckBox();
            this.chkZeroAdviseM = new System.Windows.Forms.CheckBox();
            this.chkZeroAdviseL = new System.Windows.Forms.CheckBox();
            this.lblZeroAdvise = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.lblMinValue = new System.Windows.Forms.Label();
            this.nudMinValue = new System.Windows.Forms.NumericUpDown();
            this.lblMaxValue = new System.Windows.Forms.Label();
            this.nudMaxValue = new System.Windows.Forms.NumericUpDown();
            this.cbxVariableImport = new ComboBoxToolTip();
            this.gbxRatioVariables = new System.Windows.Forms.GroupBox();
            this.lblVariableA = new System.Windows.Forms.Label();
            this.cbxVariableA = new ComboBoxToolTip();
            this.lblVariableB = new System.Windows.Forms.Label();
            this.cbxVariableB = new ComboBoxToolTip();
            this.lblRatioVarComment = new System.Windows.Forms.Label();
            this.gbxCounters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumPecos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariableCounters)).BeginInit();
            this.grxValidateData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxValue)).BeginInit();
            this.gbxRatioVariables.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVariableImport
            // 
            this.lblVariableImport.AutoSize = true;
            this.lblVariableImport.Location = new System.Drawing.Point(8, 305);
            this.lblVariableImport.Name = "lblVariableImport";
            this.lblVariableImport.Size = new System.Drawing.Size(157, 13);
            this.lblVariableImport.TabIndex = 40;
            this.lblVariableImport.Text = "Cálculo con Variable Importada:";
            // 
            // lblVariableName
            // 
            this.lblVariableName.Location = new System.Drawing.Point(12, 13);
            this.lblVariableName.Name = "lblVariableName";
            this.lblVariableName.Size = new System.Drawing.Size(55, 17);
            this.lblVariableName.TabIndex = 38;
            this.lblVariableName.Text = "Nombre:";
            // 
            // txtVariableName
            // 
            this.txtVariableName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtVariableName.Location = new System.Drawing.Point(73, 10);
            this.txtVariableName.Name = "txtVariableName";
            this.txtVariableName.Size = new System.Drawing.Size(752, 20);
            this.txtVariableName.TabIndex = 39;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(463, 513);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 24);
            this.btnCancel.TabIndex = 61;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(361, 513);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(98, 24);
            this.btnOK.TabIndex = 60;
            this.btnOK.Text = "Aceptar";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbxCounters
            // 
            this.gbxCounters.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbxCounters.Controls.Add(this.btnForceNumPecos);
            this.gbxCounters.Controls.Add(this.nudNumPecos);
            this.gbxCounters.Controls.Add(this.lblForceNumPecos);
            this.gbxCounters.Controls.Add(this.chkPeCo08Out);
            this.gbxCounters.Controls.Add(this.chkPeCo07Out);
            this.gbxCounters.Controls.Add(this.chkPeCo06Out);
            this.gbxCounters.Controls.Add(this.chkPeCo05Out);
            this.gbxCounters.Controls.Add(this.chkPeCo04Out);
            this.gbxCounters.Controls.Add(this.chkPeCo03Out);
            this.gbxCounters.Controls.Add(this.chkPeCo02Out);
            this.gbxCounters.Controls.Add(this.chkPeCo01Out);
            this.gbxCounters.Controls.Add(this.chkPeCo08In);
            this.gbxCounters.Controls.Add(this.chkPeCo07In);
            this.gbxCounters.Controls.Add(this.chkPeCo06In);
            this.gbxCounters.Controls.Add(this.chkPeCo05In);
            this.gbxCounters.Controls.Add(this.chkPeCo04In);
            this.gbxCounters.Controls.Add(this.chkPeCo03In);
            this.gbxCounters.Controls.Add(this.chkPeCo02In);
            this.gbxCounters.Controls.Add(this.chkPeCo01In);
            this.gbxCounters.Controls.Add(this.chkOutCounters);
            this.gbxCounters.Controls.Add(this.chkInCounters);
            this.gbxCounters.Controls.Add(this.btnRefreshCounters);
            this.gbxCounters.Controls.Add(this.lblUnit);
            this.gbxCounters.Controls.Add(this.btnDelete);
            this.gbxCounters.Controls.Add(this.dgVariableCounters);
            this.gbxCounters.Controls.Add(this.cbxUnit);
            this.gbxCounters.Location = new System.Drawing.Point(11, 41);
            this.gbxCounters.Name = "gbxCounters";
            this.gbxCounters.Size = new System.Drawing.Size(813, 244);
            this.gbxCounters.TabIndex = 62;
            this.gbxCounters.TabStop = false;
            this.gbxCounters.Text = "Contadores";
            // 
            // btnForceNumPecos
            // 
            this.btnForceNumPecos.Location = new System.Drawing.Point(62, 116);
            this.btnForceNumPecos.Name = "btnForceNumPecos";
            this.btnForceNumPecos.Size = new System.Drawing.Size(40, 23);
            this.btnForceNumPecos.TabIndex = 64;
            this.btnForceNumPecos.Text = "OK";
            this.btnForceNumPecos.UseVisualStyleBackColor = true;
            this.btnForceNumPecos.Click += new System.EventHandler(this.btnForceNumPecos_Click);
            // 
            // nudNumPecos
            // 
            this.nudNumPecos.Location = new System.Drawing.Point(10, 119);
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
            this.nudNumPecos.TabIndex = 63;
            this.nudNumPecos.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblForceNumPecos
            // 
            this.lblForceNumPecos.AutoSize = true;
            this.lblForceNumPecos.Location = new System.Drawing.Point(7, 100);
            this.lblForceNumPecos.Name = "lblForceNumPecos";
            this.lblForceNumPecos.Size = new System.Drawing.Size(121, 13);
            this.lblForceNumPecos.TabIndex = 62;
            this.lblForceNumPecos.Text = "Forzar número de pecos";
            // 
            // chkPeCo08Out
            // 
            this.chkPeCo08Out.AutoSize = true;
            this.chkPeCo08Out.Enabled = false;
            this.chkPeCo08Out.Location = new System.Drawing.Point(338, 211);
            this.chkPeCo08Out.Name = "chkPeCo08Out";
            this.chkPeCo08Out.Size = new System.Drawing.Size(80, 17);
            this.chkPeCo08Out.TabIndex = 61;
            this.chkPeCo08Out.Text = "Peco08Out";
            this.chkPeCo08Out.UseVisualStyleBackColor = true;
            this.chkPeCo08Out.CheckedChanged += new System.EventHandler(this.chkPecoOut_CheckedChanged);
            // 
            // chkPeCo07Out
            // 
            this.chkPeCo07Out.AutoSize = true;
            this.chkPeCo07Out.Enabled = false;
            this.chkPeCo07Out.Location = new System.Drawing.Point(338, 188);
            this.chkPeCo07Out.Name = "chkPeCo07Out";
            this.chkPeCo07Out.Size = new System.Drawing.Size(80, 17);
            this.chkPeCo07Out.TabIndex = 58;
            this.chkPeCo07Out.Text = "Peco07Out";
            this.chkPeCo07Out.UseVisualStyleBackColor = true;
            this.chkPeCo07Out.CheckedChanged += new System.EventHandler(this.chkPecoOut_CheckedChanged);
            // 
            // chkPeCo06Out
            // 
            this.chkPeCo06Out.AutoSize = true;
            this.chkPeCo06Out.Enabled = false;
            this.chkPeCo06Out.Location = new System.Drawing.Point(338, 165);
            this.chkPeCo06Out.Name = "chkPeCo06Out";
            this.chkPeCo06Out.Size = new System.Drawing.Size(80, 17);
            this.chkPeCo06Out.TabIndex = 59;
            this.chkPeCo06Out.Text = "Peco06Out";
            this.chkPeCo06Out.UseVisualStyleBackColor = true;
            this.chkPeCo06Out.CheckedChanged += new System.EventHandler(this.chkPecoOut_CheckedChanged);
            // 
            // chkPeCo05Out
            // 
            this.chkPeCo05Out.AutoSize = true;
            this.chkPeCo05Out.Enabled = false;
            this.chkPeCo05Out.Location = new System.Drawing.Point(338, 142);
            this.chkPeCo05Out.Name = "chkPeCo05Out";
            this.chkPeCo05Out.Size = new System.Drawing.Size(80, 17);
            this.chkPeCo05Out.TabIndex = 60;
            this.chkPeCo05Out.Text = "Peco05Out";
            this.chkPeCo05Out.UseVisualStyleBackColor = true;
            this.chkPeCo05Out.CheckedChanged += new System.EventHandler(this.chkPecoOut_CheckedChanged);
            // 
            // chkPeCo04Out
            // 
            this.chkPeCo04Out.AutoSize = true;
            this.chkPeCo04Out.Enabled = false;
            this.chkPeCo04Out.Location = new System.Drawing.Point(338, 119);
            this.chkPeCo04Out.Name = "chkPeCo04Out";
            this.chkPeCo04Out.Size = new System.Drawing.Size(80, 17);
            this.chkPeCo04Out.TabIndex = 55;
            this.chkPeCo04Out.Text = "Peco04Out";
            this.chkPeCo04Out.UseVisualStyleBackColor = true;
            this.chkPeCo04Out.CheckedChanged += new System.EventHandler(this.chkPecoOut_CheckedChanged);
            // 
            // chkPeCo03Out
            // 
            this.chkPeCo03Out.AutoSize = true;
            this.chkPeCo03Out.Enabled = false;
            this.chkPeCo03Out.Location = new System.Drawing.Point(338, 96);
            this.chkPeCo03Out.Name = "chkPeCo03Out";
            this.chkPeCo03Out.Size = new System.Drawing.Size(80, 17);
            this.chkPeCo03Out.TabIndex = 56;
            this.chkPeCo03Out.Text = "Peco03Out";
            this.chkPeCo03Out.UseVisualStyleBackColor = true;
            this.chkPeCo03Out.CheckedChanged += new System.EventHandler(this.chkPecoOut_CheckedChanged);
            // 
            // chkPeCo02Out
            // 
            this.chkPeCo02Out.AutoSize = true;
            this.chkPeCo02Out.Enabled = false;
            this.chkPeCo02Out.Location = new System.Drawing.Point(338, 73);
            this.chkPeCo02Out.Name = "chkPeCo02Out";
            this.chkPeCo02Out.Size = new System.Drawing.Size(80, 17);
            this.chkPeCo02Out.TabIndex = 57;
            this.chkPeCo02Out.Text = "Peco02Out";
            this.chkPeCo02Out.UseVisualStyleBackColor = true;
            this.chkPeCo02Out.CheckedChanged += new System.EventHandler(this.chkPecoOut_CheckedChanged);
            // 
            // chkPeCo01Out
            // 
            this.chkPeCo01Out.AutoSize = true;
            this.chkPeCo01Out.Enabled = false;
            this.chkPeCo01Out.Location = new System.Drawing.Point(338, 50);
            this.chkPeCo01Out.Name = "chkPeCo01Out";
            this.chkPeCo01Out.Size = new System.Drawing.Size(80, 17);
            this.chkPeCo01Out.TabIndex = 54;
            this.chkPeCo01Out.Text = "Peco01Out";
            this.chkPeCo01Out.UseVisualStyleBackColor = true;
            this.chkPeCo01Out.CheckedChanged += new System.EventHandler(this.chkPecoOut_CheckedChanged);
            // 
            // chkPeCo08In
            // 
            this.chkPeCo08In.AutoSize = true;
            this.chkPeCo08In.Enabled = false;
            this.chkPeCo08In.Location = new System.Drawing.Point(183, 211);
            this.chkPeCo08In.Name = "chkPeCo08In";
            this.chkPeCo08In.Size = new System.Drawing.Size(72, 17);
            this.chkPeCo08In.TabIndex = 53;
            this.chkPeCo08In.Text = "Peco08In";
            this.chkPeCo08In.UseVisualStyleBackColor = true;
            this.chkPeCo08In.CheckedChanged += new System.EventHandler(this.chkPecoIn_CheckedChanged);
            // 
            // chkPeCo07In
            // 
            this.chkPeCo07In.AutoSize = true;
            this.chkPeCo07In.Enabled = false;
            this.chkPeCo07In.Location = new System.Drawing.Point(183, 188);
            this.chkPeCo07In.Name = "chkPeCo07In";
            this.chkPeCo07In.Size = new System.Drawing.Size(72, 17);
            this.chkPeCo07In.TabIndex = 52;
            this.chkPeCo07In.Text = "Peco07In";
            this.chkPeCo07In.UseVisualStyleBackColor = true;
            this.chkPeCo07In.CheckedChanged += new System.EventHandler(this.chkPecoIn_CheckedChanged);
            // 
            // chkPeCo06In
            // 
            this.chkPeCo06In.AutoSize = true;
            this.chkPeCo06In.Enabled = false;
            this.chkPeCo06In.Location = new System.Drawing.Point(183, 165);
            this.chkPeCo06In.Name = "chkPeCo06In";
            this.chkPeCo06In.Size = new System.Drawing.Size(72, 17);
            this.chkPeCo06In.TabIndex = 52;
            this.chkPeCo06In.Text = "Peco06In";
            this.chkPeCo06In.UseVisualStyleBackColor = true;
            this.chkPeCo06In.CheckedChanged += new System.EventHandler(this.chkPecoIn_CheckedChanged);
            // 
            // chkPeCo05In
            // 
            this.chkPeCo05In.AutoSize = true;
            this.chkPeCo05In.Enabled = false;
            this.chkPeCo05In.Location = new System.Drawing.Point(183, 142);
            this.chkPeCo05In.Name = "chkPeCo05In";
            this.chkPeCo05In.Size = new System.Drawing.Size(72, 17);
            this.chkPeCo05In.TabIndex = 52;
            this.chkPeCo05In.Text = "Peco05In";
            this.chkPeCo05In.UseVisualStyleBackColor = true;
            this.chkPeCo05In.CheckedChanged += new System.EventHandler(this.chkPecoIn_CheckedChanged);
            // 
            // chkPeCo04In
            // 
            this.chkPeCo04In.AutoSize = true;
            this.chkPeCo04In.Enabled = false;
            this.chkPeCo04In.Location = new System.Drawing.Point(183, 119);
            this.chkPeCo04In.Name = "chkPeCo04In";
            this.chkPeCo04In.Size = new System.Drawing.Size(72, 17);
            this.chkPeCo04In.TabIndex = 52;
            this.chkPeCo04In.Text = "Peco04In";
            this.chkPeCo04In.UseVisualStyleBackColor = true;
            this.chkPeCo04In.CheckedChanged += new System.EventHandler(this.chkPecoIn_CheckedChanged);
            // 
            // chkPeCo03In
            // 
            this.chkPeCo03In.AutoSize = true;
            this.chkPeCo03In.Enabled = false;
            this.chkPeCo03In.Location = new System.Drawing.Point(183, 96);
            this.chkPeCo03In.Name = "chkPeCo03In";
            this.chkPeCo03In.Size = new System.Drawing.Size(72, 17);
            this.chkPeCo03In.TabIndex = 52;
            this.chkPeCo03In.Text = "Peco03In";
            this.chkPeCo03In.UseVisualStyleBackColor = true;
            this.chkPeCo03In.CheckedChanged += new System.EventHandler(this.chkPecoIn_CheckedChanged);
            // 
            // chkPeCo02In
            // 
            this.chkPeCo02In.AutoSize = true;
            this.chkPeCo02In.Enabled = false;
            this.chkPeCo02In.Location = new System.Drawing.Point(183, 73);
            this.chkPeCo02In.Name = "chkPeCo02In";
            this.chkPeCo02In.Size = new System.Drawing.Size(72, 17);
            this.chkPeCo02In.TabIndex = 52;
            this.chkPeCo02In.Text = "Peco02In";
            this.chkPeCo02In.UseVisualStyleBackColor = true;
            this.chkPeCo02In.CheckedChanged += new System.EventHandler(this.chkPecoIn_CheckedChanged);
            // 
            // chkPeCo01In
            // 
            this.chkPeCo01In.AutoSize = true;
            this.chkPeCo01In.Enabled = false;
            this.chkPeCo01In.Location = new System.Drawing.Point(183, 50);
            this.chkPeCo01In.Name = "chkPeCo01In";
            this.chkPeCo01In.Size = new System.Drawing.Size(72, 17);
            this.chkPeCo01In.TabIndex = 51;
            this.chkPeCo01In.Text = "Peco01In";
            this.chkPeCo01In.UseVisualStyleBackColor = true;
            this.chkPeCo01In.CheckedChanged += new System.EventHandler(this.chkPecoIn_CheckedChanged);
            // 
            // chkOutCounters
            // 
            this.chkOutCounters.AutoSize = true;
            this.chkOutCounters.Enabled = false;
            this.chkOutCounters.Location = new System.Drawing.Point(335, 20);
            this.chkOutCounters.Name = "chkOutCounters";
            this.chkOutCounters.Size = new System.Drawing.Size(119, 17);
            this.chkOutCounters.TabIndex = 50;
            this.chkOutCounters.Text = "Contadores entrada";
            this.chkOutCounters.UseVisualStyleBackColor = true;
            this.chkOutCounters.CheckedChanged += new System.EventHandler(this.lblOutCounters_CheckedChanged);
            // 
            // chkInCounters
            // 
            this.chkInCounters.AutoSize = true;
            this.chkInCounters.Enabled = false;
            this.chkInCounters.Location = new System.Drawing.Point(180, 20);
            this.chkInCounters.Name = "chkInCounters";
            this.chkInCounters.Size = new System.Drawing.Size(119, 17);
            this.chkInCounters.TabIndex = 49;
            this.chkInCounters.Text = "Contadores entrada";
            this.chkInCounters.UseVisualStyleBackColor = true;
            this.chkInCounters.CheckedChanged += new System.EventHandler(this.lblInCounters_CheckedChanged);
            // 
            // btnRefreshCounters
            // 
            this.btnRefreshCounters.Location = new System.Drawing.Point(6, 64);
            this.btnRefreshCounters.Name = "btnRefreshCounters";
            this.btnRefreshCounters.Size = new System.Drawing.Size(154, 21);
            this.btnRefreshCounters.TabIndex = 48;
            this.btnRefreshCounters.Text = "Refrescar contadores";
            this.btnRefreshCounters.UseVisualStyleBackColor = true;
            this.btnRefreshCounters.Click += new System.EventHandler(this.btnRefreshCounters_Click);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(7, 20);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(43, 13);
            this.lblUnit.TabIndex = 44;
            this.lblUnit.Text = "Equipo:";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(530, 208);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(252, 21);
            this.btnDelete.TabIndex = 43;
            this.btnDelete.Text = "Quitar seleccionados";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // dgVariableCounters
            // 
            this.dgVariableCounters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgVariableCounters.Location = new System.Drawing.Point(503, 20);
            this.dgVariableCounters.Name = "dgVariableCounters";
            this.dgVariableCounters.RowHeadersWidth = 20;
            this.dgVariableCounters.Size = new System.Drawing.Size(299, 179);
            this.dgVariableCounters.TabIndex = 41;
            // 
            // cbxUnit
            // 
            this.cbxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUnit.FormattingEnabled = true;
            this.cbxUnit.Location = new System.Drawing.Point(6, 37);
            this.cbxUnit.Name = "cbxUnit";
            this.cbxUnit.Size = new System.Drawing.Size(154, 21);
            this.cbxUnit.TabIndex = 46;
            this.cbxUnit.SelectedIndexChanged += new System.EventHandler(this.cbxUnit_SelectedIndexChanged);
            // 
            // lblExternalCount
            // 
            this.lblExternalCount.AutoSize = true;
            this.lblExternalCount.Location = new System.Drawing.Point(8, 331);
            this.lblExternalCount.Name = "lblExternalCount";
            this.lblExternalCount.Size = new System.Drawing.Size(76, 13);
            this.lblExternalCount.TabIndex = 63;
            this.lblExternalCount.Text = "External Count";
            // 
            // grxValidateData
            // 
            this.grxValidateData.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grxValidateData.Checked = false;
            this.grxValidateData.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.grxValidateData.Controls.Add(this.chkZeroAdviseD);
            this.grxValidateData.Controls.Add(this.chkZeroAdviseS);
            this.grxValidateData.Controls.Add(this.chkZeroAdviseV);
            this.grxValidateData.Controls.Add(this.chkZeroAdviseJ);
            this.grxValidateData.Controls.Add(this.chkZeroAdviseX);
            this.grxValidateData.Controls.Add(this.chkZeroAdviseM);
            this.grxValidateData.Controls.Add(this.chkZeroAdviseL);
            this.grxValidateData.Controls.Add(this.lblZeroAdvise);
            this.grxValidateData.Controls.Add(this.txtLabel);
            this.grxValidateData.Controls.Add(this.lblMinValue);
            this.grxValidateData.Controls.Add(this.nudMinValue);
            this.grxValidateData.Controls.Add(this.lblMaxValue);
            this.grxValidateData.Controls.Add(this.nudMaxValue);
            this.grxValidateData.Location = new System.Drawing.Point(11, 357);
            this.grxValidateData.Name = "grxValidateData";
            this.grxValidateData.Size = new System.Drawing.Size(809, 140);
            this.grxValidateData.TabIndex = 65;
            this.grxValidateData.TabStop = false;
            this.grxValidateData.Text = "Validación de datos";
            // 
            // chkZeroAdviseD
            // 
            this.chkZeroAdviseD.AutoSize = true;
            this.chkZeroAdviseD.Location = new System.Drawing.Point(670, 107);
            this.chkZeroAdviseD.Name = "chkZeroAdviseD";
            this.chkZeroAdviseD.Size = new System.Drawing.Size(68, 17);
            this.chkZeroAdviseD.TabIndex = 54;
            this.chkZeroAdviseD.Text = "Domingo";
            this.chkZeroAdviseD.UseVisualStyleBackColor = true;
            // 
            // chkZeroAdviseS
            // 
            this.chkZeroAdviseS.AutoSize = true;
            this.chkZeroAdviseS.Location = new System.Drawing.Point(560, 107);
            this.chkZeroAdviseS.Name = "chkZeroAdviseS";
            this.chkZeroAdviseS.Size = new System.Drawing.Size(63, 17);
            this.chkZeroAdviseS.TabIndex = 54;
            this.chkZeroAdviseS.Text = "Sábado";
            this.chkZeroAdviseS.UseVisualStyleBackColor = true;
            // 
            // chkZeroAdviseV
            // 
            this.chkZeroAdviseV.AutoSize = true;
            this.chkZeroAdviseV.Location = new System.Drawing.Point(450, 107);
            this.chkZeroAdviseV.Name = "chkZeroAdviseV";
            this.chkZeroAdviseV.Size = new System.Drawing.Size(61, 17);
            this.chkZeroAdviseV.TabIndex = 54;
            this.chkZeroAdviseV.Text = "Viernes";
            this.chkZeroAdviseV.UseVisualStyleBackColor = true;
            // 
            // chkZeroAdviseJ
            // 
            this.chkZeroAdviseJ.AutoSize = true;
            this.chkZeroAdviseJ.Location = new System.Drawing.Point(340, 107);
            this.chkZeroAdviseJ.Name = "chkZeroAdviseJ";
            this.chkZeroAdviseJ.Size = new System.Drawing.Size(60, 17);
            this.chkZeroAdviseJ.TabIndex = 54;
            this.chkZeroAdviseJ.Text = "Jueves";
            this.chkZeroAdviseJ.UseVisualStyleBackColor = true;
            // 
            // chkZeroAdviseX
            // 
            this.chkZeroAdviseX.AutoSize = true;
            this.chkZeroAdviseX.Location = new System.Drawing.Point(230, 107);
            this.chkZeroAdviseX.Name = "chkZeroAdviseX";
            this.chkZeroAdviseX.Size = new System.Drawing.Size(71, 17);
            this.chkZeroAdviseX.TabIndex = 54;
            this.chkZeroAdviseX.Text = "Miércoles";
            this.chkZeroAdviseX.UseVisualStyleBackColor = true;
            // 
            // chkZeroAdviseM
            // 
            this.chkZeroAdviseM.AutoSize = true;
            this.chkZeroAdviseM.Location = new System.Drawing.Point(120, 107);
            this.chkZeroAdviseM.Name = "chkZeroAdviseM";
            this.chkZeroAdviseM.Size = new System.Drawing.Size(58, 17);
            this.chkZeroAdviseM.TabIndex = 54;
            this.chkZeroAdviseM.Text = "Martes";
            this.chkZeroAdviseM.UseVisualStyleBackColor = true;
            // 
            // chkZeroAdviseL
            // 
            this.chkZeroAdviseL.AutoSize = true;
            this.chkZeroAdviseL.Location = new System.Drawing.Point(10, 107);
            this.chkZeroAdviseL.Name = "chkZeroAdviseL";
            this.chkZeroAdviseL.Size = new System.Drawing.Size(55, 17);
            this.chkZeroAdviseL.TabIndex = 54;
            this.chkZeroAdviseL.Text = "Lunes";
            this.chkZeroAdviseL.UseVisualStyleBackColor = true;
            // 
            // lblZeroAdvise
            // 
            this.lblZeroAdvise.AutoSize = true;
            this.lblZeroAdvise.Location = new System.Drawing.Point(10, 85);
            this.lblZeroAdvise.Name = "lblZeroAdvise";
            this.lblZeroAdvise.Size = new System.Drawing.Size(240, 13);
            this.lblZeroAdvise.TabIndex = 7;
            this.lblZeroAdvise.Text = "Aviso en caso de valor cero dependiendo del día";
            // 
            // txtLabel
            // 
            this.txtLabel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLabel.Location = new System.Drawing.Point(346, 25);
            this.txtLabel.Multiline = true;
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.ReadOnly = true;
            this.txtLabel.Size = new System.Drawing.Size(422, 90);
            this.txtLabel.TabIndex = 6;
            this.txtLabel.Text = resources.GetString("txtLabel.Text");
            // 
            // lblMinValue
            // 
            this.lblMinValue.AutoSize = true;
            this.lblMinValue.Location = new System.Drawing.Point(10, 55);
            this.lblMinValue.Name = "lblMinValue";
            this.lblMinValue.Size = new System.Drawing.Size(104, 13);
            this.lblMinValue.TabIndex = 3;
            this.lblMinValue.Text = "Mínimo valor posible";
            // 
            // nudMinValue
            // 
            this.nudMinValue.Location = new System.Drawing.Point(156, 53);
            this.nudMinValue.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudMinValue.Name = "nudMinValue";
            this.nudMinValue.Size = new System.Drawing.Size(120, 20);
            this.nudMinValue.TabIndex = 2;
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.AutoSize = true;
            this.lblMaxValue.Location = new System.Drawing.Point(10, 27);
            this.lblMaxValue.Name = "lblMaxValue";
            this.lblMaxValue.Size = new System.Drawing.Size(105, 13);
            this.lblMaxValue.TabIndex = 1;
            this.lblMaxValue.Text = "Máximo valor posible";
            // 
            // nudMaxValue
            // 
            this.nudMaxValue.Location = new System.Drawing.Point(156, 25);
            this.nudMaxValue.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.nudMaxValue.Name = "nudMaxValue";
            this.nudMaxValue.Size = new System.Drawing.Size(120, 20);
            this.nudMaxValue.TabIndex = 0;
            // 
            // cbxVariableImport
            // 
            this.cbxVariableImport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxVariableImport.FormattingEnabled = true;
            this.cbxVariableImport.Location = new System.Drawing.Point(171, 302);
            this.cbxVariableImport.Name = "cbxVariableImport";
            this.cbxVariableImport.Size = new System.Drawing.Size(482, 21);
            this.cbxVariableImport.TabIndex = 64;
            this.cbxVariableImport.SelectedIndexChanged += new System.EventHandler(this.cbxVariableImport_SelectedIndexChanged);
            // 
            // gbxRatioVariables
            // 
            this.gbxRatioVariables.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbxRatioVariables.Controls.Add(this.lblVariableA);
            this.gbxRatioVariables.Controls.Add(this.cbxVariableA);
            this.gbxRatioVariables.Controls.Add(this.lblVariableB);
            this.gbxRatioVariables.Controls.Add(this.cbxVariableB);
            this.gbxRatioVariables.Controls.Add(this.lblRatioVarComment);
            this.gbxRatioVariables.Location = new System.Drawing.Point(11, 41);
            this.gbxRatioVariables.Name = "gbxRatioVariables";
            this.gbxRatioVariables.Size = new System.Drawing.Size(813, 244);
            this.gbxRatioVariables.TabIndex = 66;
            this.gbxRatioVariables.TabStop = false;
            this.gbxRatioVariables.Text = "Variables del ratio";
            this.gbxRatioVariables.Visible = false;
            // 
            // lblVariableA
            // 
            this.lblVariableA.Location = new System.Drawing.Point(20, 70);
            this.lblVariableA.Name = "lblVariableA";
            this.lblVariableA.Size = new System.Drawing.Size(150, 17);
            this.lblVariableA.Text = "VariableA:";
            // 
            // cbxVariableA
            // 
            this.cbxVariableA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxVariableA.FormattingEnabled = true;
            this.cbxVariableA.Location = new System.Drawing.Point(20, 87);
            this.cbxVariableA.Name = "cbxVariableA";
            this.cbxVariableA.Size = new System.Drawing.Size(150, 21);
            // 
            // lblVariableB
            // 
            this.lblVariableB.Location = new System.Drawing.Point(197, 70);
            this.lblVariableB.Name = "lblVariableB";
            this.lblVariableB.Size = new System.Drawing.Size(150, 17);
            this.lblVariableB.Text = "VariableB:";
            // 
            // cbxVariableB
            // 
            this.cbxVariableB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxVariableB.FormattingEnabled = true;
            this.cbxVariableB.Location = new System.Drawing.Point(200, 87);
            this.cbxVariableB.Name = "cbxVariableB";
            this.cbxVariableB.Size = new System.Drawing.Size(150, 21);
            // 
            // lblRatioVarComment
            // 
            this.lblRatioVarComment.Location = new System.Drawing.Point(20, 30);
            this.lblRatioVarComment.Name = "lblRatioVarComment";
            this.lblRatioVarComment.Size = new System.Drawing.Size(800, 40);
            this.lblRatioVarComment.Text = "* La variable ratio es una proporción entre dos variables calculadas que deben haberse definido previamente";
            // 
            // DialogEditVariable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(840, 549);
            this.Controls.Add(this.grxValidateData);
            this.Controls.Add(this.lblExternalCount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblVariableImport);
            this.Controls.Add(this.lblVariableName);
            this.Controls.Add(this.txtVariableName);
            this.Controls.Add(this.gbxCounters);
            this.Controls.Add(this.gbxRatioVariables);
            this.Controls.Add(this.cbxVariableImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogEditVariable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "EditVariable";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DialogEditVariable_FormClosing);
            this.Load += new System.EventHandler(this.DialogEditVariable_Load);
            this.gbxCounters.ResumeLayout(false);
            this.gbxCounters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumPecos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariableCounters)).EndInit();
            this.grxValidateData.ResumeLayout(false);
            this.grxValidateData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMinValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxValue)).EndInit();
            this.gbxRatioVariables.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblVariableImport;
        private System.Windows.Forms.Label lblVariableName;
        private System.Windows.Forms.TextBox txtVariableName;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox gbxCounters;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.DataGridView dgVariableCounters;
        private System.Windows.Forms.Label lblExternalCount;
        private ComboBoxToolTip cbxUnit;
        private ComboBoxToolTip cbxVariableImport;
        private System.Windows.Forms.ToolTip toolTipControls;
        private System.Windows.Forms.Button btnRefreshCounters;
        private System.Windows.Forms.CheckBox chkOutCounters;
        private System.Windows.Forms.CheckBox chkInCounters;
        private System.Windows.Forms.CheckBox chkPeCo08Out;
        private System.Windows.Forms.CheckBox chkPeCo07Out;
        private System.Windows.Forms.CheckBox chkPeCo06Out;
        private System.Windows.Forms.CheckBox chkPeCo05Out;
        private System.Windows.Forms.CheckBox chkPeCo04Out;
        private System.Windows.Forms.CheckBox chkPeCo03Out;
        private System.Windows.Forms.CheckBox chkPeCo02Out;
        private System.Windows.Forms.CheckBox chkPeCo01Out;
        private System.Windows.Forms.CheckBox chkPeCo08In;
        private System.Windows.Forms.CheckBox chkPeCo07In;
        private System.Windows.Forms.CheckBox chkPeCo06In;
        private System.Windows.Forms.CheckBox chkPeCo05In;
        private System.Windows.Forms.CheckBox chkPeCo04In;
        private System.Windows.Forms.CheckBox chkPeCo03In;
        private System.Windows.Forms.CheckBox chkPeCo02In;
        private System.Windows.Forms.CheckBox chkPeCo01In;
        private CustomUIControls.CheckGroupBox grxValidateData;
        private System.Windows.Forms.Label lblMinValue;
        private System.Windows.Forms.NumericUpDown nudMinValue;
        private System.Windows.Forms.Label lblMaxValue;
        private System.Windows.Forms.NumericUpDown nudMaxValue;
        private System.Windows.Forms.TextBox txtLabel;
        private System.Windows.Forms.CheckBox chkZeroAdviseD;
        private System.Windows.Forms.CheckBox chkZeroAdviseS;
        private System.Windows.Forms.CheckBox chkZeroAdviseV;
        private System.Windows.Forms.CheckBox chkZeroAdviseJ;
        private System.Windows.Forms.CheckBox chkZeroAdviseX;
        private System.Windows.Forms.CheckBox chkZeroAdviseM;
        private System.Windows.Forms.CheckBox chkZeroAdviseL;
        private System.Windows.Forms.Label lblZeroAdvise;
        private System.Windows.Forms.Button btnForceNumPecos;
        private System.Windows.Forms.NumericUpDown nudNumPecos;
        private System.Windows.Forms.Label lblForceNumPecos;
        private System.Windows.Forms.GroupBox gbxRatioVariables;
        private ComboBoxToolTip cbxVariableA;
        private ComboBoxToolTip cbxVariableB;
        private System.Windows.Forms.Label lblVariableA;
        private System.Windows.Forms.Label lblVariableB;
        private System.Windows.Forms.Label lblRatioVarComment;
    }
}
