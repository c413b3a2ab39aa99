/*
 * Edits one shop variable in a modal Windows Forms dialog: its name, its kind (counted, imported,
 * or a ratio or difference of two other variables), optional validation limits with per-weekday
 * zero warnings, and the set of unit counters it adds up. The caller sets DataBusiness, IdShop and
 * IdVariable (0 for a new variable) before showing it. Load then sets captions, fills the kind,
 * unit and operand combos, loads the stored row when editing, and fills the counter grid. Counter
 * links are written to the database as soon as per-counter checkboxes are ticked or unticked or
 * grid rows are removed, and a new variable is first saved under a provisional name so it has an
 * id to link to. The final name, kind, limits and operands are written when OK passes
 * VerifyVariableFields, while lastUnit, initializing and internalChanges keep the checkbox
 * handlers from writing links during reloads or master/child syncing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using LogMessages;

namespace DrabeTo
{
    /// <summary>
    /// Editar una variable exclusiva de la tienda
    /// </summary>
    public partial class DialogEditVariable : Form
    {
        #region Fields

        /// <summary>
        /// Data layer behind every read and write. It must be assigned through DataBusiness before
        /// the form loads, because Load calls into it unconditionally.
        /// </summary>
        private PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness mdataBusiness;
        /// <summary>
        /// Id of the variable being edited; 0 means a new variable. SaveVariable replaces 0 with
        /// the id returned by AddVariable, so once the first counter is linked, every later save
        /// goes through the edit path.
        /// </summary>
        private int mintIdVariable;
        /// <summary>
        /// Shop whose units, variables and external counter names are listed. It is set only
        /// through the write-only IdShop property.
        /// </summary>
        private int mintIdShop;
        /// <summary>
        /// Set when a counter link is added or deleted in the database; saving the name and kind in
        /// SaveVariable leaves it unchanged. Links are written at once, so it stays true even if
        /// the dialog is then cancelled.
        /// </summary>
        private bool isDirty;
        /// <summary>
        /// Backing delegate for RefreshCountersNeeded, raised by btnRefreshCounters_Click.
        /// </summary>
        private EventHandler additionalCountersChanged;
        /// <summary>
        /// Backing delegate for ChangeCountersNeeded, raised by btnForceNumPecos_Click.
        /// </summary>
        private CountersChangedEventHandler countersChanged;
        /// <summary>
        /// Set when switching to an imported kind finds no free external counter name. It lets the
        /// reentrant switch back to index 0 keep the no-more-counters label visible for one pass,
        /// after which the flag is cleared.
        /// </summary>
        private bool mblLimit = false;
        /// <summary>
        /// Id of the unit whose counters are loaded into the checkboxes. FillCountersCombobox does
        /// nothing when the selected unit equals it, so resetting it to -2, as the refresh handlers
        /// do, forces the next call to reload. btnDelete_Click uses the checkboxes only while it is
        /// 0 or above.
        /// </summary>
        private int lastUnit = -2;
        /// <summary>
        /// Reentrancy guard for master/child checkbox syncing. While it is true, a CheckedChanged
        /// handler does not recompute the other side, so a master setting its children, or a child
        /// updating its master, does not bounce back.
        /// </summary>
        private bool internalChanges = false;
        /// <summary>
        /// While true, the per-counter checkbox handlers skip AddPeco and RemovePeco. This way the
        /// boxes that FillCountersCombobox clears or ticks from stored data write nothing to the
        /// database.
        /// </summary>
        private bool initializing;
        #endregion

        #region Form subroutines
        /// <summary>
        /// Builds the designer controls and attaches the tooltip handlers to both ComboBoxToolTip
        /// combos once. Data loading waits for Load, by which time DataBusiness, IdShop and
        /// IdVariable have been set.
        /// </summary>
        public DialogEditVariable()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
            CreateEventsTooltip();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Obtiene o establece el la clase de datos
        /// </summary>
        public PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness DataBusiness
        {
            get { return mdataBusiness; }
            set { mdataBusiness = value; }
        }
        /// <summary>
        /// Obtiene o establece el id de la variable actual
        /// </summary>
        public int IdVariable
        {
            get { return mintIdVariable; }
            set { mintIdVariable = value; }
        }
        /// <summary>
        /// Determina si hubo cambios en los datos de la clase,
        /// EL dialogo queda habilitado hasta que se le
        /// llama el método cancel o se cierra manualmente
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsDirty
        {
            get { return isDirty; }
        }
        /// <summary>
        /// Establece el id de la tienda
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int IdShop
        {
            set { mintIdShop = value; }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Applies runtime settings that the rest of the dialog relies on. The grid must stay in
        /// full-row, multi-select mode because btnDelete_Click reads SelectedRows, which WinForms
        /// fills only when whole rows are selected. Read-only with no user add or delete keeps the
        /// grid a pure view of GetStringCountersVariable.
        /// </summary>
        private void LoadChildsControls()
        {
            try
            {
                this.Text = Languages.Language.Messages["LBL_VARIABLE"];
                this.StartPosition = FormStartPosition.CenterParent;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.txtVariableName.MaxLength = 255;
                this.txtVariableName.Focus();
                this.dgVariableCounters.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dgVariableCounters.MultiSelect = true;
                this.dgVariableCounters.AllowDrop = false;
                this.dgVariableCounters.AllowUserToAddRows = false;
                this.dgVariableCounters.AllowUserToDeleteRows = false;
                this.dgVariableCounters.ReadOnly = true;
                this.cbxUnit.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cbxVariableImport.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Loads an existing variable into the controls. The combos are filled first because the
        /// stored kind is applied as an index into cbxVariableImport and the stored operands are
        /// matched against the operand combos' items. Any exception stops the rest of the load and
        /// is reported through MsgError.
        /// </summary>
        private void LoadDataVariable()
        {
            try
            {
                // ComboBoxes
                FillVariableImportComboBox();
                // FillCountersCombobox reloads only when the selected unit differs from lastUnit.
                // If the first unit was already loaded through cbxUnit_SelectedIndexChanged, this
                // call does nothing.
                FillUnitsCombobox();
                FillCountersCombobox();
                // Datos de la variable
                DataRow drVariable = mdataBusiness.GetVariable(mintIdVariable);
                this.txtVariableName.Text = drVariable["Nombre"].ToString();
                // Validar datos
                if (this.txtVariableName.Text == "TotalIn" || this.txtVariableName.Text == "TotalClicks" || this.txtVariableName.Text == "TotalRatio")
                {
                    // The built-in totals TotalIn, TotalClicks and TotalRatio are recognised by
                    // exact name and cannot be renamed.
                    this.txtVariableName.ReadOnly = true;
                }
                if (this.txtVariableName.Text == "TotalIn" || this.txtVariableName.Text == "TotalClicks")
                {
                    // TotalIn and TotalClicks may not become a ratio or difference, so the last
                    // two kinds are removed. The first four keep their positions, so the
                    // index-plus-one mapping to IdTipoVariable still holds for them.
                    this.cbxVariableImport.Items.Remove(Languages.Language.Messages["LBL_VARIABLERATIO"]);
                    this.cbxVariableImport.Items.Remove(Languages.Language.Messages["LBL_VARIABLEDIFERENCIAL"]);
                }
                // Only TotalRatio has its operand combos locked; every other variable may pick new
                // operands.
                cbxVariableA.Enabled = cbxVariableB.Enabled = txtVariableName.Text != "TotalRatio";
                // Limits are reset before reading, so a missing or unreadable value ends as 0
                // rather than whatever the controls held before.
                this.nudMaxValue.Value = this.nudMinValue.Value = 0;
                this.grxValidateData.Checked = false;
                try
                {
                    // A limit counts as present only when the column is not null and does not
                    // render as an empty string; DBNull renders empty, so it is skipped. The value
                    // is unboxed as double before the decimal conversion, so the column must hold
                    // a double.
                    if (drVariable["Maximum"] != null && !string.IsNullOrEmpty(drVariable["Maximum"].ToString()))
                    {
                        this.nudMaxValue.Value = (decimal)(double)drVariable["Maximum"];
                    }
                    if (drVariable["Minimum"] != null && !string.IsNullOrEmpty(drVariable["Minimum"].ToString()))
                    {
                        this.nudMinValue.Value = (decimal)(double)drVariable["Minimum"];
                    }
                    // Validation shows as enabled when either limit is nonzero. For example,
                    // Maximum 500 with Minimum DBNull gives 500 and 0, and the group is checked.
                    this.grxValidateData.Checked = this.nudMaxValue.Value != 0 || this.nudMinValue.Value != 0;
                }
                catch
                {
                    // Any failure here clears both limits and the validation flag but lets loading
                    // continue. One example is a value outside the 0 to 999999999 range of the
                    // spin boxes; another is a column of another type.
                    this.nudMaxValue.Value = this.nudMinValue.Value = 0;
                    this.grxValidateData.Checked = false;
                }
                // Chequ el aviso de cero
                this.chkZeroAdviseL.Checked = drVariable["ZeroAdviseL"] != null && (bool)drVariable["ZeroAdviseL"];
                this.chkZeroAdviseM.Checked = drVariable["ZeroAdviseM"] != null && (bool)drVariable["ZeroAdviseM"];
                this.chkZeroAdviseX.Checked = drVariable["ZeroAdviseX"] != null && (bool)drVariable["ZeroAdviseX"];
                this.chkZeroAdviseJ.Checked = drVariable["ZeroAdviseJ"] != null && (bool)drVariable["ZeroAdviseJ"];
                this.chkZeroAdviseV.Checked = drVariable["ZeroAdviseV"] != null && (bool)drVariable["ZeroAdviseV"];
                this.chkZeroAdviseS.Checked = drVariable["ZeroAdviseS"] != null && (bool)drVariable["ZeroAdviseS"];
                this.chkZeroAdviseD.Checked = drVariable["ZeroAdviseD"] != null && (bool)drVariable["ZeroAdviseD"];
                // With no limits set, the group is still enabled when any weekday zero warning is
                // stored. A variable with only the Sunday flag, for instance, shows its settings
                // instead of hiding them.
                if (!this.grxValidateData.Checked)
                {
                    this.grxValidateData.Checked = this.chkZeroAdviseL.Checked ||
                        this.chkZeroAdviseM.Checked ||
                        this.chkZeroAdviseX.Checked ||
                        this.chkZeroAdviseJ.Checked ||
                        this.chkZeroAdviseV.Checked ||
                        this.chkZeroAdviseS.Checked ||
                        this.chkZeroAdviseD.Checked;
                }
                // The stored type id is one more than the position in cbxVariableImport: id 1
                // selects index 0 and id 5 selects index 4. Setting the index raises
                // cbxVariableImport_SelectedIndexChanged, which may adjust the panels or revert
                // the selection before the code below runs.
                this.cbxVariableImport.SelectedIndex = Convert.ToInt32(drVariable["IdTipoVariable"]) - 1;
                // Contador anexo
                if (this.cbxVariableImport.SelectedIndex > 0 && this.cbxVariableImport.SelectedIndex < 4)
                {
                    // Indexes 1 to 3 are the imported kinds, each tied to an external counter. Its
                    // name is looked up by the row's IdVariable and shown after an asterisk.
                    this.lblExternalCount.Visible = true;
                    this.lblExternalCount.Text = "*" + Languages.Language.Messages["LBL_EXTERNALCOUNT", new string[] { mdataBusiness.GetNameExternalCountVariable(Convert.ToInt32(drVariable["IdVariable"])) }];
                }
                else
                {
                    this.lblExternalCount.Visible = false;
                }
                // Ratio or difference
                this.FillRatioOrDifferentialCombos();
                // Demás controles
                if (this.cbxVariableImport.SelectedIndex >= 4)
                {
                    // Ratio and difference kinds hide counters and validation and show the operand
                    // combos instead. For TotalRatio the kind combo is also locked.
                    this.gbxCounters.Visible = this.grxValidateData.Visible = false;
                    this.cbxVariableImport.Enabled = txtVariableName.Text != "TotalRatio";
                    this.gbxRatioVariables.Visible = true;
                }
                else
                {
                    // Counted and imported kinds show counters and validation and leave the kind
                    // selectable.
                    this.gbxRatioVariables.Visible = false;
                    this.gbxCounters.Visible = this.grxValidateData.Visible = true;
                    this.cbxVariableImport.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Prepares the form for a variable that has no database row yet. The combos are filled
        /// with their defaults (kind index 0), the name is empty and there is no external counter
        /// label. Limits and zero warnings keep their designer defaults of zero and unchecked.
        /// </summary>
        private void LoadNewVariable()
        {
            try
            {
                // ComboBoxes
                FillVariableImportComboBox();
                FillUnitsCombobox();
                FillCountersCombobox();
                // Controles
                FillRatioOrDifferentialCombos();
                this.txtVariableName.Text = "";
                this.lblExternalCount.Visible = false;
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Sets every caption from Languages.Language.Messages. The operand captions depend on the
        /// stored kind: Differential gets the A/B captions and the difference comment. Any other
        /// kind, or a missing row, gets dividend/divisor captions and the ratio comment.
        /// cbxVariableImport_SelectedIndexChanged later overrides the A/B captions when the user
        /// picks a kind.
        /// </summary>
        private void RefreshLabels()
        {
            try
            {
                DataRow drVariable = mdataBusiness.GetVariable(mintIdVariable);
                // When no row comes back the type defaults to Calculated. Otherwise the
                // IdTipoVariable column is unboxed straight to the enum, so it must hold a boxed
                // value of the enum's underlying type.
                PeCoGraphDataBusinessLayer.VariablesType variableType = drVariable != null ? (PeCoGraphDataBusinessLayer.VariablesType)drVariable["IdTipoVariable"] : PeCoGraphDataBusinessLayer.VariablesType.Calculated;
                // Labels
                this.lblVariableName.Text = Languages.Language.Messages["LBL_NAME"];
                this.gbxCounters.Text = Languages.Language.Messages["LBL_COUNTERS"];
                this.lblUnit.Text = Languages.Language.Messages["LBL_UNIT"];
                this.chkInCounters.Text = Languages.Language.Messages["LBL_IN_COUNTERS"];
                this.chkOutCounters.Text = Languages.Language.Messages["LBL_OUT_COUNTERS"];
                this.lblVariableImport.Text = Languages.Language.Messages["LBL_VARIABLEIMPORT"];
                // Buttons
                this.btnDelete.Text = Languages.Language.Messages["BTN_DELETE_SELECTED"];
                this.btnOK.Text = Languages.Language.Messages["BTN_SAVE"];
                this.btnCancel.Text = Languages.Language.Messages["BTN_CANCEL"];
                this.btnRefreshCounters.Text = Languages.Language.Messages["BTN_REFRESH_COUNTERS"];
                // Validar datos
                this.grxValidateData.Text = Languages.Language.Messages["LBL_VALIDATE_DATA"];
                this.lblMaxValue.Text = Languages.Language.Messages["LBL_VALIDATE_MAX"];
                this.lblMinValue.Text = Languages.Language.Messages["LBL_VALIDATE_MIN"];
                this.txtLabel.Text = Languages.Language.Messages["LBL_VALIDATE_INFO"];
                // Aviso de cero
                this.lblZeroAdvise.Text = Languages.Language.Messages["LBL_ZERO_ADVISE"];
                this.chkZeroAdviseL.Text = Languages.Language.Messages["LBL_MONDAY"];
                this.chkZeroAdviseM.Text = Languages.Language.Messages["LBL_TUESDAY"];
                this.chkZeroAdviseX.Text = Languages.Language.Messages["LBL_WEDNESDAY"];
                this.chkZeroAdviseJ.Text = Languages.Language.Messages["LBL_THURSDAY"];
                this.chkZeroAdviseV.Text = Languages.Language.Messages["LBL_FRIDAY"];
                this.chkZeroAdviseS.Text = Languages.Language.Messages["LBL_SATURDAY"];
                this.chkZeroAdviseD.Text = Languages.Language.Messages["LBL_SUNDAY"];
                // Número de pecos
                this.lblForceNumPecos.Text = Languages.Language.Messages["LBL_FORCE_PECO_NUMBER"];
                // Si es variable de diferencia
                if (variableType == PeCoGraphDataBusinessLayer.VariablesType.Differential)
                {
                    this.lblVariableA.Text = Languages.Language.Messages["LBL_VARIABLEA"] + ":";
                    this.lblVariableB.Text = Languages.Language.Messages["LBL_VARIABLEB"] + ":";
                    this.lblRatioVarComment.Text = Languages.Language.Messages["LBL_RATIO_DIFFERENTIAL_COMMENT"];
                    this.gbxRatioVariables.Text = Languages.Language.Messages["LBL_VARIABLEDIFERENCIAL"];
                }
                else
                {
                    this.lblVariableA.Text = Languages.Language.Messages["LBL_DIVIDENDO"] + ":";
                    this.lblVariableB.Text = Languages.Language.Messages["LBL_DIVISOR"] + ":";
                    this.lblRatioVarComment.Text = Languages.Language.Messages["LBL_RATIO_VARIABLE_COMMENT"];
                    this.gbxRatioVariables.Text = Languages.Language.Messages["LBL_RATIO_VARIABLES_GROUP"];
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Binds the shop's units to cbxUnit as DataRows, showing Nombre and using IdEquipo as
        /// SelectedValue; the DataRow tag tells the tooltip handlers to read Nombre from the
        /// selected row. With no units there are no counters to link, so both combos are disabled
        /// and index 1 is forced before an information message. In the edit path, LoadDataVariable
        /// later reapplies the stored kind.
        /// </summary>
        private void FillUnitsCombobox()
        {
            try
            {
                DataRow[] dr = mdataBusiness.GetUnitsShop(mintIdShop);
                this.cbxUnit.DisplayMember = "Nombre";
                this.cbxUnit.ValueMember = "IdEquipo";
                this.cbxUnit.DataSource = dr;
                this.cbxUnit.Tag = TypeItems.DataRow;
                if (this.cbxUnit.Items.Count == 0)
                {
                    this.cbxUnit.Enabled = false;
                    this.cbxVariableImport.Enabled = false;
                    this.cbxVariableImport.SelectedIndex = 1;

                    Configurations.General config = new Configurations.General();
                    // In test-script mode the message goes through the overload with the extra
                    // argument; otherwise the two-argument overload is used.
                    if (config.TestScript != 0)
                    {
                        MisarelMessages.MsgError.DisplayInformation(Languages.Language.Messages["MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER"], Languages.Language.Messages["MSGBOXTEXT_INFORMATION"], 100);
                    }
                    else
                    {
                        MisarelMessages.MsgError.DisplayInformation(Languages.Language.Messages["MSGBOXTEXT_ONLYVARIABLEEXTERNALCOUNTER"], Languages.Language.Messages["MSGBOXTEXT_INFORMATION"]);
                    }
                }

            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Resets all sixteen per-counter boxes and both master boxes to unchecked and disabled.
        /// Unchecking raises their CheckedChanged handlers, so callers must set initializing first;
        /// otherwise each previously ticked counter would be unlinked through RemovePeco.
        /// </summary>
        private void DisableCountersControls()
        {
            this.chkInCounters.Checked = false;
            this.chkInCounters.Enabled = false;
            this.chkPeCo01In.Checked = this.chkPeCo02In.Checked = this.chkPeCo03In.Checked = this.chkPeCo04In.Checked = this.chkPeCo05In.Checked = this.chkPeCo06In.Checked = this.chkPeCo07In.Checked = this.chkPeCo08In.Checked = false;
            this.chkPeCo01In.Enabled = this.chkPeCo02In.Enabled = this.chkPeCo03In.Enabled = this.chkPeCo04In.Enabled = this.chkPeCo05In.Enabled = this.chkPeCo06In.Enabled = this.chkPeCo07In.Enabled = this.chkPeCo08In.Enabled = false;
            this.chkOutCounters.Checked = false;
            this.chkOutCounters.Enabled = false;
            this.chkPeCo01Out.Checked = this.chkPeCo02Out.Checked = this.chkPeCo03Out.Checked = this.chkPeCo04Out.Checked = this.chkPeCo05Out.Checked = this.chkPeCo06Out.Checked = this.chkPeCo07Out.Checked = this.chkPeCo08Out.Checked = false;
            this.chkPeCo01Out.Enabled = this.chkPeCo02Out.Enabled = this.chkPeCo03Out.Enabled = this.chkPeCo04Out.Enabled = this.chkPeCo05Out.Enabled = this.chkPeCo06Out.Enabled = this.chkPeCo07Out.Enabled = this.chkPeCo08Out.Enabled = false;
        }
        /// <summary>
        /// Despite its name, this fills the per-counter checkboxes for the selected unit. Each box
        /// gets its counter id in Tag and is ticked when the variable already links that counter.
        /// All of this runs while initializing is set, so the ticks only sync the master boxes and
        /// write nothing. Later user ticks go through AddPeco and RemovePeco.
        /// </summary>
        private void FillCountersCombobox()
        {
            CheckBox chk;
            try
            {
                if (this.cbxUnit.SelectedValue != null)
                {
                    int idUnit = Convert.ToInt32(this.cbxUnit.SelectedValue);
                    // Reloading the same unit is skipped; callers that need a reload, such as the
                    // refresh buttons, set lastUnit to -2 first.
                    if (idUnit != lastUnit)
                    {
                        lastUnit = idUnit;
                        // This must be set before DisableCountersControls runs, so that unchecking
                        // the old boxes does not unlink counters.
                        initializing = true;
                        this.DisableCountersControls();
                        DataRow[] drCounters = mdataBusiness.GetCountersUnit(idUnit);
                        if (drCounters != null && drCounters.Length > 0)
                        {
                            // Saber si son de clicks
                            DataRow drVar = mdataBusiness.GetVariable(mintIdVariable);
                            // Click mode applies only to the TotalClicks variable, and only when
                            // the unit's first counter row has IsAxClick set. Output boxes and the
                            // peco-count override are then disabled or hidden, and the In boxes
                            // are captioned as click counters.
                            bool clicks = (drCounters != null && drCounters.Length > 0 && drVar != null && (bool)drCounters[0]["IsAxClick"] && drVar["Nombre"].ToString() == "TotalClicks");
                            // En caso de contador de clicks, quitar salida, el resto activar In
                            this.chkOutCounters.Enabled = !clicks;
                            this.lblForceNumPecos.Visible = this.nudNumPecos.Visible = this.btnForceNumPecos.Visible = !clicks;
                            if (clicks)
                            {
                                chkInCounters.Text = "Click counters";
                            }
                            else
                            {
                                chkInCounters.Text = Languages.Language.Messages["LBL_IN_COUNTERS"];
                            }
                            this.chkInCounters.Enabled = true;
                            this.chkOutCounters.Enabled = !clicks;
                            // The peco count is half the number of counter rows, rounded down. Six
                            // rows give 3 and enable boxes 01 to 03; seven rows also give 3.
                            // nudNumPecos accepts only 1 to 8, so a count outside that range
                            // throws and ends in the catch.
                            int numPecos = drCounters.Length / 2;
                            this.nudNumPecos.Value = numPecos;
                            for (int i = 1; i <= numPecos; i++)
                            {

                                // Lookup of a control by name ignores case, so chkPeco0N finds the
                                // designer's chkPeCo0N. The pattern builds valid names only for 1
                                // to 9.
                                gbxCounters.Controls["chkPeco0" + i + "In"].Enabled = true;
                                gbxCounters.Controls["chkPeco0" + i + "Out"].Enabled = !clicks;
                                if (clicks)
                                {
                                    gbxCounters.Controls["chkPeco0" + i + "In"].Text = "Click " + i.ToString("00");
                                }
                                else
                                {
                                    gbxCounters.Controls["chkPeco0" + i + "In"].Text = "Peco" + i.ToString("00") + "In";
                                }
                            }
                            DataRow dr;
                            for (int i = 0; i < drCounters.Length; i++)
                            {
                                dr = drCounters[i];
                                // Column 2 of a counter row must equal a checkbox name without its
                                // chk prefix, such as PeCo03In. Column 0 holds the counter id,
                                // which goes into Tag; the check handlers later unbox that Tag as
                                // int.
                                chk = (gbxCounters.Controls["chk" + dr.ItemArray[2].ToString()] as CheckBox);
                                chk.Tag = dr.ItemArray[0];
                            }
                            // Marcar los que forman parte de la variable
                            ArrayList counters = mdataBusiness.GetStringCountersVariable(mintIdVariable);
                            foreach (string[] sa in counters)
                            {
                                if (sa[1] == this.cbxUnit.Text)
                                {
                                    chk = gbxCounters.Controls["chk" + sa[2]] as CheckBox;
                                    chk.Checked = true;
                                }
                            }
                            initializing = false;
                        }
                        else
                        {
                            // A unit with no counters leaves every box disabled and shows 1, the
                            // lowest value nudNumPecos allows.
                            this.nudNumPecos.Value = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Rebuilds the grid from the variable's stored links. The three columns are created on the
        /// first call only; column 0 is hidden and named IdContador so AddPeco can find a row by
        /// counter id and btnDelete_Click can read it. Rows are cleared, re-added and sorted with
        /// PecoComparer on every call, and the delete button is enabled only when rows exist.
        /// </summary>
        private void LoadCountersGrid()
        {
            try
            {
                if (this.dgVariableCounters.ColumnCount == 0)
                {
                    this.dgVariableCounters.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                    this.dgVariableCounters.ColumnCount = 3;
                    this.dgVariableCounters.ColumnHeadersVisible = true;
                    this.dgVariableCounters.Columns[0].Name = "IdContador";
                    this.dgVariableCounters.Columns[0].Visible = false;
                    this.dgVariableCounters.Columns[1].HeaderText = Languages.Language.Messages["LBL_UNIT"];
                    this.dgVariableCounters.Columns[2].HeaderText = Languages.Language.Messages["LBL_COUNTER"];
                }
                dgVariableCounters.Rows.Clear();
                ArrayList arrCounters = mdataBusiness.GetStringCountersVariable(mintIdVariable);
                foreach (string[] sa in arrCounters)
                {
                    this.dgVariableCounters.Rows.Add(sa[0], sa[1], sa[2]);
                }
                if (dgVariableCounters.Rows.Count > 0)
                {
                    this.dgVariableCounters.Sort(new PecoComparer());
                    this.btnDelete.Enabled = true;
                }
                else
                {
                    this.btnDelete.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Lists every shop variable that is neither a Ratio nor a Differential in both operand
        /// combos, in row order, and selects the stored operands. i counts only the listed rows, so
        /// it matches the combo position. With rows TotalIn (counted), R1 (Ratio) and Sales
        /// (imported), the combos hold TotalIn at 0 and Sales at 1, and a stored VariableA equal to
        /// Sales' id selects index 1.
        /// </summary>
        private void FillRatioOrDifferentialCombos()
        {
            DataRow[] drVariables = mdataBusiness.GetVariablesShop(mintIdShop);
            if (drVariables != null && drVariables.Length > 0)
            {
                DataRow drVar = mdataBusiness.GetVariable(mintIdVariable);
                int i = 0;
                foreach (DataRow dr in drVariables)
                {
                    if ((PeCoGraphDataBusinessLayer.VariablesType)dr["IdTipoVariable"] != PeCoGraphDataBusinessLayer.VariablesType.Ratio && (PeCoGraphDataBusinessLayer.VariablesType)dr["IdTipoVariable"] != PeCoGraphDataBusinessLayer.VariablesType.Differential)
                    {
                        cbxVariableA.Items.Add(dr["Nombre"].ToString());
                        cbxVariableB.Items.Add(dr["Nombre"].ToString());
                        // VariableB is matched only inside this check, so it is looked at only
                        // when VariableA is also stored.
                        if (drVar != null && dr["IdVariable"] != DBNull.Value && drVar["VariableA"] != DBNull.Value)
                        {
                            if ((int)dr["IdVariable"] == (int)drVar["VariableA"])
                            {
                                cbxVariableA.SelectedIndex = i;
                            }
                            if (drVar["VariableB"] != DBNull.Value && (int)dr["IdVariable"] == (int)drVar["VariableB"])
                            {
                                cbxVariableB.SelectedIndex = i;
                            }
                        }
                        i++;
                    }
                }
                // Unset operands default to the first two listed variables, A to index 0 and B to
                // index 1, so by default they differ and pass the same-variable check in
                // VerifyVariableFields. With only one candidate, B stays empty.
                if ((drVar == null || cbxVariableA.SelectedIndex < 0) && cbxVariableB.Items.Count > 0)
                {
                    cbxVariableA.SelectedIndex = 0;
                }
                if ((drVar == null || cbxVariableB.SelectedIndex < 0) && cbxVariableB.Items.Count > 1)
                {
                    cbxVariableB.SelectedIndex = 1;
                }
            }
        }
        /// <summary>
        /// Rellena el combo de variable importadas
        /// </summary>
        private void FillVariableImportComboBox()
        {
            try
            {
                // The six kinds are added in a fixed order because SelectedIndex plus one is saved
                // as IdTipoVariable and other code tests index ranges. Index 0 is the counted
                // kind, 1 to 3 are imported kinds with an external counter, 4 is the ratio and 5
                // the difference.
                this.cbxVariableImport.Items.Clear();
                this.cbxVariableImport.Items.Add(Languages.Language.Messages["LBL_VARIABLECOUNTS"]);
                this.cbxVariableImport.Items.Add(Languages.Language.Messages["LBL_VARIABLEIMPORTEDSUM"]);
                this.cbxVariableImport.Items.Add(Languages.Language.Messages["LBL_VARIABLEIMPORTEDRATIO1"]);
                this.cbxVariableImport.Items.Add(Languages.Language.Messages["LBL_VARIABLEIMPORTEDRATIO2"]);
                this.cbxVariableImport.Items.Add(Languages.Language.Messages["LBL_VARIABLERATIO"]);
                this.cbxVariableImport.Items.Add(Languages.Language.Messages["LBL_VARIABLEDIFERENCIAL"]);
                this.cbxVariableImport.SelectedIndex = 0;
                // The Text tag makes the tooltip handlers show the item's ToString rather than
                // reading a DataRow column.
                this.cbxVariableImport.Tag = TypeItems.Text;
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Captions come first, then either the stored row or the new-variable defaults. The grid
        /// comes last and reads links by mintIdVariable, which is still 0 for a new variable.
        /// </summary>
        private void DialogEditVariable_Load(object sender, EventArgs e)
        {
            try
            {
                LoadChildsControls();
                RefreshLabels();
                if (mintIdVariable != 0)
                {
                    LoadDataVariable();
                }
                else
                {
                    LoadNewVariable();
                }
                LoadCountersGrid();
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Runs when the selected unit changes. The refresh buttons also call it directly after
        /// resetting lastUnit, so it reloads the boxes for an unchanged unit.
        /// </summary>
        private void cbxUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillCountersCombobox();
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #region Control events

        /// <summary>
        /// Attaches the same four tooltip handlers to the unit combo and the kind combo. The
        /// handlers read each combo's Tag, which the fill methods set.
        /// </summary>
        private void CreateEventsTooltip()
        {
            try
            {
                // Lista de unidades
                this.cbxUnit.ChangeItemListSelected += new EventHandler(ComboBoxToolTip_ChangeItemListSelected);
                this.cbxUnit.MouseMove += new MouseEventHandler(ComboBoxToolTip_MouseMove);
                this.cbxUnit.DropDownClosed += new EventHandler(ComboBoxToolTip_DropDownClosed);
                this.cbxUnit.DropDown += new EventHandler(ComboBoxToolTip_DropDown);
                // Listas de tipos de variable
                this.cbxVariableImport.ChangeItemListSelected += new EventHandler(ComboBoxToolTip_ChangeItemListSelected);
                this.cbxVariableImport.MouseMove += new MouseEventHandler(ComboBoxToolTip_MouseMove);
                this.cbxVariableImport.DropDownClosed += new EventHandler(ComboBoxToolTip_DropDownClosed);
                this.cbxVariableImport.DropDown += new EventHandler(ComboBoxToolTip_DropDown);
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Shows the selected item's text as a tooltip when ComboBoxToolTip raises
        /// ChangeItemListSelected. The Tag decides how the text is read: TypeItems.DataRow takes
        /// the Nombre column of the bound row, and TypeItems.Text takes ToString. Empty combos are
        /// skipped because there is no selected item, and Tag must already hold a TypeItems value.
        /// </summary>
        private void ComboBoxToolTip_ChangeItemListSelected(object sender, EventArgs e)
        {
            string strMessage = "";
            try
            {
                if (((ComboBoxToolTip)sender).Items.Count > 0)
                {
                    if (((TypeItems)((ComboBoxToolTip)sender).Tag) == TypeItems.DataRow)
                    {
                        strMessage = ((DataRow)((ComboBoxToolTip)sender).SelectedItem)["Nombre"].ToString();
                    }
                    else if (((TypeItems)((ComboBoxToolTip)sender).Tag) == TypeItems.Text)
                    {
                        strMessage = ((ComboBoxToolTip)sender).SelectedItem.ToString();
                    }
                    this.toolTipControls.Show(strMessage, (ComboBoxToolTip)sender);
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// On hover, turns the shared ToolTip back on after the drop-down close handler switched it
        /// off, and sets the combo's tooltip to its current selection, read the same way as in the
        /// handler above.
        /// </summary>
        private void ComboBoxToolTip_MouseMove(object sender, MouseEventArgs e)
        {
            string strMessage = "";
            try
            {
                if (((ComboBoxToolTip)sender).Items.Count > 0)
                {
                    this.toolTipControls.Active = true;
                    if (((TypeItems)((ComboBoxToolTip)sender).Tag) == TypeItems.DataRow)
                    {
                        strMessage = ((DataRow)((ComboBoxToolTip)sender).SelectedItem)["Nombre"].ToString();
                    }
                    else if (((TypeItems)((ComboBoxToolTip)sender).Tag) == TypeItems.Text)
                    {
                        strMessage = ((ComboBoxToolTip)sender).SelectedItem.ToString();
                    }
                    this.toolTipControls.SetToolTip((ComboBoxToolTip)sender, strMessage);
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Turns the shared tooltip back on while a non-empty list is open.
        /// </summary>
        private void ComboBoxToolTip_DropDown(object sender, EventArgs e)
        {
            try
            {
                if (((ComboBoxToolTip)sender).Items.Count > 0)
                {
                    this.toolTipControls.Active = true;
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Setting Active to false suppresses toolTipControls on every control until MouseMove or
        /// DropDown turns it back on.
        /// </summary>
        private void ComboBoxToolTip_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                if (((ComboBoxToolTip)sender).Items.Count > 0)
                {
                    this.toolTipControls.Active = false;
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Writes the variable's row and keeps its external counter in step with its kind,
        /// returning true on success. With validation unchecked, zero limits and false weekday
        /// flags are written, so unchecking the group clears stored settings. Errors are reported
        /// and return false.
        /// </summary>
        public bool SaveVariable(string strName, int intIdTipoVariable)
        {
            bool blValue = false;
            try
            {
                bool blImported = false;
                #region get indexes, echar
                int intVariableA = -1;
                int intVariableB = -1;
                DataRow[] dsVariables = mdataBusiness.GetVariablesShop(mintIdShop);
                if (dsVariables != null && dsVariables.Length > 0)
                {
                    // Operand ids are found by matching names exactly against the combo texts.
                    // When no name matches they stay -1; when two variables share a name, the last
                    // match wins.
                    foreach (DataRow dr in dsVariables)
                    {
                        if (dr["Nombre"].ToString() == cbxVariableA.Text)
                        {
                            intVariableA = (int)dr["IdVariable"];
                        }
                        if (dr["Nombre"].ToString() == cbxVariableB.Text)
                        {
                            intVariableB = (int)dr["IdVariable"];
                        }
                    }
                }
                #endregion
                if (mintIdVariable != 0)//Edicion
                {
                    // Whether an external counter already exists is read before the update, so the
                    // sync below compares the old state with the new kind.
                    blImported = mdataBusiness.VariablaHasImported(mintIdVariable);
                    if (grxValidateData.Checked)
                    {
                        blValue = mdataBusiness.UpdateVariable(mintIdVariable, strName, intIdTipoVariable, (double)nudMaxValue.Value, (double)nudMinValue.Value,
                                chkZeroAdviseL.Checked, chkZeroAdviseM.Checked, chkZeroAdviseX.Checked, chkZeroAdviseJ.Checked,
                                chkZeroAdviseV.Checked, chkZeroAdviseS.Checked, chkZeroAdviseD.Checked, intVariableA, intVariableB);
                    }
                    else
                    {
                        blValue = mdataBusiness.UpdateVariable(mintIdVariable, strName, intIdTipoVariable, 0, 0,
                            false, false, false, false, false, false, false,
                            intVariableA, intVariableB);
                    }
                }
                else
                {
                    blImported = false;
                    int id = 0;
                    if (grxValidateData.Checked)
                    {
                        id = mdataBusiness.AddVariable(mintIdShop, strName, intIdTipoVariable, (double)nudMaxValue.Value, (double)nudMinValue.Value,
                            chkZeroAdviseL.Checked, chkZeroAdviseM.Checked, chkZeroAdviseX.Checked, chkZeroAdviseJ.Checked,
                            chkZeroAdviseV.Checked, chkZeroAdviseS.Checked, chkZeroAdviseD.Checked, intVariableA, intVariableB);
                    }
                    else
                    {
                        id = mdataBusiness.AddVariable(mintIdShop, strName, intIdTipoVariable, 0, 0,
                            false, false, false, false, false, false, false,
                            intVariableA, intVariableB);
                    }
                    // A nonzero id from AddVariable becomes mintIdVariable and counts as success;
                    // 0 leaves the variable unsaved and returns false.
                    if (id != 0)
                    {
                        this.mintIdVariable = id;
                        blValue = true;
                    }
                }
                // Kinds above Calculated get an external counter if they lack one, and a kind at
                // or below Calculated drops one it had. For a new variable blImported is false, so
                // only the add can happen.
                if (intIdTipoVariable > (int)PeCoGraphDataBusinessLayer.VariablesType.Calculated)
                {
                    if (!blImported)
                    {
                        mdataBusiness.AddCounterExternalVariable(this.mintIdVariable);
                    }
                }
                else if (blImported)
                {
                    mdataBusiness.DeleteCounterExternalVariable(mintIdVariable);
                }
            }
            catch (Exception ex)
            {
                blValue = false;
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
            return blValue;
        }

        /// <summary>
        /// Gives a new variable a database row before AddPeco links a counter to it. The row is
        /// saved as Calculated under the typed name, or Variable_Temp when the box is empty. An
        /// existing variable returns true without writing; btnOK_Click later saves the real name
        /// and kind through the edit path because mintIdVariable is then nonzero.
        /// </summary>
        private bool SaveVariable(string strName)
        {
            bool blValue = false;
            try
            {
                if (this.mintIdVariable == 0)
                {
                    if (strName.Length == 0)
                    {
                        strName = "Variable_Temp";
                    }
                    blValue = this.SaveVariable(strName, (int)PeCoGraphDataBusinessLayer.VariablesType.Calculated);
                }
                else
                {
                    blValue = true;
                }
            }
            catch (Exception ex)
            {
                blValue = false;
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
            return blValue;
        }
        /// <summary>
        /// Checks the form before saving and shows one message, for the first rule that fails: name
        /// not blank, name not reported by ExistNameVariable for this shop and id, name
        /// alphanumeric, kind chosen. Only when all of these pass does it check content.
        /// </summary>
        private bool VerifyVariableFields()
        {
            bool blValue = true;
            try
            {
                if (txtVariableName.Text.Trim() == "") // verificar nombre
                {
                    MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_EMPTY", new string[] { this.lblVariableName.Text }], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                    blValue = false;
                }
                else if (this.mdataBusiness.ExistNameVariable(this.mintIdShop, mintIdVariable, txtVariableName.Text))
                {
                    MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_EXISTNAME", new string[] { this.lblVariableName.Text }], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                    blValue = false;
                }
                else if (!Miscellaneous.IsAlphNumeric(txtVariableName.Text.Trim()))
                {
                    MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_ALPHANUMERIC"], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                    blValue = false;
                }
                else if (cbxVariableImport.SelectedIndex == -1) // verificar tipo de variable
                {
                    MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_EMPTY", new string[] { this.lblVariableImport.Text }], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                    blValue = false;
                }
                // Verificar que tenga algo
                if (blValue)
                {
                    // Counted and imported-ratio kinds (indexes 0, 2 and 3) need at least one
                    // linked counter unless the name is TotalIn or TotalClicks, while the imported
                    // sum (index 1) needs none. For example, index 2 with an empty grid fails and
                    // index 1 with an empty grid passes.
                    if (this.cbxVariableImport.SelectedIndex != 1 && this.cbxVariableImport.SelectedIndex < 4)
                    {
                        if (dgVariableCounters.Rows.Count == 0 && this.txtVariableName.Text != "TotalIn" && txtVariableName.Text != "TotalClicks")
                        {
                            MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_ADDCOUNTER"], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                            blValue = false;
                        }
                    }
                    else if (cbxVariableImport.SelectedIndex >= 4 && this.cbxVariableA.Text == cbxVariableB.Text)
                    {
                        // Ratio and difference kinds need two different operands, compared by
                        // displayed name, so Sales over Sales is rejected.
                        MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_SAMEVARIABLE"], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                        blValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                blValue = false;
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
            return blValue;
        }
        /// <summary>
        /// Saves only after validation passes; the kind id is the combo index plus one. Setting
        /// DialogResult to OK closes a dialog shown with ShowDialog. If a check or the save fails,
        /// the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.VerifyVariableFields())
                {
                    int tipoVariable = this.cbxVariableImport.SelectedIndex + 1;
                    bool save = this.SaveVariable(this.txtVariableName.Text, tipoVariable);
                    if (save)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Only closes the dialog. Counter links and any provisional row written earlier stay in
        /// the database, and the caller can tell that links changed through IsDirty.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        private void DialogEditVariable_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        /// <summary>
        /// Switches panels when the kind changes. Imported kinds (1 to 3) show the external counter
        /// name, reusing the variable's own or previewing the next free one for the shop. Assigning
        /// SelectedIndex inside this handler raises it again, so both revert paths pass through the
        /// index 0 branch before returning.
        /// </summary>
        private void cbxVariableImport_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cbxVariableImport.SelectedIndex >= 4)
                {
                    int plainVariableCount = 0;
                    DataRow[] variables = mdataBusiness.GetVariablesShop(mintIdShop);
                    if (variables != null && variables.Length > 0)
                    {
                        foreach (DataRow var in variables)
                        {
                            if ((int)var["IdTipoVariable"] != (int)PeCoGraphDataBusinessLayer.VariablesType.Differential &&
                                (int)var["IdTipoVariable"] != (int)PeCoGraphDataBusinessLayer.VariablesType.Ratio)
                            {
                                plainVariableCount++;
                            }
                        }
                    }
                    // Ratio and difference kinds need at least two shop variables that are neither
                    // Ratio nor Differential. A shop with TotalIn and one ratio variable counts 1,
                    // so choosing index 4 reverts to 0 with a warning.
                    if (plainVariableCount < 2)
                    {
                        cbxVariableImport.SelectedIndex = 0;
                        MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_NEEDTWONONRATIOVARIABLES"], Languages.Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                    }
                    else
                    {
                        // Index 4 is the ratio, with dividend/divisor captions; index 5 is the
                        // difference, with minuend/subtrahend captions.
                        if (this.cbxVariableImport.SelectedIndex == 4)
                        {
                            this.lblVariableA.Text = Languages.Language.Messages["LBL_DIVIDENDO"] + ":";
                            this.lblVariableB.Text = Languages.Language.Messages["LBL_DIVISOR"] + ":";
                        }
                        else
                        {
                            this.lblVariableA.Text = Languages.Language.Messages["LBL_MINUENDO"] + ":";
                            this.lblVariableB.Text = Languages.Language.Messages["LBL_SUSTRAENDO"] + ":";
                        }
                        this.gbxCounters.Visible = this.grxValidateData.Visible = false;
                        this.lblExternalCount.Visible = false;
                        this.gbxRatioVariables.Visible = true;
                    }
                }
                else if (this.cbxVariableImport.SelectedIndex > 0)
                {
                    this.gbxRatioVariables.Visible = false;
                    this.gbxCounters.Visible = this.grxValidateData.Visible = true;
                    this.cbxVariableImport.Enabled = true;
                    this.lblExternalCount.Visible = true;
                    // An empty name from the first lookup means no counter is assigned to this
                    // variable yet, so the next free name is previewed. When that is empty too,
                    // the shop has no external counters left.
                    string strExternalCount = mdataBusiness.GetNameExternalCountVariable(this.mintIdVariable);
                    if (strExternalCount.Length == 0)
                    {
                        strExternalCount = mdataBusiness.GetNextNameExternalCount(this.mintIdShop);
                    }
                    if (strExternalCount.Length > 0)
                    {
                        this.lblExternalCount.Text = "*" + Languages.Language.Messages["LBL_EXTERNALCOUNT", new string[] { strExternalCount }];
                    }
                    else
                    {
                        this.lblExternalCount.Text = "*" + Languages.Language.Messages["LBL_NOTMOREEXTERNALCOUNTER"];
                        // mblLimit must be set before the reentrant index-0 assignment below. That
                        // branch then keeps the no-more-counters label visible instead of hiding
                        // it, and clears the flag.
                        this.mblLimit = true;
                        this.cbxVariableImport.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.gbxCounters.Visible = this.grxValidateData.Visible = true;
                    // The label is normally hidden for the counted kind; after a failed imported
                    // choice it keeps its warning for this one pass.
                    if (!this.mblLimit)
                    {
                        this.lblExternalCount.Visible = false;
                    }
                    else
                    {
                        this.mblLimit = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Unlinks a counter from the variable in the database, marks the dialog dirty and rebuilds
        /// the grid. It is called from the checkbox handlers when a box is unticked.
        /// </summary>
        private void RemovePeco(int intIdCounter)
        {
            try
            {
                mdataBusiness.DeleteCounterVariable(mintIdVariable, intIdCounter);
                isDirty = true;
                this.LoadCountersGrid();
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Links a counter when a per-counter box is ticked. It needs a selected unit and a nonzero
        /// counter id, and first calls SaveVariable(string) so a new variable has an id. A counter
        /// already linked is reported rather than added twice. Otherwise the link is written, the
        /// grid rebuilt, and the new row selected by its hidden IdContador value.
        /// </summary>
        private void AddPeco(int intIdCounter)
        {
            try
            {
                int intIdUnidad = 0;
                if (this.cbxUnit.SelectedItem != null)
                {
                    intIdUnidad = Convert.ToInt32(this.cbxUnit.SelectedValue);
                }
                else
                {
                    // Without a unit, intIdUnidad stays 0, which blocks the add below.
                    MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_EMPTY", new string[] { this.lblUnit.Text }], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                }
                if (intIdUnidad != 0 && intIdCounter != 0 && this.SaveVariable(this.txtVariableName.Text))
                {
                    if (!mdataBusiness.ExistCounterVariable(this.mintIdVariable, intIdCounter))
                    {
                        isDirty = true;
                        mdataBusiness.AddCounterVariable(this.mintIdVariable, intIdCounter);
                        this.LoadCountersGrid();
                        if (intIdCounter != 0)
                        {
                            foreach (DataGridViewRow dgr in dgVariableCounters.Rows)
                            {
                                if (Convert.ToInt32(dgr.Cells["IdContador"].Value) == intIdCounter)
                                {
                                    Miscellaneous.SelectRowDataGrid(dgVariableCounters, dgr.Index);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_VARIABLEHASCOUNTER"], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                    }
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Removes the link of every selected grid row. The ids are copied out first because each
        /// removal can rebuild the grid through LoadCountersGrid, which clears the rows the
        /// selection refers to.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgVariableCounters.SelectedRows.Count > 0)
                {
                    List<int> idCounters = new List<int>();
                    foreach (DataGridViewRow dgr in dgVariableCounters.SelectedRows)
                    {
                        idCounters.Add(Convert.ToInt32(dgr.Cells[0].Value));
                    }
                    for (int i = 0; i < idCounters.Count; i++)
                    {
                        int intIdCounter = idCounters[i];
                        bool found = false;
                        // The master boxes are CheckBoxes too but have no Tag, so the null test
                        // passes over them.
                        foreach (Control ctrl in this.gbxCounters.Controls)
                        {
                            if (ctrl is CheckBox)
                            {
                                // A counter that belongs to the loaded unit is removed by
                                // unchecking its ticked checkbox. The checkbox handler then calls
                                // RemovePeco. Deleting it here as well would remove it twice. An
                                // unticked box may still carry the tag of an earlier unit's counter.
                                if (lastUnit >= 0 && ctrl.Tag != null && ctrl.Tag.ToString() == intIdCounter.ToString() && (ctrl as CheckBox).Checked)
                                {
                                    (ctrl as CheckBox).Checked = false;
                                    found = true;
                                    break;
                                }
                            }
                        }
                        // Counters of other units, or counters whose box is not ticked, are
                        // deleted directly here.
                        if (!found)
                        {
                            mdataBusiness.DeleteCounterVariable(mintIdVariable, intIdCounter);
                            isDirty = true;
                        }
                    }
                    // A final rebuild covers the direct deletions, which do not refresh the grid
                    // themselves.
                    this.LoadCountersGrid();
                }
            }
            catch (Exception ex)
            {

                MisarelMessages.MsgError.UnexpectedError(this.Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// Cuando se necesita actualizar los contadores externos adicionales
        /// </summary>
        public event EventHandler RefreshCountersNeeded
        {
            add { additionalCountersChanged += value; }
            remove { additionalCountersChanged -= value; }
        }
        /// <summary>
        /// Lets subscribers refresh the shop's additional external counters. It then forces the
        /// selected unit's boxes to reload by resetting lastUnit, since the unit id itself has not
        /// changed, and rebuilds the grid.
        /// </summary>
        private void btnRefreshCounters_Click(object sender, EventArgs e)
        {
            if (additionalCountersChanged != null)
            {
                additionalCountersChanged(this, new EventArgs());
            }
            lastUnit = -2;
            cbxUnit_SelectedIndexChanged(this, new EventArgs());
            this.LoadCountersGrid();
        }
        /// <summary>
        /// Event for user changes the counters to back
        /// </summary>
        public event CountersChangedEventHandler ChangeCountersNeeded
        {
            add { countersChanged += value; }
            remove { countersChanged -= value; }
        }

        /// <summary>
        /// Sends the chosen peco count to subscribers, both as the sender (boxed as decimal) and as
        /// an int in CountersChangedEventArgs, then reloads the unit's boxes and the grid. With no
        /// subscriber nothing happens, including the reload.
        /// </summary>
        private void btnForceNumPecos_Click(object sender, EventArgs e)
        {
            if (countersChanged != null)
            {
                countersChanged(this.nudNumPecos.Value, new CountersChangedEventArgs((int)this.nudNumPecos.Value));
                lastUnit = -2;
                cbxUnit_SelectedIndexChanged(this, new EventArgs());
                LoadCountersGrid();
            }
        }

        /// <summary>
        /// Master box for the input counters: copies its state to each enabled In box and leaves
        /// disabled ones unchecked. internalChanges stops each child from recomputing this master.
        /// A child whose state actually changes still runs its AddPeco or RemovePeco branch unless
        /// initializing is set, so ticking the master links every enabled input counter one at a
        /// time.
        /// </summary>
        private void lblInCounters_CheckedChanged(object sender, EventArgs e)
        {
            if (!internalChanges)
            {
                internalChanges = true;
                chkPeCo01In.Checked = chkInCounters.Checked && chkPeCo01In.Enabled;
                chkPeCo02In.Checked = chkInCounters.Checked && chkPeCo02In.Enabled;
                chkPeCo03In.Checked = chkInCounters.Checked && chkPeCo03In.Enabled;
                chkPeCo04In.Checked = chkInCounters.Checked && chkPeCo04In.Enabled;
                chkPeCo05In.Checked = chkInCounters.Checked && chkPeCo05In.Enabled;
                chkPeCo06In.Checked = chkInCounters.Checked && chkPeCo06In.Enabled;
                chkPeCo07In.Checked = chkInCounters.Checked && chkPeCo07In.Enabled;
                chkPeCo08In.Checked = chkInCounters.Checked && chkPeCo08In.Enabled;
                internalChanges = false;
            }
        }

        /// <summary>
        /// Output counterpart of lblInCounters_CheckedChanged, driving the eight Out boxes in the
        /// same way.
        /// </summary>
        private void lblOutCounters_CheckedChanged(object sender, EventArgs e)
        {
            if (!internalChanges)
            {
                internalChanges = true;
                chkPeCo01Out.Checked = chkOutCounters.Checked && chkPeCo01Out.Enabled;
                chkPeCo02Out.Checked = chkOutCounters.Checked && chkPeCo02Out.Enabled;
                chkPeCo03Out.Checked = chkOutCounters.Checked && chkPeCo03Out.Enabled;
                chkPeCo04Out.Checked = chkOutCounters.Checked && chkPeCo04Out.Enabled;
                chkPeCo05Out.Checked = chkOutCounters.Checked && chkPeCo05Out.Enabled;
                chkPeCo06Out.Checked = chkOutCounters.Checked && chkPeCo06Out.Enabled;
                chkPeCo07Out.Checked = chkOutCounters.Checked && chkPeCo07Out.Enabled;
                chkPeCo08Out.Checked = chkOutCounters.Checked && chkPeCo08Out.Enabled;
                internalChanges = false;
            }
        }

        /// <summary>
        /// Shared handler for the eight In boxes. The master is ticked only when every enabled box
        /// is ticked, and disabled boxes count as ticked. With 3 pecos, 01 and 02 ticked and 03
        /// unticked gives false; ticking 03 gives true. Outside initialization, the counter id that
        /// FillCountersCombobox stored in the box's Tag is then linked or unlinked.
        /// </summary>
        private void chkPecoIn_CheckedChanged(object sender, EventArgs e)
        {
            if (!internalChanges)
            {
                // Setting the master here fires its handler, which returns at once because
                // internalChanges is true, so the other boxes are not rewritten.
                internalChanges = true;
                chkInCounters.Checked = (chkPeCo01In.Checked || !chkPeCo01In.Enabled) &&
                    (chkPeCo02In.Checked || !chkPeCo02In.Enabled) &&
                    (chkPeCo03In.Checked || !chkPeCo03In.Enabled) &&
                    (chkPeCo04In.Checked || !chkPeCo04In.Enabled) &&
                    (chkPeCo05In.Checked || !chkPeCo05In.Enabled) &&
                    (chkPeCo06In.Checked || !chkPeCo06In.Enabled) &&
                    (chkPeCo07In.Checked || !chkPeCo07In.Enabled) &&
                    (chkPeCo08In.Checked || !chkPeCo08In.Enabled);
                internalChanges = false;
            }
            if (!initializing)
            {
                CheckBox chk = sender as CheckBox;
                if (chk.Checked)
                {
                    AddPeco((int)chk.Tag);
                }
                else
                {
                    RemovePeco((int)chk.Tag);
                }
            }

        }

        /// <summary>
        /// Same logic as chkPecoIn_CheckedChanged, applied to the Out boxes and chkOutCounters.
        /// </summary>
        private void chkPecoOut_CheckedChanged(object sender, EventArgs e)
        {
            if (!internalChanges)
            {
                internalChanges = true;
                chkOutCounters.Checked = (chkPeCo01Out.Checked || !chkPeCo01Out.Enabled) &&
                    (chkPeCo02Out.Checked || !chkPeCo02Out.Enabled) &&
                    (chkPeCo03Out.Checked || !chkPeCo03Out.Enabled) &&
                    (chkPeCo04Out.Checked || !chkPeCo04Out.Enabled) &&
                    (chkPeCo05Out.Checked || !chkPeCo05Out.Enabled) &&
                    (chkPeCo06Out.Checked || !chkPeCo06Out.Enabled) &&
                    (chkPeCo07Out.Checked || !chkPeCo07Out.Enabled) &&
                    (chkPeCo08Out.Checked || !chkPeCo08Out.Enabled);
                internalChanges = false;
            }
            if (!initializing)
            {
                CheckBox chk = sender as CheckBox;
                if (chk.Checked)
                {
                    AddPeco((int)chk.Tag);
                }
                else
                {
                    RemovePeco((int)chk.Tag);
                }
            }
        }
    }
        #endregion
}
