/*
 * Edits one shop record in a modal form: its address fields, plus two read-only grids listing the
 * shop's units and variables, each with buttons that open a child dialog. On load the form styles
 * its controls, sets texts from the language table, and fills the boxes from the stored shop or
 * clears them for a new one. It then fills the unit grid while recording each unit's name, and
 * fills the variable grid. New, edit and delete actions first make sure a shop row exists,
 * inserting a placeholder shop when needed, and then write through the data business object.
 * Saving validates the name, writes the shop, creates or renames its folder and unit subfolders
 * under the configured files directory, and refreshes every unit's counters. Counter refreshes
 * also add or remove the TotalClicks and TotalRatio variables, depending on whether any unit of
 * the shop is an AxClick unit.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LogMessages;

namespace DrabeTo
{
	/// <summary>
	/// DataBusiness must be set before the form is shown, because Load and every later action read
	/// and write through it; IdShop 0 opens the form for a new shop.
	/// </summary>
	public class DialogEditShop : System.Windows.Forms.Form
	{
		// Instances
		private PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness mdataBusiness;
		
		// Internal Management Var
		private int mintIdShop;
		/// <summary>
		/// Name the shop's folder currently has on disk. SaveShop compares it with the name being
		/// saved to decide between creating and renaming the folder.
		/// </summary>
		private string mstrNameShop = "";
		/// <summary>
		/// One entry per unit row from the first grid load, including units hidden from the grid.
		/// SaveShop renames unit subfolders whose OldName and NewName differ. It stays null when
		/// the shop had no units at that first load.
		/// </summary>
		private UpdateNameUnit[] arrayNameUnits;
		/// <summary>
		/// Set to true once any counter update reports a change, and reset only in Load. Cancel
		/// asks for confirmation when it is set, even if no text box changed.
		/// </summary>
		private bool mblUpdateCounters;
		
		private System.Windows.Forms.GroupBox gbxProperties;
		private System.Windows.Forms.TextBox txtShopComments;
		private System.Windows.Forms.TextBox txtShopZip;
		private System.Windows.Forms.TextBox txtShopState;
		private System.Windows.Forms.TextBox txtShopCity;
		private System.Windows.Forms.TextBox txtShopAddress;
		private System.Windows.Forms.TextBox txtShopName;
		private System.Windows.Forms.Label lblShopComments;
		private System.Windows.Forms.Label lblShopZip;
		private System.Windows.Forms.Label lblShopState;
		private System.Windows.Forms.Label lblShopCity;
		private System.Windows.Forms.Label lblShopAddress;
		private System.Windows.Forms.Label lblShopName;
		private System.Windows.Forms.GroupBox gbxUnits;
		private System.Windows.Forms.Button btnNewUnit;
		private System.Windows.Forms.Button btnEditUnit;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox gbxVariables;
		private System.Windows.Forms.Button btnDeleteUnit;
		private System.Windows.Forms.Button btnDeleteVariable;
		private System.Windows.Forms.Button btnNewVariable;
		private System.Windows.Forms.Button btnEditVariable;
		private System.Windows.Forms.TextBox txtShopCountry;
		private System.Windows.Forms.Label lblShopCountry;
		private System.Windows.Forms.DataGridView dgUnits;
		private System.Windows.Forms.DataGridView dgVariables;
		private System.Windows.Forms.TextBox txtFormula;
		private System.Windows.Forms.Label lblFormula;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DialogEditShop()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Keeps this child dialog from getting its own taskbar button.
			this.ShowInTaskbar = false;
		}

		#region Properties
		/// <summary>
		/// Shared with every child dialog and with each CheckCounters instance this form creates.
		/// </summary>
		public PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness DataBusiness
		{
			get 
			{
				return this.mdataBusiness;
			}
			set 
			{
				this.mdataBusiness = value;
			}
		}
		/// <summary>
		/// 0 means a new shop. After SaveShop inserts the shop, this holds the new id, so a caller
		/// can read it back once the dialog closes.
		/// </summary>
		public int IdShop
		{ 
			get 
			{
				return this.mintIdShop;
			}
			set 
			{ 
				this.mintIdShop = value;
			}
		}
		#endregion

		// Void LoadChildsControls
		//
		// Load and Format child controls
		private void LoadChildsControls()
		{
			try 
			{
				// Runs after InitializeComponent, so these settings override the designer values
				// for the title, start position and border.
				this.Text = Languages.Language.Messages["LBL_SHOP"];
				this.StartPosition = FormStartPosition.CenterParent;
				this.FormBorderStyle = FormBorderStyle.FixedDialog;

				// Texts
				this.txtShopName.MaxLength = 255;
				this.txtShopAddress.MaxLength = 255;
				this.txtShopCity.MaxLength = 255;
				this.txtShopState.MaxLength = 255;
				// The designer limits the zip box to 20 characters. Because this runs later, the
				// limit becomes 255.
				this.txtShopZip.MaxLength = 255;
				this.txtShopCountry.MaxLength = 255;
				this.txtFormula.MaxLength = 255;
				this.txtShopComments.ScrollBars = ScrollBars.Vertical;

				// DataGrids -> Unit
				this.dgUnits.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				// Both grids are single, full-row selection and read-only. Because of this,
				// SelectedRows[0] is always one whole row, and its hidden column 0 gives the id
				// that the edit and delete handlers use.
				this.dgUnits.MultiSelect = false;
				this.dgUnits.AllowDrop = false;
				this.dgUnits.AllowUserToAddRows = false;
				this.dgUnits.AllowUserToDeleteRows = false;
				this.dgUnits.ReadOnly = true;

				// DataGrids -> Variables
				this.dgVariables.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				this.dgVariables.MultiSelect = false;
				this.dgVariables.AllowDrop = false;
				this.dgVariables.AllowUserToAddRows = false;
				this.dgVariables.AllowUserToDeleteRows = false;
				this.dgVariables.ReadOnly = true;

			} 
			catch (Exception ex)
			{
				// Show assert
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "LoadChildsControls", ex);
			}

		}

		// Void LoadDataShop
		//
		// Load Shop
		private void LoadDataShop()
		{
			try
			{
				// Reads the stored shop by id. Each box is filled from the Spanish-named column of
				// the same field, and a DBNull value becomes an empty string through ToString.
				DataRow drwShop = mdataBusiness.GetShop(mintIdShop);

				this.txtShopName.Text = drwShop["Nombre"].ToString();
				// Captured before the user can edit the box, so it keeps the folder's name even
				// after txtShopName changes.
				this.mstrNameShop = this.txtShopName.Text;
				this.txtShopAddress.Text = drwShop["Direccion"].ToString();
				this.txtShopCity.Text = drwShop["Ciudad"].ToString();
				this.txtShopState.Text = drwShop["Provincia"].ToString();
				this.txtShopZip.Text = drwShop["CP"].ToString();
				this.txtShopCountry.Text = drwShop["Pais"].ToString();
				this.txtShopComments.Text = drwShop["Comentarios"].ToString();
				this.txtFormula.Text = drwShop["Formula"].ToString();
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "LoadDataShop", ex);
			}
		}

		// Void ClearDataShop
		//
		// Clear datacontrols
		private void ClearDataShop()
		{
			try
			{
				// For a new shop, this wipes the sample texts the designer puts in the boxes and
				// disables the edit and delete buttons of both grids.
				this.txtShopName.Text = "";
				this.txtShopAddress.Text = "";
				this.txtShopCity.Text = "";
				this.txtShopState.Text = "";
				this.txtShopZip.Text = "";
				this.txtShopCountry.Text = "";
				this.txtShopComments.Text = "";
				this.txtFormula.Text = "";
				// Clear Others
				dgUnits.DataSource = null;
				btnEditUnit.Enabled = false;
				btnDeleteUnit.Enabled = false;
				dgVariables.DataSource = null;
				btnEditVariable.Enabled = false;
				btnDeleteVariable.Enabled = false;
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "ClearDataShop", ex);
			}
		}

		// Void RefreshLabels
		//
		// Refresh Laberls Controls
		private void RefreshLabels()
		{
			// Replaces the designer's fixed captions with texts from the language table. The same
			// BTN_NEW, BTN_EDIT and BTN_DELETE keys serve both button groups.
			try
			{
				// Labels Shop
				this.lblShopName.Text = Languages.Language.Messages["LBL_NAME"];
				this.lblShopAddress.Text = Languages.Language.Messages["LBL_ADDRESS"];
				this.lblShopCity.Text = Languages.Language.Messages["LBL_CITY"];
				this.lblShopComments.Text = Languages.Language.Messages["LBL_COMMENTS"];
				this.lblFormula.Text = Languages.Language.Messages["LBL_FORMULA"];
				this.lblShopState.Text = Languages.Language.Messages["LBL_STATE"];
				this.lblShopZip.Text = Languages.Language.Messages["LBL_ZIP"];
				this.lblShopCountry.Text = Languages.Language.Messages["LBL_COUNTRY"];
				this.btnOK.Text = Languages.Language.Messages["BTN_SAVE"];
				this.btnCancel.Text = Languages.Language.Messages["BTN_CANCEL"];
				// Labels Unit
				this.gbxUnits.Text = Languages.Language.Messages["LBL_UNITS"];
				this.btnNewUnit.Text = Languages.Language.Messages["BTN_NEW"];
				this.btnEditUnit.Text = Languages.Language.Messages["BTN_EDIT"];
				this.btnDeleteUnit.Text = Languages.Language.Messages["BTN_DELETE"];
				// Labels Variable
				this.gbxVariables.Text = Languages.Language.Messages["LBL_VARIABLES"];
				this.btnNewVariable.Text = Languages.Language.Messages["BTN_NEW"];
				this.btnEditVariable.Text = Languages.Language.Messages["BTN_EDIT"];
				this.btnDeleteVariable.Text = Languages.Language.Messages["BTN_DELETE"];
			}
			catch (Exception ex)
			{
				// Show assert
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "RefreshLabels", ex);
			}
		}

		// Void LoadUnitGrid
		//
		// Load Unit List
		private void LoadUnitGrid(bool blFirstLoadUnit)
		{
			try
			{
				// Every unit of the shop, including external ones. Each one also costs a default
				// IP lookup in the loop below.
				DataRow[] arrayUnits = mdataBusiness.GetUnitsShop(mintIdShop);
				int intCounter;

				// First load, generate columns
				if (this.dgUnits.ColumnCount == 0) 
				{
					// Columns are built only when the grid has none, so later reloads keep the
					// headers and replace only the rows.
					this.dgUnits.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
					// Six columns matching the six-value arrays added below. Column 0 is named
					// IdEquipo and hidden, so LoadDialogEditUnit can find a row by id through
					// Cells["IdEquipo"].
					this.dgUnits.ColumnCount = 6;
					this.dgUnits.ColumnHeadersVisible = true;

					// Make headers for grid
					this.dgUnits.Columns[0].Name = "IdEquipo";
					this.dgUnits.Columns[0].Visible = false;
					this.dgUnits.Columns[1].HeaderText = Languages.Language.Messages["LBL_NAME"];
					this.dgUnits.Columns[2].HeaderText = Languages.Language.Messages["LBL_USERNAME"];
					// Column 3 shows the default address of each unit; its header joins the
					// server, IP:port and default labels.
					this.dgUnits.Columns[3].HeaderText = Languages.Language.Messages["LBL_SERVER"] + ":" + Languages.Language.Messages["LBL_IPPORT"] + " (" + Languages.Language.Messages["LBL_DEFAULT"] + ")";
					this.dgUnits.Columns[4].HeaderText = Languages.Language.Messages["LBL_LOCATION"];
					this.dgUnits.Columns[5].HeaderText = Languages.Language.Messages["LBL_UNITTYPE"];

				}

				// The tracking array is allocated only on the first load and only when there are
				// units. With zero units it stays null, and later loads skip name tracking.
				if (arrayUnits.Length > 0)
				{
					if (blFirstLoadUnit) 
					{
						// Sized to all unit rows, not just the rows shown, because intCounter
						// advances for external units too.
						arrayNameUnits = new UpdateNameUnit[arrayUnits.Length];
					}
				}
				
				// Clear All Rows
				this.dgUnits.Rows.Clear();
				// Insert Rows
				intCounter = 0;
				foreach (DataRow drwUnit in arrayUnits)
				{
					// The default address is looked up per unit; the string stays empty when there
					// is none. A non-empty port is appended after a colon, so port 8080 yields the
					// address followed by ":8080".
					DataRow drwIpAddress = mdataBusiness.GetIPAddressByDefault(Convert.ToInt32(drwUnit["IdEquipo"]));
					string strIDUnitIpDefault = "";
					if (drwIpAddress != null) 
					{
						strIDUnitIpDefault = drwIpAddress["DireccionIP"].ToString();
						if (drwIpAddress["Puerto"].ToString().Length > 0)
						{
							strIDUnitIpDefault += ":" + drwIpAddress["Puerto"];
						}
					}
					// Units whose Externo flag is true get no grid row but still take a slot in
					// arrayNameUnits.
					if (!Convert.ToBoolean(drwUnit["Externo"])) 
					{
						// Add to grid
						this.dgUnits.Rows.Add(new Object[] 
							{ drwUnit["IdEquipo"],
								drwUnit["Nombre"],
								drwUnit["Usuario"],
								strIDUnitIpDefault,
								drwUnit["Location"],
								drwUnit["UnitType"]}
							);
					}
					// On the first load each slot gets the unit id, with the current name stored
					// as both OldName and NewName.
					if (blFirstLoadUnit) 
					{
						arrayNameUnits[intCounter].Id = drwUnit["IdEquipo"].ToString();
						arrayNameUnits[intCounter].NewName = drwUnit["Nombre"].ToString();
						arrayNameUnits[intCounter].OldName = drwUnit["Nombre"].ToString();
					}
					else if (arrayNameUnits != null)
					{
						// On later loads the unit is found by id. NewName takes the stored name
						// only when that name differs from OldName; an id with no matching slot
						// changes nothing.
						for (int i = 0; i < arrayNameUnits.Length; i++)
						{
							if (arrayNameUnits[i].Id == drwUnit["IdEquipo"].ToString() && arrayNameUnits[i].OldName != drwUnit["Nombre"].ToString()) 
							{
								arrayNameUnits[i].NewName = drwUnit["Nombre"].ToString();
							}
						}
					}
					// Counts every unit row, shown or not, so slot i lines up with row i of the
					// first load.
					intCounter += 1;
				}

				// The buttons follow the visible rows, so a shop whose units are all external
				// shows none and disables edit and delete.
				if (this.dgUnits.Rows.Count > 0) 
				{
					this.btnEditUnit.Enabled = true;
					this.btnDeleteUnit.Enabled = true;
				} 
				else 
				{
					this.btnEditUnit.Enabled = false;
					this.btnDeleteUnit.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "LoadUnitGrid", ex);
			}
		}

		// Void LoadVariableGrid
		//
		// Load Variable List
		private void LoadVariableGrid()
		{
			try
			{
				// Rows are fully rebuilt on each call. Operand lookups below add one GetVariable
				// query per set operand.
				DataRow[] arrayVariables = mdataBusiness.GetVariablesShop(mintIdShop);
				
				// First load, generate columns
				if (this.dgVariables.ColumnCount == 0) 
				{
					dgVariables.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
					// Seven columns matching the arrays added per row. Column 0 is hidden and
					// named IdVariable, so rows can be found by id after editing.
					this.dgVariables.ColumnCount = 7;
					this.dgVariables.ColumnHeadersVisible = true;

					// Make headers for grid
					this.dgVariables.Columns[0].Name = "IdVariable";
					this.dgVariables.Columns[0].Visible = false;
					this.dgVariables.Columns[1].HeaderText = Languages.Language.Messages["LBL_NAME"];
					this.dgVariables.Columns[2].HeaderText = Languages.Language.Messages["LBL_VARIABLEIMPORT"];
					this.dgVariables.Columns[3].HeaderText = Languages.Language.Messages["LBL_VALIDATE_MAX"];
					this.dgVariables.Columns[4].HeaderText = Languages.Language.Messages["LBL_VALIDATE_MIN"];
					this.dgVariables.Columns[5].HeaderText = Languages.Language.Messages["LBL_VARIABLEA"];
					this.dgVariables.Columns[6].HeaderText = Languages.Language.Messages["LBL_VARIABLEB"];

				}
				// Clear All Rows
				this.dgVariables.Rows.Clear();
				// Insert Rows
				foreach (DataRow drwVariable in arrayVariables)
				{
					// An empty kind text and "-" operands are the defaults; only Ratio and
					// Differential replace the operands.
					string strImport = "";
					string strVariableA = "-";
					string strVariableB = "-";
					// The stored type number is cast to the enum. A value matching no case below
					// leaves the kind column empty.
					int intVariableType = Convert.ToInt32(drwVariable["IdTipoVariable"]);
					PeCoGraphDataBusinessLayer.VariablesType eVariableType = (PeCoGraphDataBusinessLayer.VariablesType)intVariableType;
					switch (eVariableType)
					{
						case PeCoGraphDataBusinessLayer.VariablesType.Calculated:
							
							strImport = Languages.Language.Messages["LBL_VARIABLECOUNTS"];
							break;
						case PeCoGraphDataBusinessLayer.VariablesType.CalculatedSumImported:
							strImport = Languages.Language.Messages["LBL_VARIABLEIMPORTEDSUM"];
							break;
						case PeCoGraphDataBusinessLayer.VariablesType.ImportedDivCalculated:
							strImport = Languages.Language.Messages["LBL_VARIABLEIMPORTEDRATIO1"];
							break;
						case PeCoGraphDataBusinessLayer.VariablesType.CalculatedDivImported:
							strImport = Languages.Language.Messages["LBL_VARIABLEIMPORTEDRATIO2"];
							break;
						case PeCoGraphDataBusinessLayer.VariablesType.Ratio:
						case PeCoGraphDataBusinessLayer.VariablesType.Differential:
							// Ratio and Differential share the operand lookup and differ only in
							// the label.
							strImport = (eVariableType == PeCoGraphDataBusinessLayer.VariablesType.Ratio) ? Languages.Language.Messages["LBL_VARIABLERATIO"] : Languages.Language.Messages["LBL_VARIABLEDIFERENCIAL"];
							// The null and DBNull checks must come before the (int) cast, which
							// needs an int column. An operand id whose variable no longer exists
							// keeps "-".
							if (drwVariable["VariableA"] != null && drwVariable["VariableA"] != DBNull.Value)
							{
								int intVariableA = (int)drwVariable["VariableA"];
								DataRow drwOperand = mdataBusiness.GetVariable(intVariableA);
								if (drwOperand != null)
								{
									strVariableA = drwOperand["Nombre"].ToString();
								}
							}
							if (drwVariable["VariableB"] != null && drwVariable["VariableB"] != DBNull.Value)
							{
								int intVariableB = (int)drwVariable["VariableB"];
								DataRow drwOperand = mdataBusiness.GetVariable(intVariableB);
								if (drwOperand != null)
								{
									strVariableB = drwOperand["Nombre"].ToString();
								}
							}
							
							break;
					}
					string strMaximum = "-";
					// The && chain short-circuits. DBNull gives an empty ToString, so it stops
					// before the (double) cast. Only positive values are shown: 12.5 shows "12.5",
					// while 0 or a negative value shows "-".
					if (drwVariable["Maximum"] != null && !String.IsNullOrEmpty(drwVariable["Maximum"].ToString()) && (double)drwVariable["Maximum"] > 0)
					{
						strMaximum = drwVariable["Maximum"].ToString();
					}
					string strMinimum = "-";
					// Same rule as the maximum: a missing, empty, zero or negative minimum shows
					// "-".
					if (drwVariable["Minimum"] != null && !String.IsNullOrEmpty(drwVariable["Minimum"].ToString()) && (double)drwVariable["Minimum"] > 0)
					{
						strMinimum = drwVariable["Minimum"].ToString();
					}

					// Add to grid
					this.dgVariables.Rows.Add(new Object[] 
						{ drwVariable["IdVariable"], 
							drwVariable["Nombre"],
							strImport,
							strMaximum, 
							strMinimum,
							strVariableA, 
							strVariableB}
						);
				}

				// Enabled and Disabled buttons
				EnabledVariableButtons();

			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "LoadVariableGrid", ex);
			}
		}

		// Void EnabledVariableButtons
		//
		// Enabled of disabled buttons variable
		private void EnabledVariableButtons()
		{
			try
			{
				// Edit is enabled whenever rows exist. Delete depends on the selected row's name.
				if (this.dgVariables.Rows.Count > 0) 
				{
					this.btnEditVariable.Enabled = true;
					// With rows but no selected row, the delete button keeps whatever state it had
					// before.
					if (dgVariables.SelectedRows.Count > 0)
					{
						string strName = dgVariables.SelectedRows[0].Cells[1].Value.ToString();
						// Cells[1] is the name column. The TotalIn, TotalClicks and TotalRatio
						// variables can never be deleted from this grid, because
						// CheckAxClickVariables manages the last two.
						if (strName == "TotalIn" || strName == "TotalClicks" || strName == "TotalRatio")
						{
							this.btnDeleteVariable.Enabled = false;
						}
						else
						{
							this.btnDeleteVariable.Enabled = true;
						}
					}
				} 
				else 
				{
					this.btnEditVariable.Enabled = false;
					this.btnDeleteVariable.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "EnabledVariableButtons", ex);
			}
		}

		// Void EnabledUnitButtons
		//
		// Enabled of disabled buttons unit
		private void EnabledUnitButtons()
		{
			try
			{
				// blTotalVariables is always true here, so both buttons follow the row count
				// alone.
				bool blTotalVariables = true;
				if (blTotalVariables && this.dgUnits.Rows.Count > 0) 
				{
					this.btnDeleteUnit.Enabled = true;
					this.btnEditUnit.Enabled = true;
				} 
				else 
				{
					this.btnDeleteUnit.Enabled = false;
					this.btnEditUnit.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "EnabledUnitButtons", ex);
			}
		}

		// Void UpdateCounters
		//
		// Update counters units
		private bool UpdateCounters(bool forceConnectAndRead, int newValue)
		{
			// ORs together the result of every unit, so true means at least one unit reported a
			// change.
			bool blUpdateCounters = false;
			try
			{
				// Every unit of the shop, including external ones, is contacted.
				DataRow[] arrayUnits = mdataBusiness.GetUnitsShop(mintIdShop);
				bool haveAxClick = false;

				for (int i = 0; i < arrayUnits.Length; i++) 
				{
					int idU = Convert.ToInt32(arrayUnits[i]["IdEquipo"]);
					string userName = arrayUnits[i]["Usuario"].ToString();
					// The stored password is decoded through Miscellaneous.DecodePassword before
					// it reaches CheckCounters.
					string password = Miscellaneous.DecodePassword(arrayUnits[i]["Password"].ToString(), "PASSWORD_ENCODING_KEY");
					string ipU = mdataBusiness.GetUnitIpDefault(idU);
					// A fresh CheckCounters is built for each unit, with that unit's default
					// server, credentials and id.
					CheckCounters cc = new CheckCounters();
					cc.DataBusiness = mdataBusiness;
					cc.Server = ipU;
					cc.UserName = userName;
					cc.Password = password;
					cc.IdUnit = idU;
					// A newValue of 0 or less means a plain refresh: forceConnectAndRead is passed
					// through and this form is the owner. A positive value sets every unit's
					// counter count. For example, ChangeCountersNeeded with NewValue 4 calls
					// ChangeCountersNumber(4) on each unit.
					if (newValue <= 0)
					{
						blUpdateCounters |= cc.UpdateCounters(forceConnectAndRead, this);
					}
					else 
					{
						blUpdateCounters |= cc.ChangeCountersNumber(newValue);
					}

					// One AxClick unit is enough to make haveAxClick true for the variable check
					// that follows the loop.
					haveAxClick |= cc.IsAxClick;
				}
				// Comprobamos si hay las variables de AxClick y correctas o no
				this.CheckAxClickVariables(haveAxClick);

				// The form flag only ever goes from false to true here. An exception skips this
				// step, and the method returns whatever was collected before the failure.
				if (blUpdateCounters) 
				{
					this.mblUpdateCounters = true;
				}
			}
			catch (Exception ex)
			{
				// Show assert
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "UpdateCounters", ex);
			}
			return blUpdateCounters;
		}

		// True when a unit of the shop is an AxClick unit.
		private bool ShopHaveAxClick()
		{
			// Stops at the first unit the data layer reports as AxClick. A shop with no units
			// gives false.
			foreach (DataRow drwUnit in mdataBusiness.GetUnitsShop(mintIdShop))
				if (mdataBusiness.UnitHaveAxClick(Convert.ToInt32(drwUnit["IdEquipo"]))) return true;
			return false;
		}

		// void CheckAxClickVariables
		//
		// Check and create or remove TotalClics or TotalRatio variables
		private void CheckAxClickVariables(bool haveAxClick)
		{
			// Filled by one scan of the shop's variables by name. An id stays 0 when its variable
			// is absent.
			bool isTotalClicks = false;
			bool isTotalRatio = false;

			int idTotalInVariable = 0;
			int idTotalClicksVariable = 0;
			int idTotalRatioVariable = 0;

			// Obtenemos las posibles variables de Total
			DataRow[] arrayVariables = mdataBusiness.GetVariablesShop(mintIdShop);
			if (arrayVariables != null && arrayVariables.Length > 0)
			{
				foreach (DataRow drwVariable in arrayVariables)
				{
					string name = drwVariable["Nombre"].ToString();
					// TotalIn is tested on its own, outside the else-if chain, because only its id
					// is needed. It serves as operand A of TotalRatio and is never created or
					// removed here.
					if (name == "TotalIn")
					{
						idTotalInVariable = (int)drwVariable["IdVariable"];
					}
					if (name == "TotalClicks")
					{
						isTotalClicks = true;
						idTotalClicksVariable = (int)drwVariable["IdVariable"];
					}
					else if (name == "TotalRatio")
					{
						isTotalRatio = true;
						idTotalRatioVariable = (int)drwVariable["IdVariable"];
					}
				}
			}

			// Si alguna tienda tiene AxClick
			if (haveAxClick)
			{
				// Comprobamos si tenemos la variable de TotalClicks necesaria
				if (!isTotalClicks)
				{
					// Creates TotalClicks as a Calculated variable with both operand ids set to
					// -1. It then links the matching counters of every AxClick unit in the shop.
					idTotalClicksVariable = mdataBusiness.AddVariable(mintIdShop, "TotalClicks", (int)PeCoGraphDataBusinessLayer.VariablesType.Calculated, 0, 0, false, false, false, false, false, false, false, -1, -1);
					// La añadimos a esta tienda
					DataRow[] arrayUnits = mdataBusiness.GetUnitsShop(mintIdShop);

					foreach (DataRow drwUnit in arrayUnits)
					{
						int idU = (int)drwUnit["IdEquipo"];
						if (mdataBusiness.UnitHaveAxClick(idU))
						{
							DataRow[] counters = mdataBusiness.GetCountersUnit(idU);
							if (counters != null && counters.Length > 0)
							{
								for (int i = 0; i < counters.Length; i++)
								{
									DataRow counter = counters[i];
									// Only counters whose name ends in "In" are linked. A counter
									// named with an "In" suffix is summed into TotalClicks, while
									// one ending in "Out" is not.
									if (counter["Nombre"].ToString().EndsWith("In"))
									{
										mdataBusiness.AddCounterVariable(idTotalClicksVariable, (int)counter["IdContador"]);
									}
								}
							}
						}
					}
				}
				// Comprobamos si tenemos la variable de TotalRatio necesaria
				if (!isTotalRatio && idTotalInVariable != 0 && idTotalClicksVariable != 0)
				{
					// La añadimos
					mdataBusiness.AddVariable(mintIdShop, "TotalRatio", (int)PeCoGraphDataBusinessLayer.VariablesType.Ratio, 0, 0, false, false, false, false, false, false, false, idTotalInVariable, idTotalClicksVariable);
				}
			}
			else
			{
				// With no AxClick unit, TotalClicks and TotalRatio are removed if present; TotalIn
				// stays.
				if (isTotalClicks)
				{
					mdataBusiness.RemoveVariable(idTotalClicksVariable);
				}
				if (isTotalRatio)
				{
					mdataBusiness.RemoveVariable(idTotalRatioVariable);
				}
			}
		}

		#region Events and Docs

		private void DialogEditShop_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// Order matters. Controls and labels are set first, then the shop fields, then
				// LoadUnitGrid(true), which captures the unit names before any edit. The variable
				// grid is filled last.
				this.mblUpdateCounters = false;

				// Load and Format child controls
				LoadChildsControls();

				// Refresh Labels
				RefreshLabels();

				// An id of 0 means a new shop: the sample texts are cleared instead of loaded.
				if (mintIdShop != 0)
				{
					// Load Shop
					LoadDataShop();
				}
				else
				{
					// Clear data shop
					ClearDataShop();
				}

				// Load Unit list
				LoadUnitGrid(true);

				// Load Variable list
				this.LoadVariableGrid();

			} 
			catch (Exception ex)
			{
				// Show assert
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "DialogEditShop_Load", ex);
			}
		}

		// bool SaveShop
		//
		// Save Shop and Return True if All ok
		public bool SaveShop(string strName, string strAddress, string strCity, string strZIP, string strState, string strCountry, string strComments, string formula)
		{
			bool blSaveShop = false;

			try 
			{
				// An existing id updates the shop; 0 inserts it.
				if (mintIdShop != 0)
				{
					blSaveShop = mdataBusiness.UpdateShop(mintIdShop, strName, strAddress, strCity, strZIP, strState, strCountry, strComments, formula);
				}
				else
				{
					// AddShop returns the new id. A result of 0 leaves the save false. Otherwise
					// the id is stored, so later saves update this row instead of inserting again.
					int intInserted = mdataBusiness.AddShop(strName, strAddress, strCity, strZIP, strState, strCountry, strComments, formula);
					if (intInserted != 0)
					{
						mintIdShop = intInserted;
						blSaveShop = true;
					}
					
				}
				// Folder work and the counter refresh run only after the database write succeeded.
				// The refresh of every unit's counters still runs when a folder move failed.
				if (blSaveShop) 
				{
					// The configuration is loaded on each save to read FilesDirectory.
					Configurations.General conf = new Configurations.General();
					conf.Load();

					// The shop's folder is named after the shop, directly under FilesDirectory.
					string newDir = Path.Combine(conf.FilesDirectory, strName);

					// mstrNameShop is set by LoadDataShop, and here once the folder of a new shop
					// is created. An empty value means the shop has no folder yet, so it is created
					// instead of renamed; a later save (after SaveShop(string) has inserted the
					// shop for its first unit) renames it.
					if (mstrNameShop.Length == 0) 
					{
						// Create unit directory
						if (!Directory.Exists(newDir))
						{
							// An existing folder with that name is reused as it is.
							Directory.CreateDirectory(newDir);
						}
						mstrNameShop = strName;
					} 
					else 
					{
						// Rename folder shop
						string oldDir = Path.Combine(conf.FilesDirectory, mstrNameShop);
						// Nothing moves when the name is unchanged.
						if (oldDir != newDir)
						{
							// When the old folder is missing or the target already exists, no move
							// happens and the save still counts as successful.
							if (Directory.Exists(oldDir) && !Directory.Exists(newDir)) 
							{
								try
								{
									// Directory.Move throws IOException, for example when the
									// folder is in use. The save then returns false after the
									// database row has already been updated.
									Directory.Move(oldDir, newDir);
								}
								catch (IOException)
								{
									blSaveShop = false;
									MisarelMessages.MsgError.DisplayInformation(Languages.Language.Messages["MSGBOXTEXT_SHOP_WITH_FILE_OPEN"], Languages.Language.Messages["MSGBOXTEXT_INFORMATION"]);
								}
							}
						} 

						// Rename folders units
						if (arrayNameUnits != null)
						{
							// Unit subfolders are renamed inside the shop's current folder. A slot
							// with OldName U1 and NewName U2 moves the U1 folder under newDir to
							// U2. A slot whose OldName folder does not exist is skipped.
							for (int i = 0; i < arrayNameUnits.Length; i++) 
							{
								if (arrayNameUnits[i].OldName != arrayNameUnits[i].NewName) 
								{
									string oldNameU = Path.Combine(newDir, arrayNameUnits[i].OldName);
									if (Directory.Exists(oldNameU))
									{
										try
										{
											string newNameU = Path.Combine(newDir, arrayNameUnits[i].NewName);
											Directory.Move(oldNameU, newNameU);
										}
										catch (IOException)
										{
											blSaveShop = false;
											MisarelMessages.MsgError.DisplayInformation(Languages.Language.Messages["MSGBOXTEXT_SHOP_WITH_FILE_OPEN"], Languages.Language.Messages["MSGBOXTEXT_INFORMATION"]);
										}
									}
								}
							}
						}
					}
					// Update counters
					this.UpdateCounters(false, -1);
				}
			} 
			catch (Exception ex)
			{
				// Any other exception also turns the save into a failure.
				blSaveShop = false;
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "SaveShop", ex);
			}
			return blSaveShop;
		}
		private bool SaveShop(string strName)
		{
			bool blSaveShop = false;

			try 
			{
				// Units and variables need a shop id, so a new shop is inserted before a child
				// dialog opens. An existing shop is not written here.
				if (mintIdShop == 0)
				{
					if (strName.Length == 0)
					{
						// An empty name box becomes the placeholder name Shop_Temp; all other
						// fields are saved as null. This path skips VerifyShopFields.
						strName = "Shop_Temp";
					}
					blSaveShop = this.SaveShop(strName, null, null, null, null, null, null, null);
				}
				else 
				{
					// Already stored: nothing to save, so the caller may go on.
					blSaveShop = true;
				}
			} 
			catch (Exception ex)
			{
				blSaveShop = false;
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "SaveShop", ex);
			}
			return blSaveShop;
		}

		// bool VerifyShopFields	
		//
		// Verify mandatory and exist fields
		private bool VerifyShopFields()
		{
			bool blVerify = false;

			try 
			{
				// The checks run in order: empty name, duplicate name, then alphanumeric name.
				// Only the first failing check shows its message. The duplicate check passes the
				// current id along with the untrimmed text.
				if (this.txtShopName.Text.Trim() == "") 
				{
					// Show error
					MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_EMPTY", this.lblShopName.Text], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
				}
				else if (this.mdataBusiness.ExistNameShop(this.mintIdShop, txtShopName.Text)) 
				{
					MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_EXISTNAME", this.txtShopName.Text], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
				}
				else if (!Miscellaneous.IsAlphNumeric(this.txtShopName.Text.Trim()))
				{
					MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_ALPHANUMERIC"], Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
				}
				else 
				{
					blVerify = true;
				}
			} 
			catch (Exception ex)
			{
				blVerify = false;
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "VerifyShopFields", ex);
			}
			return blVerify;
		}

		// bool IsChanged	
		//
		// Check if shop is changed
		private bool IsChanged()
		{
			bool blIsChanged = false;

			try 
			{
				// The data layer's change flag is asked first. For a new shop (id 0), this is the
				// only test.
				if (this.mdataBusiness.IsChangedShop(this.mintIdShop))
				{		
					blIsChanged = true;
				} 
				// For a stored shop, each box is compared with its column. The first difference
				// ends the chain, and untrimmed text counts, so a trailing space is a change.
				if (!blIsChanged && this.mintIdShop != 0)
				{
					DataRow drwShop = this.mdataBusiness.GetShop(this.mintIdShop);
					if (drwShop["Nombre"].ToString() != this.txtShopName.Text)
					{		
						blIsChanged = true;
					}
					else if (drwShop["Direccion"].ToString() != this.txtShopAddress.Text)
					{		
						blIsChanged = true;
					}
					else if (drwShop["Ciudad"].ToString() != this.txtShopCity.Text)
					{		
						blIsChanged = true;
					}
					else if (drwShop["CP"].ToString() != this.txtShopZip.Text)
					{		
						blIsChanged = true;
					}
					else if (drwShop["Provincia"].ToString() != this.txtShopState.Text)
					{		
						blIsChanged = true;
					}
					else if (drwShop["Pais"].ToString() != this.txtShopCountry.Text)
					{		
						blIsChanged = true;
					}
					else if (drwShop["Comentarios"].ToString() != this.txtShopComments.Text)
					{		
						blIsChanged = true;
					}
					else if (drwShop["Formula"].ToString() != this.txtFormula.Text)
					{		
						blIsChanged = true;
					}
				} 
			} 
			catch (Exception ex)
			{
				blIsChanged = false;
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "IsChanged", ex);
			}
			return blIsChanged;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{

			try 
			{
				// cursor wait
				this.Cursor = Cursors.WaitCursor;

				// Check fields
				if (this.VerifyShopFields())
				{
					// Save shop
					bool blSaveShop = this.SaveShop(txtShopName.Text, txtShopAddress.Text, txtShopCity.Text, txtShopZip.Text, txtShopState.Text, txtShopCountry.Text, txtShopComments.Text, txtFormula.Text);
					// The dialog closes only when validation and save both succeed. Otherwise it
					// stays open with the user's input, even if the database row was already
					// written.
					if (blSaveShop)
					{				
						// Exit
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
				}
				// cursor default
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;

				// Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "btnOK_Click", ex);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try 
			{

				bool blCancel = true;

				// Asks before closing when a box differs from the stored shop or a counter update
				// reported changes. No answers keep the dialog open. Nothing written during the
				// session is undone here.
				if (this.IsChanged() || this.mblUpdateCounters)
				{
					if (MisarelMessages.MsgError.DisplayQuestion(Languages.Language.Messages["MSGBOXTEXT_CANCEL_CHANGE"], Languages.Language.Messages["MSGBOXTEXT_CANCEL"]) == DialogResult.Yes)
					{		
						blCancel = true;
					}
					else 
					{
						blCancel = false;
					}
				}
				if (blCancel)
				{
					this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				// Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "btnCancel_Click", ex);
			}
		}

		// bool LoadDialogEditUnit
		//
		// Load Dialog to edit unit and if pressed ok return true
		private bool LoadDialogEditUnit(int intIdUnit, int intIdShop)
		{
			bool blIsChanged = false;
			try
			{
				// Id 0 asks the child dialog to create a unit.
				bool blRemoveUnit = true;
				if (intIdUnit != 0) 
				{
					blRemoveUnit = false;
				}
				using (DialogEditUnit deDialogEditUnit = new DialogEditUnit())
				{
					deDialogEditUnit.BackColor = this.BackColor;
					deDialogEditUnit.DataBusiness = this.mdataBusiness;
					deDialogEditUnit.IdUnit = intIdUnit;
					deDialogEditUnit.IdShop = intIdShop;
					deDialogEditUnit.ShowDialog(this);

					// Read back because the child dialog may have inserted the unit and assigned
					// it an id.
					intIdUnit = deDialogEditUnit.IdUnit;
					// On OK the grid is reloaded in tracking mode, so a renamed unit's NewName is
					// recorded for SaveShop.
					if (deDialogEditUnit.DialogResult == DialogResult.OK)
					{
						// Refresh Grid Units
						this.LoadUnitGrid(false);
						blIsChanged = true;

						// Check type of counter sensor
						int numCounters = 0;
						// GetUnitType also fills numCounters through the ref argument.
						UnitType unitType = deDialogEditUnit.GetUnitType(ref numCounters);

						// A unit of no type triggers a refresh of every unit's counters. Any other
						// type sets its own counter count from numCounters, then rechecks the
						// total variables against the shop's units.
						if (unitType == UnitType.None)
						{
							this.UpdateCounters(false, -1);
						}
						else
						{
							// The same per-unit CheckCounters setup as UpdateCounters, applied
							// only to the edited unit. The AxClick flag comes from the type the
							// dialog reports.
							DataRow drwU = mdataBusiness.GetUnit(intIdUnit);
							string userName = drwU["Usuario"].ToString();
							string password = Miscellaneous.DecodePassword(drwU["Password"].ToString(), "PASSWORD_ENCODING_KEY");
							string ipU = mdataBusiness.GetUnitIpDefault(intIdUnit);
							CheckCounters cc = new CheckCounters();
							cc.DataBusiness = mdataBusiness;
							cc.Server = ipU;
							cc.UserName = userName;
							cc.Password = password;
							cc.IdUnit = intIdUnit;
							cc.IsAxClick = unitType == UnitType.AxClick;
							cc.ChangeCountersNumber(numCounters);

							// Comprobamos si hay las variables de AxClick y correctas o no
							this.CheckAxClickVariables(ShopHaveAxClick());
						}
					}
					else
					{
						// A unit inserted by the child dialog but then cancelled is removed, so a
						// new unit survives only through OK.
						if (blRemoveUnit && intIdUnit != 0)
						{
							this.mdataBusiness.RemoveUnit(intIdUnit);
						}
					}
					// Select row edited or created
					if (intIdUnit != 0)
					{

						// Reselects the edited row by its hidden IdEquipo. A removed or external
						// unit has no row, so none is selected. The variable grid is then
						// refreshed.
						foreach (System.Windows.Forms.DataGridViewRow drwRow in dgUnits.Rows)
						{
							if (Convert.ToInt32(drwRow.Cells["IdEquipo"].Value) == intIdUnit) 
							{
								Miscellaneous.SelectRowDataGrid(dgUnits, drwRow.Index);
								break;
							}
						}
						// Update variables usage counters
						this.LoadVariableGrid();
					}
				}
			}
			catch (Exception ex)
			{
				// Show assert
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "LoadDialogEditUnit", ex);
			}
			// True only when the child dialog closed with OK.
			return blIsChanged;
		}

		private void btnNewUnit_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// The shop must exist first. This may insert it with the placeholder name, and it
				// sets mintIdShop.
				if (this.SaveShop(txtShopName.Text))
				{
					LoadDialogEditUnit(0, mintIdShop);
				}
			}
			catch (Exception ex)
			{
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "btnNewUnit_Click", ex);
			}
		}

		private void btnEditUnit_Click(object sender, System.EventArgs e)
		{
			try 
			{
				EditUnit();
			}
			catch (Exception ex)
			{
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "btnEditUnit_Click", ex);
			}
		}

		private void dgUnits_DoubleClick(object sender, System.EventArgs e)
		{
			try 
			{
				EditUnit();
			}
			catch (Exception ex)
			{
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "dgUnits_DoubleClick", ex);
			}
		}

		// Void EditUnit
		//
		// Edit unit
		private void EditUnit()
		{
			try 
			{
				if (dgUnits.SelectedRows.Count > 0)
				{
					// Hidden column 0 holds the unit id.
					int intIdUnit = Convert.ToInt32(dgUnits.SelectedRows[0].Cells[0].Value);
					if (this.SaveShop(txtShopName.Text))
					{
						this.LoadDialogEditUnit(intIdUnit, mintIdShop);
					}
				}
				else 
				{
					// Show Message
					MisarelMessages.MsgError.DisplayInformation(Languages.Language.Messages["ERR_MSGBOXTEXT_UNITNOTSELECTED"], Languages.Language.Messages["MSGBOXTEXT_INFORMATION"]);
				}
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "EditUnit", ex);
			}
		}

		private void btnDeleteUnit_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if (dgUnits.SelectedRows.Count > 0) 
				{
					int intIdUnit = Convert.ToInt32(dgUnits.SelectedRows[0].Cells[0].Value);
					if (intIdUnit != 0)
					{
						// A unit that variables still reference cannot be deleted. Their names are
						// listed one per line, so variables A and B append "\n - A\n - B" to the
						// message.
						ArrayList arrayVariablesWithUnits = this.mdataBusiness.VerifyRelationVariablesWithUnit(intIdUnit);
						if (arrayVariablesWithUnits.Count > 0)
						{
							string strTextVariablesWithUnit = "";
							foreach (string strVariableName in arrayVariablesWithUnits)
							{
								strTextVariablesWithUnit += "\n - " + strVariableName;
							}
							MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_LISTVARIABLESUNIT"] + strTextVariablesWithUnit, Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
						}
						else 
						{
							// After removal, the AxClick variables are checked before the unit
							// grid reloads, so total variables are dropped once the last AxClick
							// unit is gone.
							if (MisarelMessages.MsgError.DisplayQuestion(Languages.Language.Messages["MSGBOXTEXT_DELETE"], Languages.Language.Messages["LBL_UNIT"]) == DialogResult.Yes)
							{
								// Remove Unit
								mdataBusiness.RemoveUnit(intIdUnit);

								// Comprobamos si hay las variables de AxClick y correctas o no
								this.CheckAxClickVariables(ShopHaveAxClick());

								// Refresh Grid Units
								LoadUnitGrid(false);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "btnDeleteUnit_Click", ex);
			}
		}

		private void dgUnits_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try 
			{
				// Grid selection moves re-evaluate the unit buttons; EnabledUnitButtons looks only
				// at the row count.
				EnabledUnitButtons();
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "dgUnits_CurrentCellChanged", ex);
			}
		}

		// bool LoadDialogEditVariable
		//
		// Load Dialog to edit variable and if pressed ok return true
		private bool LoadDialogEditVariable(int intIdVariable, int intIdShop)
		{
			bool blIsChanged = false;
			try
			{
				// Every unit's counters are refreshed before the variable dialog opens.
				this.Cursor = Cursors.WaitCursor;
				this.UpdateCounters(false, -1);

				bool blRemoveVariable = true;
				if (intIdVariable != 0) 
				{
					blRemoveVariable = false;
				}
				using (DialogEditVariable deDialogEditVariable = new DialogEditVariable())
				{
					deDialogEditVariable.BackColor = this.BackColor;
					deDialogEditVariable.DataBusiness = this.mdataBusiness;
					deDialogEditVariable.IdVariable = intIdVariable;
					deDialogEditVariable.IdShop = intIdShop;
					// While the child dialog is open, its requests come back here: a refresh
					// request forces a connect and read of every unit, and a change request sets
					// every unit's counter count.
					deDialogEditVariable.RefreshCountersNeeded += new EventHandler(deVariable_RefreshCountersNeeded);
					deDialogEditVariable.ChangeCountersNeeded += new DrabeTo.CountersChangedEventHandler(deVariable_ChangeCountersNeeded);
					deDialogEditVariable.ShowDialog(this);
					// Unsubscribing with a new delegate works because delegates compare by target
					// and method.
					deDialogEditVariable.RefreshCountersNeeded -= new EventHandler(deVariable_RefreshCountersNeeded);
					deDialogEditVariable.ChangeCountersNeeded -= new DrabeTo.CountersChangedEventHandler(deVariable_ChangeCountersNeeded);
					intIdVariable = deDialogEditVariable.IdVariable;
					if (deDialogEditVariable.DialogResult == DialogResult.OK)
					{
						// Refresh Grid Variables
						this.LoadVariableGrid();
						blIsChanged = true;
					}
					else
					{
						// A variable inserted by the child dialog but then cancelled is removed.
						if (blRemoveVariable && intIdVariable != 0)
						{
							this.mdataBusiness.RemoveVariable(intIdVariable);
						}
					}
					// Select row edited or created
					if (intIdVariable != 0)
					{

						// Reselects the edited or created variable by its hidden IdVariable
						// column.
						foreach (System.Windows.Forms.DataGridViewRow drwRow in dgVariables.Rows)
						{
							if (Convert.ToInt32(drwRow.Cells["IdVariable"].Value) == intIdVariable) 
							{
								Miscellaneous.SelectRowDataGrid(dgVariables, drwRow.Index);
								break;
							}
						}
					}
				}
				this.Cursor = Cursors.Default;
			}
			catch (Exception ex)
			{
				this.Cursor = Cursors.Default;
				blIsChanged = false;
				// Show assert
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "LoadDialogEditVariable", ex);
			}
			return blIsChanged;
		}

		void deVariable_ChangeCountersNeeded(object sender, DrabeTo.CountersChangedEventArgs args)
		{
			// Carries the child dialog's new count into UpdateCounters. A NewValue of 0 or less
			// falls back to a plain refresh.
			this.UpdateCounters(false, args.NewValue);
		}

		void deVariable_RefreshCountersNeeded(object sender, EventArgs e)
		{
			// A forced connect and read of every unit, with no count change.
			this.UpdateCounters(true, -1);
		}

		private void btnNewVariable_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Ensures the shop row exists, then opens the variable dialog with id 0 to create
				// one.
				if (this.SaveShop(txtShopName.Text))
				{
					LoadDialogEditVariable(0, mintIdShop);
				}
			}
			catch (Exception ex)
			{
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "btnNewVariable_Click", ex);
			}
		}

		private void btnEditVariable_Click(object sender, System.EventArgs e)
		{
			try 
			{
				EditVariable();
			}
			catch (Exception ex)
			{
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "btnEditVariable_Click", ex);
			}
		}

		private void dgVariables_DoubleClick(object sender, System.EventArgs e)
		{
			try 
			{
				EditVariable();
			}
			catch (Exception ex)
			{
				//Show message error
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "dgVariables_DoubleClick", ex);
			}
		}

		// Void EditVariable
		//
		// Edit variable
		private void EditVariable()
		{
			try 
			{
				if (dgVariables.SelectedRows.Count > 0)
				{
					// Hidden column 0 holds the variable id.
					int intIdVariable = Convert.ToInt32(dgVariables.SelectedRows[0].Cells[0].Value);
					if (this.SaveShop(txtShopName.Text))
					{
						this.LoadDialogEditVariable(intIdVariable, mintIdShop);
					}
				}
				else 
				{
					// Show Message
					MisarelMessages.MsgError.DisplayInformation(Languages.Language.Messages["ERR_MSGBOXTEXT_VARIABLENOTSELECTED"], Languages.Language.Messages["MSGBOXTEXT_INFORMATION"]);
				}
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "EditVariable", ex);
			}
		}

		private void btnDeleteVariable_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if (dgVariables.SelectedRows.Count > 0) 
				{
					// Confirmation comes before the id is read. Protection of TotalIn, TotalClicks
					// and TotalRatio relies on EnabledVariableButtons having disabled this button.
					if (MisarelMessages.MsgError.DisplayQuestion(Languages.Language.Messages["MSGBOXTEXT_DELETE"], Languages.Language.Messages["LBL_VARIABLE"]) == DialogResult.Yes)
					{
						int intIdVariable = Convert.ToInt32(dgVariables.SelectedRows[0].Cells[0].Value);
						if (intIdVariable != 0)
						{
							// Remove variable
							mdataBusiness.RemoveVariable(intIdVariable);
							
							// Refresh Grid Variables
							LoadVariableGrid();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "btnDeleteVariable_Click", ex);
			}
		}

		private void dgVariables_CurrentCellChanged(object sender, System.EventArgs e)
		{
			try 
			{
				// Each selection move rechecks whether the selected variable may be deleted.
				EnabledVariableButtons();
			}
			catch (Exception ex)
			{
				// Show exception
				MisarelMessages.MsgError.UnexpectedError("DialogEditShop", "dgVariables_CurrentCellChanged", ex);
			}
		}

		#region code generated controls
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbxProperties = new System.Windows.Forms.GroupBox();
			this.txtFormula = new System.Windows.Forms.TextBox();
			this.lblFormula = new System.Windows.Forms.Label();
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
			this.gbxUnits = new System.Windows.Forms.GroupBox();
			this.dgUnits = new System.Windows.Forms.DataGridView();
			this.btnDeleteUnit = new System.Windows.Forms.Button();
			this.btnNewUnit = new System.Windows.Forms.Button();
			this.btnEditUnit = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.gbxVariables = new System.Windows.Forms.GroupBox();
			this.dgVariables = new System.Windows.Forms.DataGridView();
			this.btnDeleteVariable = new System.Windows.Forms.Button();
			this.btnNewVariable = new System.Windows.Forms.Button();
			this.btnEditVariable = new System.Windows.Forms.Button();
			this.gbxProperties.SuspendLayout();
			this.gbxUnits.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgUnits)).BeginInit();
			this.gbxVariables.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgVariables)).BeginInit();
			this.SuspendLayout();
			// 
			// gbxProperties
			// 
			this.gbxProperties.Controls.Add(this.txtFormula);
			this.gbxProperties.Controls.Add(this.lblFormula);
			this.gbxProperties.Controls.Add(this.txtShopCountry);
			this.gbxProperties.Controls.Add(this.lblShopCountry);
			this.gbxProperties.Controls.Add(this.txtShopComments);
			this.gbxProperties.Controls.Add(this.txtShopZip);
			this.gbxProperties.Controls.Add(this.txtShopState);
			this.gbxProperties.Controls.Add(this.txtShopCity);
			this.gbxProperties.Controls.Add(this.txtShopAddress);
			this.gbxProperties.Controls.Add(this.txtShopName);
			this.gbxProperties.Controls.Add(this.lblShopComments);
			this.gbxProperties.Controls.Add(this.lblShopZip);
			this.gbxProperties.Controls.Add(this.lblShopState);
			this.gbxProperties.Controls.Add(this.lblShopCity);
			this.gbxProperties.Controls.Add(this.lblShopAddress);
			this.gbxProperties.Controls.Add(this.lblShopName);
			this.gbxProperties.Location = new System.Drawing.Point(10, 10);
			this.gbxProperties.Name = "gbxProperties";
			this.gbxProperties.Size = new System.Drawing.Size(789, 209);
			this.gbxProperties.TabIndex = 0;
			this.gbxProperties.TabStop = false;
			this.gbxProperties.Text = "Propiedades";
			// 
			// txtFormula
			// 
			this.txtFormula.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFormula.Location = new System.Drawing.Point(172, 102);
			this.txtFormula.MaxLength = 255;
			this.txtFormula.Name = "txtFormula";
			this.txtFormula.Size = new System.Drawing.Size(234, 20);
			this.txtFormula.TabIndex = 39;
			// 
			// lblFormula
			// 
			this.lblFormula.Location = new System.Drawing.Point(8, 105);
			this.lblFormula.Name = "lblFormula";
			this.lblFormula.Size = new System.Drawing.Size(158, 19);
			this.lblFormula.TabIndex = 38;
			this.lblFormula.Text = "Formula  (Chain store):";
			// 
			// txtShopCountry
			// 
			this.txtShopCountry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShopCountry.Location = new System.Drawing.Point(629, 77);
			this.txtShopCountry.MaxLength = 255;
			this.txtShopCountry.Name = "txtShopCountry";
			this.txtShopCountry.Size = new System.Drawing.Size(141, 20);
			this.txtShopCountry.TabIndex = 37;
			this.txtShopCountry.Text = "SAMPLETOWN";
			// 
			// lblShopCountry
			// 
			this.lblShopCountry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblShopCountry.Location = new System.Drawing.Point(557, 76);
			this.lblShopCountry.Name = "lblShopCountry";
			this.lblShopCountry.Size = new System.Drawing.Size(68, 17);
			this.lblShopCountry.TabIndex = 36;
			this.lblShopCountry.Text = "País:";
			this.lblShopCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtShopComments
			// 
			this.txtShopComments.AcceptsReturn = true;
			this.txtShopComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShopComments.Location = new System.Drawing.Point(86, 135);
			this.txtShopComments.Multiline = true;
			this.txtShopComments.Name = "txtShopComments";
			this.txtShopComments.Size = new System.Drawing.Size(684, 57);
			this.txtShopComments.TabIndex = 35;
			// 
			// txtShopZip
			// 
			this.txtShopZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShopZip.Location = new System.Drawing.Point(706, 48);
			this.txtShopZip.MaxLength = 20;
			this.txtShopZip.Name = "txtShopZip";
			this.txtShopZip.Size = new System.Drawing.Size(64, 20);
			this.txtShopZip.TabIndex = 33;
			this.txtShopZip.Text = "00000";
			// 
			// txtShopState
			// 
			this.txtShopState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShopState.Location = new System.Drawing.Point(398, 76);
			this.txtShopState.MaxLength = 255;
			this.txtShopState.Name = "txtShopState";
			this.txtShopState.Size = new System.Drawing.Size(154, 20);
			this.txtShopState.TabIndex = 31;
			this.txtShopState.Text = "SAMPLETOWN";
			// 
			// txtShopCity
			// 
			this.txtShopCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShopCity.Location = new System.Drawing.Point(86, 76);
			this.txtShopCity.MaxLength = 255;
			this.txtShopCity.Name = "txtShopCity";
			this.txtShopCity.Size = new System.Drawing.Size(234, 20);
			this.txtShopCity.TabIndex = 29;
			this.txtShopCity.Text = "SAMPLETOWN";
			// 
			// txtShopAddress
			// 
			this.txtShopAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShopAddress.Location = new System.Drawing.Point(86, 48);
			this.txtShopAddress.MaxLength = 255;
			this.txtShopAddress.Name = "txtShopAddress";
			this.txtShopAddress.Size = new System.Drawing.Size(521, 20);
			this.txtShopAddress.TabIndex = 27;
			// 
			// txtShopName
			// 
			this.txtShopName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtShopName.Location = new System.Drawing.Point(86, 20);
			this.txtShopName.MaxLength = 255;
			this.txtShopName.Name = "txtShopName";
			this.txtShopName.Size = new System.Drawing.Size(684, 20);
			this.txtShopName.TabIndex = 25;
			this.txtShopName.Text = "00000005 SAMPLE";
			// 
			// lblShopComments
			// 
			this.lblShopComments.Location = new System.Drawing.Point(8, 135);
			this.lblShopComments.Name = "lblShopComments";
			this.lblShopComments.Size = new System.Drawing.Size(72, 16);
			this.lblShopComments.TabIndex = 34;
			this.lblShopComments.Text = "Comentario:";
			// 
			// lblShopZip
			// 
			this.lblShopZip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblShopZip.Location = new System.Drawing.Point(613, 48);
			this.lblShopZip.Name = "lblShopZip";
			this.lblShopZip.Size = new System.Drawing.Size(89, 20);
			this.lblShopZip.TabIndex = 32;
			this.lblShopZip.Text = "CP:";
			this.lblShopZip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShopState
			// 
			this.lblShopState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblShopState.Location = new System.Drawing.Point(320, 77);
			this.lblShopState.Name = "lblShopState";
			this.lblShopState.Size = new System.Drawing.Size(77, 16);
			this.lblShopState.TabIndex = 30;
			this.lblShopState.Text = "Localidad:";
			this.lblShopState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblShopCity
			// 
			this.lblShopCity.Location = new System.Drawing.Point(8, 76);
			this.lblShopCity.Name = "lblShopCity";
			this.lblShopCity.Size = new System.Drawing.Size(56, 16);
			this.lblShopCity.TabIndex = 28;
			this.lblShopCity.Text = "Ciudad:";
			// 
			// lblShopAddress
			// 
			this.lblShopAddress.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblShopAddress.Location = new System.Drawing.Point(8, 48);
			this.lblShopAddress.Margin = new System.Windows.Forms.Padding(0);
			this.lblShopAddress.Name = "lblShopAddress";
			this.lblShopAddress.Size = new System.Drawing.Size(53, 16);
			this.lblShopAddress.TabIndex = 26;
			this.lblShopAddress.Text = "Dirección:";
			this.lblShopAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblShopName
			// 
			this.lblShopName.Location = new System.Drawing.Point(8, 23);
			this.lblShopName.Name = "lblShopName";
			this.lblShopName.Size = new System.Drawing.Size(56, 16);
			this.lblShopName.TabIndex = 24;
			this.lblShopName.Text = "Nombre:";
			// 
			// gbxUnits
			// 
			this.gbxUnits.Controls.Add(this.dgUnits);
			this.gbxUnits.Controls.Add(this.btnDeleteUnit);
			this.gbxUnits.Controls.Add(this.btnNewUnit);
			this.gbxUnits.Controls.Add(this.btnEditUnit);
			this.gbxUnits.Location = new System.Drawing.Point(10, 225);
			this.gbxUnits.Name = "gbxUnits";
			this.gbxUnits.Size = new System.Drawing.Size(790, 167);
			this.gbxUnits.TabIndex = 1;
			this.gbxUnits.TabStop = false;
			this.gbxUnits.Text = "Equipos";
			// 
			// dgUnits
			// 
			this.dgUnits.Location = new System.Drawing.Point(12, 19);
			this.dgUnits.Name = "dgUnits";
			this.dgUnits.Size = new System.Drawing.Size(670, 131);
			this.dgUnits.TabIndex = 60;
			this.dgUnits.CurrentCellChanged += new System.EventHandler(this.dgUnits_CurrentCellChanged);
			this.dgUnits.DoubleClick += new System.EventHandler(this.dgUnits_DoubleClick);
			// 
			// btnDeleteUnit
			// 
			this.btnDeleteUnit.Location = new System.Drawing.Point(701, 71);
			this.btnDeleteUnit.Name = "btnDeleteUnit";
			this.btnDeleteUnit.Size = new System.Drawing.Size(69, 24);
			this.btnDeleteUnit.TabIndex = 31;
			this.btnDeleteUnit.Text = "Borrar";
			this.btnDeleteUnit.Click += new System.EventHandler(this.btnDeleteUnit_Click);
			// 
			// btnNewUnit
			// 
			this.btnNewUnit.Location = new System.Drawing.Point(701, 19);
			this.btnNewUnit.Name = "btnNewUnit";
			this.btnNewUnit.Size = new System.Drawing.Size(69, 24);
			this.btnNewUnit.TabIndex = 28;
			this.btnNewUnit.Text = "Nuevo";
			this.btnNewUnit.Click += new System.EventHandler(this.btnNewUnit_Click);
			// 
			// btnEditUnit
			// 
			this.btnEditUnit.Location = new System.Drawing.Point(701, 45);
			this.btnEditUnit.Name = "btnEditUnit";
			this.btnEditUnit.Size = new System.Drawing.Size(69, 24);
			this.btnEditUnit.TabIndex = 29;
			this.btnEditUnit.Text = "Editar";
			this.btnEditUnit.Click += new System.EventHandler(this.btnEditUnit_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(380, 582);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(98, 24);
			this.btnCancel.TabIndex = 56;
			this.btnCancel.Text = "Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(279, 582);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 24);
			this.btnOK.TabIndex = 55;
			this.btnOK.Text = "Aceptar";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// gbxVariables
			// 
			this.gbxVariables.Controls.Add(this.dgVariables);
			this.gbxVariables.Controls.Add(this.btnDeleteVariable);
			this.gbxVariables.Controls.Add(this.btnNewVariable);
			this.gbxVariables.Controls.Add(this.btnEditVariable);
			this.gbxVariables.Location = new System.Drawing.Point(10, 398);
			this.gbxVariables.Name = "gbxVariables";
			this.gbxVariables.Size = new System.Drawing.Size(789, 167);
			this.gbxVariables.TabIndex = 57;
			this.gbxVariables.TabStop = false;
			this.gbxVariables.Text = "Variables";
			// 
			// dgVariables
			// 
			this.dgVariables.Location = new System.Drawing.Point(12, 19);
			this.dgVariables.Name = "dgVariables";
			this.dgVariables.Size = new System.Drawing.Size(670, 131);
			this.dgVariables.TabIndex = 60;
			this.dgVariables.CurrentCellChanged += new System.EventHandler(this.dgVariables_CurrentCellChanged);
			this.dgVariables.DoubleClick += new System.EventHandler(this.dgVariables_DoubleClick);
			// 
			// btnDeleteVariable
			// 
			this.btnDeleteVariable.Location = new System.Drawing.Point(701, 71);
			this.btnDeleteVariable.Name = "btnDeleteVariable";
			this.btnDeleteVariable.Size = new System.Drawing.Size(69, 24);
			this.btnDeleteVariable.TabIndex = 32;
			this.btnDeleteVariable.Text = "Borrar";
			this.btnDeleteVariable.Click += new System.EventHandler(this.btnDeleteVariable_Click);
			// 
			// btnNewVariable
			// 
			this.btnNewVariable.Location = new System.Drawing.Point(701, 19);
			this.btnNewVariable.Name = "btnNewVariable";
			this.btnNewVariable.Size = new System.Drawing.Size(69, 24);
			this.btnNewVariable.TabIndex = 30;
			this.btnNewVariable.Text = "Nuevo";
			this.btnNewVariable.Click += new System.EventHandler(this.btnNewVariable_Click);
			// 
			// btnEditVariable
			// 
			this.btnEditVariable.Location = new System.Drawing.Point(701, 45);
			this.btnEditVariable.Name = "btnEditVariable";
			this.btnEditVariable.Size = new System.Drawing.Size(69, 24);
			this.btnEditVariable.TabIndex = 31;
			this.btnEditVariable.Text = "Editar";
			this.btnEditVariable.Click += new System.EventHandler(this.btnEditVariable_Click);
			// 
			// DialogEditShop
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Silver;
			this.ClientSize = new System.Drawing.Size(811, 622);
			this.Controls.Add(this.gbxVariables);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.gbxUnits);
			this.Controls.Add(this.gbxProperties);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DialogEditShop";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EditTienda";
			this.Load += new System.EventHandler(this.DialogEditShop_Load);
			this.gbxProperties.ResumeLayout(false);
			this.gbxProperties.PerformLayout();
			this.gbxUnits.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgUnits)).EndInit();
			this.gbxVariables.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgVariables)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

		#endregion

        /// <summary>
        /// Id is a string because it is compared with ToString of the IdEquipo column. OldName is
        /// fixed at the first grid load, while NewName follows later renames.
        /// </summary>
        public struct UpdateNameUnit
        {
            public string Id;
            public string OldName;
            public string NewName;
        }		
	}
}
