/*
 * A dialog that creates or edits a shop group: its name, its comments, and which shops belong to
 * it, shown as two list boxes with shops moved between them. On load it fills both lists from
 * DataBusiness, sets the label texts, and then either loads the group's fields or clears them,
 * depending on whether IdGroup is nonzero. Each list box keeps an int[] of shop ids in its Tag, in
 * the same order as its items, and the add and remove handlers use it to turn selected indices
 * into ids. DataBusiness, and IdGroup when editing, must be set before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using LogMessages;

namespace DrabeTo
{
	public class DialogEditGroup : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblShopsGroup;
		private System.Windows.Forms.TextBox txtGroupComments;
		private System.Windows.Forms.Label lblGroupComments;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblAllShops;
		public System.Windows.Forms.ListBox lbxAllShops;
		private System.Windows.Forms.Button btnDelete;
		public System.Windows.Forms.Button btnAdd;
		public System.Windows.Forms.ListBox lbxShopsGroup;
		private System.Windows.Forms.TextBox txtGroupName;
		private System.Windows.Forms.Label lblGroupName;
		private System.Windows.Forms.ToolTip toolTipControls;
		private System.ComponentModel.IContainer components;

		private PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness mdataBusiness;
		/// <summary>
		/// Zero means the group has not been stored yet; it is replaced by the id that AddGroup
		/// returns, so later saves update that group instead of adding another.
		/// </summary>
		private int mintIdGroup;
		public PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness DataBusiness
		{
			get {return mdataBusiness;}
			set {mdataBusiness = value;}
		}

		public int IdGroup
		{
			get {return mintIdGroup;}
			set {mintIdGroup = value;}
		}
		/// <summary>
		/// The tooltip handlers are attached here, once, so that reloading the lists in
		/// FillListBoxes does not attach them a second time.
		/// </summary>
		public DialogEditGroup()
		{
			InitializeComponent();
			this.ShowInTaskbar = false;
			CreateEventsTooltip();
		}

		private void LoadChildsControls()
		{
			try
			{
				//Form
				this.Text = Languages.Language.Messages["LBL_GROUP"];
				this.StartPosition = FormStartPosition.CenterParent;
				this.FormBorderStyle = FormBorderStyle.FixedDialog;

				//TextBox
                this.txtGroupComments.ScrollBars = ScrollBars.Vertical;

				//ListBox
				lbxAllShops.SelectionMode = SelectionMode.MultiExtended;
				// Extended selection lets several shops be picked at once, so the add and remove
				// handlers loop over every selected index.
				lbxShopsGroup.SelectionMode = SelectionMode.MultiExtended;

				//Max length
				txtGroupName.MaxLength = 255;
				
				//Fill
				FillListBoxes();

			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "LoadChildsControls", ex);
			}
		}

		private void LoadDataGroup()
		{
			try
			{
				DataRow drData;

				// If the row lacks the Nombre or Descripcion columns, the exception is caught and
				// logged and the text boxes keep their previous contents.
				drData = this.mdataBusiness.GetGroup(mintIdGroup);

				this.txtGroupName.Text = drData["Nombre"].ToString();
				this.txtGroupComments.Text = drData["Descripcion"].ToString();

			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "LoadDataGroup", ex);
			}
		}
				
		private void ClearDataGroup()
		{
			try
			{
				this.txtGroupName.Text	= "";
				this.txtGroupComments.Text = "";
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "ClearDataGroup", ex);
			}
		}

		/// <summary>
		/// Rebuilds both lists from the data layer and replaces the items that InitializeComponent
		/// placed in them. For example, rows A (id 7) and B (id 12) produce the items "A", "B" and
		/// the Tag {7, 12}, so selecting index 1 means shop 12.
		/// </summary>
		private void FillListBoxes()
		{
			try
			{
				string strItem;

				lbxAllShops.Items.Clear();
				DataRow[] drData = this.mdataBusiness.GetShopsWithoutGroup(mintIdGroup);
				int[] shopIds = new int[drData.Length];
				for(int i=0; i<drData.Length; i++)
				{
					strItem = drData[i]["Nombre"].ToString();
					lbxAllShops.Items.Add(strItem);
					shopIds[i] = System.Convert.ToInt32(drData[i]["IdTienda"]);
				}
				// The Tag array must stay aligned index for index with Items, because btnAdd_Click
				// and btnDelete_Click read shop ids through it by position.
				this.lbxAllShops.Tag = shopIds;
				if(lbxAllShops.Items.Count > 0) 
				{
					// Selecting the first item is what makes the button enabled below act on
					// something straight away; each button is enabled only while its source list
					// has items.
					this.lbxAllShops.SelectedIndex = 0;
					btnAdd.Enabled = true;
				}
				else btnAdd.Enabled = false;
				
	
				lbxShopsGroup.Items.Clear();
				drData = this.mdataBusiness.GetShopsGroup(mintIdGroup);
				shopIds = new int[drData.Length];
				for(int i=0; i<drData.Length; i++)
				{
					lbxShopsGroup.Items.Add(drData[i]["Nombre"].ToString());
					shopIds[i] = System.Convert.ToInt32(drData[i]["IdTienda"]);
				}
				this.lbxShopsGroup.Tag = shopIds;
				if(lbxShopsGroup.Items.Count > 0) 
				{
					this.lbxShopsGroup.SelectedIndex = 0;
					btnDelete.Enabled = true;
				}
				else btnDelete.Enabled = false;
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "FillListBoxes", ex);
			}

		}

		private void RefreshLabels()
		{
			try
			{
				lblGroupName.Text = Languages.Language.Messages["LBL_NAME"];
				lblGroupComments.Text = Languages.Language.Messages["LBL_COMMENTS"];
				lblAllShops.Text = Languages.Language.Messages["LBL_SHOPS"];
				lblShopsGroup.Text = Languages.Language.Messages["LBL_SHOPSGROUP"];
				btnOK.Text = Languages.Language.Messages["BTN_SAVE"];
				btnCancel.Text = Languages.Language.Messages["BTN_CANCEL"];
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "RefreshLabels", ex);
			}
		}

		private void CreateEventsTooltip()
		{
			this.lbxAllShops.SelectedIndexChanged += new EventHandler(this.ListBoxTooltip_SelectedIndexChanged);
			this.lbxShopsGroup.SelectedIndexChanged += new EventHandler(this.ListBoxTooltip_SelectedIndexChanged);
			this.lbxAllShops.MouseMove += new MouseEventHandler(this.ListBoxTooltip_MouseMove);
			this.lbxShopsGroup.MouseMove += new MouseEventHandler(this.ListBoxTooltip_MouseMove);
		}

		/// <summary>
		/// Joins the texts of the selected items with line breaks, so selecting "A" and "B" gives a
		/// two-line tooltip. When nothing is selected the previous tooltip is left unchanged.
		/// </summary>
		private void ListBoxTooltip_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int count = ((ListBox)sender).SelectedItems.Count;
				if(count > 0)
				{
					string strTooltip = "";
					for(int i=0;i<count;i++)
					{
						strTooltip += ((ListBox)sender).SelectedItems[i].ToString();
						if(i+1 < count)
						{
							strTooltip += "\r\n";
						}
					}
					toolTipControls.SetToolTip((ListBox)sender, strTooltip);
				}
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "ListBoxTooltip_SelectedIndexChanged", ex);
			}
		}

		/// <summary>
		/// Repeats the selection tooltip on mouse movement, so the tooltip follows the current
		/// selection even without a selection change.
		/// </summary>
		private void ListBoxTooltip_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				int count = ((ListBox)sender).SelectedItems.Count;
				if(count > 0)
				{
					string strTooltip = "";
					for(int i=0;i<count;i++)
					{
						strTooltip += ((ListBox)sender).SelectedItems[i].ToString();
						if(i+1 < count)
						{
							strTooltip += "\r\n";
						}
					}
					toolTipControls.SetToolTip((ListBox)sender, strTooltip);
				}
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "ListBoxTooltip_SelectedIndexChanged", ex);
			}
		}

		//***********************************  EVENTS  *********************************

		private void DialogEditGroup_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoadChildsControls();
				RefreshLabels();
				// A zero id means a new group, so the fields are blanked instead of read from the
				// data layer.
				if(mintIdGroup != 0) LoadDataGroup();
				else ClearDataGroup();
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "DialogEditGroup_Load", ex);
			}
		}

        /// <summary>
        /// Updates an existing group or adds a new one. An id of 0 from AddGroup counts as failure.
        /// On success the new id is stored, so the next call updates that group.
        /// </summary>
        public bool SaveGroup(string strName, string strComments)
		{
			bool bresult = false;
			try
			{
				if(mintIdGroup != 0)
				{
					bresult = mdataBusiness.UpdateGroup(mintIdGroup, strName, strComments);
				}
				else
				{
					int id = mdataBusiness.AddGroup(strName, strComments);
					if(id != 0)
					{
						mintIdGroup = id;
						bresult = true;
					}
				}
			}
			catch(Exception ex)
			{
				bresult = false;
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "SaveGroup", ex);
			}

			return bresult;
		}

		/// <summary>
		/// Makes sure a group row exists before shops are linked to it. For a group that already
		/// exists it returns true and stores nothing, so the name and comments are saved only by
		/// the OK button. A blank name is replaced with "Group_Temp", and the comments are saved as
		/// null.
		/// </summary>
		private bool SaveGroup(string strName)
		{
			bool bresult = false;

			try
			{
				if(mintIdGroup == 0)
				{
					if(strName.Length == 0) strName = "Group_Temp";
					bresult = SaveGroup(strName, null);
				}
				else bresult = true;
			}
			catch(Exception ex)
			{
				bresult = false;
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "SaveGroup", ex);
			}
			return bresult;
		}

		/// <summary>
		/// Runs three checks in order: name not blank, name not already taken, and name
		/// alphanumeric. The first check that fails shows its message and the method returns false.
		/// The blank and alphanumeric checks use the trimmed text; the name lookup receives the
		/// untrimmed text.
		/// </summary>
		private bool VerifyGroupFields()
		{
			bool bresult = false;

			try
			{

				if(this.txtGroupName.Text.Trim() == "")
				{
                    LogMessages.MisarelMessages.MsgError.DisplayExclamation(Languages.Language.Messages["ERR_MSGBOXTEXT_EMPTY", this.lblGroupName.Text], 
                        Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                }
				else if(mdataBusiness.ExistNameGroup(mintIdGroup, this.txtGroupName.Text))
				{
                    LogMessages.MisarelMessages.MsgError.DisplayExclamation(
						Languages.Language.Messages["ERR_MSGBOXTEXT_EXISTNAME", this.lblGroupName.Text], 
						Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
				}
                else if (!Miscellaneous.IsAlphNumeric(txtGroupName.Text.Trim()))
                {
                    LogMessages.MisarelMessages.MsgError.DisplayExclamation(
						Languages.Language.Messages["ERR_MSGBOXTEXT_ALPHANUMERIC"], 
						Languages.Language.Messages["ERR_MSGBOXTITLE_INVALIDDATA"]);
                }
                else
				{
					bresult = true;
				}
			}
			catch(Exception ex)
			{
				bresult = false;
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "VerifyGroupFields", ex);
			}
			return bresult;
		}



		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(VerifyGroupFields())
				{
					bool bresult = SaveGroup(txtGroupName.Text, txtGroupComments.Text);
					// DialogResult is set only when validation and saving both succeed, so the
					// dialog stays open after a failure.
					if(bresult) this.DialogResult = DialogResult.OK;
				}
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "btnOK_Click", ex);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "btnCancel_Click", ex);
			}
		}

		/// <summary>
		/// Saves a new group first so that it has an id, then links each selected shop through the
		/// Tag id array and reloads both lists. Because the reload changes positions, the moved
		/// shops are found again by id. For example, moving ids 12 and 7 into a group list whose
		/// Tag becomes {3, 7, 12} selects indices 2 and 1.
		/// </summary>
		public void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lbxAllShops.SelectedItems.Count > 0)
				{
					bool bresult = true;
					if(mintIdGroup == 0)
					{
						bresult = this.SaveGroup(this.txtGroupName.Text);
					}
					if(bresult)
					{
						ArrayList movedIds = new ArrayList();
						int[] shopIds = (int[])this.lbxAllShops.Tag;
						foreach(int index in this.lbxAllShops.SelectedIndices)
						{
							mdataBusiness.AddShopGroup(mintIdGroup, shopIds[index]);
							movedIds.Add(shopIds[index]);
						}
						FillListBoxes();
						// FillListBoxes selects index 0, so that selection is cleared first;
						// otherwise an unmoved shop would stay highlighted.
						lbxShopsGroup.SelectedIndices.Clear();
						shopIds = (int[])this.lbxShopsGroup.Tag;
						foreach(int id in movedIds)
						{
							for(int i=0; i<shopIds.Length; i++)
							{
								if(shopIds[i] == id)
								{
									this.lbxShopsGroup.SelectedIndices.Add(i);
									break;
								}
							}
						}
					}
				}

			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "btnAdd_Click", ex);
			}

		}

		/// <summary>
		/// Mirrors btnAdd_Click for removal, but does not save the group first. It unlinks each
		/// selected shop by id, reloads the lists, and reselects the removed shops in the list of
		/// available shops.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(lbxShopsGroup.SelectedItems.Count > 0)
				{
					ArrayList movedIds = new ArrayList();
					int[] shopIds = (int[])this.lbxShopsGroup.Tag;
					foreach(int index in this.lbxShopsGroup.SelectedIndices)
					{
						mdataBusiness.RemoveShopGroup(mintIdGroup, shopIds[index]);
						movedIds.Add(shopIds[index]);
					}
					FillListBoxes();
					// Clears the default selection that FillListBoxes sets, so that only the shops
					// just removed appear highlighted.
					lbxAllShops.SelectedIndices.Clear();
					shopIds = (int[])this.lbxAllShops.Tag;
					foreach(int id in movedIds)
					{
						for(int i=0; i<shopIds.Length; i++)
						{
							if(shopIds[i] == id)
							{
								this.lbxAllShops.SelectedIndices.Add(i);
								break;
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				LogMessages.MisarelMessages.MsgError.UnexpectedError(this.Name, "btnDelete_Click", ex);
			}
		}
		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds the tooltip, so disposing it here also releases the tooltip.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblShopsGroup = new System.Windows.Forms.Label();
			this.txtGroupComments = new System.Windows.Forms.TextBox();
			this.lblGroupComments = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblAllShops = new System.Windows.Forms.Label();
			this.lbxAllShops = new System.Windows.Forms.ListBox();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lbxShopsGroup = new System.Windows.Forms.ListBox();
			this.txtGroupName = new System.Windows.Forms.TextBox();
			this.lblGroupName = new System.Windows.Forms.Label();
			this.toolTipControls = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(245, 343);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(98, 24);
			this.btnCancel.TabIndex = 63;
			this.btnCancel.Text = "Cancelar";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(143, 343);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(98, 24);
			this.btnOK.TabIndex = 62;
			this.btnOK.Text = "Aceptar";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblShopsGroup
			// 
			this.lblShopsGroup.AutoSize = true;
			this.lblShopsGroup.Location = new System.Drawing.Point(269, 16);
			this.lblShopsGroup.Name = "lblShopsGroup";
			this.lblShopsGroup.Size = new System.Drawing.Size(92, 13);
			this.lblShopsGroup.TabIndex = 64;
			this.lblShopsGroup.Text = "Tiendas del grupo";
			// 
			// txtGroupComments
			// 
			this.txtGroupComments.Location = new System.Drawing.Point(12, 279);
			this.txtGroupComments.Multiline = true;
			this.txtGroupComments.Name = "txtGroupComments";
			this.txtGroupComments.Size = new System.Drawing.Size(476, 58);
			this.txtGroupComments.TabIndex = 67;
			// 
			// lblGroupComments
			// 
			this.lblGroupComments.AutoSize = true;
			this.lblGroupComments.Location = new System.Drawing.Point(13, 260);
			this.lblGroupComments.Name = "lblGroupComments";
			this.lblGroupComments.Size = new System.Drawing.Size(38, 13);
			this.lblGroupComments.TabIndex = 66;
			this.lblGroupComments.Text = "Notas:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblAllShops);
			this.groupBox1.Controls.Add(this.lbxAllShops);
			this.groupBox1.Controls.Add(this.btnDelete);
			this.groupBox1.Controls.Add(this.btnAdd);
			this.groupBox1.Controls.Add(this.lbxShopsGroup);
			this.groupBox1.Controls.Add(this.lblShopsGroup);
			this.groupBox1.Location = new System.Drawing.Point(12, 44);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(476, 201);
			this.groupBox1.TabIndex = 68;
			this.groupBox1.TabStop = false;
			// 
			// lblAllShops
			// 
			this.lblAllShops.AutoSize = true;
			this.lblAllShops.Location = new System.Drawing.Point(32, 16);
			this.lblAllShops.Name = "lblAllShops";
			this.lblAllShops.Size = new System.Drawing.Size(45, 13);
			this.lblAllShops.TabIndex = 70;
			this.lblAllShops.Text = "Tiendas";
			// 
			// lbxAllShops
			// 
			this.lbxAllShops.FormattingEnabled = true;
			this.lbxAllShops.Items.AddRange(new object[] {
															 "Shop_Prueba",
															 "Shop_Prueba2",
															 "Shop_00000019 FUENC",
															 "Shop_00000021 FERRA",
															 "Shop_00000022 CODAL",
															 "Shop_00000023 PPIO",
															 "Shop_00000025 MAREM",
															 "Shop_00000026 MAYOR",
															 "Shop_00000027 LROCA",
															 "Shop_00000028 GOYA",
															 "Shop_00000029 PASEO",
															 "Shop_00000030 DMAR",
															 "Shop_00000031 ROZAS",
															 "Shop_00000032 GRAN",
															 "Shop_00000033 MAR2",
															 "Shop_00000034 HERON",
															 "Shop_00000035 BRAVM",
															 "Shop_00000036 ",
															 "Shop_00000037 PDAMS",
															 "Shop_00000038 TERRA",
															 "Shop_00000039 ALFOI",
															 "Shop_00000040",
															 "Shop_00000041 OVIEDO",
															 "Shop_Peco Carrito Supervisor",
															 "Shop_Peco Lite Carrito Supervisor",
															 "Shop_Demo",
															 "Shop_carcaixent"});
			this.lbxAllShops.Location = new System.Drawing.Point(35, 35);
			this.lbxAllShops.Name = "lbxAllShops";
			this.lbxAllShops.Size = new System.Drawing.Size(166, 147);
			this.lbxAllShops.TabIndex = 69;
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(217, 69);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(33, 28);
			this.btnDelete.TabIndex = 68;
			this.btnDelete.Text = "<<";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(217, 35);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(33, 28);
			this.btnAdd.TabIndex = 67;
			this.btnAdd.Text = ">>";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lbxShopsGroup
			// 
			this.lbxShopsGroup.FormattingEnabled = true;
			this.lbxShopsGroup.Items.AddRange(new object[] {
															   "Shop_00000005 DIPUT",
															   "Shop_00000015 GLORI",
															   "Shop_00000016 BORNE",
															   "Shop_00000018 GETAFE"});
			this.lbxShopsGroup.Location = new System.Drawing.Point(265, 35);
			this.lbxShopsGroup.Name = "lbxShopsGroup";
			this.lbxShopsGroup.Size = new System.Drawing.Size(166, 147);
			this.lbxShopsGroup.TabIndex = 66;
			// 
			// txtGroupName
			// 
			this.txtGroupName.Location = new System.Drawing.Point(80, 12);
			this.txtGroupName.Multiline = true;
			this.txtGroupName.Name = "txtGroupName";
			this.txtGroupName.Size = new System.Drawing.Size(408, 20);
			this.txtGroupName.TabIndex = 70;
			// 
			// lblGroupName
			// 
			this.lblGroupName.AutoSize = true;
			this.lblGroupName.Location = new System.Drawing.Point(12, 12);
			this.lblGroupName.Name = "lblGroupName";
			this.lblGroupName.Size = new System.Drawing.Size(47, 13);
			this.lblGroupName.TabIndex = 69;
			this.lblGroupName.Text = "Nombre:";
			// 
			// DialogEditGroup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(513, 379);
			this.Controls.Add(this.txtGroupName);
			this.Controls.Add(this.lblGroupName);
			this.Controls.Add(this.txtGroupComments);
			this.Controls.Add(this.lblGroupComments);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogEditGroup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EditGrupo";
			this.Load += new System.EventHandler(this.DialogEditGroup_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
