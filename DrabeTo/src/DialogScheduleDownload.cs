/*
 * Builds a dialog for one scheduled download and writes it into the download file. The constructor
 * lays out each labelled row with Row, then calls SetParameters with defaults; callers call
 * SetParameters again to show an existing entry. On OK the file is read again, and the entry is
 * found by its downloadId or appended. Its fields and next execution are then filled from the
 * controls, and the file is written back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Configurations;
using CustomUIControls;
using Languages;
using PeCoGraphDataBusinessLayer;
using static LogMessages.MisarelMessages;

namespace DrabeTo
{
	/// <summary>
	/// Adds a scheduled download to DownloadData's file, or edits the one given to SetParameters:
	/// the shop or group, the frequency with its day, the hours from and to, incremental or full.
	/// </summary>
	public class DialogScheduleDownload : Form
	{
		ImageComboBox cbxItem = new ImageComboBox();
		ComboBox cbxFrec = new ComboBox(), cbxDay = new ComboBox();
		NumericUpDown nudDay = new NumericUpDown(), nudHFrom = new NumericUpDown(), nudMFrom = new NumericUpDown(), nudHTo = new NumericUpDown(), nudMTo = new NumericUpDown();
		RadioButton rbtnInc = new RadioButton(), rbtnFull = new RadioButton();
		Button btnOK = new Button(), btnCancel = new Button();
		/// <summary>
		/// The entry given to SetParameters; OK uses only its downloadId, to find it again in the
		/// freshly read file.
		/// </summary>
		UnitDownloadInfoXml unit;
		/// <summary>
		/// The y position of the next row; each Row call moves it down by 34.
		/// </summary>
		int top = 12;

		public PeCoGraphDataBusiness DataBusiness { get; set; }

		/// <summary>The shops and groups to choose from: their items, images and ids (Tag) are copied.</summary>
		public ImageComboBox ListCbxSpsAndGrps
		{
			set
			{
				cbxItem.ImageList = value.ImageList;
				// The Tag (the list of ids, one per item) is assigned by reference, so OK reads
				// ids at the same indexes as the copied items.
				cbxItem.Tag = value.Tag;
				foreach (ImageComboBoxItem it in value.Items)
					cbxItem.Items.Add(new ImageComboBoxItem { Text = it.Text, Image = it.Image });
				if (cbxItem.Items.Count > 0)
					cbxItem.SelectedIndex = Math.Max(0, value.SelectedIndex);
			}
		}

		public DialogScheduleDownload()
		{
			Text = Language.Messages["LBL_ADD_DOWNLOAD"];
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(380, 250);
			cbxItem.DropDownStyle = cbxFrec.DropDownStyle = cbxDay.DropDownStyle = ComboBoxStyle.DropDownList;
			cbxItem.Width = cbxFrec.Width = 220;
			Row(Language.Messages["LBL_SHOP"] + " / " + Language.Messages["LBL_GROUP"], cbxItem);
			// Items follow the order of Enum.GetValues, so Frequency reads the selected index back
			// as the enum value, and SetParameters writes it the same way.
			foreach (ScheduleFrequency f in Enum.GetValues(typeof(ScheduleFrequency)))
				cbxFrec.Items.Add(Language.Messages["ENUM_" + f.ToString().ToUpper()]);
			Row(Language.Messages["LBL_FREC"], cbxFrec);
			// Index i of cbxDay is DayOfWeek i, whose name is stored.
			foreach (DayOfWeek d in Enum.GetValues(typeof(DayOfWeek)))
				cbxDay.Items.Add(Language.Messages["LBL_" + d.ToString().ToUpper()]);
			nudDay.Minimum = 1;
			nudDay.Maximum = 31;
			Row(Language.Messages["LBL_DATE"], cbxDay, nudDay);
			nudHFrom.Maximum = nudHTo.Maximum = 23;
			nudMFrom.Maximum = nudMTo.Maximum = 59;
			Row(Language.Messages["LBL_INIT_INTERVAL_HOUR"], nudHFrom, nudMFrom);
			Row(Language.Messages["LBL_END_INTERVAL_HOUR"], nudHTo, nudMTo);
			rbtnInc.Text = Language.Messages["LBL_INCREMENTAL_DOWNLOAD"];
			rbtnFull.Text = Language.Messages["LBL_FULL_DOWNLOAD"];
			rbtnInc.Width = rbtnFull.Width = 110;
			Row(Language.Messages["LBL_DOWNLOADTYPE"], rbtnInc, rbtnFull);
			btnOK.Text = Language.Messages["BTN_OK"];
			btnCancel.Text = Language.Messages["BTN_CANCEL"];
			btnCancel.DialogResult = DialogResult.Cancel;
			Row("", btnOK, btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			btnOK.Click += btnOK_Click;
			// Only a weekly schedule uses the weekday, and only a monthly one uses the day number.
			// The SetParameters call below fires this, so both start disabled for Daily.
			cbxFrec.SelectedIndexChanged += delegate
			{
				cbxDay.Enabled = Frequency == ScheduleFrequency.Weekly;
				nudDay.Enabled = Frequency == ScheduleFrequency.Monthly;
			};
			// Defaults for a new entry: 00:00 to 23:00, incremental, daily, Monday, day 1.
			SetParameters(0, 0, 23, 0, eDownloadType.Incremental, -1, ScheduleFrequency.Daily, DayOfWeek.Monday.ToString(), 1, null);
		}

		ScheduleFrequency Frequency { get { return (ScheduleFrequency)cbxFrec.SelectedIndex; } }

		// A label and its controls on one line, the controls from x = 140.
		void Row(string text, params Control[] ctls)
		{
			Controls.Add(new Label { Text = text, Location = new Point(12, top + 3), AutoSize = true });
			int x = 140;
			foreach (Control c in ctls)
			{
				// The width is narrowed before placing, so x advances by the narrowed width.
				if (c is NumericUpDown)
					c.Width = 50;
				c.Location = new Point(x, top);
				x += c.Width + 6;
				Controls.Add(c);
			}
			top += 34;
		}

		/// <summary>
		/// Shows an entry to edit; the item is the comboIndex-th shop or group (-1 keeps the selection).
		/// unit is the edited entry of the file, found again there by its downloadId; null adds a new one.
		/// </summary>
		public void SetParameters(int hFrom, int mFrom, int hTo, int mTo, eDownloadType type, int comboIndex, ScheduleFrequency frequency, string dayName, int dayNumber, UnitDownloadInfoXml unit)
		{
			this.unit = unit;
			if (unit != null)
				Text = Language.Messages["LBL_EDIT_DOWNLOAD"];
			// Values are clamped because NumericUpDown throws when Value falls outside
			// Minimum..Maximum.
			nudHFrom.Value = Math.Min(23, Math.Max(0, hFrom));
			nudMFrom.Value = Math.Min(59, Math.Max(0, mFrom));
			nudHTo.Value = Math.Min(23, Math.Max(0, hTo));
			nudMTo.Value = Math.Min(59, Math.Max(0, mTo));
			// Any type other than Full shows as incremental.
			rbtnInc.Checked = type != eDownloadType.Full;
			rbtnFull.Checked = type == eDownloadType.Full;
			if (comboIndex >= 0 && comboIndex < cbxItem.Items.Count)
				cbxItem.SelectedIndex = comboIndex;
			cbxFrec.SelectedIndex = (int)frequency;
			// The name is matched case-insensitively against the DayOfWeek names, so "friday"
			// gives 5. A null or unknown name gives -1, which falls back to Monday.
			int day = Array.FindIndex(Enum.GetNames(typeof(DayOfWeek)), n => string.Equals(n, dayName, StringComparison.OrdinalIgnoreCase));
			cbxDay.SelectedIndex = day < 0 ? (int)DayOfWeek.Monday : day;
			nudDay.Value = Math.Min(31, Math.Max(1, dayNumber));
		}

		void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// With no shop or group chosen, nothing is written and the dialog stays open.
				if (cbxItem.SelectedIndex < 0)
					return;
				// Reading the file again keeps entries that changed since the dialog opened.
				DownloadData.ReadFileFromDisk();
				DownloadInfo info = DownloadData.DownloadInfoXml;
				UnitDownloadInfoXml u = null;
				if (unit != null && info.units != null)
					u = Array.Find(info.units, x => x.downloadId == unit.downloadId);
				if (u == null)
				{
					u = new UnitDownloadInfoXml();
					u.downloadId = 0;
					// A new id is one past the largest existing id: ids 0, 3, 1 give 4, and an
					// empty file gives 0.
					int n = info.units == null ? 0 : info.units.Length;
					for (int i = 0; i < n; i++)
						u.downloadId = Math.Max(u.downloadId, info.units[i].downloadId + 1);
					// Array.Resize on a null array creates one of length n + 1.
					Array.Resize(ref info.units, n + 1);
					info.units[n] = u;
				}

				ImageComboBoxItem item = cbxItem.Items[cbxItem.SelectedIndex];
				string id = ((ArrayList)cbxItem.Tag)[cbxItem.SelectedIndex].ToString();
				// Image 0 marks a shop; the other item kind is stored as a group.
				bool shop = item.ImageIndex == 0;
				// "1" is a shop, "2" a group, as the service reads it.
				u.isLocalOrGroup = shop ? "1" : "2";
				u.localId = shop ? id : null;
				u.localName = shop ? item.Text : null;
				u.groupId = shop ? null : id;
				u.groupName = shop ? null : item.Text;
				u.incremental = rbtnInc.Checked ? "1" : "0";
				u.initHour = MainOptions.GetValue(nudHFrom).ToString();
				u.initMinute = MainOptions.GetValue(nudMFrom).ToString();
				u.endHour = MainOptions.GetValue(nudHTo).ToString();
				u.endMinute = MainOptions.GetValue(nudMTo).ToString();
				u.frequency = Frequency.ToString();
				u.selectedDayName = ((DayOfWeek)cbxDay.SelectedIndex).ToString();
				u.selectedDayNumber = nudDay.Value.ToString();
				// The next execution is computed from the strings just stored, and keeps the
				// entry's last execution.
				u.SetNextExecution(DownloadData.CalculateNextExexution(Frequency, u.initHour, u.initMinute, u.endHour, u.endMinute, u.GetLastExecution(), u.selectedDayName, u.selectedDayNumber));
				DownloadData.WriteFileInDisk();
				// Setting DialogResult closes the modal dialog with OK.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// On any error the dialog stays open and the file is not written.
				MsgError.UnexpectedError("DialogScheduleDownload", "btnOK_Click", ex);
			}
		}
	}
}
