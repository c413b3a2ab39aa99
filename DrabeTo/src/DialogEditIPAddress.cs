/*
 * A modal WinForms dialog that adds or edits one address-and-port entry of a unit through a
 * PeCoGraphDataBusiness object. The caller sets DataBusiness, IdUnit, and optionally IdIPAddress
 * and IPFirst before showing it. On load the labels are localized, and the fields are either
 * filled from the stored row or cleared. OK validates the input, takes the primary flag from the
 * checkbox's visibility, then updates or adds the entry and closes with DialogResult.OK. Each
 * handler and helper catches its own exceptions and reports them through MsgError.UnexpectedError
 * instead of letting them escape.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogMessages;
using Languages;

namespace DrabeTo
{
	public class DialogEditIPAddress : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Every read and write goes through this object, so it must be assigned before the dialog
		/// loads.
		/// </summary>
		private PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness mdataBusiness = null;
		/// <summary>
		/// Zero marks a new entry. After SaveIP adds one, it holds the id returned by AddIPAddress,
		/// which IdIPAddress then reads back.
		/// </summary>
		private int mintIdIPAddress = 0;
		private int mintIdUnit = 0;

		private System.Windows.Forms.Label lblIPAddress;
		private System.Windows.Forms.Label lblIPPort;
		private System.Windows.Forms.TextBox txtIPPort;
		private System.Windows.Forms.CheckBox chkDefault;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox txtIPAddress;

		#region Properties

		public PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness DataBusiness
		{
			get { return mdataBusiness; }
			set	{ mdataBusiness = value; }
		}

		public int IdIPAddress
		{
			get { return mintIdIPAddress; }
			set	{ mintIdIPAddress = value; }
		}

		public int IdUnit
		{
			// Used by the duplicate check and by AddIPAddress, so it must be set before OK is
			// pressed.
			set	{ mintIdUnit = value; }
		}

		public bool IPFirst
		{
			// True hides the checkbox, so OK always saves the entry as primary.
			set	{ chkDefault.Visible = !value; }
		}

		#endregion

		public DialogEditIPAddress()
		{
			InitializeComponent();

			ShowInTaskbar = false;
		}

		#region Methods

		/// <summary>
		/// Replaces the designer's fixed texts. VerifyIPAddressFields reuses the localized address
		/// label inside its messages.
		/// </summary>
		private void RefreshLabels()
		{
			try
			{	
				lblIPAddress.Text			= Language.Messages["LBL_SERVER"];
				lblIPPort.Text				= Language.Messages["LBL_IPPORT"];
				chkDefault.Text				= Language.Messages["LBL_DEFAULT"];
				btnOK.Text					= Language.Messages["BTN_SAVE"];
				btnCancel.Text				= Language.Messages["BTN_CANCEL"];
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","RefreshLabels", ex);
			}
		}

		private void LoadChildsControls()
		{
			try
			{
				// The window title reuses the address label's message.
				this.Text = Language.Messages["LBL_SERVER"];

				// Centered to parent
				StartPosition				= FormStartPosition.CenterParent;
				FormBorderStyle				= FormBorderStyle.FixedDialog;
				
				txtIPAddress.Focus();
				// These override the designer's MaxLength of 50 on the port box.
				txtIPAddress.MaxLength		= 255; 
				txtIPPort.MaxLength			= 255; 
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","LoadChildsControls", ex);
			}
		}
		private void LoadDataIPAddress()
		{
			try
			{		
				// Reads the columns DireccionIP, Puerto and Primaria. A DBNull in Primaria makes
				// Convert.ToBoolean throw, and the catch reports it and leaves the fields partly
				// filled.
				DataRow drIPAddress			= mdataBusiness.GetIPAddress(mintIdIPAddress);
				txtIPAddress.Text			= drIPAddress["DireccionIP"].ToString();
				txtIPPort.Text				= drIPAddress["Puerto"].ToString();
				// A primary entry keeps its checkbox hidden, so it cannot be unmarked here and OK
				// saves it as primary again.
				if (Convert.ToBoolean(drIPAddress["Primaria"]) == false)
					chkDefault.Checked		= false;
				else
					chkDefault.Visible		= false;
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","LoadDataIPAddress", ex);
			}
		}

		private void ClearDataIPAddress()
		{
			try
			{
				txtIPAddress.Text			= "";
				// Also replaces the designer's default port text.
				txtIPPort.Text				= "";
				// Visibility is left alone, so IPFirst still decides whether the checkbox shows.
				chkDefault.Checked			= false;
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","ClearDataIPAddress", ex);
			}
		}

		#endregion

		#region Events

		private void DialogEditIPAddress_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoadChildsControls();
				RefreshLabels();
				
				// An id of 0 means a new entry, so IdIPAddress must be set before the dialog is
				// shown to edit one.
				if (mintIdIPAddress != 0)
					LoadDataIPAddress();
				else
					ClearDataIPAddress();
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","DialogEditIPAddress_Load", ex);
			}
		}

		
		/// <summary>
		/// Returns true only when the address is non-blank and ExistIPAddress reports no match for
		/// this unit, id, address text and port. Each failed check shows its message and leaves the
		/// dialog open.
		/// </summary>
		bool VerifyIPAddressFields()
		{
			bool	blnResult				= false;

			try
			{
				// Whitespace alone counts as empty.
				if(txtIPAddress.Text.Trim() == "")
				{
					MisarelMessages.MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_EMPTY", lblIPAddress.Text], Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
					return blnResult;
				}
				else if	(mdataBusiness.ExistIPAddress(mintIdUnit, mintIdIPAddress, txtIPAddress.Text, txtIPPort.Text))
				{
					MisarelMessages.MsgError.DisplayExclamation(Language.Messages["ERR_MSGBOXTEXT_EXISTNAME", lblIPAddress.Text], Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
					return blnResult;
				}
				else 
					blnResult				= true;
			}
			catch(Exception ex)
			{
				// Any failure keeps the dialog open.
				blnResult					= false;
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","VerifyIPAddressFields", ex);
			}
			return blnResult;
		}
				
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{ 
				// The texts are captured before validation, and these exact strings are passed to
				// SaveIP.
				string					strIPAddress = txtIPAddress.Text;
				string					strIPPort	 = txtIPPort.Text;
				bool					pbyDefault;

				if(VerifyIPAddressFields() == false)
					return;

				// A hidden checkbox means this entry is saved as primary: IPFirst hides it for a
				// unit's first entry, and loading hides it when the entry is already primary.
				if(chkDefault.Visible == true)
				{	
					pbyDefault			= chkDefault.Checked;
					// Runs UpdateByDefaultFalse for the unit before this entry is saved with the
					// primary flag set.
					if(chkDefault.Checked == true)
						mdataBusiness.UpdateByDefaultFalse(mintIdUnit);
				}
				else
					pbyDefault			= true;
								
				// Validation ran above; the dialog closes only when both validation and the save
				// succeed.
				if(this.SaveIP(strIPAddress, strIPPort, pbyDefault) == true)
					this.Close();
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","btnOK_Click", ex);
			}
		}

		/// <summary>
		/// SaveIP does not validate by itself, so a direct call skips VerifyIPAddressFields. The
		/// address goes through TrimAll but the port is saved as typed. For example, with id 0 the
		/// first call adds the entry and stores its new id, so a second call updates that entry
		/// instead of adding another.
		/// </summary>
		public bool SaveIP(string strIPAddress, string strIPPort, bool blByDefault)
		{
			bool					result = false;

			try
			{
				strIPAddress		= Miscellaneous.TrimAll(strIPAddress);

				if (mintIdIPAddress != 0)
					mdataBusiness.UpdateIPAddress(mintIdIPAddress, strIPAddress, strIPPort , blByDefault);
				else
					mintIdIPAddress	= mdataBusiness.AddIPAddress(mintIdUnit, strIPAddress.Trim(), strIPPort, blByDefault);

				// On a form shown with ShowDialog, setting DialogResult already ends the modal
				// loop. The Close in btnOK_Click follows it.
				DialogResult		= DialogResult.OK;	
				result				= true;
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","SaveIP", ex);
			}

			return result;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{ 
				// Gives the caller Cancel, so nothing from this dialog is treated as saved.
				DialogResult			= DialogResult.Cancel;
				Close();
			}
			catch(Exception ex)
			{
				MisarelMessages.MsgError.UnexpectedError("DialogEditIPAddress","btnCancel_Click", ex);
			}
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// InitializeComponent never assigns components, so the null check lets this run without
		/// error.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Several designer texts, including the port's "1234", are overwritten at load by
		/// RefreshLabels, LoadChildsControls and the load or clear step.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblIPAddress = new System.Windows.Forms.Label();
			this.lblIPPort = new System.Windows.Forms.Label();
			this.txtIPPort = new System.Windows.Forms.TextBox();
			this.chkDefault = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.txtIPAddress = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// lblIPAddress
			// 
			this.lblIPAddress.AutoSize = true;
			this.lblIPAddress.Location = new System.Drawing.Point(10, 18);
			this.lblIPAddress.Name = "lblIPAddress";
			this.lblIPAddress.Size = new System.Drawing.Size(55, 13);
			this.lblIPAddress.TabIndex = 54;
			this.lblIPAddress.Text = "Dirección:";
			// 
			// lblIPPort
			// 
			this.lblIPPort.AutoSize = true;
			this.lblIPPort.Location = new System.Drawing.Point(10, 47);
			this.lblIPPort.Name = "lblIPPort";
			this.lblIPPort.Size = new System.Drawing.Size(41, 13);
			this.lblIPPort.TabIndex = 55;
			this.lblIPPort.Text = "Puerto:";
			// 
			// txtIPPort
			// 
			this.txtIPPort.Location = new System.Drawing.Point(86, 44);
			this.txtIPPort.MaxLength = 50;
			this.txtIPPort.Name = "txtIPPort";
			this.txtIPPort.Size = new System.Drawing.Size(77, 20);
			this.txtIPPort.TabIndex = 53;
			this.txtIPPort.Text = "1234";
			// 
			// chkDefault
			// 
			this.chkDefault.AutoSize = true;
			this.chkDefault.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkDefault.Location = new System.Drawing.Point(224, 46);
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.Size = new System.Drawing.Size(66, 17);
			this.chkDefault.TabIndex = 57;
			this.chkDefault.Text = "Primaria ";
			this.chkDefault.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(169, 82);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(98, 24);
			this.btnCancel.TabIndex = 59;
			this.btnCancel.Text = "Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(67, 82);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 24);
			this.btnOK.TabIndex = 58;
			this.btnOK.Text = "Aceptar";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// txtIPAddress
			// 
			this.txtIPAddress.Location = new System.Drawing.Point(86, 15);
			this.txtIPAddress.Name = "txtIPAddress";
			this.txtIPAddress.Size = new System.Drawing.Size(201, 20);
			this.txtIPAddress.TabIndex = 61;
			// 
			// DialogEditIPAddress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(336, 124);
			this.Controls.Add(this.txtIPAddress);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkDefault);
			this.Controls.Add(this.lblIPAddress);
			this.Controls.Add(this.lblIPPort);
			this.Controls.Add(this.txtIPPort);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogEditIPAddress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EditDireccionIP";
			this.Load += new System.EventHandler(this.DialogEditIPAddress_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}							   
		#endregion
	}
}
