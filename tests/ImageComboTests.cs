using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	public class ImageComboTests
	{
		// Lets the test call ImageCombo's own OnDrawItem.
		private class DrawnCombo : ImageCombo
		{
			public Bitmap Draw(int index)
			{
				Bitmap bmp = new Bitmap(200, 20);
				using (Graphics g = Graphics.FromImage(bmp))
					OnDrawItem(new DrawItemEventArgs(g, Font, new Rectangle(0, 0, 200, 20), index, DrawItemState.None, Color.Black, Color.White));
				return bmp;
			}
		}

		// Whether a pixel of the columns from left to right is painted in a colour near color.
		private static bool Painted(Bitmap bmp, int left, int right, Color color)
		{
			for (int x = left; x < right; x++)
				for (int y = 0; y < bmp.Height; y++)
				{
					Color c = bmp.GetPixel(x, y);
					if (System.Math.Abs(c.R - color.R) + System.Math.Abs(c.G - color.G) + System.Math.Abs(c.B - color.B) < 120)
						return true;
				}
			return false;
		}

		[Fact]
		public void DrawsPictureAndTextOfEachItem()
		{
			DrawnCombo combo = new DrawnCombo();
			combo.ImageList.ImageSize = new Size(16, 16);
			Bitmap red = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(red))
				g.Clear(Color.Red);
			combo.ImageList.Images.Add(red);
			ImageComboItem blue = new ImageComboItem("Blue text", 0);
			blue.ForeColor = Color.Blue;
			combo.Items.AddRange(new object[] { blue, new ImageComboItem("No picture", -1), "Plain string" });

			// The picture sits at the left, centred vertically; the text 10 pixels past it, in the
			// item's colour.
			Bitmap withPicture = combo.Draw(0);
			Assert.Equal(Color.Red.ToArgb(), withPicture.GetPixel(8, 10).ToArgb());
			Assert.Equal(Color.White.ToArgb(), withPicture.GetPixel(8, 0).ToArgb());
			Assert.True(Painted(withPicture, 26, 200, Color.Blue));
			Assert.False(Painted(withPicture, 16, 26, Color.Blue));

			// ImageIndex -1: no picture, the text where it would stand beside one, in the control's
			// colour since ForeColor was left Transparent.
			Bitmap noPicture = combo.Draw(1);
			Assert.False(Painted(noPicture, 0, 26, Color.Black));
			Assert.False(Painted(noPicture, 0, 200, Color.Red));
			Assert.True(Painted(noPicture, 26, 200, Color.Black));

			// Any other item: its ToString text, right after the picture's width.
			Assert.True(Painted(combo.Draw(2), 16, 26, Color.Black));
		}
	}
}
