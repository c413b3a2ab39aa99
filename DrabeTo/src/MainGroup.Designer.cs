using System.Drawing;
using System.Windows.Forms;

namespace DrabeTo
{
    public partial class MainGroup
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.gbxSearch = new System.Windows.Forms.GroupBox();
        	this.btnNoFilter = new System.Windows.Forms.Button();
        	this.btnFilter = new System.Windows.Forms.Button();
        	this.btnNext = new System.Windows.Forms.Button();
        	this.btnSearch = new System.Windows.Forms.Button();
        	this.cbxField = new System.Windows.Forms.ComboBox();
        	this.cbxCriteria = new System.Windows.Forms.ComboBox();
        	this.txtkey = new System.Windows.Forms.TextBox();
        	this.lblField = new System.Windows.Forms.Label();
        	this.lblCriteria = new System.Windows.Forms.Label();
        	this.lblKey = new System.Windows.Forms.Label();
        	this.btnDelete = new System.Windows.Forms.Button();
        	this.btnEdit = new System.Windows.Forms.Button();
        	this.btnNew = new System.Windows.Forms.Button();
        	this.gbxRowGrp = new System.Windows.Forms.GroupBox();
        	this.lblShops = new System.Windows.Forms.Label();
        	this.txtGroupName = new System.Windows.Forms.TextBox();
        	this.lblGroupName = new System.Windows.Forms.Label();
        	this.txtGroupComments = new System.Windows.Forms.TextBox();
        	this.lblGroupComments = new System.Windows.Forms.Label();
        	this.dgShopsGroup = new System.Windows.Forms.DataGridView();
        	this.dgGroups = new System.Windows.Forms.DataGridView();
        	this.btnPrint = new System.Windows.Forms.Button();
        	this.btnExport = new System.Windows.Forms.Button();
        	this.gbxSearch.SuspendLayout();
        	this.gbxRowGrp.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.dgShopsGroup)).BeginInit();
        	((System.ComponentModel.ISupportInitialize)(this.dgGroups)).BeginInit();
        	this.SuspendLayout();
        	// 
        	// gbxSearch
        	// 
        	this.gbxSearch.BackColor = System.Drawing.Color.Transparent;
        	this.gbxSearch.Controls.Add(this.btnNoFilter);
        	this.gbxSearch.Controls.Add(this.btnFilter);
        	this.gbxSearch.Controls.Add(this.btnNext);
        	this.gbxSearch.Controls.Add(this.btnSearch);
        	this.gbxSearch.Controls.Add(this.cbxField);
        	this.gbxSearch.Controls.Add(this.cbxCriteria);
        	this.gbxSearch.Controls.Add(this.txtkey);
        	this.gbxSearch.Controls.Add(this.lblField);
        	this.gbxSearch.Controls.Add(this.lblCriteria);
        	this.gbxSearch.Controls.Add(this.lblKey);
        	this.gbxSearch.Location = new System.Drawing.Point(12, 11);
        	this.gbxSearch.Name = "gbxSearch";
        	this.gbxSearch.Size = new System.Drawing.Size(328, 124);
        	this.gbxSearch.TabIndex = 3;
        	this.gbxSearch.TabStop = false;
        	this.gbxSearch.Text = " Buscar ";
        	// 
        	// btnNoFilter
        	// 
        	this.btnNoFilter.Enabled = false;
        	this.btnNoFilter.Location = new System.Drawing.Point(244, 88);
        	this.btnNoFilter.Name = "btnNoFilter";
        	this.btnNoFilter.Size = new System.Drawing.Size(75, 23);
        	this.btnNoFilter.TabIndex = 9;
        	this.btnNoFilter.Text = "Quitar filtro";
        	this.btnNoFilter.Click += new System.EventHandler(this.btnNoFilter_Click);
        	// 
        	// btnFilter
        	// 
        	this.btnFilter.Enabled = false;
        	this.btnFilter.Location = new System.Drawing.Point(244, 64);
        	this.btnFilter.Name = "btnFilter";
        	this.btnFilter.Size = new System.Drawing.Size(75, 23);
        	this.btnFilter.TabIndex = 8;
        	this.btnFilter.Text = "Filtrar";
        	this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
        	// 
        	// btnNext
        	// 
        	this.btnNext.Enabled = false;
        	this.btnNext.Location = new System.Drawing.Point(244, 40);
        	this.btnNext.Name = "btnNext";
        	this.btnNext.Size = new System.Drawing.Size(75, 23);
        	this.btnNext.TabIndex = 7;
        	this.btnNext.Text = "Siguiente";
        	this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
        	// 
        	// btnSearch
        	// 
        	this.btnSearch.Enabled = false;
        	this.btnSearch.Location = new System.Drawing.Point(244, 16);
        	this.btnSearch.Name = "btnSearch";
        	this.btnSearch.Size = new System.Drawing.Size(75, 23);
        	this.btnSearch.TabIndex = 6;
        	this.btnSearch.Text = "Buscar";
        	this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
        	// 
        	// cbxField
        	// 
        	this.cbxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.cbxField.Location = new System.Drawing.Point(56, 88);
        	this.cbxField.Name = "cbxField";
        	this.cbxField.Size = new System.Drawing.Size(182, 21);
        	this.cbxField.TabIndex = 5;
        	// 
        	// cbxCriteria
        	// 
        	this.cbxCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        	this.cbxCriteria.Location = new System.Drawing.Point(56, 56);
        	this.cbxCriteria.Name = "cbxCriteria";
        	this.cbxCriteria.Size = new System.Drawing.Size(182, 21);
        	this.cbxCriteria.TabIndex = 3;
        	// 
        	// txtkey
        	// 
        	this.txtkey.Location = new System.Drawing.Point(56, 24);
        	this.txtkey.Name = "txtkey";
        	this.txtkey.Size = new System.Drawing.Size(182, 20);
        	this.txtkey.TabIndex = 1;
        	this.txtkey.TextChanged += new System.EventHandler(this.txtkey_TextChanged);
        	// 
        	// lblField
        	// 
        	this.lblField.AutoSize = true;
        	this.lblField.Location = new System.Drawing.Point(8, 88);
        	this.lblField.Name = "lblField";
        	this.lblField.Size = new System.Drawing.Size(43, 13);
        	this.lblField.TabIndex = 4;
        	this.lblField.Text = "Campo:";
        	// 
        	// lblCriteria
        	// 
        	this.lblCriteria.AutoSize = true;
        	this.lblCriteria.Location = new System.Drawing.Point(8, 56);
        	this.lblCriteria.Name = "lblCriteria";
        	this.lblCriteria.Size = new System.Drawing.Size(42, 13);
        	this.lblCriteria.TabIndex = 2;
        	this.lblCriteria.Text = "Criterio:";
        	// 
        	// lblKey
        	// 
        	this.lblKey.AutoSize = true;
        	this.lblKey.Location = new System.Drawing.Point(8, 24);
        	this.lblKey.Name = "lblKey";
        	this.lblKey.Size = new System.Drawing.Size(37, 13);
        	this.lblKey.TabIndex = 0;
        	this.lblKey.Text = "Texto:";
        	// 
        	// btnDelete
        	// 
        	this.btnDelete.Location = new System.Drawing.Point(845, 59);
        	this.btnDelete.Name = "btnDelete";
        	this.btnDelete.Size = new System.Drawing.Size(79, 22);
        	this.btnDelete.TabIndex = 9;
        	this.btnDelete.Text = "Borrar";
        	this.btnDelete.UseVisualStyleBackColor = true;
        	this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        	// 
        	// btnEdit
        	// 
        	this.btnEdit.Location = new System.Drawing.Point(845, 35);
        	this.btnEdit.Name = "btnEdit";
        	this.btnEdit.Size = new System.Drawing.Size(79, 22);
        	this.btnEdit.TabIndex = 8;
        	this.btnEdit.Text = "Editar";
        	this.btnEdit.UseVisualStyleBackColor = true;
        	this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
        	// 
        	// btnNew
        	// 
        	this.btnNew.Location = new System.Drawing.Point(845, 11);
        	this.btnNew.Name = "btnNew";
        	this.btnNew.Size = new System.Drawing.Size(79, 22);
        	this.btnNew.TabIndex = 7;
        	this.btnNew.Text = "Nuevo";
        	this.btnNew.UseVisualStyleBackColor = true;
        	this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
        	// 
        	// gbxRowGrp
        	// 
        	this.gbxRowGrp.BackColor = System.Drawing.Color.WhiteSmoke;
        	this.gbxRowGrp.Controls.Add(this.lblShops);
        	this.gbxRowGrp.Controls.Add(this.txtGroupName);
        	this.gbxRowGrp.Controls.Add(this.lblGroupName);
        	this.gbxRowGrp.Controls.Add(this.txtGroupComments);
        	this.gbxRowGrp.Controls.Add(this.lblGroupComments);
        	this.gbxRowGrp.Controls.Add(this.dgShopsGroup);
        	this.gbxRowGrp.Location = new System.Drawing.Point(12, 209);
        	this.gbxRowGrp.Name = "gbxRowGrp";
        	this.gbxRowGrp.Size = new System.Drawing.Size(912, 360);
        	this.gbxRowGrp.TabIndex = 19;
        	this.gbxRowGrp.TabStop = false;
        	this.gbxRowGrp.Text = "Grupo de TIENDAS";
        	// 
        	// lblShops
        	// 
        	this.lblShops.AutoSize = true;
        	this.lblShops.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.lblShops.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        	this.lblShops.Location = new System.Drawing.Point(26, 138);
        	this.lblShops.Name = "lblShops";
        	this.lblShops.Size = new System.Drawing.Size(45, 13);
        	this.lblShops.TabIndex = 14;
        	this.lblShops.Text = "Tiendas";
        	// 
        	// txtGroupName
        	// 
        	this.txtGroupName.Location = new System.Drawing.Point(97, 28);
        	this.txtGroupName.Multiline = true;
        	this.txtGroupName.Name = "txtGroupName";
        	this.txtGroupName.Size = new System.Drawing.Size(784, 20);
        	this.txtGroupName.TabIndex = 13;
        	// 
        	// lblGroupName
        	// 
        	this.lblGroupName.Location = new System.Drawing.Point(26, 28);
        	this.lblGroupName.Name = "lblGroupName";
        	this.lblGroupName.Size = new System.Drawing.Size(65, 20);
        	this.lblGroupName.TabIndex = 12;
        	this.lblGroupName.Text = "Nombre:";
        	// 
        	// txtGroupComments
        	// 
        	this.txtGroupComments.Location = new System.Drawing.Point(97, 64);
        	this.txtGroupComments.Multiline = true;
        	this.txtGroupComments.Name = "txtGroupComments";
        	this.txtGroupComments.Size = new System.Drawing.Size(784, 58);
        	this.txtGroupComments.TabIndex = 8;
        	this.txtGroupComments.Leave += new System.EventHandler(this.txtGroupComments_Leave);
        	this.txtGroupComments.Enter += new System.EventHandler(this.txtGroupComments_Enter);
        	// 
        	// lblGroupComments
        	// 
        	this.lblGroupComments.Location = new System.Drawing.Point(26, 64);
        	this.lblGroupComments.Name = "lblGroupComments";
        	this.lblGroupComments.Size = new System.Drawing.Size(80, 16);
        	this.lblGroupComments.TabIndex = 7;
        	this.lblGroupComments.Text = "Notas:";
        	// 
        	// dgShopsGroup
        	// 
        	this.dgShopsGroup.Location = new System.Drawing.Point(29, 163);
        	this.dgShopsGroup.Name = "dgShopsGroup";
        	this.dgShopsGroup.Size = new System.Drawing.Size(852, 176);
        	this.dgShopsGroup.TabIndex = 11;
        	// 
        	// dgGroups
        	// 
        	this.dgGroups.AllowUserToAddRows = false;
        	this.dgGroups.AllowUserToDeleteRows = false;
        	this.dgGroups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        	this.dgGroups.Location = new System.Drawing.Point(346, 11);
        	this.dgGroups.Name = "dgGroups";
        	this.dgGroups.Size = new System.Drawing.Size(493, 192);
        	this.dgGroups.TabIndex = 20;
        	this.dgGroups.DoubleClick += new System.EventHandler(this.dgGroups_DoubleClick);
        	this.dgGroups.CurrentCellChanged += new System.EventHandler(this.dgGroups_CurrentCellChanged);
        	// 
        	// btnPrint
        	// 
        	this.btnPrint.Location = new System.Drawing.Point(845, 157);
        	this.btnPrint.Name = "btnPrint";
        	this.btnPrint.Size = new System.Drawing.Size(79, 22);
        	this.btnPrint.TabIndex = 21;
        	this.btnPrint.Text = "Imprimir";
        	this.btnPrint.UseVisualStyleBackColor = true;
        	this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
        	// 
        	// btnExport
        	// 
        	this.btnExport.Location = new System.Drawing.Point(845, 181);
        	this.btnExport.Name = "btnExport";
        	this.btnExport.Size = new System.Drawing.Size(79, 22);
        	this.btnExport.TabIndex = 22;
        	this.btnExport.Text = "Exportar";
        	this.btnExport.UseVisualStyleBackColor = true;
        	this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
        	// 
        	// MainGroup
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.BackColor = System.Drawing.SystemColors.Control;
        	this.Controls.Add(this.btnExport);
        	this.Controls.Add(this.btnPrint);
        	this.Controls.Add(this.dgGroups);
        	this.Controls.Add(this.gbxRowGrp);
        	this.Controls.Add(this.btnDelete);
        	this.Controls.Add(this.btnEdit);
        	this.Controls.Add(this.btnNew);
        	this.Controls.Add(this.gbxSearch);
        	this.Name = "MainGroup";
        	this.Size = new System.Drawing.Size(944, 592);
        	this.VisibleChanged += new System.EventHandler(this.MainGroup_VisibleChanged);
        	this.gbxSearch.ResumeLayout(false);
        	this.gbxSearch.PerformLayout();
        	this.gbxRowGrp.ResumeLayout(false);
        	this.gbxRowGrp.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.dgShopsGroup)).EndInit();
        	((System.ComponentModel.ISupportInitialize)(this.dgGroups)).EndInit();
        	this.ResumeLayout(false);
        }
        
        #endregion

        private GroupBox gbxSearch;
        private Button btnNoFilter;
        private Button btnFilter;
        private Button btnNext;
        private Button btnSearch;
        private ComboBox cbxField;
        private ComboBox cbxCriteria;
        private TextBox txtkey;
        private Label lblField;
        private Label lblCriteria;
        private Label lblKey;
        private Button btnDelete;
        private Button btnEdit;
        private Button btnNew;
        private GroupBox gbxRowGrp;
        private TextBox txtGroupComments;
        private Label lblGroupComments;
        private DataGridView dgShopsGroup;
        private TextBox txtGroupName;
        private Label lblGroupName;
        private Label lblShops;
        private DataGridView dgGroups;
        private Button btnPrint;
        private Button btnExport;
    }
}
