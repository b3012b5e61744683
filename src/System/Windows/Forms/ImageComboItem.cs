using System;
using System.Drawing;

namespace System.Windows.Forms
{
	/// <summary>
	/// An item of ImageCombo: its text, the index of its picture in the ImageCombo's ImageList
	/// (-1 for none), its colour (Transparent for the control's) and whether it is drawn bold.
	/// </summary>
	public class ImageComboItem
	{
		private string text;
		private int imageIndex;
		private Color foreColor = Color.Transparent;
		private bool mark = false;

		public ImageComboItem(string text, int imageIndex)
		{
			this.text = text;
			this.imageIndex = imageIndex;
		}

		public string Text
		{
			get
			{
				return this.text;
			}
		}

		public int ImageIndex
		{
			get
			{
				return this.imageIndex;
			}
		}

		public Color ForeColor
		{
			get
			{
				return this.foreColor;
			}
			set
			{
				foreColor = value;
			}
		}

		public bool Mark
		{
			get
			{
				return this.mark;
			}
			set
			{
				mark = value;
			}
		}

		// The ComboBox shows the chosen item through ToString.
		public override string ToString()
		{
			return this.text;
		}
	}
}
