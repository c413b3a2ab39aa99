namespace DrabeTo
{
	using System;
	using System.IO;
	using System.Data;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	using PeCoGraphDataBusinessLayer;
	using LogMessages;

	using Language = Languages.Language;
	using static LogMessages.MisarelMessages;
	using General = Configurations.General;
	using eDownloadItemType = Configurations.eDownloadItemType;

	/// <summary>
	/// Summary description for MainShop.
	/// </summary>
	public class MainShop: UserControl
	{
        /// <summary>
        /// How the search text is matched inside a field. Unknown makes FilterDataViewShops show
        /// every shop with no row filter; the other three build a like pattern with the wildcard on
        /// both sides, before the text, or after it. The order Anywhere, End, Begin is the order of
        /// the items that ShopsCriteriaCBox adds, and SearchAction maps the combo index onto these
        /// values by an explicit switch.
        /// </summary>
        private enum eCriteria
		{
			Unknown = -1,
			Anywhere,
			End,
			Begin
		}
        /// <summary>
        /// Action handed to SearchAction: Search selects the first match in the grid without
        /// changing its rows, Filter rebinds the grid to only the matches, and NoFilter only
        /// refreshes the shop details, since btnNoFilter_Click removes the filter itself through
        /// the parameterless FilterDataViewShops.
        /// </summary>
        private enum eSearchAction
		{
			Search,
			Filter,
			NoFilter,
		}

        // UI Controls
		#region UI Controls
		//=====================================================================
        private System.ComponentModel.IContainer components;
		//
        private System.Windows.Forms.GroupBox gbxSearch;
        /// <summary>
        /// Starts disabled, is enabled by SearchAction after a filter is applied, and is disabled
        /// again whenever the parameterless FilterDataViewShops resets the search.
        /// </summary>
        private System.Windows.Forms.Button btnNoFilter;
        /// <summary>
        /// Enabled by txtkey_TextChanged only while the search text is not empty.
        /// </summary>
        private System.Windows.Forms.Button btnFilter;
        /// <summary>
        /// Enabled only when the last Search found a match present in the grid; txtkey_TextChanged
        /// can turn it off but never on.
        /// </summary>
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnSearch;
        /// <summary>
        /// Its item order must match the field switch in SearchAction; the eighth item searches all
        /// seven shop fields at once.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxField;
        /// <summary>
        /// Its item order must match the criteria switch in SearchAction.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxCriteria;
        /// <summary>
        /// Every change of this text drops the current search results through txtkey_TextChanged.
        /// </summary>
        private System.Windows.Forms.TextBox txtkey;
        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.Label lblCriteria;
        private System.Windows.Forms.Label lblKey;
        /// <summary>
        /// Opens the edit dialog with shop id 0, which the dialog treats as a new shop.
        /// </summary>
        private System.Windows.Forms.Button btnNew;
        /// <summary>
        /// Enabled by CurrentCellChangedShops while the shop grid has any rows.
        /// </summary>
        private System.Windows.Forms.Button btnEdit;
        /// <summary>
        /// Enabled and disabled together with btnEdit.
        /// </summary>
        private System.Windows.Forms.Button btnDelete;
		//
        private System.Windows.Forms.TabControl tbcShop;
        private System.Windows.Forms.TabPage tbpProperties;
        /// <summary>
        /// The only shop field the user can edit; its Enter and Leave handlers save a changed
        /// comment through the business layer.
        /// </summary>
        private System.Windows.Forms.TextBox txtShopComments;
        private System.Windows.Forms.TextBox txtShopZip;
        private System.Windows.Forms.TextBox txtShopState;
        private System.Windows.Forms.TextBox txtShopCity;
        private System.Windows.Forms.TextBox txtShopAddress;
        /// <summary>
        /// The shop text boxes are emptied by ClearShopTabFields and then bound read-only to the
        /// shop columns of mbsShops in LoadChildsControls, so their designer texts are never shown
        /// once the control is loaded.
        /// </summary>
        private System.Windows.Forms.TextBox txtShopName;
        private System.Windows.Forms.Label lblShopComments;
        private System.Windows.Forms.Label lblShopZip;
        private System.Windows.Forms.Label lblShopState;
        private System.Windows.Forms.Label lblShopCity;
        private System.Windows.Forms.Label lblShopAddress;
        private System.Windows.Forms.Label lblShopName;
        private System.Windows.Forms.TabPage tbpUnit;
        private System.Windows.Forms.GroupBox gbxUnit;
        private System.Windows.Forms.Label lblIPAddress;
        /// <summary>
        /// Bound read-only to the Nombre column of the current unit.
        /// </summary>
        private System.Windows.Forms.TextBox txtUnitName;
        private System.Windows.Forms.Label lblUnitUserName;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.TabPage tbpVariable;
        private System.Windows.Forms.GroupBox gbxVariable;
        private System.Windows.Forms.Label lblCounts;
        /// <summary>
        /// Bound read-only to the Nombre column of the current variable.
        /// </summary>
        private System.Windows.Forms.TextBox txtVariableName;
        private System.Windows.Forms.Label lblVariableImport;
        private System.Windows.Forms.Label lblVariableName;
        /// <summary>
        /// Bound read-only to the Usuario column of the current unit.
        /// </summary>
        private System.Windows.Forms.TextBox txtUnitUserName;
        /// <summary>
        /// Bound read-only to the Pais column of the current shop.
        /// </summary>
        private System.Windows.Forms.TextBox txtShopCountry;
        private System.Windows.Forms.Label lblShopCountry;
		//
        private System.Windows.Forms.DataGridView dgShops;
        /// <summary>
        /// The code reads cell 2 of a unit row as the unit name, which names the unit's data
        /// folder, and the IdEquipo cell as its id.
        /// </summary>
        private System.Windows.Forms.DataGridView dgUnits;
        /// <summary>
        /// Has three unbound text columns added in LoadChildsControls and filled row by row in
        /// FillColVariablesType.
        /// </summary>
        private System.Windows.Forms.DataGridView dgVariables;
        /// <summary>
        /// Its data source is swapped for the current variable's counters by
        /// RefreshDisplayVariable; ClearShopTabFields and LoadChildsControls bind it with variable
        /// id 0.
        /// </summary>
        private System.Windows.Forms.DataGridView dgCounters;
        /// <summary>
        /// Bound through mbsIpsAddress, so it shows only the addresses of the unit chosen by
        /// RefreshDisplayUnit.
        /// </summary>
        private System.Windows.Forms.DataGridView dgIPAddress;
		//
        private System.Windows.Forms.TextBox txtVariableImport;
        /// <summary>
        /// Shown by RefreshDisplayVariable only for variable types numerically between Calculated
        /// and Ratio, with the name of the external count.
        /// </summary>
        private System.Windows.Forms.Label lblExternalCount;

        // controles del  panel de info de fecha de datos de equipo
        private System.Windows.Forms.GroupBox gbxUnitData;
        /// <summary>
        /// Shows the oldest day that has a data file, or the no-data text.
        /// </summary>
        private System.Windows.Forms.Label lblOldDate;
        /// <summary>
        /// Source-day calendar: its marked days are the dates found in the unit's CSV file names,
        /// and the clone or delete button is enabled only when its selected date is one of them.
        /// </summary>
        private ZensaNor.Calendar calUnitData;
        /// <summary>
        /// Shows the newest day that has a data file; with a single file it repeats the oldest-day
        /// text.
        /// </summary>
        private System.Windows.Forms.Label lblRecentDate;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        /// <summary>
        /// Deletes or clones depending on the checked radio button; calendar_SelectedDateChanged
        /// decides whether it is enabled.
        /// </summary>
        private System.Windows.Forms.Button btnCloneOrDel;
        /// <summary>
        /// Target day for a clone; visible only while radClone is checked, and moved to the day
        /// after the source day each time that button becomes checked.
        /// </summary>
        private ZensaNor.Calendar calCloneTo;
        /// <summary>
        /// With radRemove, decides whether btnCloneOrDel deletes or clones; both raise
        /// radioButton_CheckedChanged.
        /// </summary>
        private System.Windows.Forms.RadioButton radClone;
        /// <summary>
        /// Checked in the designer, so the panel starts in delete mode with the target calendar and
        /// its labels hidden.
        /// </summary>
        private System.Windows.Forms.RadioButton radRemove;
        //
        private System.Windows.Forms.Button btnExport;
        /// <summary>
        /// Prints every shop row in the grid through the print control's page events.
        /// </summary>
        private System.Windows.Forms.Button btnPrint;
        /// <summary>
        /// Shown only for Ratio and higher variable types, naming the first operand variable.
        /// </summary>
        private System.Windows.Forms.Label lblVariableA;
        /// <summary>
        /// Shown only for Ratio and higher variable types, naming the second operand variable.
        /// </summary>
        private System.Windows.Forms.Label lblVariableB;
        /// <summary>
        /// Shown only for Ratio and higher variable types, with a message that explains the kind of
        /// calculation.
        /// </summary>
        private System.Windows.Forms.Label lblVariableDescription;
        /// <summary>
        /// Imports shops, units and addresses from a CSV file in the export layout.
        /// </summary>
        private System.Windows.Forms.Button btnImport;
		#endregion

		// Fields
		#region Fields
		//=====================================================================
        private PeCoGraphDataBusiness mdataBusiness;
		/// <summary>
		/// Feeds only the shop text boxes; LoadChildsControls gives it the view from
		/// GetShopsDataView, and RefreshDisplayShop filters it to the selected IdTienda so the
		/// bound text boxes follow the grid selection.
		/// </summary>
		private BindingSource mbsShops = new BindingSource();
		/// <summary>
		/// Filtered by RefreshDisplayShop to the shop's units whose Externo is 0, and to IdEquipo =
		/// 0 by ClearShopTabFields to show no units.
		/// </summary>
		private BindingSource mbsUnits = new BindingSource();
		/// <summary>
		/// Filtered by RefreshDisplayUnit to the current unit's IdEquipo.
		/// </summary>
		private BindingSource mbsIpsAddress = new BindingSource();
		/// <summary>
		/// Filtered by RefreshDisplayShop to the shop's variables; FillColVariablesType reads its
		/// rows by the same index as the grid rows.
		/// </summary>
		private BindingSource mbsVariables = new BindingSource();
		/// <summary>
		/// Matches of the last Search, walked by btnNext_Click; set to null when a search starts
		/// and when the search text changes, so Next does nothing until Search finds matches again.
		/// </summary>
		private DataView mdvSearch;
		/// <summary>
		/// Index into mdvSearch of the match now selected; Search resets it to 0 and btnNext_Click
		/// resets it to 0 when the user agrees to start over.
		/// </summary>
		private int mintSearchPos;
        /// <summary>
        /// Comment text as it was when the comment box got focus, compared on Leave to decide
        /// whether to save.
        /// </summary>
        private string strComments;

        /// <summary>
        /// Unit id and shop name of the last disk scan in ReadUnitData; GetCountFileName builds its
        /// folder from lastShopRead.
        /// </summary>
        private string lastUnitRead = "";
        /// <summary>
        /// Both are reset to empty when no shop or unit is available, so the next valid selection
        /// always scans the disk again.
        /// </summary>
        private string lastShopRead = "";
		#endregion

		/// <summary>
		/// Construye una nuevo <see cref="MainShop"/>
		/// </summary>
		public MainShop()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// Lays out the controls once for the size set in InitializeComponent, so they are
			// placed before the first resize event arrives.
			OnResize(EventArgs.Empty);
		}

		/// <summary>
        /// Limpia los recuros utilizados
		/// </summary>
		/// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components may be null, so it is checked before being disposed; base.Dispose then
            // releases the control and its children.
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
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.tbcShop = new System.Windows.Forms.TabControl();
            this.tbpProperties = new System.Windows.Forms.TabPage();
            this.txtShopCountry = new System.Windows.Forms.TextBox();
            this.lblShopCountry = new System.Windows.Forms.Label();
            this.txtShopComments = new System.Windows.Forms.TextBox();
            this.txtShopZip = new System.Windows.Forms.TextBox();
            this.txtShopState = new System.Windows.Forms.TextBox();
            this.txtShopCity = new System.Windows.Forms.TextBox();
            this.txtShopAddress = new System.Windows.Forms.TextBox();
            this.txtShopName = new System.Windows.Forms.TextBox();
            this.lblShopComments = new System.Windows.Forms.Label();
            this.lblShopZip = new System.Windows.Forms.Label();
            this.lblShopState = new System.Windows.Forms.Label();
            this.lblShopCity = new System.Windows.Forms.Label();
            this.lblShopAddress = new System.Windows.Forms.Label();
            this.lblShopName = new System.Windows.Forms.Label();
            this.tbpUnit = new System.Windows.Forms.TabPage();
            this.gbxUnitData = new System.Windows.Forms.GroupBox();
            this.radClone = new System.Windows.Forms.RadioButton();
            this.radRemove = new System.Windows.Forms.RadioButton();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.btnCloneOrDel = new System.Windows.Forms.Button();
            this.calCloneTo = new ZensaNor.Calendar();
            this.calUnitData = new ZensaNor.Calendar();
            this.lblOldDate = new System.Windows.Forms.Label();
            this.lblRecentDate = new System.Windows.Forms.Label();
            this.dgUnits = new System.Windows.Forms.DataGridView();
            this.gbxUnit = new System.Windows.Forms.GroupBox();
            this.dgIPAddress = new System.Windows.Forms.DataGridView();
            this.txtUnitUserName = new System.Windows.Forms.TextBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtUnitName = new System.Windows.Forms.TextBox();
            this.lblUnitUserName = new System.Windows.Forms.Label();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.tbpVariable = new System.Windows.Forms.TabPage();
            this.dgVariables = new System.Windows.Forms.DataGridView();
            this.gbxVariable = new System.Windows.Forms.GroupBox();
            this.lblVariableA = new System.Windows.Forms.Label();
            this.lblVariableB = new System.Windows.Forms.Label();
            this.lblVariableDescription = new System.Windows.Forms.Label();
            this.lblExternalCount = new System.Windows.Forms.Label();
            this.txtVariableImport = new System.Windows.Forms.TextBox();
            this.lblCounts = new System.Windows.Forms.Label();
            this.txtVariableName = new System.Windows.Forms.TextBox();
            this.lblVariableImport = new System.Windows.Forms.Label();
            this.lblVariableName = new System.Windows.Forms.Label();
            this.dgCounters = new System.Windows.Forms.DataGridView();
            this.dgShops = new System.Windows.Forms.DataGridView();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.gbxSearch.SuspendLayout();
            this.tbcShop.SuspendLayout();
            this.tbpProperties.SuspendLayout();
            this.tbpUnit.SuspendLayout();
            this.gbxUnitData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUnits)).BeginInit();
            this.gbxUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIPAddress)).BeginInit();
            this.tbpVariable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgVariables)).BeginInit();
            this.gbxVariable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCounters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgShops)).BeginInit();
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
            this.gbxSearch.Size = new System.Drawing.Size(329, 124);
            this.gbxSearch.TabIndex = 2;
            this.gbxSearch.TabStop = false;
            this.gbxSearch.Text = " Buscar ";
            // 
            // btnNoFilter
            // 
            this.btnNoFilter.BackColor = System.Drawing.Color.Transparent;
            this.btnNoFilter.Enabled = false;
            this.btnNoFilter.Location = new System.Drawing.Point(244, 88);
            this.btnNoFilter.Name = "btnNoFilter";
            this.btnNoFilter.Size = new System.Drawing.Size(75, 23);
            this.btnNoFilter.TabIndex = 9;
            this.btnNoFilter.Text = "Quitar filtro";
            this.btnNoFilter.UseVisualStyleBackColor = false;
            this.btnNoFilter.Click += new System.EventHandler(this.btnNoFilter_Click);
            // 
            // btnFilter
            // 
            this.btnFilter.BackColor = System.Drawing.Color.Transparent;
            this.btnFilter.Enabled = false;
            this.btnFilter.Location = new System.Drawing.Point(244, 64);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 8;
            this.btnFilter.Text = "Filtrar";
            this.btnFilter.UseVisualStyleBackColor = false;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.Enabled = false;
            this.btnNext.Location = new System.Drawing.Point(244, 40);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 7;
            this.btnNext.Text = "Siguiente";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.Enabled = false;
            this.btnSearch.Location = new System.Drawing.Point(244, 16);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "Buscar";
            this.btnSearch.UseVisualStyleBackColor = false;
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
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(845, 11);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(79, 22);
            this.btnNew.TabIndex = 4;
            this.btnNew.Text = "Nuevo";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(845, 35);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(79, 22);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "Editar";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(845, 59);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(79, 22);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "Borrar";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tbcShop
            // 
            this.tbcShop.Controls.Add(this.tbpProperties);
            this.tbcShop.Controls.Add(this.tbpUnit);
            this.tbcShop.Controls.Add(this.tbpVariable);
            this.tbcShop.Location = new System.Drawing.Point(12, 191);
            this.tbcShop.Name = "tbcShop";
            this.tbcShop.SelectedIndex = 0;
            this.tbcShop.Size = new System.Drawing.Size(912, 384);
            this.tbcShop.TabIndex = 7;
            this.tbcShop.SelectedIndexChanged += new System.EventHandler(this.tbcShop_SelectedIndexChanged);
            // 
            // tbpProperties
            // 
            this.tbpProperties.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbpProperties.Controls.Add(this.txtShopCountry);
            this.tbpProperties.Controls.Add(this.lblShopCountry);
            this.tbpProperties.Controls.Add(this.txtShopComments);
            this.tbpProperties.Controls.Add(this.txtShopZip);
            this.tbpProperties.Controls.Add(this.txtShopState);
            this.tbpProperties.Controls.Add(this.txtShopCity);
            this.tbpProperties.Controls.Add(this.txtShopAddress);
            this.tbpProperties.Controls.Add(this.txtShopName);
            this.tbpProperties.Controls.Add(this.lblShopComments);
            this.tbpProperties.Controls.Add(this.lblShopZip);
            this.tbpProperties.Controls.Add(this.lblShopState);
            this.tbpProperties.Controls.Add(this.lblShopCity);
            this.tbpProperties.Controls.Add(this.lblShopAddress);
            this.tbpProperties.Controls.Add(this.lblShopName);
            this.tbpProperties.Location = new System.Drawing.Point(4, 22);
            this.tbpProperties.Name = "tbpProperties";
            this.tbpProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tbpProperties.Size = new System.Drawing.Size(904, 358);
            this.tbpProperties.TabIndex = 0;
            this.tbpProperties.Text = "Propiedades";
            this.tbpProperties.UseVisualStyleBackColor = true;
            // 
            // txtShopCountry
            // 
            this.txtShopCountry.Location = new System.Drawing.Point(720, 75);
            this.txtShopCountry.MaxLength = 255;
            this.txtShopCountry.Name = "txtShopCountry";
            this.txtShopCountry.Size = new System.Drawing.Size(162, 20);
            this.txtShopCountry.TabIndex = 49;
            this.txtShopCountry.Text = "España";
            // 
            // lblShopCountry
            // 
            this.lblShopCountry.Location = new System.Drawing.Point(650, 75);
            this.lblShopCountry.Name = "lblShopCountry";
            this.lblShopCountry.Size = new System.Drawing.Size(64, 18);
            this.lblShopCountry.TabIndex = 48;
            this.lblShopCountry.Text = "País:";
            this.lblShopCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtShopComments
            // 
            this.txtShopComments.AcceptsReturn = true;
            this.txtShopComments.Location = new System.Drawing.Point(89, 106);
            this.txtShopComments.Multiline = true;
            this.txtShopComments.Name = "txtShopComments";
            this.txtShopComments.Size = new System.Drawing.Size(793, 82);
            this.txtShopComments.TabIndex = 47;
            this.txtShopComments.Enter += new System.EventHandler(this.txtShopComments_Enter);
            this.txtShopComments.Leave += new System.EventHandler(this.txtShopComments_Leave);
            // 
            // txtShopZip
            // 
            this.txtShopZip.Location = new System.Drawing.Point(783, 48);
            this.txtShopZip.MaxLength = 20;
            this.txtShopZip.Name = "txtShopZip";
            this.txtShopZip.Size = new System.Drawing.Size(99, 20);
            this.txtShopZip.TabIndex = 45;
            this.txtShopZip.Text = "00000";
            // 
            // txtShopState
            // 
            this.txtShopState.Location = new System.Drawing.Point(427, 75);
            this.txtShopState.MaxLength = 255;
            this.txtShopState.Name = "txtShopState";
            this.txtShopState.Size = new System.Drawing.Size(217, 20);
            this.txtShopState.TabIndex = 43;
            this.txtShopState.Text = "EXAMPLE CITY";
            // 
            // txtShopCity
            // 
            this.txtShopCity.Location = new System.Drawing.Point(89, 75);
            this.txtShopCity.MaxLength = 255;
            this.txtShopCity.Name = "txtShopCity";
            this.txtShopCity.Size = new System.Drawing.Size(242, 20);
            this.txtShopCity.TabIndex = 41;
            this.txtShopCity.Text = "EXAMPLE CITY";
            // 
            // txtShopAddress
            // 
            this.txtShopAddress.Location = new System.Drawing.Point(89, 47);
            this.txtShopAddress.MaxLength = 255;
            this.txtShopAddress.Name = "txtShopAddress";
            this.txtShopAddress.Size = new System.Drawing.Size(606, 20);
            this.txtShopAddress.TabIndex = 39;
            // 
            // txtShopName
            // 
            this.txtShopName.Location = new System.Drawing.Point(89, 19);
            this.txtShopName.MaxLength = 255;
            this.txtShopName.Name = "txtShopName";
            this.txtShopName.Size = new System.Drawing.Size(793, 20);
            this.txtShopName.TabIndex = 37;
            this.txtShopName.Text = "00000005 SAMPLE SHOP";
            // 
            // lblShopComments
            // 
            this.lblShopComments.AutoSize = true;
            this.lblShopComments.Location = new System.Drawing.Point(9, 106);
            this.lblShopComments.Name = "lblShopComments";
            this.lblShopComments.Size = new System.Drawing.Size(63, 13);
            this.lblShopComments.TabIndex = 46;
            this.lblShopComments.Text = "Comentario:";
            // 
            // lblShopZip
            // 
            this.lblShopZip.Location = new System.Drawing.Point(701, 47);
            this.lblShopZip.Name = "lblShopZip";
            this.lblShopZip.Size = new System.Drawing.Size(76, 17);
            this.lblShopZip.TabIndex = 44;
            this.lblShopZip.Text = "CP:";
            this.lblShopZip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblShopState
            // 
            this.lblShopState.Location = new System.Drawing.Point(337, 77);
            this.lblShopState.Name = "lblShopState";
            this.lblShopState.Size = new System.Drawing.Size(87, 18);
            this.lblShopState.TabIndex = 42;
            this.lblShopState.Text = "Localidad:";
            this.lblShopState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblShopCity
            // 
            this.lblShopCity.AutoSize = true;
            this.lblShopCity.Location = new System.Drawing.Point(9, 77);
            this.lblShopCity.Name = "lblShopCity";
            this.lblShopCity.Size = new System.Drawing.Size(43, 13);
            this.lblShopCity.TabIndex = 40;
            this.lblShopCity.Text = "Ciudad:";
            // 
            // lblShopAddress
            // 
            this.lblShopAddress.AutoSize = true;
            this.lblShopAddress.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblShopAddress.Location = new System.Drawing.Point(9, 48);
            this.lblShopAddress.Margin = new System.Windows.Forms.Padding(0);
            this.lblShopAddress.Name = "lblShopAddress";
            this.lblShopAddress.Size = new System.Drawing.Size(55, 13);
            this.lblShopAddress.TabIndex = 38;
            this.lblShopAddress.Text = "Dirección:";
            this.lblShopAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblShopName
            // 
            this.lblShopName.AutoSize = true;
            this.lblShopName.Location = new System.Drawing.Point(9, 22);
            this.lblShopName.Name = "lblShopName";
            this.lblShopName.Size = new System.Drawing.Size(47, 13);
            this.lblShopName.TabIndex = 36;
            this.lblShopName.Text = "Nombre:";
            // 
            // tbpUnit
            // 
            this.tbpUnit.Controls.Add(this.gbxUnitData);
            this.tbpUnit.Controls.Add(this.dgUnits);
            this.tbpUnit.Controls.Add(this.gbxUnit);
            this.tbpUnit.Location = new System.Drawing.Point(4, 22);
            this.tbpUnit.Name = "tbpUnit";
            this.tbpUnit.Padding = new System.Windows.Forms.Padding(3);
            this.tbpUnit.Size = new System.Drawing.Size(904, 358);
            this.tbpUnit.TabIndex = 2;
            this.tbpUnit.Text = "Equipos";
            this.tbpUnit.UseVisualStyleBackColor = true;
            this.tbpUnit.SizeChanged += new System.EventHandler(this.tbcSection_SizeChanged);
            // 
            // gbxUnitData
            // 
            this.gbxUnitData.Controls.Add(this.radClone);
            this.gbxUnitData.Controls.Add(this.radRemove);
            this.gbxUnitData.Controls.Add(this.lblTo);
            this.gbxUnitData.Controls.Add(this.lblFrom);
            this.gbxUnitData.Controls.Add(this.btnCloneOrDel);
            this.gbxUnitData.Controls.Add(this.calCloneTo);
            this.gbxUnitData.Controls.Add(this.calUnitData);
            this.gbxUnitData.Controls.Add(this.lblOldDate);
            this.gbxUnitData.Controls.Add(this.lblRecentDate);
            this.gbxUnitData.Location = new System.Drawing.Point(386, 119);
            this.gbxUnitData.Name = "gbxUnitData";
            this.gbxUnitData.Size = new System.Drawing.Size(512, 233);
            this.gbxUnitData.TabIndex = 60;
            this.gbxUnitData.TabStop = false;
            this.gbxUnitData.Text = "Datos del equipo";
            this.gbxUnitData.Paint += new System.Windows.Forms.PaintEventHandler(this.gbxUnitData_Paint);
            // 
            // radClone
            // 
            this.radClone.AutoSize = true;
            this.radClone.Location = new System.Drawing.Point(167, 112);
            this.radClone.Name = "radClone";
            this.radClone.Size = new System.Drawing.Size(140, 17);
            this.radClone.TabIndex = 71;
            this.radClone.Text = "Clonar día seleccionado";
            this.radClone.UseVisualStyleBackColor = true;
            this.radClone.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radRemove
            // 
            this.radRemove.AutoSize = true;
            this.radRemove.Checked = true;
            this.radRemove.Location = new System.Drawing.Point(167, 89);
            this.radRemove.Name = "radRemove";
            this.radRemove.Size = new System.Drawing.Size(138, 17);
            this.radRemove.TabIndex = 70;
            this.radRemove.TabStop = true;
            this.radRemove.Text = "Borrar día seleccionado";
            this.radRemove.UseVisualStyleBackColor = true;
            this.radRemove.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // lblTo
            // 
            this.lblTo.BackColor = System.Drawing.Color.Transparent;
            this.lblTo.Location = new System.Drawing.Point(350, 71);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(143, 15);
            this.lblTo.TabIndex = 69;
            this.lblTo.Text = "Clonar a";
            this.lblTo.Visible = false;
            // 
            // lblFrom
            // 
            this.lblFrom.BackColor = System.Drawing.Color.Transparent;
            this.lblFrom.Location = new System.Drawing.Point(6, 71);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(143, 15);
            this.lblFrom.TabIndex = 68;
            this.lblFrom.Text = "Clonar desde";
            this.lblFrom.Visible = false;
            // 
            // btnCloneOrDel
            // 
            this.btnCloneOrDel.BackColor = System.Drawing.Color.Transparent;
            this.btnCloneOrDel.Location = new System.Drawing.Point(194, 183);
            this.btnCloneOrDel.Name = "btnCloneOrDel";
            this.btnCloneOrDel.Size = new System.Drawing.Size(121, 23);
            this.btnCloneOrDel.TabIndex = 67;
            this.btnCloneOrDel.Text = "Clonar o Borrar";
            this.btnCloneOrDel.UseVisualStyleBackColor = false;
            this.btnCloneOrDel.Click += new System.EventHandler(this.btnCloneOrDel_Click);
            // 
            // calCloneTo
            // 
            this.calCloneTo.Culture = "es-ES";
            this.calCloneTo.IgnoreFocus = true;
            this.calCloneTo.Location = new System.Drawing.Point(353, 89);
            this.calCloneTo.MarkDays = null;
            this.calCloneTo.Name = "calCloneTo";
            this.calCloneTo.SelectedDate = new System.DateTime(2015, 8, 5, 13, 5, 25, 723);
            this.calCloneTo.SelectedDayWithBorder = 0;
            this.calCloneTo.Size = new System.Drawing.Size(140, 135);
            this.calCloneTo.TabIndex = 66;
            this.calCloneTo.TitleColor = System.Drawing.SystemColors.ActiveCaption;
            this.calCloneTo.TitleForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.calCloneTo.ViewButtons = false;
            this.calCloneTo.ViewTitle = true;
            this.calCloneTo.Visible = false;
            this.calCloneTo.SelectedDateChanged += new System.EventHandler(this.calendar_SelectedDateChanged);
            // 
            // calUnitData
            // 
            this.calUnitData.Culture = "es-ES";
            this.calUnitData.IgnoreFocus = true;
            this.calUnitData.Location = new System.Drawing.Point(9, 89);
            this.calUnitData.MarkDays = null;
            this.calUnitData.Name = "calUnitData";
            this.calUnitData.SelectedDate = new System.DateTime(2015, 8, 5, 13, 5, 25, 737);
            this.calUnitData.SelectedDayWithBorder = 0;
            this.calUnitData.Size = new System.Drawing.Size(140, 135);
            this.calUnitData.TabIndex = 62;
            this.calUnitData.TitleColor = System.Drawing.SystemColors.ActiveCaption;
            this.calUnitData.TitleForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.calUnitData.ViewButtons = false;
            this.calUnitData.ViewTitle = true;
            this.calUnitData.SelectedDateChanged += new System.EventHandler(this.calendar_SelectedDateChanged);
            // 
            // lblOldDate
            // 
            this.lblOldDate.BackColor = System.Drawing.Color.Transparent;
            this.lblOldDate.Location = new System.Drawing.Point(6, 20);
            this.lblOldDate.Name = "lblOldDate";
            this.lblOldDate.Size = new System.Drawing.Size(500, 15);
            this.lblOldDate.TabIndex = 61;
            this.lblOldDate.Text = "Fecha con datos más antiguos";
            // 
            // lblRecentDate
            // 
            this.lblRecentDate.BackColor = System.Drawing.Color.Transparent;
            this.lblRecentDate.Location = new System.Drawing.Point(6, 44);
            this.lblRecentDate.Name = "lblRecentDate";
            this.lblRecentDate.Size = new System.Drawing.Size(500, 15);
            this.lblRecentDate.TabIndex = 65;
            this.lblRecentDate.Text = "Fecha con datos más antiguos";
            // 
            // dgUnits
            // 
            this.dgUnits.Location = new System.Drawing.Point(18, 16);
            this.dgUnits.Name = "dgUnits";
            this.dgUnits.Size = new System.Drawing.Size(880, 97);
            this.dgUnits.TabIndex = 59;
            this.dgUnits.CurrentCellChanged += new System.EventHandler(this.dgUnits_CurrentCellChanged);
            // 
            // gbxUnit
            // 
            this.gbxUnit.Controls.Add(this.dgIPAddress);
            this.gbxUnit.Controls.Add(this.txtUnitUserName);
            this.gbxUnit.Controls.Add(this.lblIPAddress);
            this.gbxUnit.Controls.Add(this.txtUnitName);
            this.gbxUnit.Controls.Add(this.lblUnitUserName);
            this.gbxUnit.Controls.Add(this.lblUnitName);
            this.gbxUnit.Location = new System.Drawing.Point(18, 119);
            this.gbxUnit.Name = "gbxUnit";
            this.gbxUnit.Size = new System.Drawing.Size(362, 233);
            this.gbxUnit.TabIndex = 58;
            this.gbxUnit.TabStop = false;
            this.gbxUnit.Text = "Equipo";
            // 
            // dgIPAddress
            // 
            this.dgIPAddress.Location = new System.Drawing.Point(25, 103);
            this.dgIPAddress.Name = "dgIPAddress";
            this.dgIPAddress.Size = new System.Drawing.Size(325, 124);
            this.dgIPAddress.TabIndex = 68;
            // 
            // txtUnitUserName
            // 
            this.txtUnitUserName.Location = new System.Drawing.Point(137, 50);
            this.txtUnitUserName.Name = "txtUnitUserName";
            this.txtUnitUserName.Size = new System.Drawing.Size(213, 20);
            this.txtUnitUserName.TabIndex = 64;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(22, 87);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(104, 13);
            this.lblIPAddress.TabIndex = 63;
            this.lblIPAddress.Text = "Lista Direcciones IP:";
            // 
            // txtUnitName
            // 
            this.txtUnitName.Location = new System.Drawing.Point(137, 22);
            this.txtUnitName.Name = "txtUnitName";
            this.txtUnitName.Size = new System.Drawing.Size(213, 20);
            this.txtUnitName.TabIndex = 61;
            // 
            // lblUnitUserName
            // 
            this.lblUnitUserName.Location = new System.Drawing.Point(22, 55);
            this.lblUnitUserName.Name = "lblUnitUserName";
            this.lblUnitUserName.Size = new System.Drawing.Size(109, 15);
            this.lblUnitUserName.TabIndex = 60;
            this.lblUnitUserName.Text = "Usuario:";
            // 
            // lblUnitName
            // 
            this.lblUnitName.Location = new System.Drawing.Point(22, 27);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(68, 15);
            this.lblUnitName.TabIndex = 59;
            this.lblUnitName.Text = "Nombre:";
            // 
            // tbpVariable
            // 
            this.tbpVariable.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbpVariable.Controls.Add(this.dgVariables);
            this.tbpVariable.Controls.Add(this.gbxVariable);
            this.tbpVariable.Location = new System.Drawing.Point(4, 22);
            this.tbpVariable.Name = "tbpVariable";
            this.tbpVariable.Padding = new System.Windows.Forms.Padding(3);
            this.tbpVariable.Size = new System.Drawing.Size(904, 358);
            this.tbpVariable.TabIndex = 1;
            this.tbpVariable.Text = "Variables";
            this.tbpVariable.UseVisualStyleBackColor = true;
            this.tbpVariable.SizeChanged += new System.EventHandler(this.tbcSection_SizeChanged);
            // 
            // dgVariables
            // 
            this.dgVariables.Location = new System.Drawing.Point(18, 16);
            this.dgVariables.Name = "dgVariables";
            this.dgVariables.Size = new System.Drawing.Size(880, 97);
            this.dgVariables.TabIndex = 60;
            this.dgVariables.CurrentCellChanged += new System.EventHandler(this.dgVariables_CurrentCellChanged);
            // 
            // gbxVariable
            // 
            this.gbxVariable.Controls.Add(this.lblVariableA);
            this.gbxVariable.Controls.Add(this.lblVariableB);
            this.gbxVariable.Controls.Add(this.lblVariableDescription);
            this.gbxVariable.Controls.Add(this.lblExternalCount);
            this.gbxVariable.Controls.Add(this.txtVariableImport);
            this.gbxVariable.Controls.Add(this.lblCounts);
            this.gbxVariable.Controls.Add(this.txtVariableName);
            this.gbxVariable.Controls.Add(this.lblVariableImport);
            this.gbxVariable.Controls.Add(this.lblVariableName);
            this.gbxVariable.Controls.Add(this.dgCounters);
            this.gbxVariable.Location = new System.Drawing.Point(18, 119);
            this.gbxVariable.Name = "gbxVariable";
            this.gbxVariable.Size = new System.Drawing.Size(880, 233);
            this.gbxVariable.TabIndex = 59;
            this.gbxVariable.TabStop = false;
            this.gbxVariable.Text = "Variable";
            // 
            // lblVariableA
            // 
            this.lblVariableA.Location = new System.Drawing.Point(22, 90);
            this.lblVariableA.Name = "lblVariableA";
            this.lblVariableA.Size = new System.Drawing.Size(800, 17);
            this.lblVariableA.TabIndex = 70;
            this.lblVariableA.Text = "VariableA: ";
            this.lblVariableA.Visible = false;
            // 
            // lblVariableB
            // 
            this.lblVariableB.Location = new System.Drawing.Point(22, 110);
            this.lblVariableB.Name = "lblVariableB";
            this.lblVariableB.Size = new System.Drawing.Size(800, 17);
            this.lblVariableB.TabIndex = 71;
            this.lblVariableB.Text = "VariableB: ";
            // 
            // lblVariableDescription
            // 
            this.lblVariableDescription.Location = new System.Drawing.Point(60, 150);
            this.lblVariableDescription.Name = "lblVariableDescription";
            this.lblVariableDescription.Size = new System.Drawing.Size(800, 40);
            this.lblVariableDescription.TabIndex = 72;
            this.lblVariableDescription.Text = "VariableDescription: ";
            // 
            // lblExternalCount
            // 
            this.lblExternalCount.AutoSize = true;
            this.lblExternalCount.Location = new System.Drawing.Point(435, 47);
            this.lblExternalCount.Name = "lblExternalCount";
            this.lblExternalCount.Size = new System.Drawing.Size(79, 13);
            this.lblExternalCount.TabIndex = 69;
            this.lblExternalCount.Text = "External Count ";
            this.lblExternalCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtVariableImport
            // 
            this.txtVariableImport.Location = new System.Drawing.Point(548, 24);
            this.txtVariableImport.Name = "txtVariableImport";
            this.txtVariableImport.Size = new System.Drawing.Size(326, 20);
            this.txtVariableImport.TabIndex = 68;
            // 
            // lblCounts
            // 
            this.lblCounts.AutoSize = true;
            this.lblCounts.Location = new System.Drawing.Point(22, 55);
            this.lblCounts.Name = "lblCounts";
            this.lblCounts.Size = new System.Drawing.Size(104, 13);
            this.lblCounts.TabIndex = 63;
            this.lblCounts.Text = "Lista de Contadores:";
            // 
            // txtVariableName
            // 
            this.txtVariableName.Location = new System.Drawing.Point(96, 24);
            this.txtVariableName.Name = "txtVariableName";
            this.txtVariableName.Size = new System.Drawing.Size(327, 20);
            this.txtVariableName.TabIndex = 61;
            // 
            // lblVariableImport
            // 
            this.lblVariableImport.Location = new System.Drawing.Point(435, 27);
            this.lblVariableImport.Name = "lblVariableImport";
            this.lblVariableImport.Size = new System.Drawing.Size(103, 13);
            this.lblVariableImport.TabIndex = 60;
            this.lblVariableImport.Text = "Tipo de variable";
            this.lblVariableImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVariableName
            // 
            this.lblVariableName.Location = new System.Drawing.Point(22, 27);
            this.lblVariableName.Name = "lblVariableName";
            this.lblVariableName.Size = new System.Drawing.Size(68, 17);
            this.lblVariableName.TabIndex = 59;
            this.lblVariableName.Text = "Nombre:";
            // 
            // dgCounters
            // 
            this.dgCounters.Location = new System.Drawing.Point(25, 72);
            this.dgCounters.Name = "dgCounters";
            this.dgCounters.Size = new System.Drawing.Size(849, 155);
            this.dgCounters.TabIndex = 67;
            // 
            // dgShops
            // 
            this.dgShops.AllowUserToAddRows = false;
            this.dgShops.AllowUserToDeleteRows = false;
            this.dgShops.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgShops.Location = new System.Drawing.Point(346, 11);
            this.dgShops.Name = "dgShops";
            this.dgShops.Size = new System.Drawing.Size(493, 192);
            this.dgShops.TabIndex = 8;
            this.dgShops.CurrentCellChanged += new System.EventHandler(this.dgShops_CurrentCellChanged);
            this.dgShops.DoubleClick += new System.EventHandler(this.dgShops_DoubleClick);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(845, 159);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(79, 22);
            this.btnExport.TabIndex = 24;
            this.btnExport.Text = "Exportar";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(845, 135);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(79, 22);
            this.btnPrint.TabIndex = 23;
            this.btnPrint.Text = "Imprimir";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(845, 183);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(79, 22);
            this.btnImport.TabIndex = 25;
            this.btnImport.Text = "Importar";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // MainShop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.dgShops);
            this.Controls.Add(this.tbcShop);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.gbxSearch);
            this.Name = "MainShop";
            this.Size = new System.Drawing.Size(944, 592);
            this.gbxSearch.ResumeLayout(false);
            this.gbxSearch.PerformLayout();
            this.tbcShop.ResumeLayout(false);
            this.tbpProperties.ResumeLayout(false);
            this.tbpProperties.PerformLayout();
            this.tbpUnit.ResumeLayout(false);
            this.gbxUnitData.ResumeLayout(false);
            this.gbxUnitData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUnits)).EndInit();
            this.gbxUnit.ResumeLayout(false);
            this.gbxUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgIPAddress)).EndInit();
            this.tbpVariable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgVariables)).EndInit();
            this.gbxVariable.ResumeLayout(false);
            this.gbxVariable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCounters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgShops)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Inicializa el control visual
		/// </summary>
        public bool LoadControl()
		{
			// Returns false only if an exception reaches this catch; InitializeShop and
			// LoadChildsControls catch and report their own errors, so a failure inside them still
			// returns true.
			bool blnOk = true;
			try
			{
				// Must run before KeepColumns, so that the grids already have the columns made by
				// binding and the headers and visibility set by LoadChildsControls, which
				// KeepColumns then records.
				InitializeShop();
				// dgCounters is included even though RefreshDisplayVariable replaces its data
				// source for each variable; the handler then gives the new columns the headers and
				// visibility of the old ones with the same names.
				foreach (DataGridView dg in new DataGridView[] { dgShops, dgUnits, dgIPAddress, dgVariables, dgCounters })
					KeepColumns(dg);
			}
            catch (Exception ex)
			{
				blnOk = false;
				// Reports the error and leaves the control in whatever state setup reached.
				MsgError.UnexpectedError("MainShop", "LoadControl", ex);
			}
			return blnOk;
		}

		/// <summary>
		/// Mono makes a bound grid's columns anew each time it binds again, and when the grid's window
		/// is made anew (the main window does so once shown): each new column takes the header and
		/// visibility of the one it replaces.
		/// </summary>
		internal static void KeepColumns(DataGridView dg)
		{
			// Maps each column name to the latest column object seen with that name; the handler
			// below captures this dictionary, so it lives as long as the grid keeps the handler.
			Dictionary<string, DataGridViewColumn> kept = new Dictionary<string, DataGridViewColumn>();
			foreach (DataGridViewColumn c in dg.Columns)
				kept[c.Name] = c;
			// One handler is added per call, so calling KeepColumns twice for one grid adds a
			// second handler with its own record of the columns.
			dg.DataBindingComplete += delegate
			{
				foreach (DataGridViewColumn c in dg.Columns)
				{
					DataGridViewColumn old;
					// old != c skips columns that survived the rebinding, so their current
					// settings stay as they are; a name never seen before, such as a column from a
					// new data source, keeps its own header and visibility.
					if (kept.TryGetValue(c.Name, out old) && old != c)
					{
						c.HeaderText = old.HeaderText;
						c.Visible = old.Visible;
					}
					// Recording the new column means the next rebinding copies from it, so header
					// or visibility changes made after a binding carry forward to later ones.
					kept[c.Name] = c;
				}
			};
		}

		/// <summary>
		/// Gets or sets a business class
		/// </summary>
        public PeCoGraphDataBusiness DataBusiness
		{ 
			get { return mdataBusiness; } 
			set { mdataBusiness = value; }
		}

		#region Control Events
		//=====================================================================
        /// <summary>
        /// Carga los datos de las tiendas y prepara los controles visuales
        /// </summary>
        public void InitializeShop()
        {
            // Any exception from the steps below is reported, and later steps are skipped.
            try
            {
                // Al devolver false sale de las tiendas
                if (GetShopsFromDB())
                {
                    // These steps run only when GetShopsFromDB got a shop view; with no database
                    // connection the combo boxes stay empty and the grids unbound, but the labels
                    // are still translated.
                    ShopsFldsCBox();
                    ShopsCriteriaCBox();
                    // Empties the text boxes and sets id 0 filters before LoadChildsControls binds
                    // them; it needs DataBusiness for the empty counter list.
                    ClearShopTabFields();
                    // Binds dgShops to the full shop view and selects its first row before
                    // LoadChildsControls, which sets headers on dgShops columns that exist only
                    // once the grid is bound.
                    FilterDataViewShops();
                    // Adds bindings to the text boxes, so InitializeShop must not run a second
                    // time on the same control: a second binding to the same Text property is
                    // rejected.
                    LoadChildsControls();
                }
                // Runs even when the shop view could not be read, so the buttons and labels are
                // translated in either case.
                RefreshLabels();
            }
            catch (Exception e)
            {
                MsgError.UnexpectedError("MainShop", "InitializeShop", e);
            }
        }

        /// <summary>
        /// Lee las fechas con para el equipo seleccionado
        /// Opcionalmente fuerza la relectura aunque la tienda y el equipo seleccionado sean el mismo que el anterior
        /// </summary>
        void ReadUnitData(bool forceRead)
        {
            // Shop and unit come from the selected grid rows, falling back to the first row when
            // nothing is selected; cell 1 of a shop row is read as the shop name, which names the
            // shop's data folder.
            string unitName = "";
            string unitId = "";
            string shopName = "";
            // An empty shop grid leaves shopName empty, which sends the method to the no-data
            // branch further down.
            if (dgShops.SelectedRows != null && dgShops.SelectedRows.Count > 0)
                shopName = dgShops.SelectedRows[0].Cells[1].Value.ToString();
            else
                if (dgShops.Rows.Count > 0)
                shopName = dgShops.Rows[0].Cells[1].Value.ToString();
            if (dgUnits.SelectedRows != null && dgUnits.SelectedRows.Count > 0)
            {
                // A null id or name cell in the selected unit row leaves that value empty; only an
                // empty name counts as no unit.
                if (dgUnits.SelectedRows[0].Cells["IdEquipo"].Value != null)
                    unitId = dgUnits.SelectedRows[0].Cells["IdEquipo"].Value.ToString();
                if (dgUnits.SelectedRows[0].Cells[2].Value != null)
                    unitName = dgUnits.SelectedRows[0].Cells[2].Value.ToString();
            }
            else if (dgUnits.Rows.Count > 0)
            {
                unitId = dgUnits.Rows[0].Cells["IdEquipo"].Value.ToString();
                unitName = dgUnits.Rows[0].Cells[2].Value.ToString();
            }
            // Both names are needed because together they form the folder path; without either,
            // the calendars lose their marks and the cached shop and unit are cleared.
            if (!string.IsNullOrEmpty(shopName) && !string.IsNullOrEmpty(unitName))
            {
                // The disk scan is skipped when the unit id and shop name match the last scan,
                // unless forceRead is set, as RemoveDay and CloneDay do after changing a file.
                if (lastUnitRead != unitId || lastShopRead != shopName || forceRead)
                {
                    string oldDateMessage = "";
                    string recentDateMessage = "";
                    // Marks are cleared before the scan, so the previous unit's days are not shown
                    // while the new list is built.
                    calUnitData.MarkDays = null;
                    calCloneTo.MarkDays = null;
                    lastUnitRead = unitId;
                    lastShopRead = shopName;

                    List<DateTime> dates = new List<DateTime>();
                    // Settings are loaded on every scan, so a change to the files directory or the
                    // language takes effect at the next scan.
                    General generals = new General();
                    generals.Load();
                    // Ajustamos el idioma de los calendarios segun la configuracion
                    calUnitData.Culture = calCloneTo.Culture = generals.Language;

                    // The unit's files live under files directory, shop name, unit name, one
                    // folder level lower: only the CSV files inside subfolders of the unit folder
                    // are read, and files placed directly in the unit folder are ignored.
                    string countFileDir = Path.Combine(generals.FilesDirectory, shopName);
                    countFileDir = Path.Combine(countFileDir, unitName);

                    if (Directory.Exists(countFileDir))
                    {
                        //Leemos los ficheros disponibles
                        string[] dirs = Directory.GetDirectories(countFileDir);
                        // With no subfolders no dates are found, and the calendar moves to today
                        // below.
                        if (dirs.Length > 0)
                        {
                            for (int i = 0; i < dirs.Length; i++)
                            {
                                // GetDirectories returns each subfolder with countFileDir already
                                // in front; when that path is absolute, Path.Combine returns the
                                // rooted second part unchanged.
                                string[] files = Directory.GetFiles(Path.Combine(countFileDir, dirs[i]), "*.csv");
                                foreach (string file in files)
                                {
                                    string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(file);
                                    // The last eight characters of the name are read as year
                                    // (characters 0 to 3), month (4 and 5) and day (6 and 7); a
                                    // name shorter than eight characters makes Substring throw
                                    // ArgumentOutOfRangeException, which stops the scan.
                                    string dateTimeStr = fileNameWithoutExtension.Substring(fileNameWithoutExtension.Length - 8);
                                    // Suffixes that IsNumeric rejects are skipped; digits that
                                    // form no real date, such as month 13, make the DateTime
                                    // constructor throw instead.
                                    if (Miscellaneous.IsNumeric(dateTimeStr))
                                    {
                                        int day = Convert.ToInt32(dateTimeStr.Substring(6, 2));
                                        int month = Convert.ToInt32(dateTimeStr.Substring(4, 2));
                                        int year = Convert.ToInt32(dateTimeStr.Substring(0, 4));
                                        // The same day is added once per file, so a day with files
                                        // in two subfolders appears twice; duplicates do not
                                        // change the oldest or newest day.
                                        dates.Add(new DateTime(year, month, day));
                                    }
                                }
                            }
                        }
                    }
                    if (dates != null && dates.Count > 0)
                    {
                        // After sorting, the first entry is the oldest day and the last entry the
                        // newest.
                        dates.Sort();
                        oldDateMessage = Language.Messages["LBL_OLD_DATE_DATA"] + ": " + dates[0].ToShortDateString();
                        if (dates.Count > 1)
                        {
                            recentDateMessage = Language.Messages["LBL_RECENT_DATE_DATA"] + ": " + dates[dates.Count - 1].ToShortDateString();
                            // The calendar jumps to the newest day only when it shows another year
                            // or month, so a day already picked within that month stays selected.
                            if (dates[dates.Count - 1].Year != calUnitData.SelectedDate.Year
                                || dates[dates.Count - 1].Month != calUnitData.SelectedDate.Month)
                                calUnitData.SelectedDate = dates[dates.Count - 1];
                        }
                        else
                        {
                            // With a single day, both labels show the oldest-day text.
                            recentDateMessage = oldDateMessage;
                            if (dates[0].Year != calUnitData.SelectedDate.Year
                                || dates[0].Month != calUnitData.SelectedDate.Month)
                                calUnitData.SelectedDate = dates[0];
                        }
                    }
                    else
                        calUnitData.SelectedDate = DateTime.Today;

                    // Both calendars get the same list as their marked days; CloneDay and
                    // calendar_SelectedDateChanged read it through calUnitData.
                    calUnitData.MarkDays = dates;
                    calCloneTo.MarkDays = dates;
                    lblOldDate.Text = string.IsNullOrEmpty(oldDateMessage) ? Language.Messages["LBL_NO_DATA"] : oldDateMessage;
                    lblRecentDate.Text = string.IsNullOrEmpty(recentDateMessage) ? Language.Messages["LBL_NO_DATA"] : recentDateMessage;
                }
            }
            else
            {
                calUnitData.MarkDays = null;
                calCloneTo.MarkDays = null;
                lblOldDate.Text = Language.Messages["LBL_NO_DATA"];
                lblRecentDate.Text = Language.Messages["LBL_NO_DATA"];
                // Clearing the cache makes the next valid selection scan again, even for the unit
                // last read.
                lastUnitRead = "";
                lastShopRead = "";
            }
            // Reapplies the button rule on every call, since the marks or the selected date may
            // have changed, or the scan may have been skipped while the selection changed.
            calendar_SelectedDateChanged(this, EventArgs.Empty);
        }

		/// <summary>
		/// Limpia los campos visuales de las tiendas
		/// </summary>
		void ClearShopTabFields() 
		{
			// Any error is reported; fields set before the error stay cleared.
			try 
			{
				txtShopName.Text="";
				txtShopAddress.Text="";
				txtShopCity.Text="";
				txtShopState.Text="";
				txtShopZip.Text="";
				txtShopComments.Text="";
				txtUnitName.Text="";
				txtUnitUserName.Text="";
				// Filtering the child sources on id 0 is how this control shows no units,
				// addresses or variables.
				mbsUnits.Filter = "IdEquipo = 0";
				mbsIpsAddress.Filter = "IdIP = 0";
				mbsVariables.Filter = "IdVariable = 0";
				txtVariableName.Text="";
                // Throws if DataBusiness has not been set; by then the text boxes and filters are
                // already cleared.
                dgCounters.DataSource = mdataBusiness.GetCountersVariableDataView(0);
			} 
			catch (Exception e) 
			{
				MsgError.UnexpectedError("MainShop", "ClearShopTabFields", e);
			}
		}

		/// <summary>
        /// Carga los controles visuales
		/// </summary>
		void LoadChildsControls() 
		{
			try 
			{ 
				// Shops
				dgShops.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				dgShops.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				dgShops.MultiSelect = false;
				dgShops.AllowDrop = false;
				dgShops.AllowUserToAddRows = false;
				dgShops.AllowUserToDeleteRows = false;
				dgShops.ReadOnly = true;
                // mbsShops is not the grid's data source; it only feeds the shop text boxes bound
                // below.
                mbsShops.DataSource = mdataBusiness.GetShopsDataView();
				// Bindings are added, not replaced; each text box may hold only one binding for
				// Text, which is why this method must run only once.
				txtShopName.DataBindings.Add(new Binding ("Text", mbsShops, "Nombre", true));
				txtShopName.ReadOnly = true;
				txtShopAddress.DataBindings.Add(new Binding ("Text", mbsShops, "Direccion", true));
				txtShopAddress.ReadOnly = true;
				txtShopCity.DataBindings.Add (new Binding("Text", mbsShops, "Ciudad", true));
				txtShopCity.ReadOnly = true;
				txtShopState.DataBindings.Add(new Binding ("Text", mbsShops, "Provincia", true));
				txtShopState.ReadOnly = true;
				txtShopZip.DataBindings.Add(new Binding ("Text", mbsShops, "CP", true));
				txtShopZip.ReadOnly = true;
				txtShopCountry.DataBindings.Add(new Binding ("Text", mbsShops, "Pais", true));
				txtShopCountry.ReadOnly = true;
				txtShopComments.DataBindings.Add(new Binding("Text", mbsShops, "Comentarios", true));
				// Comments are the one editable shop field; txtShopComments_Leave writes a change
				// to the business layer.
				txtShopComments.ReadOnly = false;
				txtShopComments.ScrollBars = ScrollBars.Vertical;
                // These column names must exist in the shop view bound by FilterDataViewShops; a
                // missing name makes Columns return null, and the NullReferenceException stops the
                // setup of all the grids that follow.
                dgShops.Columns["IdTienda"].Visible = false;
				dgShops.Columns["Nombre"].HeaderText = Language.Messages["LBL_NAME"];					
				dgShops.Columns["Direccion"].HeaderText = Language.Messages["LBL_ADDRESS"];					
				dgShops.Columns["Ciudad"].HeaderText = Language.Messages["LBL_CITY"];					
				dgShops.Columns["Provincia"].HeaderText = Language.Messages["LBL_STATE"];					
				dgShops.Columns["CP"].HeaderText = Language.Messages["LBL_ZIP"];					
				dgShops.Columns["Pais"].HeaderText = Language.Messages["LBL_COUNTRY"];					
				dgShops.Columns["Comentarios"].HeaderText = Language.Messages["LBL_COMMENTS"];					
				// Shop-Units
				dgUnits.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				dgUnits.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				dgUnits.MultiSelect = false;
				dgUnits.AllowDrop = false;
				dgUnits.AllowUserToAddRows = false;
				dgUnits.AllowUserToDeleteRows = false;
				dgUnits.ReadOnly = true;
                mbsUnits.DataSource = mdataBusiness.GetUnitsDataView();
				// Unlike dgShops, the child grids are bound through binding sources, so the
				// filters set on each selection change what they show.
				dgUnits.DataSource = mbsUnits;
				txtUnitUserName.DataBindings.Add(new Binding ("Text", mbsUnits, "Usuario", true));
				txtUnitUserName.ReadOnly = true;
				txtUnitName.DataBindings.Add(new Binding ("Text", mbsUnits, "Nombre", true));
				txtUnitName.ReadOnly = true;
				// Ids and the Password, Externo and LastTimeUpdated columns stay in the data but
				// are hidden from the user.
				dgUnits.Columns["IdEquipo"].Visible = false;
				dgUnits.Columns["IdTienda"].Visible = false;
				dgUnits.Columns["Nombre"].HeaderText = Language.Messages["LBL_NAME"];					
				dgUnits.Columns["Usuario"].HeaderText = Language.Messages["LBL_USERNAME"];					
				dgUnits.Columns["Password"].Visible = false;
				dgUnits.Columns["Externo"].Visible = false;
				dgUnits.Columns["LastTimeUpdated"].Visible = false;
				// Shop-Ips
				dgIPAddress.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				dgIPAddress.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				dgIPAddress.MultiSelect = false;
				dgIPAddress.AllowDrop = false;
				dgIPAddress.AllowUserToAddRows = false;
				dgIPAddress.AllowUserToDeleteRows = false;
				dgIPAddress.ReadOnly = true;
                // The addresses start unfiltered here; RefreshDisplayUnit filters them once a unit
                // is current.
                mbsIpsAddress.DataSource = mdataBusiness.GetIpsDataView();
				dgIPAddress.DataSource = mbsIpsAddress;
				dgIPAddress.Columns["IdIP"].Visible = false;
				dgIPAddress.Columns["IdEquipo"].Visible = false;
				dgIPAddress.Columns["DireccionIP"].HeaderText = Language.Messages["LBL_SERVER"];					
				dgIPAddress.Columns["Puerto"].HeaderText = Language.Messages["LBL_IPPORT"];					
				dgIPAddress.Columns["Primaria"].HeaderText = Language.Messages["LBL_DEFAULT"];					
				// Shops-Variables
				dgVariables.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				dgVariables.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				dgVariables.MultiSelect = false;
				dgVariables.AllowDrop = false;
				dgVariables.AllowUserToAddRows = false;
				dgVariables.AllowUserToDeleteRows = false;
				dgVariables.ReadOnly = true;
                // The variables are filtered per shop by RefreshDisplayShop; until then the grid
                // shows the view as the business layer returns it.
                mbsVariables.DataSource = mdataBusiness.GetVariablesDataView();
                dgVariables.DataSource = mbsVariables;
                dgVariables.Columns["IdVariable"].Visible = false;
                dgVariables.Columns["IdTienda"].Visible = false;
                dgVariables.Columns["IdTipoVariable"].Visible = false;
				dgVariables.Columns["Nombre"].HeaderText = Language.Messages["LBL_NAME"];					
				// strTipoVariable, strVariableA and strVariableB are unbound columns added after
				// the bound ones; FillColVariablesType writes their cells by row index.
				dgVariables.Columns.Add("strTipoVariable", Language.Messages["LBL_VARIABLEIMPORT"]);
				dgVariables.Columns["Maximum"].HeaderText = Language.Messages["LBL_VALIDATE_MAX"];					
				dgVariables.Columns["Minimum"].HeaderText = Language.Messages["LBL_VALIDATE_MIN"];					
				dgVariables.Columns["ZeroAdviseL"].Visible = false;
				dgVariables.Columns["ZeroAdviseM"].Visible = false;
				dgVariables.Columns["ZeroAdviseX"].Visible = false;
				dgVariables.Columns["ZeroAdviseJ"].Visible = false;
				dgVariables.Columns["ZeroAdviseV"].Visible = false;
				dgVariables.Columns["ZeroAdviseS"].Visible = false;
				dgVariables.Columns["ZeroAdviseD"].Visible = false;
                // The operand ids in VariableA and VariableB are hidden and shown instead as names
                // in the two columns added next.
                dgVariables.Columns["VariableA"].Visible = false;
                dgVariables.Columns["VariableB"].Visible = false;
                dgVariables.Columns.Add("strVariableA", Language.Messages["LBL_VARIABLEA"]);
                dgVariables.Columns.Add("strVariableB", Language.Messages["LBL_VARIABLEB"]);
				txtVariableName.DataBindings.Add(new Binding ("Text", mbsVariables, "Nombre", true));
				txtVariableName.ReadOnly = true;
                // txtVariableImport is not bound; RefreshDisplayVariable sets its text from the
                // variable type.
                txtVariableImport.ReadOnly = true;
				// Counters
				dgCounters.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				dgCounters.SelectionMode = DataGridViewSelectionMode.FullRowSelect; 
				dgCounters.MultiSelect = false;
				dgCounters.AllowDrop = false;
				dgCounters.AllowUserToAddRows = false;
				dgCounters.AllowUserToDeleteRows = false;
				dgCounters.ReadOnly = true;
                // Bound straight to a view rather than through a binding source, because
                // RefreshDisplayVariable replaces the data source for each variable.
                dgCounters.DataSource = mdataBusiness.GetCountersVariableDataView(0);
				dgCounters.Columns["IdContador"].Visible = false;
				dgCounters.Columns["IdVariable"].Visible = false;
				dgCounters.Columns["Equipo"].HeaderText = Language.Messages["LBL_UNIT"];					
				dgCounters.Columns["Contador"].HeaderText = Language.Messages["LBL_COUNTER"];					
			}
			catch (Exception e)
			{
				// An error here leaves the grids and bindings set up only as far as the failing
				// step.
				MsgError.UnexpectedError("MainShop", "LoadChildsControls", e);
			}
		}

        /// <summary>
        /// Rellena la columna con los nombres del tipo de variable
        /// </summary>
        void FillColVariablesType() 
        {
            try
            {
                // A column stays visible only if at least one row holds a value greater than zero;
                // both flags start true and can only turn false.
                bool isEmptyMax = true;
                bool isEmptyMin = true;
                // Row i of mbsVariables and row i of dgVariables are the same record, because the
                // grid is bound to that binding source.
                for (int i = 0; i < mbsVariables.Count; i++)
                {
                    DataRowView row = (DataRowView)mbsVariables[i];
                    string vType = GetVariableType(Convert.ToInt32(row["IdTipoVariable"]));
                    dgVariables.Rows[i].Cells["strTipoVariable"].Value = vType;
                    // Only Ratio and Differential variables name two other variables, by id in
                    // VariableA and VariableB; each id is looked up with GetVariable, and an id
                    // with no row gives an empty cell.
                    if ((VariablesType)row["IdTipoVariable"] == VariablesType.Ratio || (VariablesType)row["IdTipoVariable"] == VariablesType.Differential)
                    {
                        // The direct int casts need the cells to hold boxed Int32 values; anything
                        // else throws, and the remaining rows are not filled.
                        int varA = (int)row["VariableA"];
                        int varB = (int)row["VariableB"];
                        DataRow rowVar = mdataBusiness.GetVariable(varA);
                        if (rowVar != null)
                            dgVariables.Rows[i].Cells["strVariableA"].Value = rowVar["Nombre"];
                        else
                            dgVariables.Rows[i].Cells["strVariableA"].Value = "";
                        rowVar = mdataBusiness.GetVariable(varB);
                        if (rowVar != null)
                            dgVariables.Rows[i].Cells["strVariableB"].Value = rowVar["Nombre"];
                        else
                            dgVariables.Rows[i].Cells["strVariableB"].Value = "";
                    }
                    else
                    {
                        // Other types show no operands, so stale names from an earlier shop are
                        // cleared.
                        dgVariables.Rows[i].Cells["strVariableA"].Value = "";
                        dgVariables.Rows[i].Cells["strVariableB"].Value = "";
                    }

                    // Ocultamos la columna valor máximo si todos los valores son iguales o vacios a cero o apagado
                    if (isEmptyMax)
                    {
                        string maxStr = "-";
                        object maximum = dgVariables.Rows[i].Cells["Maximum"].Value;
                        // A value counts only when it is not null, not empty and above zero;
                        // DBNull gives an empty string and is skipped. For maximums 0, DBNull and
                        // 5, the third row turns the flag off and the column is shown.
                        if (maximum != null && !string.IsNullOrEmpty(maximum.ToString()) && (double)maximum > 0)
                            maxStr = maximum.ToString();
                        if (maxStr != "-")
                            isEmptyMax = false;
                    }
                    // Ocultamos la columna valor minimo si todos los valores son iguales o vacios a cero o apagado
                    if (isEmptyMin)
                    {
                        string minStr = "-";
                        object minimum = dgVariables.Rows[i].Cells["Minimum"].Value;
                        // Same rule as for the maximum; the cast requires the cell to hold a
                        // double when its text is not empty.
                        if (minimum != null && !string.IsNullOrEmpty(minimum.ToString()) && (double)minimum > 0)
                            minStr = minimum.ToString();
                        if (minStr != "-")
                            isEmptyMin = false;
                    }
                }
                // Si las columnas son vacias ocultamos la vista
                dgVariables.Columns["Maximum"].Visible = !isEmptyMax;
                dgVariables.Columns["Minimum"].Visible = !isEmptyMin;
            }
            catch (Exception e)
            {
                // An error leaves the rows before it filled and the column visibility unchanged.
                MsgError.UnexpectedError("MainShop", "FillColVariablesType", e);
            }
		}
		#endregion

        // Form Control Members
		#region Form Member Functions
		//=====================================================================
		
		/// <summary>
		/// Carga las etiquetas en el idioma del sistema
		/// </summary>
        void RefreshLabels()
		{
			try
			{
				//BOTONES DE MANTENIMIENTO BBDD
				btnNew.Text = Language.Messages["BTN_NEW"];
				btnEdit.Text = Language.Messages["BTN_EDIT"];
				btnDelete.Text = Language.Messages["BTN_DELETE"];
				// BUSQUEDA DE REGISTROS DE TIENDAS
				gbxSearch.Text = Language.Messages["BTN_SEARCH"];
				lblKey.Text = Language.Messages["LBL_KEY"];
				lblCriteria.Text = Language.Messages["LBL_CRITERIA"];
				lblField.Text = Language.Messages["LBL_FIELD"];
				btnSearch.Text = Language.Messages["BTN_SEARCH"];
				btnNext.Text = Language.Messages["BTN_NEXT"];
				btnFilter.Text = Language.Messages["BTN_FILTER"];
				btnNoFilter.Text = Language.Messages["BTN_UNDOFILTER"];
				// PESTAÑA DE PROPIEDADES DE TIENDAS
				tbpProperties.Text = Language.Messages["LBL_SHOPPPTY"];
				tbpUnit.Text = Language.Messages["LBL_UNITS"];
				tbpVariable.Text = Language.Messages["LBL_VARIABLES"];
				// BOTONES DE IMPRESION Y EXPORTACION
				btnPrint.Text = Language.Messages["MNU_PRINT"];
				btnExport.Text = Language.Messages["LBL_EXPORT"];
				// PESTAÑA DE PROPIEDADES DE SHOPS
				// [Propiedades Tienda]
				lblShopName.Text = Language.Messages["LBL_NAME"];
				lblShopAddress.Text = Language.Messages["LBL_ADDRESS"];
				lblShopCity.Text = Language.Messages["LBL_CITY"];
				lblShopComments.Text = Language.Messages["LBL_COMMENTS"];
				lblShopState.Text = Language.Messages["LBL_STATE"];
				lblShopCountry.Text = Language.Messages["LBL_COUNTRY"];
				lblShopZip.Text = Language.Messages["LBL_ZIP"];
				// [Equipos] de la Tienda
				gbxUnit.Text = Language.Messages["LBL_UNIT"];
				lblUnitName.Text = Language.Messages["LBL_NAME"];
				lblUnitUserName.Text = Language.Messages["LBL_USERNAME"];
				lblIPAddress.Text = Language.Messages["LBL_IPADDRESSLIST"];
                // [Equipos - Clonar] de la Tienda
                radRemove.Text = Language.Messages["BTN_REMOVE_DAY"];
                radClone.Text = Language.Messages["BTN_CLONE_DAY"];
                // Chooses the button text from the checked radio button, the same rule
                // radioButton_CheckedChanged applies.
                btnCloneOrDel.Text = radRemove.Checked ? Language.Messages["BTN_DELETE"] : Language.Messages["BTN_CLONE"];
                // [Varibles] de la Tienda
				gbxVariable.Text = Language.Messages["LBL_VARIABLE"];
				lblVariableName.Text = Language.Messages["LBL_NAME"];
				lblVariableImport.Text = Language.Messages["LBL_VARIABLEIMPORT"];
				lblCounts.Text = Language.Messages["LBL_COUNTLIST"];
			}
			catch (Exception e)
			{
				MsgError.UnexpectedError("MainShop", "RefreshLabels", e);
			}
		}

		/// <summary>
		/// Devuelve el tipo de variable
		/// </summary>
		/// <param name="intIdVariableType">Identificador del tipo de variable</param>
		/// <returns>tipo de variable</returns>
        string GetVariableType(int intIdVariableType)
		{
			string strType = "";
			try
			{
				// Any id that matches none of the six cases gives an empty string.
				switch (intIdVariableType)
				{
					case (int)VariablesType.Calculated: 
						strType = Language.Messages["LBL_VARIABLECOUNTS"];
						break;
					case (int)VariablesType.CalculatedSumImported: 
						strType = Language.Messages["LBL_VARIABLEIMPORTEDSUM"];
						break;
					case (int)VariablesType.ImportedDivCalculated: 
						strType = Language.Messages["LBL_VARIABLEIMPORTEDRATIO1"];
						break;
					case (int)VariablesType.CalculatedDivImported: 
						strType = Language.Messages["LBL_VARIABLEIMPORTEDRATIO2"];
						break;
                    case (int)VariablesType.Ratio:
                        strType = Language.Messages["LBL_VARIABLERATIO"];
                        break;
                    case (int)VariablesType.Differential:
                        strType = Language.Messages["LBL_VARIABLEDIFERENCIAL"];
                        break;
				}
			}
			catch (Exception e)
			{
				// An error also gives an empty string after being reported.
				strType = "";
                MsgError.UnexpectedError("MainShop", "GetVariableType", e);
			}
			return strType;
		}

		/// <summary>
		/// Selecciona el control visual con el que trabaja el grupo de controles dependiendo de las selecciones de filas en el control principal
		/// </summary>
        void CurrentCellChangedShops()
		{
			try
			{
				// Mostramos los datos de la fila actual de tiendas
				if (dgShops.SelectedRows.Count > 0)
					RefreshDisplayShop();
                else
					ClearShopTabFields();
				// Habilitar boton de edición
				if (dgShops.Rows.Count > 0) 
				{
					btnEdit.Enabled = true; 
					btnDelete.Enabled = true;
				} 
				else 
				{
					btnEdit.Enabled = false; 
					btnDelete.Enabled = false;
				}
			}
			catch (Exception e)
			{
				MsgError.UnexpectedError("MainShop", "CurrentCellChangedShops", e);
			}
		}

		/// <summary>
		/// Lee el los datos de las tiendas
		/// </summary>
        bool GetShopsFromDB() 
		{
			bool blnOk = false;
			try 
			{
                // A null view is taken as a failed database connection, so the result is false and
                // InitializeShop skips the rest of the setup.
                DataView dvShops = mdataBusiness.GetShopsDataView();
				// Comprobamos si se ha podido conectar a la BD
				if (dvShops != null)
				{
					blnOk = true;

					// Si existen tiendas activamos el PerActivo
					if (dvShops.Count > 0) 
					{
						// The tab control is disabled while there are no shops;
						// dgShops_CurrentCellChanged enables it again once the grid changes cell.
						if (!tbcShop.Enabled)
                            Miscellaneous.EnableControl(tbcShop);
					} 
					else 
                        Miscellaneous.DisableControl(tbcShop);
				}
				
				// Runs even when the view is null, so the buttons and fields match the grid's
				// current rows.
				CurrentCellChangedShops();
			} 
			catch (Exception e) 
			{
				blnOk = false;
				MsgError.UnexpectedError("MainShop", "GetShopsFromDB", e);
			}
			return blnOk;
		}

		/// <summary>
        /// Refresca la vista de la tienda seleccionada
		/// </summary>
        void RefreshDisplayShop()
		{
			try
			{
				string strKey = "";
				// Miramos si se ha seleccionado alguna tienda 
				if (dgShops.SelectedRows.Count>0 && dgShops.SelectedRows[0].Cells[0].Value != null)
				{
					strKey = dgShops.SelectedRows[0].Cells[0].Value.ToString();
					// Mono keeps a binding source's position when a new filter leaves fewer rows, so
					// the units and variables go back to their first row before they are filtered.
					mbsUnits.Position = mbsVariables.Position = 0;
					// The key goes into the filter text unquoted; EditShop and btnDelete_Click
					// read the same cell as a number.
					mbsShops.Filter = "IdTienda = " + strKey;
					// Units marked external are left out of the units tab; for shop 7 the filter
					// reads IdTienda = 7 AND Externo = 0.
					mbsUnits.Filter = "IdTienda = " + strKey + " AND Externo = 0";
					mbsVariables.Filter = "IdTienda = " + strKey;
                    // Selects the first unit so the unit views start from a known row.
                    if (dgUnits.Rows.Count > 0)
                        Miscellaneous.SelectRowDataGrid(dgUnits, 0);
                    if (dgVariables.Rows.Count > 0)
                    {
                        Miscellaneous.SelectRowDataGrid(dgVariables, 0);
                        // Runs only when the shop has variables; with none, the Maximum and
                        // Minimum columns keep the visibility they had before.
                        FillColVariablesType();
                    }
				}
			}
			catch (Exception e)
			{
				MsgError.UnexpectedError("MainShop", "RefreshDisplayShop", e);
			}
		}

		/// <summary>
		/// Filtra los detalles (Común a todos los controles)
		/// </summary>
        void RefreshDisplayUnit()
		{
			try
			{
				// The address filter follows the selected unit, or the first unit when none is
				// selected, or id 0 when there are no units.
				if (dgUnits.SelectedRows.Count > 0)
				{
					if (dgUnits.SelectedRows[0].Cells["IdEquipo"].Value != null)
					{
						string strKey = dgUnits.SelectedRows[0].Cells[0].Value.ToString();
						mbsIpsAddress.Filter = "IdEquipo = " + strKey;
					}
					else
						mbsIpsAddress.Filter = "IdEquipo = 0";
				}
				else if(dgUnits.Rows.Count > 0)
				{
					string strKey = dgUnits.Rows[0].Cells["IdEquipo"].Value.ToString();
					mbsIpsAddress.Filter = "IdEquipo = " + strKey;
				}
				else
					mbsIpsAddress.Filter = "IdEquipo = 0";
                // Runs after the filter, so the data-day panel follows the same unit; without
                // forceRead it scans again only when the unit or shop changed. Errors from the
                // scan end in the empty catch below and are not reported.
                ReadUnitData(false);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Filtra los detalles (Común a todos los controles)
		/// </summary>
        void RefreshDisplayVariable()
		{
			try
			{
                // Id and type stay 0 when there are no rows or the selected row has no id; type 0
                // leaves txtVariableImport as it was, because it is set only for a positive type.
                int idVariable = 0;
                int intIdType = 0;    
                if (dgVariables.SelectedRows.Count > 0)
				{
					if (dgVariables.SelectedRows[0].Cells["IdVariable"].Value != null)
					{
                        idVariable = Convert.ToInt32(dgVariables.SelectedRows[0].Cells["IdVariable"].Value);
                        intIdType = Convert.ToInt32(dgVariables.SelectedRows[0].Cells["IdTipoVariable"].Value);
                    }
				}
				else if(dgVariables.Rows.Count > 0)
				{
                    idVariable = Convert.ToInt32(dgVariables.Rows[0].Cells["IdVariable"].Value);
                    intIdType = Convert.ToInt32(dgVariables.Rows[0].Cells["IdTipoVariable"].Value);
                }

                // Only types numerically between Calculated and Ratio show the external count
                // label, with the name that GetNameExternalCountVariable returns for this
                // variable.
                if (intIdType > (int)VariablesType.Calculated && intIdType < (int)VariablesType.Ratio)
                {
                    lblExternalCount.Visible = true;
                    // The message is formatted with the external count name as its argument and
                    // marked with a leading asterisk.
                    lblExternalCount.Text = "*" + Language.Messages["LBL_EXTERNALCOUNT", mdataBusiness.GetNameExternalCountVariable(idVariable)];
                }
                else
                    lblExternalCount.Visible = false;

                // Types below Ratio show their counters; Ratio and every higher type show their
                // two operand variables instead, with dividend and divisor captions for Ratio and
                // minuend and subtrahend captions for any other.
                if (intIdType < (int)VariablesType.Ratio)
                {
                    lblCounts.Visible = dgCounters.Visible = true;
                    dgCounters.DataSource = mdataBusiness.GetCountersVariableDataView(idVariable);
                    lblVariableB.Visible = lblVariableA.Visible = lblVariableDescription.Visible = false;
                }
                else
                {
                    lblCounts.Visible = dgCounters.Visible = false;
                    // GetVariable must find the current variable, since a null row throws here and
                    // is reported; a missing operand row only leaves its label empty.
                    DataRow rowVar = mdataBusiness.GetVariable(idVariable);
                    int varA = (int)rowVar["VariableA"];
                    int varB = (int)rowVar["VariableB"];
                    DataRow rowVarA = mdataBusiness.GetVariable(varA);
                    DataRow rowVarB = mdataBusiness.GetVariable(varB);
                    string nameA = (intIdType == (int)VariablesType.Ratio ? Language.Messages["LBL_DIVIDENDO"] : Language.Messages["LBL_MINUENDO"]);
                    string nameB = (intIdType == (int)VariablesType.Ratio ? Language.Messages["LBL_DIVISOR"] : Language.Messages["LBL_SUSTRAENDO"]);
                    lblVariableA.Text = rowVarA != null ? nameA + ": " + rowVarA["Nombre"].ToString() : "";
                    lblVariableB.Text = rowVarB != null ? nameB + ": " + rowVarB["Nombre"].ToString() : "";
                    lblVariableDescription.Text = (intIdType == (int)VariablesType.Ratio ? Language.Messages["LBL_RATIO_VARIABLE_COMMENT"] : Language.Messages["LBL_RATIO_DIFFERENTIAL_COMMENT"]);
                    lblVariableB.Visible = lblVariableA.Visible = lblVariableDescription.Visible = true;
                }

                // Type names come from GetVariableType, so an unknown type writes an empty text.
                if (intIdType > 0)
					txtVariableImport.Text = GetVariableType(intIdType);
			}
			catch (Exception e)
			{
				MsgError.UnexpectedError("MainShop", "RefreshDisplayVariable", e);
			}
		}
		#endregion

		#region Search Method
		//=====================================================================

        /// <summary>
        /// Carga los campos del combobox de campos
        /// </summary>
        void ShopsFldsCBox()
        {
            try 
			{
				// Item order must match the field switch in SearchAction: index 7 searches all
				// fields.
				cbxField.Items.Clear(); 
				cbxField.Items.Add(Language.Messages["LBL_NAME"]);
				cbxField.Items.Add(Language.Messages["LBL_ADDRESS"]);
				cbxField.Items.Add(Language.Messages["LBL_CITY"]);
				cbxField.Items.Add(Language.Messages["LBL_STATE"]);
				cbxField.Items.Add(Language.Messages["LBL_ZIP"]);
				cbxField.Items.Add(Language.Messages["LBL_COUNTRY"]);
				cbxField.Items.Add(Language.Messages["LBL_COMMENTS"]);
				cbxField.Items.Add(Language.Messages["LBL_ALLFIELDS"]);
				// Index 0 makes the name the default search field.
				cbxField.SelectedIndex=0;
			} 
			catch (Exception e) 
			{
				MsgError.UnexpectedError("MainShop", "ShopsFldsCBox", e);
			}
        }

        /// <summary>
        /// Carga los campos del cuadro combinado de criterios de búsqueda
        /// </summary>
        void ShopsCriteriaCBox()
        {
            try 
			{
				// The order Anywhere, End, Begin matches both eCriteria and the criteria switch in
				// SearchAction.
				cbxCriteria.Items.Clear(); 
				cbxCriteria.Items.Add(Language.Messages["LBL_ANYWHERE"]);
				cbxCriteria.Items.Add(Language.Messages["LBL_ATTHEEND"]);
				cbxCriteria.Items.Add(Language.Messages["LBL_ATTHEBEG"]);
				cbxCriteria.SelectedIndex=0;
			} 
			catch (Exception e) 
			{
				MsgError.UnexpectedError("MainShop", "ShopsCriteriaCBox", e);
			}
        }

        /// <summary>
        /// Escapa un valor para usarlo dentro de un patrón like de un filtro de DataView
        /// </summary>
        /// <param name="value">Valor a escapar</param>
        /// <returns>Valor escapado</returns>
        static string EscapeFilterValue(string value)
        {
            // Brackets, * and % are wrapped in brackets so the like pattern matches them as plain
            // characters, and a single quote is doubled so it stays inside the quoted pattern; 50%
            // it's becomes 50[%] it''s. Callers check that the text is not null before calling,
            // since value.Length would throw.
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        sb.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Dispara la busqueda en todos los campos sin ningun criterio
        /// </summary>
        bool FilterDataViewShops()
        {
            bool blnOk = false;
            try
            {
                // Turns off every search button and clears the text; if the box held text,
                // clearing it raises txtkey_TextChanged, which also drops the last search results.
                btnSearch.Enabled = false;
                btnNext.Enabled = false;
                btnFilter.Enabled = false;
                btnNoFilter.Enabled = false;
                txtkey.Text = "";

                // Unknown criteria selects the branch that shows every shop.
                blnOk = FilterDataViewShops(null, null, eCriteria.Unknown);
            }
            catch (Exception e)
            {
                blnOk = false;
                MsgError.UnexpectedError("MainShop", "ShopsCriteriaCBox", e);
            }
            return blnOk;
        }

        /// <summary>
        /// Configura el filtro para que solo se vean los valores buscados
        /// </summary>
        /// <param name="strFields">Campos de busqueda</param>
        /// <param name="strVal">Valor a buscar</param>
        /// <param name="criteria">Criterio de busqueda</param>
        bool FilterDataViewShops(string[] strFields, string strVal, eCriteria criteria)
        {
			// Returns false only if building or binding the view throws; the selection step below
			// runs in either case.
			bool blnOk = false;
            DataView dvShop = null;
			try 
			{
                // Missing fields, text or criteria show all shops with OriginalRows, which leaves
                // out rows added since the last AcceptChanges and shows deleted and modified rows
                // with their original values.
                if (strFields == null || strVal == null || criteria == eCriteria.Unknown)
				{
					dvShop = mdataBusiness.GetShopsDataView();
					dvShop.RowStateFilter = DataViewRowState.OriginalRows;
					dgShops.DataSource = dvShop;
				}
				else if (strFields.Length > 0)
				{
					dvShop = mdataBusiness.GetShopsDataView();
					strVal = EscapeFilterValue(strVal);
					// One like condition per field, joined with or; for field Nombre, text ab and
					// Begin the filter is Nombre like 'ab%', and with all seven fields a row
					// matches when any field does.
					string[] strFilter = new string[strFields.Length];
					for (int i = 0; i<strFields.Length; i++)
					{
						switch(criteria)
						{
							case eCriteria.Anywhere:
								strFilter[i]=strFields[i]+" like '%"+strVal+"%'";
								break;
							case eCriteria.End:
								strFilter[i]=strFields[i]+" like '%"+strVal+"'";
								break;
							case eCriteria.Begin:
								strFilter[i]=strFields[i]+" like '"+strVal+"%'";
								break;
						}
					}
					dvShop.RowFilter = string.Join(" or ", strFilter);
					// Unlike the unfiltered branch this uses CurrentRows, so added rows are
					// included and deleted rows are not.
					dvShop.RowStateFilter = DataViewRowState.CurrentRows;
					dgShops.DataSource = dvShop;
				}
				blnOk = true;
			}
			catch 
			{
				blnOk = false;
			}
			// Selects the first row and refreshes the details even when the view could not be
			// built; errors here are ignored.
			try 
			{
				// Selecciona la seleccion del primer registro
				if (dgShops.Rows.Count>0)
					Miscellaneous.SelectRowDataGrid(dgShops, 0);
				
				// Hace lo mismo que al cambiar de tienda
				CurrentCellChangedShops();
			}
			catch{}

			return blnOk;
		}

        /// <summary>
        /// Busca un valor en un campo
        /// </summary>
        /// <param name="strFields">Campos de busqueda</param>
        /// <param name="strVal">Valor a buscar</param>
        /// <param name="criteria">Criterio de busqueda</param>
        bool SearchRowsShop(string[] strFields, string strVal, eCriteria criteria)
        {
			bool blnOk = false;
            // The previous matches are dropped at once, so Next has nothing to step through if
            // this search fails or finds nothing.
            mdvSearch = null;
			try 
			{
				if (strFields != null && strVal != null && criteria != eCriteria.Unknown && strFields.Length > 0)
				{
					mdvSearch = mdataBusiness.GetShopsDataView();
					// The search uses its own view, so the grid keeps its rows and only the
					// selection moves.
					mdvSearch.RowStateFilter = DataViewRowState.CurrentRows;
					strVal = EscapeFilterValue(strVal);
				    string[] strFilter = new string[strFields.Length];
					for (int i = 0; i<strFields.Length; i++)
					{
						switch(criteria)
						{
							case eCriteria.Anywhere:
								strFilter[i]=strFields[i]+" like '%"+strVal+"%'";
								break;
							case eCriteria.End:
								strFilter[i]=strFields[i]+" like '%"+strVal+"'";
								break;
							case eCriteria.Begin:
								strFilter[i]=strFields[i]+" like '"+strVal+"%'";
								break;
						}
					}
					mdvSearch.RowFilter = string.Join(" or ", strFilter);
					// The first match is located in the grid by IdTienda; setting Sort lets Find
					// use that key, and it also reorders the grid by id.
					if (mdvSearch.Count>0)
					{
						mintSearchPos=0;
						// The cast relies on dgShops being bound to a DataView, as
						// FilterDataViewShops binds it.
						DataView dvShops = (DataView)dgShops.DataSource;
						dvShops.Sort = "IdTienda";
						int intPos = dvShops.Find(mdvSearch[mintSearchPos].Row["IdTienda"]);
						// A match that the grid does not show, such as one hidden by an active
						// filter, leaves the selection unchanged and disables Next.
						if (intPos>=0)
						{
							Miscellaneous.SelectRowDataGrid(dgShops, intPos);
							btnNext.Enabled=true;
						}
						else
							btnNext.Enabled=false;
					}
					else
						btnNext.Enabled=false;
				}
				// Success only means no exception was thrown; a search with no matches also
				// returns true.
				blnOk = true;
			}
			catch
			{
				blnOk=false;
			}
			return blnOk;
		}

        /// <summary>
        /// Dispara una accion de busqueda: Preparar busqueda,filtrado, sin filtrado o siguiente elemento
        /// </summary>
        /// <param name="eSearch">Accion de busqueda</param>
        void SearchAction(eSearchAction eSearch)
        {
            try
            {
                string[] strFields = null;
                // An unexpected criteria index keeps Anywhere, and an unexpected field index
                // leaves strFields null, which makes Search do nothing and Filter show all shops.
                eCriteria eCrit = eCriteria.Anywhere;
                switch (cbxCriteria.SelectedIndex)
                {
                    case 0: eCrit = eCriteria.Anywhere; break;
                    case 1: eCrit = eCriteria.End; break;
                    case 2: eCrit = eCriteria.Begin; break;
                }
                switch (cbxField.SelectedIndex)
                {
                    case 0: strFields = new String[] { "Nombre" }; break;
                    case 1: strFields = new String[] { "Direccion" }; break;
                    case 2: strFields = new String[] { "Ciudad" }; break;
                    case 3: strFields = new String[] { "Provincia" }; break;
                    case 4: strFields = new String[] { "CP" }; break;
                    case 5: strFields = new String[] { "Pais" }; break;
                    case 6: strFields = new String[] { "Comentarios" }; break;
                    // Index 7 lists the seven fields in another order than the combo box, which
                    // does not change the result because the conditions are joined with or.
                    case 7: strFields = new String[] { "Nombre", "Direccion", "Ciudad", "CP", "Provincia", "Pais", "Comentarios" }; break;
                }
                switch (eSearch)
                {
                    case eSearchAction.Search: SearchRowsShop(strFields, txtkey.Text, eCrit); break;
                    case eSearchAction.Filter:
                        // After filtering, btnNoFilter is enabled so the full list can be brought
                        // back.
                        FilterDataViewShops(strFields, txtkey.Text, eCrit);
                        btnNoFilter.Enabled = true;
                        // FilterDataViewShops has already called CurrentCellChangedShops; this
                        // second call repeats the same refresh for the row now selected.
                        CurrentCellChangedShops();
                        break;
                    // NoFilter refreshes the details of the current shop and leaves the grid's
                    // rows as they are.
                    case eSearchAction.NoFilter: CurrentCellChangedShops(); break;
                }
            }
            catch (Exception e)
            {
                MsgError.UnexpectedError("MainShop", "SearchAction", e);
            }
        }

        #region Search Events

        /// <summary>
        /// Dispara la busqueda de texto
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void btnSearch_Click(object sender, EventArgs e)
		{
			try 
			{
                // SearchAction reports its own errors, so this catch only sees errors from the
                // call itself.
                SearchAction(eSearchAction.Search);
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "btnSearch_Click", ex);
			}
		}

        /// <summary>
        /// Quita el filtro
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void btnNoFilter_Click(object sender, EventArgs e)
		{
			// Removing the filter rebinds the grid to all shops through the parameterless
			// FilterDataViewShops, which also clears the search text and disables every search
			// button, this one included.
			try 
			{
				// No se filtra en shops porque el filtro se hace directamente en el dataView (dvShop)
				FilterDataViewShops();
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "btnNoFilter_Click", ex);
			}
		}

        /// <summary>
        /// Aplica un filtro
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void btnFilter_Click(object sender, EventArgs e)
		{
			try
			{
                // SearchAction enables btnNoFilter after the filter is applied.
                SearchAction(eSearchAction.Filter);
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "btnFilter_Click", ex);
			}
        }

        /// <summary>
        /// Controla el estado del activado de los botones dependiendo de si hay algo escrito en el textbox de busqueda
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void txtkey_TextChanged(object sender, EventArgs e)
		{
			try 
			{
				// Search and Filter need text; Next can stay enabled but never becomes enabled
				// here, because a new Search is needed to find a first match.
				btnSearch.Enabled = (txtkey.Text != "");
				btnFilter.Enabled = (txtkey.Text != "");
				btnNext.Enabled = (txtkey.Text != "") && btnNext.Enabled;
                // Any edit of the text ends the current search, so Next does nothing until Search
                // runs again.
                mdvSearch = null;
				//No se controla el boton de NoFilter porque depende de que hayan o no elemntos filtrados
			} 
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainShop", "txtkey_TextChanged", ex);
			}
		}

        /// <summary>
        /// Si hay resultados de busqueda, salta al siguiente y marca por seguridad
        /// si se ha llegado al final y se quiere continuar buscando desde el princpio
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void btnNext_Click(object sender, EventArgs e)
		{
			try 
			{
				if (mdvSearch!=null && mdvSearch.Count > 0)
				{
					// Moves to the next match; past the last one the user is asked whether to
					// start over. With 3 matches, positions 0, 1 and 2 are shown and the third
					// click asks; answering no leaves the position past the end, so each later
					// click asks again.
					mintSearchPos++;
					if (mintSearchPos >= mdvSearch.Count)
					{
						if(MsgError.DisplayQuestion(Language.Messages["MSGBOXTEXT_STARTSEARCH"], Language.Messages["MSGBOXTITLE_SEARCH"]) == DialogResult.Yes)
							mintSearchPos=0;
					}
					if (mintSearchPos < mdvSearch.Count) 
					{
						DataView dvShops = (DataView)dgShops.DataSource;
						// Find requires the view to be sorted on IdTienda, so the sort is set
						// before each lookup.
						dvShops.Sort = "IdTienda";
						int intPos = dvShops.Find(mdvSearch[mintSearchPos].Row["IdTienda"]);
						if (intPos >=0 )
							Miscellaneous.SelectRowDataGrid(dgShops, intPos);
					}
				}
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "btnNext_Click", ex);
			}
		}

        /// <summary>
        /// Dispara el cambio en la tienda
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void dgShops_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				// Enables the tab control again after GetShopsFromDB disabled it for an empty shop
				// list.
				if (!tbcShop.Enabled)
                    Miscellaneous.EnableControl(tbcShop);

				// Nothing is refreshed while no shop row is selected.
				if (dgShops.SelectedRows.Count > 0)
					CurrentCellChangedShops();
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainShop", "dgShops_CurrentCellChanged", ex);
			}
		}

        /// <summary>
        /// Dispara el cambio en el equipo
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void dgUnits_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				// With no unit rows, the address filter and the data-day panel are left as they
				// were.
				if (dgUnits.Rows.Count>0)
					RefreshDisplayUnit();
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainShop", "dgUnits_CurrentCellChanged", ex);
			}
		}

        /// <summary>
        /// Dispara el cambio de la variable
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void dgVariables_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs even when the grid has no rows; RefreshDisplayVariable then works with id
                // and type 0.
                RefreshDisplayVariable();
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("MainShop", "dgVariables_CurrentCellChanged", ex);
            }
        }

        /// <summary>
        /// Dispara el cambio de sección
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void tbcShop_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 2 is the variables tab: its unbound name and type cells are filled again
                // when it is shown, and the id columns are hidden again in case rebinding made
                // them visible. Index 1 is the units tab.
                if(tbcShop.SelectedIndex == 2)
                {
                    FillColVariablesType();
					dgVariables.Columns["IdVariable"].Visible = false;
					dgCounters.Columns["IdContador"].Visible = false;
                }
                else if (tbcShop.SelectedIndex == 1)
                {
					dgUnits.Columns["IdEquipo"].Visible = false;
					dgIPAddress.Columns["IdIP"].Visible = false;
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("MainShop", "tbcShop_SelectedIndexChanged", ex);
            }
        }

        /// <summary>
        /// Borra el día seleccionado del equipo actual
        /// </summary>
        void RemoveDay()
        {
            // The date is kept before the rescan, because ReadUnitData can move the calendar to
            // another month.
            DateTime selTime = calUnitData.SelectedDate;
            if (MessageBox.Show(Language.Messages["MSGBOXTEXT_REMOVE_DAY", selTime.ToShortDateString()], Language.Messages["BTN_REMOVE_DAY"],
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Only the first CSV whose name ends in this date is deleted; a file for the same
                // day in another subfolder stays, so the day remains marked after the rescan.
                string fileToDel = GetCountFileName(selTime);
                // When no file is found, nothing is deleted and no message is shown.
                if (!string.IsNullOrEmpty(fileToDel))
                {
                    try
                    {
                        System.IO.File.Delete(fileToDel);
                        // forceRead is needed because shop and unit have not changed, so without
                        // it the cache would skip the rescan.
                        ReadUnitData(true);
                        calUnitData.SelectedDate = selTime;
                    }
                    catch (Exception ex)
                    {
                        // The message uses the calendar's date at the time of the error, together
                        // with the exception text.
                        MsgError.DisplayError(Language.Messages["LOG_ERRORDELETE_COUNT_FILE", calUnitData.SelectedDate.ToShortDateString(), ex.Message], Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                    }
                }
            }
        }

        /// <summary>
        /// Retorna el path completo del archivo de datos que corresponde a al fecha indicada
        /// </summary>
        /// <param name="selTime">fecha</param>
        /// <returns>Path del archivo de datos o cadena vacía si no se ha encontrado</returns>
        string GetCountFileName(DateTime selTime)
        {
            string fileName = "";
            string unitName = "";
            // The unit name is read from the selected row or the first row; with no unit rows it
            // stays empty, and Path.Combine then leaves the shop folder itself.
            if (dgUnits.SelectedRows != null && dgUnits.SelectedRows.Count > 0)
            {
                unitName = dgUnits.SelectedRows[0].Cells[2].Value.ToString();
            }
            else if (dgUnits.Rows.Count > 0)
            {
                unitName = dgUnits.Rows[0].Cells[2].Value.ToString();
            }
            // Loading the settings here also sets the culture of both calendars, as ReadUnitData
            // does.
            General generals = new General();
            generals.Load();
            // Ajustamos el idioma de los calendarios segun la configuracion
            calUnitData.Culture = calCloneTo.Culture = generals.Language;

            // The folder comes from lastShopRead, not from the current shop selection, so
            // ReadUnitData must already have run for the current shop. The unit name, by contrast,
            // is read from the grid here.
            string countFileDir = Path.Combine(generals.FilesDirectory, lastShopRead);
            countFileDir = Path.Combine(countFileDir, unitName);

            if (Directory.Exists(countFileDir))
            {
                //Leemos los ficheros disponibles
                string[] dirs = Directory.GetDirectories(countFileDir);
                if (dirs.Length > 0)
                {
                    for (int i = 0; i < dirs.Length; i++)
                    {
                        string[] files = Directory.GetFiles(Path.Combine(countFileDir, dirs[i]), "*.csv");
                        foreach (string file in files)
                        {
                            string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(file);
                            // Same eight-digit suffix rule as ReadUnitData; the first file with
                            // the asked date wins, in the order the folders and files are
                            // returned.
                            string dateTimeStr = fileNameWithoutExtension.Substring(fileNameWithoutExtension.Length - 8);
                            if (Miscellaneous.IsNumeric(dateTimeStr))
                            {
                                int day = Convert.ToInt32(dateTimeStr.Substring(6, 2));
                                int month = Convert.ToInt32(dateTimeStr.Substring(4, 2));
                                int year = Convert.ToInt32(dateTimeStr.Substring(0, 4));
                                if (year == selTime.Year && month == selTime.Month && day == selTime.Day)
                                {
                                    fileName = file;
                                    break;
                                }
                            }
                        }
                        // Stops looking in further subfolders once a file is found.
                        if (!string.IsNullOrEmpty(fileName))
                            break;
                    }
                }
            }
            // Empty when the folder is missing, has no subfolders, or no file carries this date.
            return fileName;
        }

        /// <summary>
        /// Clona los datos del día seleccionado al nuevo día
        /// </summary>
        void CloneDay()
        {
            // Runs only when the source day has data and the target day differs, the same rule
            // calendar_SelectedDateChanged uses for the button. Contains compares whole DateTime
            // values, so it matches only while SelectedDate has no time part, like the dates built
            // from file names.
            if (calUnitData.MarkDays != null && calUnitData.MarkDays.Contains(calUnitData.SelectedDate)
                && calUnitData.SelectedDate != calCloneTo.SelectedDate)
            {
                // Comprobamos la existencia de datos en el día a clonar y antes de continuar lanzamos aviso de borrado de datos si ya existen
                DialogResult res = DialogResult.No;
                // A different question is asked when the target day already has data.
                if (calUnitData.MarkDays.Contains(calCloneTo.SelectedDate))
                {
                    res = MessageBox.Show(Language.Messages["MSGBOXTEXT_CLONE_DAY_WITH_DATA", calUnitData.SelectedDate.ToShortDateString(), calCloneTo.SelectedDate.ToShortDateString()],
            Language.Messages["BTN_CLONE_DAY"], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                else
                {
                    res = MessageBox.Show(Language.Messages["MSGBOXTEXT_CLONE_DAY", calUnitData.SelectedDate.ToShortDateString(), calCloneTo.SelectedDate.ToShortDateString()],
            Language.Messages["BTN_CLONE_DAY"], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                if (res == DialogResult.Yes)
                {
                    // The source date is kept before ReadUnitData can change the calendar, and is
                    // used in the error message.
                    DateTime selTime = calUnitData.SelectedDate;
                    try
                    {
                        string fileName = "";
                        fileName = GetCountFileName(selTime);
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            // The target name keeps the source folder and the file name's prefix,
                            // replaces its last eight characters with the target date, and adds
                            // .csv; month and day are padded to two digits, so month 3 is written
                            // 03.
                            string destFileName = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
                            destFileName = destFileName.Substring(0, destFileName.Length - 8);
                            destFileName = destFileName + calCloneTo.SelectedDate.Year.ToString() + calCloneTo.SelectedDate.Month.ToString("00") + calCloneTo.SelectedDate.Day.ToString("00");
                            destFileName += ".csv";
                            // overwrite true replaces a file with exactly that name; a file for
                            // the target day with another prefix, or in another subfolder, is
                            // kept.
                            File.Copy(fileName, destFileName, true);
                            // forceRead makes the new day appear as marked, since shop and unit
                            // are unchanged.
                            ReadUnitData(true);
                        }
                    }
                    catch (Exception ex)
                    {
                        MsgError.DisplayError(Language.Messages["LOG_ERRORCLONE_COUNT_FILE", selTime.ToShortDateString(), calCloneTo.SelectedDate.ToShortDateString(), ex.Message], Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                    }
                }
            }
        }

        /// <summary>
        /// Dispara el cambio de fecha del calendario
        /// Controla que habilitar el botón de borrado o clonado
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void calendar_SelectedDateChanged(object sender, EventArgs e)
        {
            // Shared by both calendars and called by ReadUnitData after each scan: the button is
            // enabled only for a day with data, and for a clone the target day must also differ
            // from the source day.
            bool habilitarBoton = false;
            if (calUnitData.MarkDays != null)
                habilitarBoton = calUnitData.MarkDays.Contains(calUnitData.SelectedDate);
            if (habilitarBoton && radClone.Checked)
                habilitarBoton = calUnitData.SelectedDate != calCloneTo.SelectedDate;
            btnCloneOrDel.Enabled = habilitarBoton;    
        }

        /// <summary>
        /// Cambia la visibilidad del calendar y labels from y to y en el texto del botón DeleteOrClone dependiendo del radiobutton seleccionado
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons raise this on every switch. The body depends only on the final
            // state, so running it twice gives the same result.
            // The calendar makes its window before it has a parent (it measures its letters on it),
            // and Mono leaves that window outside the group box: it is put back in before it shows.
            if (radClone.Checked)
            {
                calCloneTo.Parent = null;
                calCloneTo.Parent = gbxUnitData;
            }
            calCloneTo.Visible = lblFrom.Visible = lblTo.Visible = radClone.Checked;
            if (radClone.Checked)
                calCloneTo.SelectedDate = calUnitData.SelectedDate.AddDays(1);
            // Keeps the button text in step with the checked radio button, as RefreshLabels sets
            // it.
            btnCloneOrDel.Text = radRemove.Checked ? Language.Messages["BTN_DELETE"] : Language.Messages["BTN_CLONE"];
        }

        /// <summary>
        /// Dispara el borrado o clonado del día seleccionado
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void btnCloneOrDel_Click(object sender, EventArgs e)
        {
            // The radio buttons decide the action; the button is enabled only when
            // calendar_SelectedDateChanged allows it.
            if (radRemove.Checked)
                RemoveDay();
            else CloneDay();
        }

        /// <summary>
        /// Pinta una línea separadora del panel de fechas
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PaintEventArgs</param>
        private void gbxUnitData_Paint(object sender, PaintEventArgs e)
        {
            // The line at y = 65 lies between the date labels at 20 and 44 and the from and to
            // labels at 71, across the whole group box width.
            e.Graphics.DrawLine(Pens.Black, 0, 65, gbxUnitData.Width, 65);
        }
		#endregion
		#endregion

		#region Shops Control Actions
		//=====================================================================
        /// <summary>
        /// Abre el diálogo de edición de la tienda indicada
        /// Si es 0 se está creando una nueva tienda
        /// </summary>
        /// <param name="intIdShop">Identificador de la tienda</param>
        public bool LoadDialogEdit(int intIdShop)
        {
            // Returns true only when the dialog ends with OK and the shop is found again
            // afterwards.
            bool blnOk = false;
            try
			{
				// The dialog works on the business object passed in; the OK branch saves through
				// UpdateDataBaseShop and the Cancel branch discards through CancelDataShop.
				using (DialogEditShop dlgEditShop = new DialogEditShop())
				{
					dlgEditShop.BackColor = BackColor;
					dlgEditShop.DataBusiness = mdataBusiness;
					dlgEditShop.IdShop = intIdShop;
					dlgEditShop.ShowDialog(this);
					// Read back so that for a new shop, passed in as 0, the id the dialog reports
					// is used afterwards.
					intIdShop = dlgEditShop.IdShop;
					if (dlgEditShop.DialogResult == DialogResult.OK)
					{
                        // The shop is read again to get its name, which names its folder on disk.
                        DataRow rowShop = mdataBusiness.GetShop(intIdShop);
                        if (rowShop != null)
                        {
                            string shopName = rowShop["Nombre"].ToString();
                            // Folders are created before the database is updated.
                            DirectoryTreeShop(rowShop);
                            mdataBusiness.UpdateDataBaseShop();
                            blnOk = true;
                            //Tratamos de posicionarnos en la tienda editada
                            foreach (DataGridViewRow row in dgShops.Rows)
                            {
                                // The grid row is found by name, not by id, and its id replaces
                                // intIdShop; with two shops of the same name the first row wins.
                                if (row.Cells["Nombre"].Value.ToString() == shopName)
                                {
                                    intIdShop = Convert.ToInt32(row.Cells["IdTienda"].Value.ToString());
                                    Miscellaneous.SelectRowDataGrid(dgShops, row.Index);
                                    break;
                                }
                            }
                        }
                        
                        // With a single row, GetShopsFromDB runs to enable the tab control, which
                        // was disabled while there were no shops.
                        if (dgShops.Rows.Count == 1)
							GetShopsFromDB();

                        // Ampliar la tarea de descarga
                        BatchFile batFile = new BatchFile();
                        batFile.DataBusiness = mdataBusiness;
                        // The batch file and its task are rebuilt only when Check returns true for
                        // this shop id; the id may be 0 if the dialog reported none.
                        if (batFile.Check("counterget_at.pgt", eDownloadItemType.Shop, intIdShop))
                        {
                            batFile.Create();
                            batFile.CreateTask("TaskCounterGet_at.pgt");
                        }
                    }
                    else if (dlgEditShop.DialogResult == DialogResult.Cancel)
                    {
                        // Cancel discards pending shop changes and returns false; any other dialog
                        // result changes nothing.
                        mdataBusiness.CancelDataShop();
                        blnOk = false;
                    }
                    // Runs after any dialog result to filter the child views for the selected shop
                    // again.
                    RefreshDisplayShop();
                }
            }
            catch (Exception e)
            {
                blnOk = false;
                MsgError.UnexpectedError("MainShop", "LoadDialogEdit", e);
            }
            return blnOk;
        }

        /// <summary>
        /// Crea la estructura de direcctorios para la tienda dada
        /// Si ya existen los ficheros de la estrcutura, no hace nada
        /// </summary>
        /// <param name="rowShopEdit">DataRow de la tienda para crear el path</param>
        void DirectoryTreeShop(DataRow rowShopEdit)
        {
            General generals = new General();
            generals.Load();
            string filesDir = generals.FilesDirectory;
            // The shop folder is named after the shop name, the same name ReadUnitData uses as the
            // folder for unit data.
            string shopDir = Path.Combine(filesDir, rowShopEdit["Nombre"].ToString());
            //Crear el directorio de los archivos de la tienda
            if (!Directory.Exists(shopDir))
                Directory.CreateDirectory(shopDir);
            // Para cada variable de la tienda que sea externa, creamos su directorio
            DataRow[] variablesCreateDir = mdataBusiness.GetVariablesShop(Convert.ToInt32(rowShopEdit["IdTienda"]));
            // Every variable whose type is numerically above Calculated gets a subfolder named by
            // GetNameExternalCountVariable; folders that already exist are left alone.
            foreach (DataRow row in variablesCreateDir)
            {
                if (Convert.ToInt32(row["IdTipoVariable"]) > (int)VariablesType.Calculated)
                {
                    string varDir = mdataBusiness.GetNameExternalCountVariable(Convert.ToInt32(row["IdVariable"]));
                    string varExternaExportDir = Path.Combine(shopDir, varDir);
                    if (!Directory.Exists(varExternaExportDir))
                        Directory.CreateDirectory(varExternaExportDir);
                }
            }
        }

        /// <summary>
        /// Añade una tienda a la lista de tiendas de la máquina
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void btnNew_Click(object sender, EventArgs e)
		{
			try
			{
                // Le pasamos el cero para que sepa que que los campos están vacios
				LoadDialogEdit(0);
			}
			catch (Exception ex)
			{
				MsgError.UnexpectedError("MainShop", "btnNew_Click", ex);
			}
		}

		/// <summary>
		/// Actualiza el registro de la tienda
		/// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void btnEdit_Click(object sender, EventArgs e)
		{
			try 
			{
				EditShop();
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "btnEdit_Click", ex);
			}
		}

		/// <summary>
		/// Actualiza el registro de la tienda
		/// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void dgShops_DoubleClick(object sender, EventArgs e)
		{
			try 
			{
				EditShop();
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "dgShops_DoubleClick", ex);
			}
		}

		/// <summary>
		/// Abre la  tienda seleccionado
		/// </summary>
        void EditShop()
        {
			try 
			{
                // Cell 0 of the selected row is read as the shop id; with no selection nothing
                // happens.
                if (dgShops.SelectedRows.Count > 0)
                {
                    // Le pasamos el valor del registro actual
                    int intIdShop = Convert.ToInt32(dgShops.SelectedRows[0].Cells[0].Value);
                    LoadDialogEdit(intIdShop);
                }
            } 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "EditShop", ex);
			}
        }


        /// <summary>
        /// Elimina la tienda seleccionada si tiene datos asociados borramos datos
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgShops.SelectedRows.Count > 0)
                {
                    // Nothing changes unless the user confirms.
                    if (MsgError.DisplayQuestion(Language.Messages["MSGBOXTEXT_DELETE"], Language.Messages["LBL_SHOP"]) == DialogResult.Yes)
                    {
                        int idShopDel = Convert.ToInt32(dgShops.SelectedRows[0].Cells[0].Value);

                        BatchFile batFile = new BatchFile();
                        batFile.DataBusiness = mdataBusiness;
                        // Check is called while the shop still exists, and its result decides
                        // after the removal whether the batch file and task are rebuilt.
                        bool updateXML = batFile.Check("counterget_at.pgt", eDownloadItemType.Shop, idShopDel);


                        mdataBusiness.RemoveShop(idShopDel);
                        // After the removal, the row now current is selected, or with no rows left
                        // GetShopsFromDB disables the tab control.
                        mdataBusiness.UpdateDeleteDataShop();
                        // Mostramos la tienda seleccionada
                        if (dgShops.Rows.Count > 0)
                            Miscellaneous.SelectRowDataGrid(dgShops, dgShops.CurrentRow.Index);
                        else
                            GetShopsFromDB();

                        if (updateXML)
                        {
                            batFile.Create();
                            batFile.CreateTask("TaskCounterGet_at.pgt");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MsgError.UnexpectedError("MainShop", "btnDelete_Click", ex);
            } 
        }

        /// <summary>
        /// Keeps the comment text as it was when the box got focus, for txtShopComments_Leave to
        /// compare.
        /// </summary>
        void txtShopComments_Enter(object sender, EventArgs e)
        {
            try 
			{
				strComments = txtShopComments.Text;
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "txtShopComments_Enter", ex);
			}
        }

        /// <summary>
        /// Saves the comment only when it changed and a shop is selected, using cell 0 as the shop
        /// id; leaving without a change writes nothing.
        /// </summary>
        void txtShopComments_Leave(object sender, EventArgs e)
        {
            try 
			{
				if (strComments != txtShopComments.Text && dgShops.SelectedRows.Count>0)
				{
					int intIdShop = Convert.ToInt32(dgShops.SelectedRows[0].Cells[0].Value);
					mdataBusiness.UpdateCommentsShop(intIdShop, txtShopComments.Text);
				}
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "txtShopComments_Leave", ex);
			}
        }

		/// <summary>
		/// Prepara el envío de la tienda seleccionada a la impresora
		/// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
		void btnPrint_Click(object sender, EventArgs e)
		{
			try 
			{
				using (FxPrintControl fxPrinter = new FxPrintControl(null))
				{
					// Both handlers are added for this print only and removed before the print
					// control is disposed; BeforePrintDocument resets the page state and
					// BeginPrintDocument draws each page from the current grid rows.
					fxPrinter.BeforePrintDocument += new PrintEventHandler(printControl_BeforePrintDocument);
					fxPrinter.BeginPrintDocument += new PrintPageEventHandler(printControl_BeginPrintDocument);
					fxPrinter.PrintDocument();
					fxPrinter.BeforePrintDocument -= new PrintEventHandler(printControl_BeforePrintDocument);
					fxPrinter.BeginPrintDocument -= new PrintPageEventHandler(printControl_BeginPrintDocument);
				}
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "btnPrint_Click", ex);
			}
		}

        /// <summary>
        /// Inicia la variable que lleva el control de página actual de una nueva impresión
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void printControl_BeforePrintDocument(object sender, PrintEventArgs e)
		{
			// Resets the page state kept by the print control, so each print starts on its first
			// page.
			FxPrintControl.InitializeValues();
		}

		/// <summary>
        /// Prepara el envio del evento de impresor para cada página
		/// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">PrintPageEventArgs</param>
        void printControl_BeginPrintDocument(object sender, PrintPageEventArgs e)
		{
			// A null writer selects printing; the rows are collected again for every page.
			PrintOrExportData(e, null);
		}
        
        /// <summary>
        /// Exporta al disco los datos de las tiendas
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void btnExport_Click(object sender, EventArgs e)
		{
			try
            {
				// An empty path means the dialog was cancelled, and no file is written.
				string filepath = FxPrintControl.ExportDialog();
				if (!string.IsNullOrEmpty(filepath))
				{
					// FileMode.Create replaces an existing file; the text is written in
					// Encoding.Default, and passing null for the page event arguments selects
					// export.
					using (FileStream myFile = new FileStream(filepath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        using (TextWriter writer = new StreamWriter(myFile, Encoding.Default))
                        {
							PrintOrExportData(null, writer);
                        }
                    }
				}
			} 
			catch (Exception ex) 
			{
				MsgError.UnexpectedError("MainShop", "btnExport_Click", ex);
			}
        }

        /// <summary>
        /// Imporar desde CSV
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
            {
                dlgOpenFile.AddExtension = true;
                // CheckFileExists is false, so a typed name of a missing file is accepted and the
                // StreamReader below throws, which the catch reports.
                dlgOpenFile.CheckFileExists = false;
                dlgOpenFile.CheckPathExists = true;
                dlgOpenFile.DefaultExt = "csv";
                dlgOpenFile.Filter = "Comma separated values (CSV)|*.csv|All Files (*.*)|*.*";
                dlgOpenFile.DereferenceLinks = true;
                dlgOpenFile.FilterIndex = 1;
                dlgOpenFile.RestoreDirectory = true;
                dlgOpenFile.ShowHelp = false;
                dlgOpenFile.Title = Language.Messages["LBL_IMPORTSHOPS"];
                dlgOpenFile.ValidateNames = true;
                // ShowDialog(null) opens the dialog without an owner window.
                if (dlgOpenFile.ShowDialog(null) == DialogResult.OK)
                {
                    try
                    {
                        // Use the following default password
                        string pwd = "pecouser";
                        // Yes keeps the default password for every imported unit; No asks for one,
                        // and an empty answer falls back to the default. Cancel stops the import
                        // before the file is read.
                        DialogResult result = MsgError.DisplayQuestion(Language.Messages["DEFAULT_PWD_MESSAGE"], Language.Messages["DEFAULT_PWD_TITLE"]);
                        if (result == DialogResult.No)
                        {
                            result = MsgError.ShowInputDialog(Language.Messages["DEFAULT_PWD_TITLE"], ref pwd);
                            if (string.IsNullOrEmpty(pwd))
                                pwd = "pecouser";
                        }
                        if (result != DialogResult.Cancel)
                        {
                            // The password is encoded once, before any unit is added, so AddUnit
                            // receives the encoded form.
                            pwd = Miscellaneous.EncodePassword(pwd, "PASSWORD_ENCODING_KEY");

                            // Lines are grouped by the shop name in column 1, so the shop's
                            // address fields come only from its first line.
                            List<Local> locals = new List<Local>();
                            // The culture's list separator is tried first on every line.
                            string listSeparator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                            using (StreamReader sr = new StreamReader(dlgOpenFile.FileName))
                            {
                                // The first non-empty line is skipped as the header; blank lines
                                // are ignored anywhere in the file.
                                bool skip = true;
                                while (!sr.EndOfStream && sr.Peek() != -1)
                                {
                                    string line = sr.ReadLine();
                                    if (!string.IsNullOrEmpty(line))
                                    {
                                        // Skip the first line
                                        // The first line always has the columns headers
                                        if (skip)
                                            skip = false;
                                        else
                                        {
                                            string separator = listSeparator;
                                            // The separator is chosen per line: the culture's list
                                            // separator if the line contains it, otherwise ";",
                                            // otherwise ",". Fields are split on it; a field in
                                            // quotes is read as the export writes it.
                                            if (!line.Contains(separator)) { separator = ";"; if (!line.Contains(separator)) { separator = ","; } }
                                            
                                            string[] columnsVal;
                                            // SplitExportLine can read further lines from sr when
                                            // a quoted field spans lines, so the loop goes on
                                            // after the record's last line.
                                            columnsVal = SplitExportLine(line, separator, sr);
                                            // Columns are read by position in the argument order
                                            // of FxPrintExportData in ReadDataToPrintOrExport: 1
                                            // shop name, 2 to 7 address, city, zip, state, country
                                            // and comment, 8 to 10 unit name, user and address, 12
                                            // formula, 13 location, 14 unit type. A line with
                                            // fewer than 11 fields throws and ends the import
                                            // before anything is saved.
                                            string localName = columnsVal[1];
                                            Local newLocal = null;
                                            // Linear search by name, so repeated shop names
                                            // anywhere in the file merge into one shop.
                                            foreach (Local local in locals)
                                            {
                                                if (local.Name == localName)
                                                {
                                                    newLocal = local;
                                                    break;
                                                }
                                            }
                                            if (newLocal == null)
                                            {
                                                // Formula is empty for lines with fewer than 13
                                                // fields.
                                                newLocal = new Local(localName, columnsVal[2], columnsVal[3], columnsVal[4], columnsVal[5], columnsVal[6], columnsVal[7], columnsVal.Length >= 13 ? columnsVal[12] : "");
                                                locals.Add(newLocal);
                                            }
                                            // Location and unit type are empty when the line has
                                            // fewer than 14 or 15 fields.
                                            newLocal.Shops.Add(new Shop(columnsVal[8], columnsVal[9], columnsVal[10], columnsVal.Length >= 14 ? columnsVal[13] : "", columnsVal.Length >= 15 ? columnsVal[14] : ""));
                                        }
                                    }
                                }
                            }

                            // Save the data readed
                            foreach (Local local in locals)
                            {
                                // AddShop is called once per distinct shop name in the file.
                                int idShop = mdataBusiness.AddShop(local.Name, local.Address, local.City, local.Zip, local.State, local.Country, local.Comment, local.Formula);
                                // Keys are per shop, so the same unit name in two shops gives two
                                // units.
                                Dictionary<string, int> units = new Dictionary<string, int>();
                                foreach (Shop shop in local.Shops)
                                {
                                    // AddShop's return value is passed to AddUnit for every unit
                                    // of that shop, and every unit gets the same encoded password.
                                    // The export writes a line per address: a unit's first line is
                                    // its primary address, the next ones secondary, each "ip[:port]".
                                    bool known = units.ContainsKey(shop.Name);
                                    if (!known)
                                        units[shop.Name] = mdataBusiness.AddUnit(idShop, shop.Name, shop.User, pwd, false, shop.Location, shop.UnitType);
                                    // The address text is split on ':'; with no colon the port is
                                    // null, and for host:1234 the address is host and the port
                                    // 1234. Only the first two parts are used.
                                    string[] ipPort = shop.Ip.Split(':');
                                    // The last argument is true only for the first line of a unit,
                                    // marking that address as the primary one.
                                    mdataBusiness.AddIPAddress(units[shop.Name], ipPort[0], ipPort.Length > 1 ? ipPort[1] : null, !known);
                                }
                            }
                            // All added rows are written to the database in one update after the
                            // whole file is read.
                            mdataBusiness.UpdateDataBaseShop();
                            // Refilters the child views for the selected shop after the import.
                            RefreshDisplayShop();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any error, from reading the file to saving it, is shown with its
                        // message; rows already added to the business object before the error are
                        // not removed here.
                        MsgError.DisplayError(Language.Messages["MSGBOXTEXT_ERROR_IMPORTSHOP_DESCRIPTION"] + ": " + ex.Message, Language.Messages["MSGBOXTEXT_IMPORTSHOP_TITLE"]);
                    }
                }
            }
        }
		#endregion

        // Methods
        //=====================================================================
        #region Methods
        /// <summary>
        /// Splits a line of the exported list on the separator. A field that starts with a quote
        /// runs to its closing quote, over the separators and the next lines of the file that it
        /// holds, and "" in it stands for one quote.
        /// </summary>
        private static string[] SplitExportLine(string line, string separator, StreamReader sr)
        {
            // Reads the line character by character; the separator may be longer than one
            // character.
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            // True between an opening quote and its closing quote.
            bool quoted = false;
            for (int i = 0; ; i++)
            {
                // At the end of a line inside a quoted field, a newline is kept in the field and
                // the next line is read; i = -1 becomes 0 after the loop step. Outside quotes, or
                // at end of file, the line end ends the last field, so an unclosed quote at end of
                // file keeps the text read so far.
                if (i == line.Length)
                {
                    if (!quoted || sr.EndOfStream)
                        break;
                    field.Append(Environment.NewLine);
                    line = sr.ReadLine();
                    i = -1;
                }
                else if (quoted)
                {
                    // Inside quotes, two quotes in a row give one quote and a single quote closes
                    // the field; text after the closing quote up to the separator is appended as
                    // is. A quote opens a field only as its first character.
                    if (line[i] != '"')
                        field.Append(line[i]);
                    else if (i + 1 < line.Length && line[i + 1] == '"')
                        field.Append(line[++i]);
                    else
                        quoted = false;
                }
                else if (line[i] == '"' && field.Length == 0)
                    quoted = true;
                else if (string.CompareOrdinal(line, i, separator, 0, separator.Length) == 0)
                {
                    // A separator outside quotes ends the field, and the index skips the rest of a
                    // longer separator; for a;"b;c";d with ; the fields are a, b;c and d.
                    fields.Add(field.ToString());
                    field.Length = 0;
                    i += separator.Length - 1;
                }
                else
                    field.Append(line[i]);
            }
            // The last field is added after the loop, so an empty line gives one empty field and a
            // trailing separator gives an empty last field.
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        /// <summary>
        /// One shop read from the import file, with one entry per unit line found for it; Name is
        /// the key that lines are grouped by.
        /// </summary>
        private class Local
        {
            internal Local(string name, string address, string city, string zip, string state, string country, string comment, string formula)
            {
                Name = name;
                Address = address;
                City = city;
                Zip = zip;
                State = state;
                Country = country;
                Comment = comment;
                Formula = formula;
                // Starts empty; btnImport_Click adds one entry for each line of this shop.
                Shops = new List<Shop>();
            }
            internal string Name { get; set; }
            internal string Address { get; set; }
            internal string City { get; set; }
            internal string Zip { get; set; }
            internal string State { get; set; }
            internal string Country { get; set; }
            internal string Comment { get; set; }
            internal List<Shop> Shops { get; set; }
            internal string Formula { get; set; }
        }

        /// <summary>
        /// One unit line of the import file with a single address text; entries with the same Name
        /// in one shop belong to one unit.
        /// </summary>
        private class Shop
        {
            internal Shop(string name, string user, string ip, string location, string unitType)
            {
                Name = name;
                User = user;
                Ip = ip;
                Location = location;
                UnitType = unitType;
            }
            internal string Name { get; set; }
            internal string User { get; set; }
            internal string Ip { get; set; }
            internal string Location { get; set; }
            internal string UnitType { get; set; }
        }

		/// <summary>
        /// Prepara los datos a exportar o imprimir
		/// </summary>
		/// <returns>Lista con los datos preparados</returns>
        List<FxPrintExportData> ReadDataToPrintOrExport()
		{
			// One entry per IP address: a unit without addresses and a shop without units produce
			// no entries, so they are left out of the print and the export.
			List<FxPrintExportData> data = new List<FxPrintExportData>();
			// Recorremos todas las tiendas
			for(int i=0; i<dgShops.Rows.Count; i++)
			{
                // Reads every row in the grid, so an active filter limits what is printed or
                // exported; the cells are read by column name.
                string shopName = dgShops.Rows[i].Cells["Nombre"].Value.ToString();
                string shopAddress = dgShops.Rows[i].Cells["Direccion"].Value.ToString();
                string shopCity = dgShops.Rows[i].Cells["Ciudad"].Value.ToString();
                string shopCP = dgShops.Rows[i].Cells["CP"].Value.ToString();
                string shopState = dgShops.Rows[i].Cells["Provincia"].Value.ToString();
                string shopCountry = dgShops.Rows[i].Cells["Pais"].Value.ToString();
                string shopComments = dgShops.Rows[i].Cells["Comentarios"].Value.ToString();
                string formula = dgShops.Rows[i].Cells["Formula"].Value.ToString();
				
                // miramos si existen equipos para esta tienda
                DataRow[]  rowsUnits = mdataBusiness.GetUnitsShop(Convert.ToInt32(dgShops.Rows[i].Cells["IdTienda"].Value.ToString()));
				if (rowsUnits.Length > 0)
				{
					// Si hay equipos los recorremos
					for (int j=0; j<rowsUnits.Length; j++)
					{
						DataRow rowUnit = rowsUnits[j];
                        string unitName = rowUnit["Nombre"].ToString();
                        string unitUser = rowUnit["Usuario"].ToString();
                        string location = rowUnit["Location"].ToString();
                        string unitType = rowUnit["UnitType"].ToString();

						int intIdUnit = Convert.ToInt32(rowUnit["IdEquipo"]);

						// miramos si existen direcciones para este equipo
						DataRow[] rowsIps = mdataBusiness.GetIpsUnit(intIdUnit);
						if (rowsIps.Length > 0)
						{
							// Si hay direcciones Ips para este equipo los recorremos
							for(int k=0; k<rowsIps.Length; k++)
							{ 
								DataRow rowIp = rowsIps[k];
                                string ip = rowIp["DireccionIP"].ToString();
                                // A non-empty port is joined as ip:port, the form that
                                // btnImport_Click splits again.
                                string port = rowIp["Puerto"].ToString();
                                bool isPrimaria = Convert.ToBoolean(rowIp["Primaria"]);
								// Concatenamos ip prt
								if (port.Length >0)
									ip = ip + ":" + port;
								// añadimos a la lista
								data.Add(new FxPrintExportData("", shopName, shopAddress, shopCity, shopCP, shopState, shopCountry, shopComments, unitName, unitUser, ip, isPrimaria, formula, location, unitType));
							}
						}
					}
				}
			}
			return data;
		}

        /// <summary>
        /// Prepara los criterios de lectura para una impresión o una exportación
        /// </summary>
        /// <param name="eventArgs">PrintPageEventArgs</param>
        /// <param name="writer">TextWriter</param>
		void PrintOrExportData(PrintPageEventArgs eventArgs, TextWriter writer)
		{
			// Extraemos los datos
			List<FxPrintExportData> data = ReadDataToPrintOrExport();
			// The callers here pass exactly one of eventArgs and writer, which chooses between
			// printing a page and writing the export.
			FxPrintControl.PrintOrExportData(eventArgs, writer, data, false);
		}
		#endregion
        
		// Resize
		#region Resize
		//=====================================================================
		/// <summary>
		/// First event when resizing controls
		/// </summary>
        protected override void OnResize(EventArgs e)
		{
			// Calculamos el ancho
			int intSection = (int)Math.Min(450, Height * 0.66);
			// The tab area is two thirds of the height, capped at 450 and not below 389; a height
			// of 600 gives min(450, 396) = 396, and a height of 500 gives 330, which is raised to
			// 389.
			intSection = Math.Max(389, intSection);
			// El calculo del ancho del siembre va en el traking del ajuste de controles
			tbcShop.Bounds = new Rectangle(tbcShop.Left, Height - intSection - 10, Width - (2 * tbcShop.Left), intSection);
			// Arriba
			dgShops.Size = new Size(Width - dgShops.Left - btnNew.Width - 15, tbcShop.Top - dgShops.Top - 10);
			// The right-hand buttons stay 10 pixels from the right edge, next to the shop grid,
			// which ends 10 pixels above the tabs.
			btnNew.Location = new Point(Width - btnNew.Width - 10, btnNew.Top);
			btnEdit.Location = new Point(btnNew.Left, btnEdit.Top);
			btnDelete.Location = new Point(btnNew.Left, btnDelete.Top);
			// Import lines up with the bottom of the shop grid, Export sits above it, and Print
			// sits above Export with an 8 pixel gap.
			btnImport.Location = new Point(btnNew.Left, dgShops.Bottom - btnImport.Height);
			btnExport.Location = new Point(btnNew.Left, btnImport.Top - btnExport.Height);
			btnPrint.Location = new Point(btnNew.Left, btnExport.Top - btnPrint.Height - 8);
			// Pestaña equipos
            dgUnits.Width = tbpUnit.Width - dgUnits.Left - 15;
            // On the units tab the data-day group keeps its width at the right edge and the unit
            // group takes the space left of it.
            gbxUnitData.Location = new Point(tbpUnit.Width - gbxUnitData.Width - 10, gbxUnitData.Top);
            gbxUnit.Width = gbxUnitData.Left - gbxUnit.Left - 10;
            txtUnitName.Width = gbxUnit.Width - txtUnitName.Left - 15;
			txtUnitUserName.Width = gbxUnit.Width - txtUnitUserName.Left - 15;
            dgIPAddress.Width = gbxUnit.Width - dgIPAddress.Left - 15;
			// Pestaña propiedades
			txtShopName.Width = tbpProperties.Width	- txtShopName.Left - 15;
			txtShopComments.Width = tbpProperties.Width - txtShopComments.Left	- 15;
			// Zip moves to the right edge with its label just in front, and the address box ends
			// 15 pixels before that label.
			txtShopZip.Location = new Point(tbpProperties.Width	- txtShopZip.Width - 15, txtShopZip.Top);
			lblShopZip.Location = new Point(txtShopZip.Left	- lblShopZip.Width - 2, lblShopZip.Top);
			txtShopAddress.Width = lblShopZip.Left - txtShopAddress.Left - 15;
			txtShopCountry.Width = tbpProperties.Width - txtShopCountry.Left - 15;
			// Pestaña variables
			dgVariables.Width = tbpVariable.Width - dgVariables.Left - 15;
            // The variable group and its counter grid stretch to 15 pixels from the right edge of
            // the tab.
            gbxVariable.Width = tbpVariable.Width - gbxVariable.Left- 15;
			dgCounters.Width = gbxVariable.Width - dgCounters.Left - 15;
            // Resizing
            tbcShop.Refresh();
            // The base call raises the Resize event after the layout is done.
            base.OnResize(e);
		}

        /// <summary>
        /// Repinta el control despues de cambiar de sección
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        void tbcSection_SizeChanged(object sender, EventArgs e)
		{
			// A tab page changing size lays out the whole control again, so the tab contents use
			// the page's real width.
			OnResize(EventArgs.Empty);
		}
		#endregion
	}
}
