/*
 * Shows a list of shop groups in dgGroups and, in a detail pane, the selected group's name, notes
 * and shops. It also offers search, filter, new, edit, delete, print and export. DataBusiness must
 * be assigned before LoadControl, which runs InitializeGroup to fill the combo boxes, bind an
 * unfiltered view to the grid, and then configure the grids and text box bindings. Every selection
 * change goes through CurrentCellChangedGroups, which refreshes the detail pane through
 * RefreshDisplayGroup and enables or disables Edit and Delete. Search state lives in mdvSearch and
 * mintSearchPos so that Next can step through matches, and any change to the search text discards
 * that state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PeCoGraphDataBusinessLayer;
using Languages;
using LogMessages;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Configurations;

namespace DrabeTo
{

    public partial class MainGroup : UserControl
    {
        /// <summary>
        /// Data layer used for every read and write. It stays null until the DataBusiness setter
        /// runs, so calls made before then throw, and the surrounding catch blocks log the error.
        /// </summary>
        private PeCoGraphDataBusiness mdataBusiness;
        /// <summary>
        /// Feeds the name and notes text boxes. RefreshDisplayGroup sets its Filter to the selected
        /// IdGrupo so that those boxes show exactly that group's row.
        /// </summary>
        private BindingSource mbsGroups = new BindingSource();
        /// <summary>
        /// Values match the cbxCriteria item order that SearchAction maps: index 0 is Anywhere, 1
        /// is End and 2 is Begin.
        /// </summary>
        private enum eCriteria
        {
            /// <summary>
            /// Unknown makes both FilterDataViewGroups and SearchRowsGroup treat the call as having
            /// no search criteria.
            /// </summary>
            Unknown = -1, 
            Anywhere,
            End,
            Begin
        }
        /// <summary>
        /// Tells SearchAction which button started it.
        /// </summary>
        private enum eSearchAction
        {
            Search,        
            Filter,        
            /// <summary>
            /// SearchAction handles this case by refreshing only the selection-dependent state; it
            /// does not touch the row filter.
            /// </summary>
            NoFilter
        }
        //Filtro aplicado sobre los datos para buscar
        private DataView mdvSearch;
        //Indice de la busqueda
        private int mintSearchPos;
        /// <summary>
        /// Copy of the notes text taken when the box gains focus, compared on Leave to decide
        /// whether the notes must be saved.
        /// </summary>
        private string strComments;

        /// <summary>
        /// The setter only stores the reference and reloads nothing; call LoadControl or
        /// InitializeGroup afterwards to fill the control.
        /// </summary>
        public PeCoGraphDataBusiness DataBusiness
        {
            get { return mdataBusiness; }
            set { mdataBusiness = value; }
        }

        public MainGroup()
        {
            this.InitializeComponent();
            // Runs the layout once at the designer size of 944x592, so the detail box and buttons
            // are placed before any real resize happens.
            this.OnResize(EventArgs.Empty);
        }

        /// <summary>
        /// Returns false only when KeepColumns throws, because InitializeGroup catches and logs its
        /// own errors.
        /// </summary>
        public bool LoadControl()
        {
            bool blnRes = true;
            try
            {



                this.InitializeGroup();
                // Runs after InitializeGroup, so both grids are already bound and have their
                // columns when passed in.
                MainShop.KeepColumns(dgGroups);
                MainShop.KeepColumns(dgShopsGroup);


            }
            catch (Exception e)
            {
                blnRes = false;
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "LoadControl", e);
            }
            return blnRes;
        }

        /// <summary>
        /// The order matters. The combo boxes get their default selections, the detail pane is
        /// cleared, and the unfiltered view is bound. Only then does LoadChildsControls configure
        /// columns that exist by that point. Labels are refreshed even when loading failed.
        /// </summary>
        public void InitializeGroup()
        {
            try
            {
                // This is false only when the groups view is null. An empty view still counts as a
                // successful load.
                if (GetGroupsFromDB())
                {
                    this.GroupsFldsCBox();
                    this.GroupsCriteriaCBox();
                    this.ClearGroupTabFields();
                    this.FilterDataViewGroups();
                    // Must follow FilterDataViewGroups and ClearGroupTabFields, because those set
                    // the DataSource of dgGroups and dgShopsGroup that create the columns indexed
                    // below.
                    this.LoadChildsControls();
                }
                //Labels
                this.RefreshLabels();


            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "LoadControl", e);
            }
        }

        private void LoadChildsControls()
        {
            try
            {
                //GRUPOS
                dgGroups.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgGroups.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgGroups.MultiSelect = false;
                dgGroups.AllowDrop = false;
                dgGroups.AllowUserToAddRows = false;
                dgGroups.AllowUserToDeleteRows = false;
                dgGroups.ReadOnly = true;

                // The text boxes bind to this source, while dgGroups is bound to the DataView set
                // in FilterDataViewGroups.
                mbsGroups.DataSource = mdataBusiness.GetGroupsDataView();
                // Column 0 holds IdGrupo, which the rest of the class reads through Cells[0] as
                // the group id, so it is hidden rather than removed.
                dgGroups.Columns[0].Visible = false;
                dgGroups.Columns[3].Visible = false;
                // Columns are looked up by data column name; if a name is absent from the view,
                // indexing throws and the whole setup stops at the catch.
                dgGroups.Columns["Nombre"].HeaderText = Language.Messages["LBL_NAME"];
                dgGroups.Columns["Descripcion"].HeaderText = Language.Messages["LBL_COMMENTS"];

                // The name is read-only here and changes only through the edit dialog.
                txtGroupName.DataBindings.Add(new Binding("Text", mbsGroups, "Nombre", true));
                txtGroupName.ReadOnly = true;
                // The notes stay editable in place; txtGroupComments_Leave persists any change.
                txtGroupComments.DataBindings.Add(new Binding("Text", mbsGroups, "Descripcion", true));
                txtGroupComments.ReadOnly = false;
                txtGroupComments.ScrollBars = ScrollBars.Vertical;

                //TIENDAS
                dgShopsGroup.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                dgShopsGroup.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dgShopsGroup.MultiSelect = false;
                dgShopsGroup.AllowDrop = false;
                dgShopsGroup.AllowUserToAddRows = false;
                dgShopsGroup.AllowUserToDeleteRows = false;
                dgShopsGroup.ReadOnly = true;
             
                // These columns come from the view that ClearGroupTabFields bound with id 0, which
                // is why that call must run first.
                dgShopsGroup.Columns["IdGrupo"].Visible = false;
                dgShopsGroup.Columns["IdTienda"].Visible = false;
                dgShopsGroup.Columns["Nombre"].HeaderText = Language.Messages["LBL_NAME"];
                dgShopsGroup.Columns["Direccion"].HeaderText = Language.Messages["LBL_ADDRESS"];
                dgShopsGroup.Columns["Ciudad"].HeaderText = Language.Messages["LBL_CITY"];
                dgShopsGroup.Columns["CP"].HeaderText = Language.Messages["LBL_ZIP"];
                dgShopsGroup.Columns["Provincia"].HeaderText = Language.Messages["LBL_STATE"];
                dgShopsGroup.Columns["Pais"].HeaderText = Language.Messages["LBL_COUNTRY"];
                dgShopsGroup.Columns["Comentarios"].HeaderText = Language.Messages["LBL_COMMENTS"];
            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "LoadChildsControls", e);
            }
        }

        /// <summary>
        /// Reads every caption again from Language.Messages, so calling it a second time re-applies
        /// the current texts.
        /// </summary>
        public void RefreshLabels()
        {
            try
            {
                //Labels general
                this.gbxSearch.Text = Language.Messages["BTN_SEARCH"];
                this.lblKey.Text = Language.Messages["LBL_KEY"];
                this.lblCriteria.Text = Language.Messages["LBL_CRITERIA"];
                this.lblField.Text = Language.Messages["LBL_FIELD"];
                this.btnSearch.Text = Language.Messages["BTN_SEARCH"];
                this.btnNext.Text = Language.Messages["BTN_NEXT"];
                this.btnFilter.Text = Language.Messages["BTN_FILTER"];
                this.btnNoFilter.Text = Language.Messages["BTN_UNDOFILTER"];

                //Detalle de Grupo
                this.gbxRowGrp.Text = Language.Messages["LBL_GROUPPPTY"];
                this.lblGroupName.Text = Language.Messages["LBL_NAME"];
                this.lblGroupComments.Text = Language.Messages["LBL_COMMENTS"];
                this.btnNew.Text = Language.Messages["BTN_NEW"];
                this.btnEdit.Text = Language.Messages["BTN_EDIT"];
                this.btnDelete.Text = Language.Messages["BTN_DELETE"];
                this.lblShops.Text = Language.Messages["LBL_SHOPS"];
                this.btnPrint.Text = Language.Messages["MNU_PRINT"];
                this.btnExport.Text = Language.Messages["LBL_EXPORT"];
            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "RefreshLabels", e);
            }
        }

        /// <summary>
        /// Re-syncs the detail pane with the selected row each time the control becomes visible.
        /// Hiding the control changes nothing.
        /// </summary>
        private void MainGroup_VisibleChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.Visible)
                {
                    RefreshDisplayGroup();
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "MainGroup_VisibleChanged", ex);
            }
        } 
        
        /// <summary>
        /// The item order must match the cbxField cases in SearchAction: 0 is Nombre, 1 is
        /// Descripcion and 2 is both fields.
        /// </summary>
        private void GroupsFldsCBox()
        {
            try
            {
                cbxField.Items.Clear();
                cbxField.Items.Add(Language.Messages["LBL_NAME"]);
                cbxField.Items.Add(Language.Messages["LBL_COMMENTS"]);
                cbxField.Items.Add(Language.Messages["LBL_ALLFIELDS"]);
                cbxField.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "GroupsFldsCBox", ex);
            }
        }
        
        /// <summary>
        /// The item order must match the cbxCriteria cases in SearchAction, which map to eCriteria.
        /// </summary>
        private void GroupsCriteriaCBox()
        {
            try
            {
                cbxCriteria.Items.Clear();
                cbxCriteria.Items.Add(Language.Messages["LBL_ANYWHERE"]);
                cbxCriteria.Items.Add(Language.Messages["LBL_ATTHEEND"]);
                cbxCriteria.Items.Add(Language.Messages["LBL_ATTHEBEG"]);
                cbxCriteria.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "GroupsCriteriaCBox", ex);
            }
        }
        
        /// <summary>
        /// Resets the search UI and shows every group. All four search buttons are disabled, the
        /// key text is cleared, and an unfiltered view is bound through the overload with null
        /// arguments.
        /// </summary>
        private bool FilterDataViewGroups()
        {
            bool blnRes = false;
            try
            {
                btnSearch.Enabled = false;
                btnNext.Enabled = false;
                btnFilter.Enabled = false;
                btnNoFilter.Enabled = false;
                // Clearing the text raises TextChanged when the text was not already empty. That
                // also sets mdvSearch to null, so a pending Next has nothing left to step through.
                txtkey.Text = "";
                blnRes = FilterDataViewGroups(null, null, eCriteria.Unknown);
            }
            catch (Exception e)
            {
                blnRes = false;
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "GroupsCriteriaCBox", e);
            }
            return blnRes;
        }

        //Escapa comillas y comodines para usar el texto dentro de un filtro LIKE
        private static string EscapeFilterValue(string strVal)
        {
            // Neutralises characters that the DataView LIKE syntax treats specially. For example,
            // "50%" becomes "50[%]" and "O'Neil" becomes "O''Neil", so both match literally inside
            // the quoted pattern.
            StringBuilder sb = new StringBuilder();
            foreach (char c in strVal)
            {
                // Wrapping a character in brackets makes it literal. A closing bracket therefore
                // becomes "[]]" and an opening one "[[]".
                if (c == '*' || c == '%' || c == '[' || c == ']') sb.Append('[').Append(c).Append(']');
                else if (c == '\'') sb.Append("''");
                else sb.Append(c);
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// There are three outcomes. Any null argument or Unknown binds the full view. A non-empty
        /// field list binds a filtered view. An empty field list leaves the grid's DataSource as it
        /// was and still returns true.
        /// </summary>
        private bool FilterDataViewGroups(string[] strFields, string strVal, eCriteria criteria)
        {
            bool blnRes = false;
            DataView dvGroups = null;
            try
            {
                if (strFields == null || strVal == null || criteria == eCriteria.Unknown)
                {
                    dvGroups = mdataBusiness.GetGroupsDataView();
                    // OriginalRows shows rows as last accepted: added rows are hidden, and
                    // modified or deleted rows appear with their original values.
                    dvGroups.RowStateFilter = System.Data.DataViewRowState.OriginalRows;
                    dgGroups.DataSource = dvGroups;
                }
                else if (strFields.Length > 0)
                {
                    dvGroups = mdataBusiness.GetGroupsDataView();
                    // The value is escaped once, before the loop, and reused for every field.
                    strVal = EscapeFilterValue(strVal);
                    string[] arrFilters = new string[strFields.Length];
                    for (int i = 0; i < strFields.Length; i++)
                    {
                        switch (criteria)
                        {
                            case eCriteria.Anywhere:
                                // Example: for fields {Nombre, Descripcion}, value "ab" and Begin,
                                // the joined filter is "Nombre like 'ab%' or Descripcion like
                                // 'ab%'".
                                arrFilters[i] = strFields[i] + " like '%" + strVal + "%'";
                                break;
                            case eCriteria.End:
                                arrFilters[i] = strFields[i] + " like '%" + strVal + "'";
                                break;
                            case eCriteria.Begin:
                                arrFilters[i] = strFields[i] + " like '" + strVal + "%'";
                                break;
                        }
                    }
                    // The fields are joined with "or", so a row is kept when any one field
                    // matches.
                    dvGroups.RowFilter = string.Join(" or ", arrFilters);
                    // The filtered branch uses CurrentRows, unlike the unfiltered branch, so added
                    // rows are included and deleted rows are not.
                    dvGroups.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
                    dgGroups.DataSource = dvGroups;

                }
                blnRes = true;
            }
            catch
            {
                blnRes = false;
            }

            // Runs even if filtering failed. It selects the first visible row and then updates the
            // detail pane and buttons; errors here are swallowed without logging.
            try
            {

                if (this.dgGroups.Rows.Count > 0)
                {
                    Miscellaneous.SelectRowDataGrid(dgGroups, 0);
                }


                this.CurrentCellChangedGroups();
            }
            catch { }
            return blnRes;
        }

        /// <summary>
        /// Builds its own filtered view in mdvSearch and leaves the grid's rows as they are. It
        /// then selects the first match in the grid and enables Next only when that match is
        /// visible there.
        /// </summary>
        private bool SearchRowsGroup(string[] strFields, string strVal, eCriteria criteria)
        {
            bool blnRes = false;
            // The old result is dropped at the start. If the arguments are incomplete, mdvSearch
            // stays null and Next has nothing to step through.
            mdvSearch = null;
            try
            {
                if (strFields != null && strVal != null && criteria != eCriteria.Unknown && strFields.Length > 0)
                {
                    //Obtengo resultado
                    mdvSearch = mdataBusiness.GetGroupsDataView();
                    mdvSearch.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
                    strVal = EscapeFilterValue(strVal);
                    string[] arrFilters = new string[strFields.Length];
                    for (int i = 0; i < strFields.Length; i++)
                    {
                        switch (criteria)
                        {
                            case eCriteria.Anywhere:
                                arrFilters[i] = strFields[i] + " like '%" + strVal + "%'";
                                break;
                            case eCriteria.End:
                                arrFilters[i] = strFields[i] + " like '%" + strVal + "'";
                                break;
                            case eCriteria.Begin:
                                arrFilters[i] = strFields[i] + " like '" + strVal + "%'";
                                break;
                        }
                    }
                    // Uses the same OR-of-LIKE filter that FilterDataViewGroups builds, so Search
                    // and Filter agree on what counts as a match.
                    mdvSearch.RowFilter = string.Join(" or ", arrFilters);
                    //Selecciona la primera fila del resultado
                    if (mdvSearch.Count > 0)
                    {
                        mintSearchPos = 0;
                        DataView dv = (DataView)dgGroups.DataSource;
                        // Find requires a Sort on the searched column. Setting it on the grid's
                        // own view also reorders the displayed rows by IdGrupo, so the index Find
                        // returns equals the grid row index.
                        dv.Sort = "IdGrupo";
                        int intRowPos = dv.Find(mdvSearch[mintSearchPos].Row["IdGrupo"]);
                        // A negative position means the match is hidden by the active filter. In
                        // that case Next is disabled even though matches exist.
                        if (intRowPos >= 0)
                        {
                            Miscellaneous.SelectRowDataGrid(dgGroups, intRowPos);
                            btnNext.Enabled = true; //Habilito la busqueda siguiente
                        }
                        else btnNext.Enabled = false;
                    }
                    else { btnNext.Enabled = false; } //No hay resultados ==> Deshabilito el boton siguiente
                }
                // Returns true whenever no exception occurs, including when there were no matches.
                blnRes = true;
            }
            catch
            {
                blnRes = false;
            }
            return blnRes;
        }

        /// <summary>
        /// Converts the two combo box selections into an eCriteria value and a list of field names,
        /// then dispatches on the button that was pressed.
        /// </summary>
        private void SearchAction(eSearchAction eSearch)
        {
            try
            {
                string[] arrSearchFields = null;
                // Anywhere is the fallback when cbxCriteria has no selection. A missing cbxField
                // selection leaves the field list null, which makes Filter show all rows and
                // Search do nothing.
                eCriteria criteria = eCriteria.Anywhere;
                switch (cbxCriteria.SelectedIndex)
                {
                    case 0: criteria = eCriteria.Anywhere; break; //A cualquier parte
                    case 1: criteria = eCriteria.End; break; //Al final
                    case 2: criteria = eCriteria.Begin; break; //Al principio
                }
                switch (cbxField.SelectedIndex)
                {
                    case 0: //Por nombre
                        arrSearchFields = new string[] { "Nombre" }; break;
                    case 1: //Por comentario
                        arrSearchFields = new string[] { "Descripcion" }; break;
                    case 2: //Por todos los campos
                        arrSearchFields = new string[] { "Nombre", "Descripcion" }; break;
                }

                switch (eSearch)
                {
                    case eSearchAction.Search:  //Se presiona el botón Buscar
                        // Passes the text unescaped; SearchRowsGroup escapes it.
                        this.SearchRowsGroup(arrSearchFields, txtkey.Text, criteria);
                        break;
                    case eSearchAction.Filter:  //Se presiona el botón Filtrar
                        this.FilterDataViewGroups(arrSearchFields, txtkey.Text, criteria);
                        // The remove-filter button is enabled only after a filter has been
                        // applied.
                        btnNoFilter.Enabled = true;
                        // FilterDataViewGroups already called this, so the selection state is
                        // refreshed a second time here.
                        this.CurrentCellChangedGroups();
                        break;
                    case eSearchAction.NoFilter:    //Se presiona el botón Quitar Filtro
                        this.CurrentCellChangedGroups();
                        break;
                }
            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "SearchAction", e);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                SearchAction(eSearchAction.Search);
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnSearch_Click", ex);
            }

        }

        private void btnNoFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the parameterless overload, which also clears the key text and disables the
                // search buttons, instead of going through SearchAction with NoFilter.
                this.FilterDataViewGroups();
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnNoFilter_Click", ex);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                SearchAction(eSearchAction.Filter);
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnFilter_Click", ex);
            }
        }

        private void txtkey_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Search and Filter are available only while the key text is not empty.
                btnSearch.Enabled = txtkey.Text != "";
                btnFilter.Enabled = txtkey.Text != "";
                // This line can keep Next enabled or turn it off, but never turns it on; only a
                // successful Search enables it.
                btnNext.Enabled = txtkey.Text != "" && btnNext.Enabled;
                // Any edit discards the previous result. Next may stay enabled, but clicking it
                // does nothing until Search is run again.
                mdvSearch = null;
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "txtkey_TextChanged", ex);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing unless an earlier Search left matches in mdvSearch.
                if (mdvSearch != null && mdvSearch.Count > 0)
                {
                    mintSearchPos++;
                    // Wrapping needs confirmation. Example: with 3 matches and position 2, the
                    // increment gives 3, and the user is asked whether to start again; Yes moves
                    // to match 0.
                    if (mintSearchPos >= mdvSearch.Count)
                    {

                        if (LogMessages.MisarelMessages.MsgError.DisplayQuestion(
                            Language.Messages["MSGBOXTEXT_STARTSEARCH"],
                            Language.Messages["MSGBOXTITLE_SEARCH"]) == DialogResult.Yes)
                        {
                            // If the user answers No, the position stays at Count and the check
                            // below skips selection. The next click increments it further and asks
                            // again.
                            mintSearchPos = 0;
                        }
                    }
                    //Si aun hay datos en la busqueda
                    if (mintSearchPos < mdvSearch.Count)
                    {
                        DataView dv = (DataView)dgGroups.DataSource;
                        dv.Sort = "IdGrupo";
                        //Pregunto si el row existe
                        int intRowPos = dv.Find(mdvSearch[mintSearchPos].Row["IdGrupo"]);
                        //Selecciono la fila en el listado
                        if (intRowPos >= 0) Miscellaneous.SelectRowDataGrid(dgGroups, intRowPos);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnNext_Click", ex);
            }
        }

        /// <summary>
        /// Central selection handler. It refreshes or clears the detail pane and sets Edit and
        /// Delete. A group whose name equals the LBL_ALL text can be edited but never deleted.
        /// </summary>
        private void CurrentCellChangedGroups()
        {
            try
            {
                bool blnAllow = true;
                //Si no hay filas seleccionadas no deseliminables
                if (dgGroups.SelectedRows.Count > 0 && dgGroups.SelectedRows[0].Cells[1].Value != null)
                {
                    // Column 1 holds the group name, next to the id in column 0.
                    string strGroupName = dgGroups.SelectedRows[0].Cells[1].Value.ToString();
                    if (strGroupName == Language.Messages["LBL_ALL"]) blnAllow = false;
                }
                //Refresh
                if (dgGroups.SelectedRows.Count > 0) this.RefreshDisplayGroup();
                else ClearGroupTabFields();

                //Si hay que permitir el borrado
                if (blnAllow)
                {
                    //Si no hay filas bloqueo dicho botón
                    if (dgGroups.Rows.Count > 0)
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
                else
                {
                    btnEdit.Enabled = true;
                    btnDelete.Enabled = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "CurrentCellChangedGroups", e);
            }
        }
        /// <summary>
        /// Empties the detail text boxes and binds the shop grid to the view returned for id 0.
        /// That binding also gives the grid the columns LoadChildsControls names.
        /// </summary>
        private void ClearGroupTabFields()
        {
            try
            {
                txtGroupName.Text = "";
                txtGroupComments.Text = "";
                dgShopsGroup.DataSource = mdataBusiness.GetShopsGroupDataView(0);
            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "ClearGroupTabFields", e);
            }
        }
        /// <summary>
        /// Binds nothing to the grid. It checks that the groups view exists and enables the detail
        /// box when the view has rows, or disables it when empty. It then refreshes the selection
        /// state.
        /// </summary>
        private bool GetGroupsFromDB()
        {
            bool blnRes = false;
            try
            {
                DataView dv = mdataBusiness.GetGroupsDataView();
                if (dv != null)
                {
                    blnRes = true;
                    if (dv.Count > 0)
                    {
                        if (!gbxRowGrp.Enabled) Miscellaneous.EnableControl(gbxRowGrp);
                    }
                    else
                    {
                        Miscellaneous.DisableControl(gbxRowGrp);
                    }
                }
                // On the first load dgGroups is not yet bound and has no rows, so this clears the
                // detail pane and disables Edit and Delete.
                CurrentCellChangedGroups();
            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "GetGroupsFromDB", e);
            }
            return blnRes;
        }

        /// <summary>
        /// Loads the detail pane for the selected row. The binding source is narrowed to its
        /// IdGrupo and that group's shops are bound. Example: id 7 gives the filter "IdGrupo = 7"
        /// and GetShopsGroupDataView(7). With no selection the fields stay as they were.
        /// </summary>
        private void RefreshDisplayGroup()
        {
            try
            {
                string strIdGroup = "";
                if(dgGroups.SelectedRows.Count > 0 && dgGroups.SelectedRows[0].Cells[0].Value != null)
                {
                    strIdGroup = dgGroups.SelectedRows[0].Cells[0].Value.ToString();
                    mbsGroups.Filter = "IdGrupo = " + strIdGroup;
                    dgShopsGroup.DataSource = mdataBusiness.GetShopsGroupDataView(Convert.ToInt32(strIdGroup));
                }
                
            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "RefreshDisplayGroup", e);
            }
        }
        
        /// <summary>
        /// Reacts only while a row is selected. Losing the selection does not clear the detail pane
        /// here.
        /// </summary>
        private void dgGroups_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgGroups.SelectedRows.Count > 0)
                {

                    this.CurrentCellChangedGroups();
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "dgGroups_CurrentCellChanged", ex);
            }
        }

        /// <summary>
        /// Opens the modal edit dialog; id 0 creates a new group. Returns true only when the dialog
        /// closes with OK and the changes are saved.
        /// </summary>
        private bool LoadDialogEdit(int intIdGroup)
        {
            bool blnRes = false;
            try
            {
                //Creo una instancia del cuadro de dialogo para editar los datos
                using (DialogEditGroup dlg = new DialogEditGroup())
                {
                    dlg.BackColor = this.BackColor;
                    dlg.DataBusiness=mdataBusiness;
                    dlg.IdGroup = intIdGroup;
                    dlg.ShowDialog(this);
                    // The dialog may replace the id, for example with the id given to a newly
                    // created group, so it is read back after closing.
                    intIdGroup = dlg.IdGroup;

                    //Si el cuadro de diálogo se cerró con el botón Aceptar
                    if (dlg.DialogResult == DialogResult.OK) 
                    {
                        //Actualizo los datos en la bd		
                        DataRow drG = mdataBusiness.GetGroup(intIdGroup);
                        // The name is read before UpdateDataBaseGroup and then used to find the
                        // grid row, because rows are matched by name rather than id.
                        string strGroupName = drG["Nombre"].ToString();

                        mdataBusiness.UpdateDataBaseGroup();
                        blnRes = true;
                        foreach (DataGridViewRow dgvr in this.dgGroups.Rows)
                        {
                            // Exact text comparison, and the first row with that name wins. Its
                            // IdGrupo replaces intIdGroup, which is the id passed to the batch
                            // check.
                            if (dgvr.Cells["Nombre"].Value.ToString() == strGroupName)
                            {
                                intIdGroup = Convert.ToInt32(dgvr.Cells["IdGrupo"].Value.ToString());
                                Miscellaneous.SelectRowDataGrid(dgGroups, dgvr.Index);
                                break;
                            }
                        }
                        // A single row usually means the first group was just created, so
                        // GetGroupsFromDB re-enables the detail box that an empty list had
                        // disabled.
                        if (this.dgGroups.Rows.Count == 1)
                        {
                            this.GetGroupsFromDB();
                        }

                        //Actualizar el fichero de descarga por si la tarea lo requiere debido al cambio de grupo
                        BatchFile objBatch = new BatchFile();
                        objBatch.DataBusiness = mdataBusiness;
                        // The download batch file and its task are rebuilt only when Check reports
                        // that the changed group is involved.
                        if (objBatch.Check("counterget_at.pgt", Configurations.eDownloadItemType.Group, intIdGroup))
                        {
                            objBatch.Create();
                            objBatch.CreateTask("TaskCounterGet_at.pgt");
                        }
                    }
                    //Si el cuadro de diálogo se cerró con el botón Cancelar
                    else if (dlg.DialogResult == DialogResult.Cancel)
                    {
                        //Cancelar cualquier edición sobre ese Grupo
                        mdataBusiness.CancelDataGroup();
                        blnRes = false;
                    }
                    // Updates the detail pane only after a successful save.
                    if (blnRes) RefreshDisplayGroup();
                }
            }
            catch (Exception e)
            {
                blnRes = false;
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "LoadDialogEdit", e);
            }
            return blnRes;
        }

        /// <summary>
        /// Logs and swallows failures, so btnDelete_Click continues even if the removal threw.
        /// </summary>
        private void RemoveGroup(int intIdGroup)
        {
            try
            {
                mdataBusiness.RemoveGroup(intIdGroup);
            }
            catch (Exception e)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "RemoveGroup", e);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The print control is disposed when the using block ends. The handlers are
                // attached just for this one PrintDocument call and detached afterwards.
                using (FxPrintControl printControl = new FxPrintControl(null))
                {
                    printControl.BeforePrintDocument += new PrintEventHandler(this.printControl_BeforePrintDocument);
                    printControl.BeginPrintDocument += new PrintPageEventHandler(this.printControl_BeginPrintDocument);
                    printControl.PrintDocument();
                    printControl.BeforePrintDocument -= new PrintEventHandler(this.printControl_BeforePrintDocument);
                    printControl.BeginPrintDocument -= new PrintPageEventHandler(this.printControl_BeginPrintDocument);
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnPrint_Click", ex);
            }
        }

        private void printControl_BeforePrintDocument(object sender, PrintEventArgs e)
        {
            // Calls the static InitializeValues before the document starts printing.
            FxPrintControl.InitializeValues();
        }

        private void printControl_BeginPrintDocument(object sender, PrintPageEventArgs e)
        {
            // Print passes the page arguments and no writer. Each page event reads all the data
            // again through ReadDataToPrintOrExport.
            this.PrintOrExportData(e, null);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // A null or empty path means the dialog was cancelled, and nothing is written.
                string strExportPath = FxPrintControl.ExportDialog();

                if (!string.IsNullOrEmpty(strExportPath))
                {
                    // FileMode.Create overwrites an existing file. FileShare.None blocks other
                    // access while exporting.
                    using (FileStream fileStream = new FileStream(strExportPath, FileMode.Create, FileAccess.Write, FileShare.None))
                    {
                        // Uses Encoding.Default, the platform's default encoding. The writer is
                        // disposed before the stream, in the nesting order.
                        using (TextWriter tW = new StreamWriter(fileStream, Encoding.Default))
                        {
                            this.PrintOrExportData(null, tW);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnExport_Click", ex);
            }
        }

        /// <summary>
        /// Flattens groups, shops, units and IP entries into one record per IP, following the
        /// grid's current row order and filter. Groups without shops, shops without units and units
        /// without IPs add no records. Example: a group with two shops, where only the first has
        /// one unit with two IPs, yields two records.
        /// </summary>
        private List<FxPrintExportData> ReadDataToPrintOrExport()
        {
            List<FxPrintExportData> lstPrintExportData = new List<FxPrintExportData>();
            for (int i = 0; i < dgGroups.Rows.Count; i++)
            {
                string strGroup = dgGroups.Rows[i].Cells["Nombre"].Value.ToString();

                int intIdGroup = Convert.ToInt32(dgGroups.Rows[i].Cells["IdGrupo"].Value);
                DataRow[] arrShopsGroup = mdataBusiness.GetShopsGroup(intIdGroup);
                foreach (DataRow drShopsGroup in arrShopsGroup)
                {
                    string strShop = drShopsGroup["Nombre"].ToString();
                    string strShopAddress = drShopsGroup["Direccion"].ToString();
                    string strShopCity = drShopsGroup["Ciudad"].ToString();
                    string strShopZip = drShopsGroup["CP"].ToString();
                    string strShopState = drShopsGroup["Provincia"].ToString();
                    string strShopCountry = drShopsGroup["Pais"].ToString();
                    string strShopcomentario = drShopsGroup["Comentarios"].ToString();
                    string strShopFormula = drShopsGroup["Formula"].ToString();

                    //Equipos de la tienda
                    DataRow[] arrEquipos = mdataBusiness.GetUnitsShop(Convert.ToInt32(drShopsGroup["IdTienda"].ToString()));
                    if (arrEquipos.Length > 0)
                    {
                        for (int j = 0; j < arrEquipos.Length; j++)
                        {
                            DataRow drEquipo = arrEquipos[j];
                            string strEquipo = drEquipo["Nombre"].ToString();
                            string strUsuario = drEquipo["Usuario"].ToString();
                            string strLocation = drEquipo["Location"].ToString();
                            string strUnitType = drEquipo["UnitType"].ToString();
                            
                            int intIdEquipo = Convert.ToInt32(drEquipo["IdEquipo"]);
                            DataRow[] arrIps = mdataBusiness.GetIpsUnit(intIdEquipo);
                            foreach (DataRow drIpEquipo in arrIps)
                            {
                                string strIP = drIpEquipo["DireccionIP"].ToString();
                                string strPuerto = drIpEquipo["Puerto"].ToString();
                                bool blnIPPrimaria = Convert.ToBoolean(drIpEquipo["Primaria"]);
                                // A non-empty port is appended after a colon, so host "X" with
                                // port "80" becomes "X:80".
                                if (strPuerto.Length > 0) strIP += ":" + strPuerto;
                                lstPrintExportData.Add(new FxPrintExportData(
                                                            strGroup, strShop, strShopAddress, strShopCity, strShopZip, strShopState, strShopCountry, strShopcomentario,
                                                            strEquipo, strUsuario, strIP, blnIPPrimaria, strShopFormula, strLocation, strUnitType));
                            }
                        }
                    }
                }
            }
            return lstPrintExportData;
        }

        private void PrintOrExportData(PrintPageEventArgs e, TextWriter writer)
        {
            // One routine serves both outputs. Printing passes page arguments and a null writer,
            // while export passes null page arguments and the file writer.
            FxPrintControl.PrintOrExportData(e, writer, this.ReadDataToPrintOrExport(), true);
        }            
        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Id 0 opens the dialog for a new group.
                this.LoadDialogEdit(0);
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnNew_Click", ex);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.EditGroup();
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnEdit_Click", ex);
            }
        }

        private void dgGroups_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.EditGroup();
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "dgGroups_DoubleClick", ex);
            }

        }

        private void EditGroup()
        {
            try
            {
                if (dgGroups.SelectedRows.Count > 0)
                {
                    // Takes the group id from column 0 of the selected row, as every other handler
                    // does.
                    int intIdGroup = Convert.ToInt32(dgGroups.SelectedRows[0].Cells[0].Value);
                    this.LoadDialogEdit(intIdGroup);
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "EditGroup", ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The question is asked only when a row is selected; deletion continues only after
                // Yes.
                if (dgGroups.SelectedRows.Count > 0 && LogMessages.MisarelMessages.MsgError.DisplayQuestion(Language.Messages["MSGBOXTEXT_DELETE"], Language.Messages["LBL_GROUP"]) == DialogResult.Yes)
                {
                    int intIdGroup = Convert.ToInt32(dgGroups.SelectedRows[0].Cells[0].Value);
                   
                    //Actualizar el fichero de descarga por si la tarea lo requiere debido a la eliminación del grupo
                    BatchFile objBatch = new BatchFile();                    
                    objBatch.DataBusiness = mdataBusiness;
                    // Check runs before RemoveGroup and its result is kept, so after the removal
                    // the batch file is rebuilt only if the group qualified beforehand.
                    bool blnActBatch = objBatch.Check("counterget_at.pgt", Configurations.eDownloadItemType.Group, intIdGroup);

                    // The row is removed first and then UpdateDeleteDataGroup is called. The grid
                    // is updated through the data layer rather than directly.
                    RemoveGroup(intIdGroup);
                    mdataBusiness.UpdateDeleteDataGroup();
                    // Reselects the current row if any rows remain. Otherwise GetGroupsFromDB
                    // disables the now-empty detail box.
                    if (dgGroups.Rows.Count > 0)
                        Miscellaneous.SelectRowDataGrid(dgGroups, dgGroups.CurrentRow.Index);
                    else
                        this.GetGroupsFromDB();

                    this.CurrentCellChangedGroups();

                    //Actualizar tarea remota en caso de ser necesario
                    if (blnActBatch)
                    {
                        objBatch.Create();
                        objBatch.CreateTask("TaskCounterGet_at.pgt");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "btnDelete_Click", ex);
            }
        }

        private void txtGroupComments_Enter(object sender, EventArgs e)
        {
            try
            {
                // Snapshot taken on focus so that Leave can tell whether the notes actually
                // changed.
                strComments = txtGroupComments.Text;
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "txtGroupComments_Enter", ex);
            }
        }

        private void txtGroupComments_Leave(object sender, EventArgs e)
        {
            try
            {
                // Saves only when the text differs from the snapshot and a row is selected. For
                // example, "abc" edited to "abcd" calls UpdateCommentsGroup with the selected id.
                if (strComments != txtGroupComments.Text && dgGroups.SelectedRows.Count>0)
                {
                    int intIdGroup = Convert.ToInt32(dgGroups.SelectedRows[0].Cells[0].Value);
                    mdataBusiness.UpdateCommentsGroup(intIdGroup, txtGroupComments.Text);
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("MainGroup", "txtGroupComments_Leave", ex);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // The detail box height is 66% of the control height, truncated, then limited to the
            // range 389 to 450. Example: a height of 592 gives 390; a height of 800 gives 528,
            // which is capped at 450.
            int intHeightgbxGrp = (int)Math.Min(450, this.Height * 0.66);
            intHeightgbxGrp = Math.Max(389, intHeightgbxGrp);
            // The detail box is anchored 10 pixels above the bottom with equal left and right
            // margins. At a height of 592 its top is 592 - 390 - 10 = 192.
            this.gbxRowGrp.Bounds = new Rectangle(gbxRowGrp.Left, this.Height - intHeightgbxGrp - 10, this.Width - 2 * gbxRowGrp.Left, intHeightgbxGrp);
            // The groups grid fills the space up to the button column and ends 10 pixels above the
            // detail box, so the box must be placed first.
            this.dgGroups.Size = new Size(this.Width - dgGroups.Left - btnNew.Width - 15, gbxRowGrp.Top - dgGroups.Top - 10);
            this.btnNew.Location = new Point(this.Width - btnNew.Width - 10, btnNew.Top);
            this.btnEdit.Location = new Point(btnNew.Left, btnEdit.Top);
            this.btnDelete.Location = new Point(btnNew.Left, btnDelete.Top);
            // Export is aligned with the grid's bottom edge and Print sits 8 pixels above it, so
            // both depend on the grid size set just before.
            this.btnExport.Location = new Point(btnNew.Left, dgGroups.Bottom - btnExport.Height);
            this.btnPrint.Location = new Point(btnNew.Left, btnExport.Top - btnPrint.Height - 8);
            // The inner controls stretch to 15 pixels short of the detail box's right edge, so
            // they must follow the box's new width.
            this.dgShopsGroup.Width = this.gbxRowGrp.Width - dgShopsGroup.Left - 15;
            this.txtGroupName.Width = this.gbxRowGrp.Width - txtGroupName.Left - 15;
            this.txtGroupComments.Width = this.gbxRowGrp.Width - txtGroupComments.Left - 15;
            base.OnResize(e);
        }

    }

}
