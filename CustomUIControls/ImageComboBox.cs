using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CustomUIControls
{
	/// <summary>
	/// A combo box whose items show an image of the ImageList before their text.
	/// </summary>
	public class ImageComboBox : ComboBox
	{
		ToolTip toolTip = new ToolTip();

		public ImageComboBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			Items = new ImageComboBoxItemCollection(this);
		}

		public ImageList ImageList { get; set; }
		/// <summary>Typing selects the first item that starts with the typed text.</summary>
		public bool AutoComplete { get; set; }
		/// <summary>With AutoComplete, keys that lead to no item are refused.</summary>
		public bool AutoCompleteLimitText { get; set; }
		/// <summary>The selected item's text is shown as a tool tip.</summary>
		public bool ShowToolTip { get; set; }
		/// <summary>Left margin of the items, in pixels.</summary>
		public int Indent { get; set; }

		public new ImageComboBoxItemCollection Items { get; private set; }

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				ImageComboBoxItem item = Items[e.Index];
				int x = e.Bounds.Left + Indent, h = e.Bounds.Height;
				if (ImageList != null && item.ImageIndex >= 0)
				{
					e.Graphics.DrawImage(ImageList.Images[item.ImageIndex], new Rectangle(x, e.Bounds.Top, h, h));
					x += h + 2;
				}
				TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(x, e.Bounds.Top), e.ForeColor);
			}
			e.DrawFocusRectangle();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!AutoComplete || char.IsControl(e.KeyChar) || DropDownStyle == ComboBoxStyle.DropDownList)
				return;
			string typed = Text.Substring(0, SelectionStart) + e.KeyChar;
			int i = FindString(typed);
			if (i >= 0)
			{
				SelectedIndex = i;
				Select(typed.Length, Text.Length - typed.Length);
			}
			e.Handled = i >= 0 || AutoCompleteLimitText;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			toolTip.SetToolTip(this, ShowToolTip && SelectedItem != null ? SelectedItem.ToString() : null);
		}

		/// <summary>The combo's items, typed.</summary>
		public class ImageComboBoxItemCollection : IEnumerable
		{
			ImageComboBox owner;

			internal ImageComboBoxItemCollection(ImageComboBox owner) { this.owner = owner; }

			ComboBox.ObjectCollection List { get { return ((ComboBox)owner).Items; } }

			public int Count { get { return List.Count; } }

			public ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)List[index]; } }

			public int Add(ImageComboBoxItem item)
			{
				item.Owner = owner;
				return List.Add(item);
			}

			public void Clear() { List.Clear(); }

			public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
		}
	}

	/// <summary>
	/// An item of an ImageComboBox: its text and the key of its image in the combo's ImageList.
	/// </summary>
	public class ImageComboBoxItem
	{
		internal ImageComboBox Owner;

		public string Text { get; set; }
		/// <summary>Key of the image in the owner's ImageList.</summary>
		public string Image { get; set; }

		/// <summary>Index of the image in the owner's ImageList, -1 when there is none.</summary>
		public int ImageIndex
		{
			get { return Owner == null || Owner.ImageList == null ? -1 : Owner.ImageList.Images.IndexOfKey(Image); }
		}

		public override string ToString() { return Text; }
	}
}
