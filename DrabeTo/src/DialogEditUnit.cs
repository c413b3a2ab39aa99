/*
 * Edits an existing unit or creates a new one for a shop, then stores up to two IP addresses for
 * it, all through the PeCoGraphDataBusiness object the caller assigns. On load, the labels are
 * localized, and either the stored unit or defaults for a new one fill the fields.
 * LoadIPAddressGrid then caches the stored primary and secondary address rows and queues any extra
 * rows for deletion. On OK, VerifyUnitFields gates SaveUnit, which updates or inserts the unit and
 * records a new id. SaveAddresses then compares the address boxes with the cached rows to add,
 * update or delete addresses. The caller must set DataBusiness, IdShop and IdUnit (0 for a new
 * unit) before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LogMessages;
using Languages;
using PeCoGraphDataBusinessLayer;

namespace DrabeTo
{
    public partial class DialogEditUnit : Form
    {
        #region Variables locales

        /// <summary>
        /// Default passwords paired with the user-name constants below;
        /// cbxUnitUsername_SelectedIndexChanged copies the matching one into both password boxes
        /// whenever a user name is selected.
        /// </summary>
        private string PADMINISTRATOR = "administrator";
        private string PSUPERVISOR = "supervisor";
        private string PPECO = "pecouser";

        /// <summary>
        /// These must be const because they serve both as the combo items added by
        /// FillUserNameComboBox and as case labels in cbxUnitUsername_SelectedIndexChanged.
        /// </summary>
        private const string UADMINISTRATOR = "administrator";
        private const string USUPERVISOR = "supervisor";
        private const string UPECO = "peco";

        PeCoGraphDataBusiness mdataBusiness;
        private int mintIdUnit;
        private int mintIdShop;
        /// <summary>
        /// Stored address rows found by LoadIPAddressGrid; null means no stored address of that
        /// kind, and SaveAddresses uses that to choose between inserting and updating.
        /// </summary>
        private DataRow primaryIPAddress = null;
        private DataRow secondaryIPAddress = null;
        /// <summary>
        /// Non-primary rows beyond the first one loaded; SaveAddresses deletes every row here after
        /// saving the two shown addresses.
        /// </summary>
        private List<DataRow> pendingToDel = new List<DataRow>();

        #endregion

        #region Inicializacion

        public DialogEditUnit()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
        }

        #endregion

        #region Propiedades Publicas
        public PeCoGraphDataBusiness DataBusiness
        {
            get
            {
                return mdataBusiness;
            }
            set
            {
                mdataBusiness = value;
            }
        }

        public int IdUnit
        {
            get
            {
                return mintIdUnit;
            }
            set
            {
                mintIdUnit = value;
            }
        }

        /// <summary>
        /// Write-only; the shop id is passed to AddUnit, UpdateUnit and ExistNameUnit, so it must
        /// be set before the user presses OK.
        /// </summary>
        public int IdShop
        {
            set
            {
                mintIdShop = value;
            }
        }

        #endregion

        #region Metodos Privados

        private void LoadChildsControls()
        {
            try
            {
                this.Text = Language.Messages["LBL_UNIT"];
                this.StartPosition = FormStartPosition.CenterParent;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                txtUnitName.MaxLength = 255;
                txtPassCom.MaxLength = 255;
                txtConfirmCom.MaxLength = 255;
                txtUnitName.Focus();
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "LoadChildsControls", ex);
            }
        }
        /// <summary>
        /// The combo is filled before its Text is set so that the stored user name can match an
        /// item. If that selects an item, the selection handler writes a preset password into both
        /// boxes. The decoded stored password is assigned afterwards, so it wins. It is copied into
        /// the confirmation box so that VerifyUnitFields accepts an unchanged password.
        /// </summary>
        private void LoadDataUnit()
        {
            try
            {
                FillUserNameComboBox();
                DataRow row = mdataBusiness.GetUnit(mintIdUnit);
                txtUnitName.Text = row["Nombre"].ToString();
                cbxUnitUsername.Text = row["Usuario"].ToString();
                txtPassCom.Text = Miscellaneous.DecodePassword(row["Password"].ToString(), "PASSWORD_ENCODING_KEY");
                txtConfirmCom.Text = txtPassCom.Text;
                // Location and UnitType may be DBNull, which is shown as an empty box instead.
                txtLocation.Text = row["Location"] != DBNull.Value ? row["Location"].ToString() : "";
                txtUnitType.Text = row["UnitType"] != DBNull.Value ? row["UnitType"].ToString() : "";
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "LoadDataUnit", ex);
            }
        }
        /// <summary>
        /// Selecting index 0 picks the first item added by FillUserNameComboBox, UPECO, and the
        /// selection handler then fills both password boxes with PPECO.
        /// </summary>
        private void LoadNewUnit()
        {
            try
            {
                txtUnitName.Text = "";
                FillUserNameComboBox();
                cbxUnitUsername.SelectedIndex = 0;
               
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "LoadNewUnit", ex);
            }

        }

        private void FillUserNameComboBox()
        {
            try
            {
                this.cbxUnitUsername.Items.Clear();
                this.cbxUnitUsername.Items.Add(UPECO);
                this.cbxUnitUsername.Items.Add(UADMINISTRATOR);
                this.cbxUnitUsername.Items.Add(USUPERVISOR);
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "FillUserNameComboBox", ex);
            }
        }

        private void RefreshLabels()
        {
            try
            {
                this.lblUnitName.Text = Language.Messages["LBL_NAME"];
                this.lblUnitUsername.Text = Language.Messages["LBL_USERNAME"];
                this.lblLocation.Text = Language.Messages["LBL_LOCATION"];
                this.lblUnitType.Text = Language.Messages["LBL_UNITTYPE"];
                this.lblPassCom.Text = Language.Messages["LBL_PASSWORD"];
                this.lblConfirmCom.Text = Language.Messages["LBL_CONFIRM"];
                this.btnOK.Text = Language.Messages["BTN_SAVE"];
                this.btnCancel.Text = Language.Messages["BTN_CANCEL"];
                gbxIPAddress.Text = Language.Messages["LBL_IPADDRESSLIST"];
                lblPrimaryAddr.Text = Language.Messages["LBL_PRIMARY_ADDR"];
                lblSecondaryAddr.Text = Language.Messages["LBL_SECONDARY_ADDR"];
                gbxUnitType.Text = Language.Messages["LBL_UNIT_DATA"];
                cmbUnitType.Items.Clear();
                // The item order fixes the meaning of indices 0, 1 and 2 used in
                // cmbUnitType_SelectedIndexChanged and GetUnitType, so any new option must keep
                // these positions in step.
                cmbUnitType.Items.AddRange(new object[]{Language.Messages["LBL_AUTO_OPTION"],Language.Messages["LBL_FORCE_PECO_OPTION"],Language.Messages["LBL_FORCE_AXCLICK_OPTION"]});
                cmbUnitType.SelectedIndex = 0;
                lblUnitTypeDescription.Text = Language.Messages["LBL_AUTO_OPTION_DESCRIPTION"];
                lblForceNumPecos.Text = Language.Messages["LBL_FORCE_PECO_NUMBER"];
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "RefreshLabels", ex);
            }
        }

        /// <summary>
        /// Every primary row is assigned to primaryIPAddress, so if several exist the last one is
        /// shown. The first non-primary row fills the secondary box, and later ones go to
        /// pendingToDel. For example, rows [primary A, secondary B, secondary C] show A and B and
        /// queue C for deletion. For a new unit this runs with id 0.
        /// </summary>
        private void LoadIPAddressGrid()
        {
            try
            {
                DataRow[] lst = mdataBusiness.GetIpsUnit(mintIdUnit);
                foreach (DataRow row in lst)
                {
                    // The address is shown as "address:port", the same form that SaveAddresses
                    // rebuilds to detect edits.
                    string port = GetPortAddress(row);
                    if (Convert.ToBoolean(row["Primaria"]))
                    {
                        primaryIPAddress = row;
                        txtPrimaryAddr.Text = row["DireccionIP"] + ":" + port;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(txtSecondaryAddr.Text))
                        {
                            secondaryIPAddress = row;
                            txtSecondaryAddr.Text = row["DireccionIP"] + ":" + port;
                        }
                        else
                        {
                            pendingToDel.Add(row);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "LoadIPAddressGrid", ex);
            }
        }

        /// <summary>
        /// Falls back to port "80" when Puerto is null or converts to an empty string; a DBNull
        /// value also converts to an empty string, so it gets 80 as well.
        /// </summary>
        private string GetPortAddress(DataRow addr)
        {
            string port = "80";
            if (addr["Puerto"] != null && !string.IsNullOrEmpty(addr["Puerto"].ToString()))
            {
                port = addr["Puerto"].ToString();
            }
            return port;
        }


        private void GetPortAndAddress(string str, ref string port, ref string address)
        {
            port = "80";
            int pos = str.IndexOf(":");
            if (pos > 0)
            {
                address = str.Substring(0, pos);
                try { port = str.Substring(pos + 1, str.Length - 1 - pos); }
                catch { }
                if (string.IsNullOrEmpty(port))
                {
                    port = "80";
                }
            }
            else
            {
                address = str;
                port = "80";
            }
        }

        private void SaveAddresses()
        {
            string ip = null;
            string port = null;
            //primaria
            //Antes no existia
            if (primaryIPAddress == null && !string.IsNullOrEmpty(txtPrimaryAddr.Text))
            {
                GetPortAndAddress(txtPrimaryAddr.Text, ref port, ref ip);
                mdataBusiness.AddIPAddress(mintIdUnit, ip, port, true);
            }
            //antes existe y ahora no
            else if (primaryIPAddress != null && string.IsNullOrEmpty(txtPrimaryAddr.Text))
            {
            }
            else if (primaryIPAddress != null && !string.IsNullOrEmpty(txtPrimaryAddr.Text))
            {
                port = GetPortAddress(primaryIPAddress);
                string str = primaryIPAddress["DireccionIP"] + ":" + port;
                if (str != txtPrimaryAddr.Text)
                {
                    GetPortAndAddress(txtPrimaryAddr.Text, ref port, ref ip);
                    mdataBusiness.UpdateIPAddress((int)primaryIPAddress["IdIP"], ip, port, true);
                }
            }
            //Secundaria
            port = null;
            if (secondaryIPAddress == null && !string.IsNullOrEmpty(txtSecondaryAddr.Text))
            {
                GetPortAndAddress(txtSecondaryAddr.Text, ref port, ref ip);
                mdataBusiness.AddIPAddress(mintIdUnit, ip, port, false);
            }
            else if (secondaryIPAddress != null && string.IsNullOrEmpty(txtSecondaryAddr.Text))
            {
                // A stored secondary address whose box was emptied is deleted from the store.
                mdataBusiness.DeleteIPAddress((int)secondaryIPAddress["IdIP"]);
            }
            else if (secondaryIPAddress != null && !string.IsNullOrEmpty(txtSecondaryAddr.Text))
            {
                port = GetPortAddress(secondaryIPAddress);
                string str = secondaryIPAddress["DireccionIP"] + ":" + port;
                if (str != txtSecondaryAddr.Text)
                {
                    GetPortAndAddress(txtSecondaryAddr.Text, ref port, ref ip);
                    mdataBusiness.UpdateIPAddress((int)secondaryIPAddress["IdIP"], ip, port, false);
                }
            }
            if (pendingToDel.Count > 0)
            {
                foreach (DataRow row in pendingToDel)
                {
                    mdataBusiness.DeleteIPAddress((int)row["IdIP"]);
                }
            }
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// A null password is passed on as null and not encoded. A nonzero mintIdUnit updates the
        /// existing unit. Otherwise the unit is inserted, and a returned id of 0 counts as failure.
        /// A nonzero id is kept in mintIdUnit so that SaveAddresses and later saves refer to the
        /// new unit. Any exception is reported and yields false.
        /// </summary>
        public bool SaveUnit(string strName, string strUsername, string strPass, string strLocation, string strUnitType)
        {
            bool res = false;
            try
            {
                if (strPass != null)
                {
                    strPass = Miscellaneous.EncodePassword(strPass, "PASSWORD_ENCODING_KEY");
                }
                if (mintIdUnit != 0)
                {
                    res = mdataBusiness.UpdateUnit(mintIdUnit, mintIdShop, strName, strUsername, strPass, false, strLocation, strUnitType);
                }
                else
                {
                    int idUnit = mdataBusiness.AddUnit(mintIdShop, strName, strUsername, strPass, false,strLocation,strUnitType);
                    if (idUnit != 0)
                    {
                        mintIdUnit = idUnit;
                        res = true;
                    }
                }
            }
            catch (Exception ex)
            {
                res = false;
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "SaveUnit", ex);
            }
            return res;
        }
        /// <summary>
        /// Inserts a unit only when none exists yet, replacing an empty name with "Unit_Temp" and
        /// passing null user name and password with empty location and type. For an existing unit
        /// it returns true without writing anything.
        /// </summary>
        private bool SaveUnit(string strName)
        {
            bool res = false;
            try
            {
                if (mintIdUnit == 0)
                {
                    if (strName.Length == 0)
                    {
                        strName = "Unit_Temp";
                    }
                    res = SaveUnit(strName, null, null, "", "");
                }
                else
                {
                    res = true;
                }
            }
            catch (Exception ex)
            {
                res = false;
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "SaveUnit", ex);
            }

            return res;
        }

        private void CancelUnit()
        {
        }
        #endregion

        #region Eventos Controles
        /// <summary>
        /// Labels and the unit-type options are set up before the unit data, and the address boxes
        /// are filled last, for both new and existing units.
        /// </summary>
        private void DialogEditUnit_Load(object sender, EventArgs e)
        {
            try
            {
                LoadChildsControls();
                RefreshLabels();
                if (mintIdUnit != 0)
                {
                    LoadDataUnit();
                }
                else
                {
                    LoadNewUnit();
                }
                LoadIPAddressGrid();
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "DialogEditUnit_Load", ex);
            }
        }

        /// <summary>
        /// Addresses are saved and DialogResult is set to OK only after validation passes and the
        /// unit save succeeds. Setting DialogResult closes a modal dialog; on any failure the form
        /// stays open for correction.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (VerifyUnitFields())
                {
                    bool result = SaveUnit(txtUnitName.Text, cbxUnitUsername.SelectedItem.ToString(), txtPassCom.Text, txtLocation.Text, txtUnitType.Text);
                    if (result)
                    {
                        SaveAddresses();
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "btnOK_Click", ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "btnCancel_Click", ex);
            }
        }

        private void DialogEditUnit_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.DialogResult == DialogResult.Cancel)
                {
                    CancelUnit();
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "DialogEditUnit_FormClosing", ex);
            }
        }
        #endregion
        /// <summary>
        /// Matches the selected item against the user-name constants and writes the paired password
        /// into both boxes, replacing whatever the user typed. Items that match no constant leave
        /// the boxes unchanged.
        /// </summary>
        private void cbxUnitUsername_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string userName = cbxUnitUsername.SelectedItem.ToString();
                
                switch (userName)
                {
                    case UPECO:
                        {
                            txtPassCom.Text = PPECO;
                            txtConfirmCom.Text = PPECO;
                        } break;
                    case UADMINISTRATOR:
                        {
                            txtPassCom.Text = PADMINISTRATOR;
                            txtConfirmCom.Text = PADMINISTRATOR;
                        } break;
                    case USUPERVISOR:
                        {
                            txtPassCom.Text = PSUPERVISOR;
                            txtConfirmCom.Text = PSUPERVISOR;
                        } break;
                }
            }
            catch (Exception ex)
            {
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "cbxUnitUsername_SelectedIndexChanged", ex);
            }
        }
        /// <summary>
        /// Runs the checks in order and shows a message only for the first one that fails.
        /// Uniqueness is checked with the untrimmed name, excluding the current unit, while the
        /// alphanumeric test uses the trimmed name. Both password boxes being empty, or differing
        /// from each other, is rejected. A primary address is required; the secondary is optional.
        /// </summary>
        private bool VerifyUnitFields()
        {
            bool res = false;
            try
            {
                if (txtUnitName.Text.Trim() == "")
                {
                    MisarelMessages.MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_EMPTY", lblUnitName.Text], Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                }
                else if (mdataBusiness.ExistNameUnit(mintIdShop, mintIdUnit, txtUnitName.Text))
                {
                    MisarelMessages.MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_EXISTNAME", lblUnitName.Text], Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                }
                else if (!Miscellaneous.IsAlphNumeric(txtUnitName.Text.Trim()))
                {
                    MisarelMessages.MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_ALPHANUMERIC"], Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                }
                else if (((txtPassCom.Text + txtConfirmCom.Text) == "") || (txtPassCom.Text != txtConfirmCom.Text))
                {
                    MisarelMessages.MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_CONFIRMPWS"], Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                }
                else if (string.IsNullOrEmpty(txtPrimaryAddr.Text))
                {
                    MisarelMessages.MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_WHITHOUTIP"], Language.Messages["ERR_MSGBOXTITLE_ERROR"]);
                }
                else
                {
                    res = true;
                }
            }
            catch (Exception ex)
            {
                res = false;
                MisarelMessages.MsgError.UnexpectedError("DialogEditUnit", "VerifyUnitFields", ex);
            }
            return res;
        }

        /// <summary>
        /// The counter and its label are disabled only for index 2. Choosing that option also
        /// resets the count to 1, so GetUnitType then reports 1 counter for it.
        /// </summary>
        private void cmbUnitType_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblForceNumPecos.Enabled = nudNumPecos.Enabled= (cmbUnitType.SelectedIndex!=2);
            switch (cmbUnitType.SelectedIndex)
            {
                case 0:
                    lblUnitTypeDescription.Text = Language.Messages["LBL_AUTO_OPTION_DESCRIPTION"];
                    break;
                case 1:
                    lblUnitTypeDescription.Text = Language.Messages["LBL_FORCE_PECO_OPTION_DESCRIPTION"];
                    break;
                case 2:
                    lblUnitTypeDescription.Text = Language.Messages["LBL_FORCE_AXCLICK_OPTION_DESCRIPTION"];
                    nudNumPecos.Value = 1;
                    break;
            }
        }

        /// <summary>
        /// Index 0 returns None with numCounters set to 0. Indices 1 and 2 return the spinner
        /// value, which the designer limits to 1 to 8. With no selection, the result is None and
        /// numCounters keeps the caller's value.
        /// </summary>
        public UnitType GetUnitType(ref int numCounters)
        {
            UnitType utRes=UnitType.None;
            switch (cmbUnitType.SelectedIndex)
            {
                case 0:
                    utRes = UnitType.None;
                    numCounters = 0;
                    break;
                case 1:
                    utRes = UnitType.Peco;
                    numCounters =(int)nudNumPecos.Value;
                    break;
                case 2:
                    utRes = UnitType.AxClick;
                    numCounters =(int) nudNumPecos.Value;
                    break;
            }
            return utRes;
        }
    }
}
