/*
 * Edits the ordered output-column layout held in an XMLDataConverter's DataParser. The user picks
 * a column type in lstTypes, ticks that type's components in lstComponents, and each tick appends
 * or removes a row in lstCSVColumns. Assigning DataConverter reloads these rows and the
 * granularity from DataParser. Each column edit (tick, move, remove, caption change) then rewrites
 * DataParser.columns from the rows and sets IsDirty. All MisarelDataOptions flags share a single
 * row whose Tag is their combined value, and fillingComponentsList keeps ItemCheck from acting
 * while the component list is being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LogMessages;

namespace PriraVia
{
    public class DataConverterControl : UserControl
    {
        #region Events
        
        /// <summary>
        /// Raised only by the save button; the control itself changes DataParser in memory only, so
        /// the subscriber decides what to persist.
        /// </summary>
        public event EventHandler SaveFired;
        /// <summary>
        /// Raised only by the test button, with an empty EventArgs.
        /// </summary>
        public event EventHandler OpenTestFired;
        
        #endregion

        #region Fields
        
        /// <summary>
        /// True while lstTypes_SelectedIndexChanged fills lstComponents from stored columns, so
        /// lstComponents_ItemCheck does not treat those checks as user edits and add or remove
        /// rows.
        /// </summary>
        private bool fillingComponentsList;
        private XMLDataConverter dataConverter;
        /// <summary>
        /// Built in CreateLists rather than InitializeComponent; each item's Tag is one
        /// ConverterColumns value.
        /// </summary>
        ListView lstTypes;
        /// <summary>
        /// Checkbox list of the selected type's components; its own Tag holds the selected
        /// ConverterColumns, which AddSelectedComponent reads for the Type text of a new row.
        /// </summary>
        ListView lstComponents;
        private System.Windows.Forms.GroupBox grbTypes;
        private System.Windows.Forms.ListView lstCSVColumns;
        private System.Windows.Forms.Label lblResultGrain;
        private System.Windows.Forms.ComboBox cmbGranularity;
        private System.Windows.Forms.Label lblComponents;
        private System.Windows.Forms.Button btnIncLevel;
        private System.Windows.Forms.Button btnDecLevel;
        /// <summary>
        /// Shows the parser's LastWriteTime; set in LoadXMLData and again whenever the converter
        /// raises WriteChanges.
        /// </summary>
        private System.Windows.Forms.Label lblLastChanges;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Label lblGranularityDescription;
        private System.Windows.Forms.TextBox txtEditColumnDesciption;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.GroupBox grbComponents;
        /// <summary>
        /// Created on the first caption edit and reused afterwards; its Tag holds the ListViewItem
        /// being edited.
        /// </summary>
        private System.Windows.Forms.TextBox editControl;

        #endregion

        #region Properties
        
        /// <summary>
        /// Setting this replaces the edited converter and reloads every list from it; setting null
        /// clears the column list and the last-changes label.
        /// </summary>
        public XMLDataConverter DataConverter
        {
            get
            {
                return dataConverter;
            }
            set
            {
                if (dataConverter != null)
                {
                    // Detaches from the previous converter so its later WriteChanges events no
                    // longer update this control's label.
                    dataConverter.WriteChanges -= new EventHandler(dataConverter_WriteChanges);
                }
                dataConverter = value;

                if (dataConverter != null)
                {
                    // LoadXMLData and the handlers dereference DataParser without a null check, so
                    // a converter without one gets a new XMLDataParser before loading.
                    if (dataConverter.DataParser == null)
                        dataConverter.DataParser = new XMLDataParser();
                }

                // Runs before subscribing, so the label is filled from LastWriteTime here and only
                // later changes come through dataConverter_WriteChanges.
                LoadXMLData();

                if (dataConverter != null)
                {
                    dataConverter.WriteChanges += new EventHandler(dataConverter_WriteChanges);
                }
            }
        }
        
        #endregion

        #region Constructor

        public DataConverterControl()
        {
            this.InitializeComponent();
            // Items are added as day, month, year, so index 0, 1 and 2 map to
            // ConversionGranularity.day, month and year in LoadXMLData and
            // cmbGranularity_SelectedIndexChanged.
            cmbGranularity.Items.AddRange(new object[]{Languages.Language.Messages["LBL_AXISXDAYS"], 
                Languages.Language.Messages["LBL_MONTHS"], 
                Languages.Language.Messages["LBL_YEAR"]});
            // Localised texts replace the designer's default captions.
            lblResultGrain.Text = Languages.Language.Messages["LBL_GRANULARITY"];
            lblComponents.Text = Languages.Language.Messages["LBL_CONVERTDATA_CSV_COLUMNS"];
            grbTypes.Text = Languages.Language.Messages["LBL_TYPE"];
            grbComponents.Text = Languages.Language.Messages["LBL_COLUMN_COMPONENTS"];
            txtEditColumnDesciption.Text = Languages.Language.Messages["LBL_EDIT_COLUMN_DESCRIPTION"];

            // UserPaint with AllPaintingInWmPaint makes the control do all painting in WM_PAINT
            // and skip the separate background erase.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Needs InitializeComponent to have run first, because the created lists are sized
            // from grbTypes and grbComponents.
            CreateLists();
            // Defaults to month; dataConverter is still null here, so the change handler updates
            // neither the parser nor the description label.
            cmbGranularity.SelectedIndex = 1;
        }

        #endregion
        
        #region Init Methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataConverterControl));
            this.grbTypes = new System.Windows.Forms.GroupBox();
            this.grbComponents = new System.Windows.Forms.GroupBox();
            this.lstCSVColumns = new System.Windows.Forms.ListView();
            this.lblResultGrain = new System.Windows.Forms.Label();
            this.cmbGranularity = new System.Windows.Forms.ComboBox();
            this.lblComponents = new System.Windows.Forms.Label();
            this.btnIncLevel = new System.Windows.Forms.Button();
            this.btnDecLevel = new System.Windows.Forms.Button();
            this.lblLastChanges = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lblGranularityDescription = new System.Windows.Forms.Label();
            this.txtEditColumnDesciption = new System.Windows.Forms.TextBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // grbTypes
            // 
            this.grbTypes.Location = new System.Drawing.Point(10, 25);
            this.grbTypes.Name = "grbTypes";
            this.grbTypes.Size = new System.Drawing.Size(242, 138);
            this.grbTypes.TabIndex = 0;
            this.grbTypes.TabStop = false;
            this.grbTypes.Text = "Column types";
            // 
            // grbComponents
            // 
            this.grbComponents.Location = new System.Drawing.Point(10, 174);
            this.grbComponents.Name = "grbComponents";
            this.grbComponents.Size = new System.Drawing.Size(242, 195);
            this.grbComponents.TabIndex = 1;
            this.grbComponents.TabStop = false;
            this.grbComponents.Text = "Column components";
            // 
            // lstCSVColumns
            // 
            this.lstCSVColumns.FullRowSelect = true;
            this.lstCSVColumns.HideSelection = false;
            this.lstCSVColumns.Location = new System.Drawing.Point(269, 41);
            this.lstCSVColumns.MultiSelect = false;
            this.lstCSVColumns.Name = "lstCSVColumns";
            this.lstCSVColumns.Size = new System.Drawing.Size(626, 282);
            this.lstCSVColumns.TabIndex = 2;
            this.lstCSVColumns.UseCompatibleStateImageBehavior = false;
            this.lstCSVColumns.View = System.Windows.Forms.View.Details;
            this.lstCSVColumns.SelectedIndexChanged += new System.EventHandler(this.lstCSVColumns_SelectedIndexChanged);
            this.lstCSVColumns.DoubleClick += new System.EventHandler(this.lstCSVColumns_DoubleClick);
            // 
            // lblResultGrain
            // 
            this.lblResultGrain.AutoSize = true;
            this.lblResultGrain.Location = new System.Drawing.Point(266, 344);
            this.lblResultGrain.Name = "lblResultGrain";
            this.lblResultGrain.Size = new System.Drawing.Size(67, 13);
            this.lblResultGrain.TabIndex = 3;
            this.lblResultGrain.Text = "Granularidad";
            // 
            // cmbGranularity
            // 
            this.cmbGranularity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGranularity.FormattingEnabled = true;
            this.cmbGranularity.Location = new System.Drawing.Point(352, 341);
            this.cmbGranularity.Name = "cmbGranularity";
            this.cmbGranularity.Size = new System.Drawing.Size(136, 21);
            this.cmbGranularity.TabIndex = 4;
            this.cmbGranularity.SelectedIndexChanged += new System.EventHandler(this.cmbGranularity_SelectedIndexChanged);
            // 
            // lblComponents
            // 
            this.lblComponents.AutoSize = true;
            this.lblComponents.Location = new System.Drawing.Point(266, 25);
            this.lblComponents.Name = "lblComponents";
            this.lblComponents.Size = new System.Drawing.Size(194, 13);
            this.lblComponents.TabIndex = 5;
            this.lblComponents.Text = "Columnas del CSV resultante, por orden";
            // 
            // btnIncLevel
            // 
            this.btnIncLevel.Image = ((System.Drawing.Image)(resources.GetObject("btnIncLevel.Image")));
            this.btnIncLevel.Location = new System.Drawing.Point(901, 41);
            this.btnIncLevel.Name = "btnIncLevel";
            this.btnIncLevel.Size = new System.Drawing.Size(32, 32);
            this.btnIncLevel.TabIndex = 6;
            this.btnIncLevel.UseVisualStyleBackColor = true;
            this.btnIncLevel.Click += new System.EventHandler(this.btnIncLevel_Click);
            // 
            // btnDecLevel
            // 
            this.btnDecLevel.Image = ((System.Drawing.Image)(resources.GetObject("btnDecLevel.Image")));
            this.btnDecLevel.Location = new System.Drawing.Point(901, 76);
            this.btnDecLevel.Name = "btnDecLevel";
            this.btnDecLevel.Size = new System.Drawing.Size(32, 32);
            this.btnDecLevel.TabIndex = 7;
            this.btnDecLevel.UseVisualStyleBackColor = true;
            this.btnDecLevel.Click += new System.EventHandler(this.btnDecLevel_Click);
            // 
            // lblLastChanges
            // 
            this.lblLastChanges.AutoSize = true;
            this.lblLastChanges.Location = new System.Drawing.Point(7, 396);
            this.lblLastChanges.Name = "lblLastChanges";
            this.lblLastChanges.Size = new System.Drawing.Size(128, 13);
            this.lblLastChanges.TabIndex = 11;
            this.lblLastChanges.Text = "Últimos cambios: <fecha>";
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.Location = new System.Drawing.Point(953, 360);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(40, 40);
            this.btnSave.TabIndex = 12;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.Location = new System.Drawing.Point(901, 123);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(32, 32);
            this.btnRemove.TabIndex = 13;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lblGranularityDescription
            // 
            this.lblGranularityDescription.AutoSize = true;
            this.lblGranularityDescription.Location = new System.Drawing.Point(349, 365);
            this.lblGranularityDescription.Name = "lblGranularityDescription";
            this.lblGranularityDescription.Size = new System.Drawing.Size(470, 13);
            this.lblGranularityDescription.TabIndex = 14;
            this.lblGranularityDescription.Text = "* El resultado serán archivos por cada mes que haya datos, con la nueva disposici" +
    "ón de columnas";
            // 
            // txtEditColumnDesciption
            // 
            this.txtEditColumnDesciption.Location = new System.Drawing.Point(901, 207);
            this.txtEditColumnDesciption.Multiline = true;
            this.txtEditColumnDesciption.Name = "txtEditColumnDesciption";
            this.txtEditColumnDesciption.ReadOnly = true;
            this.txtEditColumnDesciption.Size = new System.Drawing.Size(100, 116);
            this.txtEditColumnDesciption.TabIndex = 15;
            this.txtEditColumnDesciption.Text = "* Hacer double click para editar el texto de la columna excepto para la columna d" +
    "e datos del Misarel, que es fija\r\n";
            // 
            // btnTest
            // 
            this.btnTest.Image = ((System.Drawing.Image)(resources.GetObject("btnTest.Image")));
            this.btnTest.Location = new System.Drawing.Point(893, 360);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(40, 40);
            this.btnTest.TabIndex = 16;
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // DataConverterControl
            // 
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.txtEditColumnDesciption);
            this.Controls.Add(this.lblGranularityDescription);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblLastChanges);
            this.Controls.Add(this.btnDecLevel);
            this.Controls.Add(this.btnIncLevel);
            this.Controls.Add(this.lblComponents);
            this.Controls.Add(this.cmbGranularity);
            this.Controls.Add(this.lblResultGrain);
            this.Controls.Add(this.lstCSVColumns);
            this.Controls.Add(this.grbComponents);
            this.Controls.Add(this.grbTypes);
            this.Name = "DataConverterControl";
            this.Size = new System.Drawing.Size(1008, 423);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The four headers are order, type, component and caption, so SubItems[2] is the component
        /// text and SubItems[3] the caption throughout this class.
        /// </summary>
        private void CreateLists()
        {
            lstCSVColumns.Columns.Add(Languages.Language.Messages["LBL_ORDER"]);
            lstCSVColumns.Columns.Add(Languages.Language.Messages["LBL_TYPE"]);
            lstCSVColumns.Columns.Add(Languages.Language.Messages["LBL_COMPONENT"]);
            lstCSVColumns.Columns.Add(Languages.Language.Messages["LBL_COLUMNTEXT"]);

            //Create data types list
            lstTypes = new System.Windows.Forms.ListView();
            lstTypes.View = System.Windows.Forms.View.List;
            lstTypes.Columns.Add("types");
            lstTypes.Name = "lstTypes";
            lstTypes.FullRowSelect = true;
            lstTypes.HideSelection = false;
            lstTypes.MultiSelect = false;
            // Insets the list 6 pixels left and right and 15 top and bottom inside the group box,
            // e.g. 242 by 138 gives 230 by 108.
            lstTypes.Bounds = new Rectangle(6, 15, grbTypes.Width - 12, grbTypes.Height - 30);
            lstTypes.SelectedIndexChanged += new EventHandler(lstTypes_SelectedIndexChanged);
            // One item per ConverterColumns value, in enum order, with the value itself kept in
            // Tag.
            foreach (ConverterColumns colType in Enum.GetValues(typeof(ConverterColumns)))
            {
                ListViewItem newItem = new ListViewItem();
                newItem.Text = ColumnsData.GetEnumValueTranslateString(colType);

                newItem.Tag = colType;
                lstTypes.Items.Add(newItem);
            }
            lstTypes.Columns[0].Width = lstTypes.Width;
            this.grbTypes.Controls.Add(this.lstTypes);

            //Create components from data type list
            lstComponents = new System.Windows.Forms.ListView();
            lstComponents.View = System.Windows.Forms.View.List;
            lstComponents.Columns.Add("lstComponents");
            lstComponents.Name = "lstComponents";
            lstComponents.FullRowSelect = true;
            lstComponents.HideSelection = false;
            lstComponents.MultiSelect = false;
            lstComponents.Bounds = new Rectangle(6, 15, grbComponents.Width - 12, grbComponents.Height - 30);
            // Checkboxes are how components are chosen; ItemCheck turns each tick into an added or
            // removed output column.
            lstComponents.CheckBoxes = true;
            lstComponents.ItemCheck += new ItemCheckEventHandler(lstComponents_ItemCheck);
            lstComponents.Columns[0].Width = lstComponents.Width;
            this.grbComponents.Controls.Add(this.lstComponents);

            // Fires lstTypes_SelectedIndexChanged, which does nothing until a converter with a
            // parser has been assigned.
            lstTypes.Items[0].Selected = true;
        }

        #endregion
        
        #region Private Methods

        /// <summary>
        /// Appends a column for the component, except that all MisarelDataOptions flags share one
        /// column whose tag is their bitwise OR.
        /// </summary>
        private void AddSelectedComponent(object component)
        {
            ListViewItem newItem = null;

            // A Misarel flag first looks for the existing Misarel row so that the flags stay in
            // one column.
            if (component.GetType() == typeof(MisarelDataOptions))
            {
                foreach (ListViewItem item in lstCSVColumns.Items)
                {
                    if (item.Tag.GetType() == typeof(MisarelDataOptions))
                    {
                        newItem = item;
                        break;
                    }
                }

                if (newItem != null)
                {
                    // OR merges the new flag into the existing Misarel column, e.g. InData |
                    // OutData, instead of adding a second column.
                    newItem.Tag = ((MisarelDataOptions)newItem.Tag) | ((MisarelDataOptions)component);

                    // Component text is rebuilt from the flags now set, always in the order
                    // InData, OutData, WorkTimeData.
                    string values = "";
                    if ((((MisarelDataOptions)newItem.Tag) & MisarelDataOptions.InData) == MisarelDataOptions.InData)
                        values += ColumnsData.GetEnumValueTranslateString(MisarelDataOptions.InData);
                    if ((((MisarelDataOptions)newItem.Tag) & MisarelDataOptions.OutData) == MisarelDataOptions.OutData)
                        values += ColumnsData.GetEnumValueTranslateString(MisarelDataOptions.OutData);
                    if ((((MisarelDataOptions)newItem.Tag) & MisarelDataOptions.WorkTimeData) == MisarelDataOptions.WorkTimeData)
                        values += ColumnsData.GetEnumValueTranslateString(MisarelDataOptions.WorkTimeData);

                    newItem.SubItems[2].Text = values;
                    // The caption is reset to the default for the combined flag value; this
                    // column's caption cannot be edited by double-click.
                    newItem.SubItems[3].Text = ColumnsData.GetConverterColumnsDefaultText(newItem.Tag);
                }
            }

            // Reached for every non-Misarel component and for the first Misarel flag when no
            // Misarel row exists yet.
            if (newItem == null)
            {
                newItem = new ListViewItem();
                newItem.Tag = component;
                // The row is appended at the end, so with three rows present the new one is
                // numbered "4".
                newItem.Text = (lstCSVColumns.Items.Count + 1).ToString();
                // Type text comes from lstComponents.Tag, i.e. the type currently selected in
                // lstTypes.
                newItem.SubItems.Add(ColumnsData.GetEnumValueTranslateString(lstComponents.Tag));
                newItem.SubItems.Add(ColumnsData.GetEnumValueTranslateString(component));
                newItem.SubItems.Add(ColumnsData.GetConverterColumnsDefaultText(component));

                lstCSVColumns.Items.Add(newItem);
            }

            //Width adapt
            foreach (ColumnHeader item in lstCSVColumns.Columns)
            {
                // A width of -2 tells the ListView to size each column automatically.
                item.Width = -2;
            }
        }

        /// <summary>
        /// Removes the column for a component; for Misarel flags it clears only that flag unless it
        /// is the last one left.
        /// </summary>
        private void RemoveSelectedComponent(object component)
        {
            ListViewItem removeItem = null;

            if (component.GetType() == typeof(MisarelDataOptions))
            {
                ListViewItem misarelHeadItem = null;
                foreach (ListViewItem item in lstCSVColumns.Items)
                {
                    if (item.Tag.GetType() == typeof(MisarelDataOptions))
                    {
                        misarelHeadItem = item;
                        break;
                    }
                }

                if (misarelHeadItem != null)
                {
                    // Equal tags mean this flag is the only one left in the row, so the whole row
                    // goes.
                    if (misarelHeadItem.Tag.Equals(component))
                    {
                        removeItem = misarelHeadItem;
                    }
                    else
                    {
                        // XOR toggles the flag's bit; with the flag set, InData | OutData ^
                        // OutData leaves InData.
                        misarelHeadItem.Tag = ((MisarelDataOptions)misarelHeadItem.Tag) ^ ((MisarelDataOptions)component);

                        string values = "";
                        if ((((MisarelDataOptions)misarelHeadItem.Tag) & MisarelDataOptions.InData) == MisarelDataOptions.InData)
                            values += ColumnsData.GetEnumValueTranslateString(MisarelDataOptions.InData);
                        if ((((MisarelDataOptions)misarelHeadItem.Tag) & MisarelDataOptions.OutData) == MisarelDataOptions.OutData)
                            values += ColumnsData.GetEnumValueTranslateString(MisarelDataOptions.OutData);
                        if ((((MisarelDataOptions)misarelHeadItem.Tag) & MisarelDataOptions.WorkTimeData) == MisarelDataOptions.WorkTimeData)
                            values += ColumnsData.GetEnumValueTranslateString(MisarelDataOptions.WorkTimeData);

                        misarelHeadItem.SubItems[2].Text = values;
                        misarelHeadItem.SubItems[3].Text = ColumnsData.GetConverterColumnsDefaultText(misarelHeadItem.Tag);
                    }
                }
            }
            else
            {
                // For other component types, the first row whose Tag equals the component is
                // removed.
                foreach (ListViewItem item in lstCSVColumns.Items)
                {
                    if (item.Tag.Equals(component))
                    {
                        removeItem = item;
                        break;
                    }
                }
            }

            // When no row matches, nothing is removed but the rows are still renumbered and
            // resized.
            if (removeItem != null)
            {
                lstCSVColumns.Items.Remove(removeItem);
            }

            ReorderItems();

            //Width adapt
            foreach (ColumnHeader item in lstCSVColumns.Columns)
            {
                item.Width = -2;
            }

        }

        /// <summary>
        /// Renumbers rows 1 to n by their display position. SaveColumnsIndataConverter uses this
        /// text as the array index, so the numbering must be contiguous before any save.
        /// </summary>
        private void ReorderItems()
        {
            int i = 1;
            foreach (ListViewItem item in lstCSVColumns.Items)
            {
                item.Text = i.ToString();
                i++;
            }
        }

        private void LoadXMLData()
        {
            // The list is cleared first so a null converter leaves it empty.
            lstCSVColumns.Items.Clear();
            lblLastChanges.Text = "";
            if (dataConverter != null)
            {
                if (!string.IsNullOrEmpty(dataConverter.DataParser.LastWriteTime))
                {
                    lblLastChanges.Text = Languages.Language.Messages["LBL_FILE_DATE"] + dataConverter.DataParser.LastWriteTime;
                }

                // Setting SelectedIndex raises cmbGranularity_SelectedIndexChanged, which writes
                // the same granularity back and so does not set IsDirty.
                switch (dataConverter.DataParser.Granularity)
                {
                    case ConversionGranularity.day:
                        cmbGranularity.SelectedIndex = 0;
                        break;
                    case ConversionGranularity.month:
                        cmbGranularity.SelectedIndex = 1;
                        break;
                    case ConversionGranularity.year:
                        cmbGranularity.SelectedIndex = 2;
                        break;
                }
            }
            //In case not properly loaded from disk
            if (cmbGranularity.SelectedIndex < 0)
            {
                // Falls back to month; the change handler then sets month on the parser and marks
                // it dirty if the stored granularity differed.
                cmbGranularity.SelectedIndex = 1;
            }

            if (dataConverter != null && dataConverter.DataParser.columns != null &&
                dataConverter.DataParser.columns.Length > 0)
            {
                ListViewItem misarelHeadItem = null;
                foreach (SpvTransformXml item in dataConverter.DataParser.columns)
                {
                    // ColumnConverterType is stored as an integer string. Enum.Parse accepts names
                    // or numeric strings, ignoring case, so the integer strings written by
                    // SaveColumnsIndataConverter, including combined Misarel flags, parse back.
                    ConverterColumns colType = (ConverterColumns)Convert.ToInt32(item.ColumnConverterType);
                    Type compType = ColumnsData.GetComponentsType(colType);
                    object component = Enum.Parse(compType, item.ColumnComponent, true);

                    ListViewItem newItem = new ListViewItem();
                    if (colType == ConverterColumns.MisarelData)
                    {
                        // The first Misarel row becomes the shared column; later Misarel rows only
                        // merge their flag into it and are skipped.
                        if (misarelHeadItem == null)
                        {
                            // The head row is filled by the code below and added once; later
                            // Misarel entries only merge into it.
                            misarelHeadItem = newItem;
                        }
                        else
                        {
                            misarelHeadItem.Tag = (MisarelDataOptions)component | ((MisarelDataOptions)misarelHeadItem.Tag);
                            ListViewItem.ListViewSubItem subItem = misarelHeadItem.SubItems[2];
                            // Each merged flag's name is appended to the component text after a
                            // slash.
                            subItem.Text = subItem.Text + "/" + ColumnsData.GetEnumValueTranslateString(component);

                            misarelHeadItem.SubItems[3].Text = ColumnsData.GetConverterColumnsDefaultText(misarelHeadItem.Tag);
                            continue;
                        }
                    }
                    newItem.Tag = component;
                    // The stored Order is shown at first but replaced by ReorderItems below, so
                    // display order follows the array order.
                    newItem.Text = item.Order;
                    newItem.SubItems.Add(ColumnsData.GetEnumValueTranslateString(colType));
                    newItem.SubItems.Add(ColumnsData.GetEnumValueTranslateString(component));
                    // The stored caption is kept rather than the default text.
                    newItem.SubItems.Add(item.ColumnText);

                    lstCSVColumns.Items.Add(newItem);
                }
                ReorderItems();

                //Width adapt
                foreach (ColumnHeader item in lstCSVColumns.Columns)
                {
                    item.Width = -2;
                }
            }

            //Fire component list update
            lstTypes_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Rebuilds DataParser.columns from scratch as one entry per list row, ordered by each
        /// row's number, and marks the converter dirty even when nothing differs.
        /// </summary>
        private void SaveColumnsIndataConverter()
        {
            if (dataConverter != null)
            {
                dataConverter.DataParser.columns = new SpvTransformXml[lstCSVColumns.Items.Count];

                int pos;
                foreach (ListViewItem item in lstCSVColumns.Items)
                {
                    // A row numbered "2" goes into columns[1]; a non-contiguous numbering would
                    // index outside the array or leave entries null.
                    pos = Convert.ToInt32(item.Text) - 1;
                    dataConverter.DataParser.columns[pos] = new SpvTransformXml();
                    dataConverter.DataParser.columns[pos].Order = item.Text;
                    // Stores the integer of the ConverterColumns type that ColumnsData reports for
                    // the row's component.
                    dataConverter.DataParser.columns[pos].ColumnConverterType =
                        ((int)ColumnsData.GetConverterType(item.Tag)).ToString();
                    // The Misarel column stores its combined flags as one integer, which the
                    // components list later tests bit by bit.
                    dataConverter.DataParser.columns[pos].ColumnComponent = ((int)item.Tag).ToString();
                    dataConverter.DataParser.columns[pos].ColumnText = item.SubItems[3].Text;
                }
                dataConverter.IsDirty = true;
            }
        }

        /// <summary>
        /// Floats a TextBox over the caption cell of the given row. It is added to this control
        /// rather than the ListView, so positions are offset by the list's Left and Top.
        /// </summary>
        private void CreateEditControl(ListViewItem item, ColumnHeader header)
        {
            if (editControl == null)
            {
                editControl = new TextBox();
                editControl.Name = "editControl";
                editControl.KeyDown += new KeyEventHandler(editControl_KeyDown);
                
                Controls.Add(editControl);
            }
            editControl.Tag = item;
            // x is the cell's left edge: e.g. list Left 269, row Left 0 and column widths 50, 80
            // and 90 give 489.
            int x = lstCSVColumns.Left + item.Bounds.Left + lstCSVColumns.Columns[0].Width + 
                lstCSVColumns.Columns[1].Width + lstCSVColumns.Columns[2].Width;
            // Width is capped at the list's right edge, 269 + 626 = 895, so at x = 489 at most 406
            // pixels.
            editControl.Bounds = new Rectangle(
                x, this.lstCSVColumns.Top + item.Bounds.Y,
                Math.Min(header.Width, lstCSVColumns.Right - x), item.Bounds.Height);
            editControl.Text = item.SubItems[header.Index].Text;
            editControl.BringToFront();
            editControl.Visible = true;
            // Focus moves to the box so Enter and Escape reach editControl_KeyDown.
            editControl.Select();
        }

        /// <summary>
        /// Hides the editor if it is showing. Only with saveChanges and a changed caption does it
        /// write the text into SubItems[3] and rewrite DataParser.columns; otherwise the edit is
        /// discarded.
        /// </summary>
        private void CloseEditableControl(bool saveChanges)
        {
            if (editControl != null && editControl.Visible)
            {
                editControl.Visible = false;

                ListViewItem item = editControl.Tag as ListViewItem;
                if (saveChanges && item.SubItems[3].Text != editControl.Text)
                {
                    item.SubItems[3].Text = editControl.Text;
                    SaveColumnsIndataConverter();

                    //Width adapt
                    foreach (ColumnHeader column in lstCSVColumns.Columns)
                    {
                        column.Width = -2;
                    }
                }
            }
        }

        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Keeps the last-changes label in step with the parser's LastWriteTime whenever the
        /// converter reports that it wrote.
        /// </summary>
        void dataConverter_WriteChanges(object sender, EventArgs e)
        {
            if (dataConverter != null)
            {
                lblLastChanges.Text = Languages.Language.Messages["LBL_FILE_DATE"] +
                    dataConverter.DataParser.LastWriteTime;
            }
        }

        /// <summary>
        /// e.NewValue is the state about to be applied, so a tick adds the component and an untick
        /// removes it before the layout is saved.
        /// </summary>
        private void lstComponents_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!fillingComponentsList)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    AddSelectedComponent(lstComponents.Items[e.Index].Tag);
                }
                else
                {
                    RemoveSelectedComponent(lstComponents.Items[e.Index].Tag);

                }
                SaveColumnsIndataConverter();
            }
        }

        /// <summary>
        /// Rebuilds lstComponents for the chosen type and checks the boxes from DataParser.columns,
        /// which each column edit keeps in step with the rows.
        /// </summary>
        private void lstTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dataConverter != null && dataConverter.DataParser != null &&
                lstTypes.SelectedItems != null && lstTypes.SelectedItems.Count > 0)
            {
                lstComponents.Items.Clear();

                ListViewItem selItem = lstTypes.SelectedItems[0];
                // Saved before filling so AddSelectedComponent knows which type new rows belong
                // to.
                lstComponents.Tag = (ConverterColumns)selItem.Tag;
                fillingComponentsList = true;
                foreach (var item in Enum.GetValues(ColumnsData.GetComponentsType((ConverterColumns)selItem.Tag)))
                {
                    ListViewItem newItem = new ListViewItem();
                    newItem.Text = ColumnsData.GetEnumValueTranslateString(item);
                    newItem.Tag = item;

                    if (dataConverter.DataParser.columns != null && dataConverter.DataParser.columns.Length > 0)
                    {
                        // Misarel components are flags inside the one stored column, so each is
                        // checked if its bit is set in that column.
                        if ((ConverterColumns)selItem.Tag == ConverterColumns.MisarelData)
                        {
                            foreach (SpvTransformXml column in dataConverter.DataParser.columns)
                            {
                                if (column.ColumnConverterType == ((int)((ConverterColumns)selItem.Tag)).ToString())
                                {
                                    // The first stored Misarel column is tested bit by bit, so a
                                    // stored InData | OutData checks those two boxes and leaves
                                    // WorkTimeData unchecked.
                                    newItem.Checked = ((Convert.ToInt32(column.ColumnComponent) & (int)((MisarelDataOptions)item)) ==
                                        (int)((MisarelDataOptions)item));

                                    break;
                                }
                            }
                        }
                        else
                        {
                            foreach (SpvTransformXml column in dataConverter.DataParser.columns)
                            {
                                if (column.ColumnConverterType == ((int)((ConverterColumns)selItem.Tag)).ToString())
                                {
                                    // Other types are checked only when a stored column of the
                                    // same type holds exactly this component's integer.
                                    if (column.ColumnComponent == ((int)item).ToString())
                                    {
                                        newItem.Checked = true;

                                        break;
                                    }
                                }
                            }
                        }
                    }
                    lstComponents.Items.Add(newItem);
                }
                fillingComponentsList = false;
                // Uses lstTypes.Width because both lists are created with the same width inside
                // equally wide group boxes.
                lstComponents.Columns[0].Width = lstTypes.Width;
            }
        }

        /// <summary>
        /// Moves the selected row up one place by removing it and reinserting it; the top row stays
        /// put.
        /// </summary>
        private void btnIncLevel_Click(object sender, EventArgs e)
        {
            if (lstCSVColumns.SelectedItems != null && lstCSVColumns.SelectedItems.Count > 0)
            {
                ListViewItem item = lstCSVColumns.SelectedItems[0];
                int pos = item.Index;
                if (pos > 0)
                {
                    lstCSVColumns.Items.Remove(item);
                    lstCSVColumns.Items.Insert(pos - 1, item);
                    // Renumbering before saving is required, because the save places each row by
                    // its number.
                    ReorderItems();
                    SaveColumnsIndataConverter();
                }
            }
        }

        /// <summary>
        /// Moves the selected row down one place; the last row stays put.
        /// </summary>
        private void btnDecLevel_Click(object sender, EventArgs e)
        {
            if (lstCSVColumns.SelectedItems != null && lstCSVColumns.SelectedItems.Count > 0)
            {
                ListViewItem item = lstCSVColumns.SelectedItems[0];
                int pos = item.Index;
                if (pos < lstCSVColumns.Items.Count - 1)
                {
                    lstCSVColumns.Items.Remove(item);
                    lstCSVColumns.Items.Insert(pos + 1, item);
                    ReorderItems();
                    SaveColumnsIndataConverter();
                }
            }
        }

        /// <summary>
        /// Removes the whole selected row, so for the Misarel row all of its flags go together.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstCSVColumns.SelectedItems != null && lstCSVColumns.SelectedItems.Count > 0)
            {
                lstCSVColumns.Items.Remove(lstCSVColumns.SelectedItems[0]);
                ReorderItems();
                SaveColumnsIndataConverter();

                //Width adapt
                foreach (ColumnHeader item in lstCSVColumns.Columns)
                {
                    item.Width = -2;
                }
            }
        }

        /// <summary>
        /// Maps the combo index to the parser's granularity and its description text; IsDirty is
        /// set only when the granularity actually changes.
        /// </summary>
        private void cmbGranularity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dataConverter != null)
            {
                ConversionGranularity oldGrain = dataConverter.DataParser.Granularity;
                switch (cmbGranularity.SelectedIndex)
                {
                    case 0:
                        dataConverter.DataParser.Granularity = ConversionGranularity.day;
                        lblGranularityDescription.Text = Languages.Language.Messages["LBL_DAY_GRANULARITY_DESCRIPTION"];
                        break;
                    case 1:
                        dataConverter.DataParser.Granularity = ConversionGranularity.month;
                        lblGranularityDescription.Text = Languages.Language.Messages["LBL_MONTH_GRANULARITY_DESCRIPTION"];
                        break;
                    case 2:
                        dataConverter.DataParser.Granularity = ConversionGranularity.year;
                        lblGranularityDescription.Text = Languages.Language.Messages["LBL_YEAR_GRANULARITY_DESCRIPTION"];
                        break;
                }

                if (oldGrain != dataConverter.DataParser.Granularity)
                {
                    dataConverter.IsDirty = true;
                }
            }
        }

        private void lstCSVColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting another row commits any caption edit still open.
            CloseEditableControl(true);
        }

        private void lstCSVColumns_DoubleClick(object sender, EventArgs e)
        {
            // The Misarel column caption is fixed, so only other columns open the editor.
            if (lstCSVColumns.SelectedItems[0].Tag.GetType() != typeof(MisarelDataOptions))
            {
                // Column 3 is the caption column, the only one the editor changes.
                CreateEditControl(lstCSVColumns.SelectedItems[0], lstCSVColumns.Columns[3]);
            }
            else
            {
                MisarelMessages.MsgError.DisplayError(Languages.Language.Messages["LBL_CHANGES_CANNOT_CHANGE_PECOHEADER"],
                    Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
            }
        }

        /// <summary>
        /// Enter commits the caption and Escape discards it; other keys go to the text box as
        /// usual.
        /// </summary>
        private void editControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CloseEditableControl(true);
            }
            if (e.KeyCode == Keys.Escape)
            {
                CloseEditableControl(false);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Raised only when a handler is attached.
            if (SaveFired != null)
            {
                SaveFired(this, EventArgs.Empty);
            }
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            if (OpenTestFired != null)
            {
                OpenTestFired(this, EventArgs.Empty);
            }
        }

        #endregion

    }
}
