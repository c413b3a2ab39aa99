/*
 * Makes a group box whose caption is a check box that enables or disables every other child
 * control as it is ticked or cleared, including controls added later.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomUIControls
{
	/// <summary>
	/// A GroupBox whose caption is a check box: the controls inside are enabled only while it is ticked.
	/// </summary>
	public class CheckGroupBox : GroupBox
	{
		CheckBox check = new CheckBox();

		public CheckGroupBox()
		{
			check.AutoSize = true;
			check.Location = new Point(8, 0);
			check.CheckedChanged += delegate { foreach (Control c in Controls) if (c != check) c.Enabled = check.Checked; };
			Controls.Add(check);
		}

		public override string Text
		{
			get { return check.Text; }
			set { check.Text = value; }
		}

		public bool Checked
		{
			get { return check.Checked; }
			set { check.Checked = value; }
		}

		public CheckState CheckState
		{
			get { return check.CheckState; }
			set { check.CheckState = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The border starts at half the check box's height, so its top line runs through the
			// caption.
			int y = check.Height / 2;
			ControlPaint.DrawBorder3D(e.Graphics, 0, y, Width, Height - y, Border3DStyle.Etched);
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// Controls added after construction take the current state at once.
			if (e.Control != check)
				e.Control.Enabled = check.Checked;
		}
	}
}
