/*
 * Draws combo box rows itself, putting an ImageList image beside each ImageComboItem's text with
 * its own color and bold style. The constructor turns on fixed-height owner drawing so that
 * OnDrawItem runs for every row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace System.Windows.Forms
{
	public class ImageCombo : ComboBox
	{
		public ImageCombo() : base()
		{
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}

		private ImageList imgs = new ImageList();
		public ImageList ImageList
		{
			get
			{
				return this.imgs;
			}
			set
			{
				imgs = value;
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e) 
		{
			e.DrawBackground();
			e.DrawFocusRectangle();
			
			// A negative index is the edit area with nothing selected, so only Text is drawn,
			// shifted past the image column.
			if (e.Index < 0) 
				using (SolidBrush br = new SolidBrush(e.ForeColor)) e.Graphics.DrawString(this.Text, e.Font, br, e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
			else
			{
				// Exact type match: subclasses of ImageComboItem take the plain ToString branch.
				if(this.Items[e.Index].GetType() == typeof(ImageComboItem))
				{
					ImageComboItem item = (ImageComboItem)this.Items[e.Index];
					Color cl;
					Font ft;
					// Transparent means the item set no color, so the system foreground color is
					// used.
					cl = item.ForeColor!=Color.Transparent ? item.ForeColor : e.ForeColor;
					ft = item.Mark ? new Font(e.Font, FontStyle.Bold) : e.Font;
					
					if (item.ImageIndex != -1) 
					{
						// Centers the image vertically: a 20-pixel row and a 16-pixel image give v
						// = 2.
						int v = (e.Bounds.Height - this.ImageList.Images[item.ImageIndex].Height) / 2;
						this.ImageList.Draw(e.Graphics, e.Bounds.Left, e.Bounds.Top + v, item.ImageIndex);
						using (SolidBrush br = new SolidBrush(cl)) e.Graphics.DrawString(item.Text, ft, br, e.Bounds.Left + imgs.ImageSize.Width + 10, e.Bounds.Top);
					} 
					else 
					{
						using (SolidBrush br = new SolidBrush(cl)) e.Graphics.DrawString(item.Text,  ft, br, e.Bounds.Left + imgs.ImageSize.Width + 10, e.Bounds.Top);
					}
					// The bold font is made for this draw alone.
					if (item.Mark) ft.Dispose();
				}
				else 
				{
					using (SolidBrush br = new SolidBrush(e.ForeColor)) e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font,  br, e.Bounds.Left + imgs.ImageSize.Width, e.Bounds.Top);
				}
			}
			base.OnDrawItem(e);
		}
	}
}
