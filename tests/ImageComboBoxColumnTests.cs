using System.Drawing;
using System.Windows.Forms;
using SellaVia.Windows;
using Xunit;

// Mono's WinForms and the clipboard are shared by all tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class ImageComboBoxColumnTests
	{
		[Fact]
		public void EditingPicksAnotherPicture()
		{
			ImageComboBoxColumn column = new ImageComboBoxColumn();
			column.Items.AddRange("ok", "warn", "bad");
			column.ImageList = new ImageList();
			foreach (Color color in new Color[] { Color.Green, Color.Orange, Color.Red })
			{
				Bitmap bmp = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(bmp))
					g.Clear(color);
				column.ImageList.Images.Add(bmp);
			}
			DataGridView grid = new DataGridView();
			grid.Columns.Add(column);
			grid.Rows.Add("ok");
			grid.Rows.Add("bad");
			using (Form form = new Form())
			{
				form.Controls.Add(grid);
				// Mono ends an edit when the form's BindingContext is first made, as a combo box
				// cell's first edit asks for it; a form with bound controls has made it before.
				form.BindingContext = new BindingContext();
				form.Show();

				// The first edit: choose the third picture in the cell's editor.
				grid.CurrentCell = grid[0, 0];
				Assert.True(grid.BeginEdit(true));
				((ImageComboBoxControl)grid.EditingControl).SelectedIndex = 2;
				Assert.True(grid.EndEdit());
				Assert.Equal("bad", grid[0, 0].Value);

				// The new row's cell has no value: it can be entered and left.
				grid.CurrentCell = grid[0, 2];
				Assert.True(grid.BeginEdit(true));
				Assert.True(grid.EndEdit());
				grid.CurrentCell = grid[0, 1];
			}
		}
	}
}
