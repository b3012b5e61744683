/*
 * Shows the library's controls and helpers with sample data on one window and runs it. Main builds
 * a menu, a DataGrid with two copy buttons, an ImageCombo and a DataGridView, and adds them all to
 * the form at the end; Squares supplies the 16 by 16 coloured pictures that both combo controls
 * index into.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SellaVia.Windows;
using UtilCSharp;

namespace Example
{
	/// <summary>
	/// Puts every part of the library on one form.
	/// </summary>
	public class Program
	{
		// Filled squares drawn in code, one a colour.
		private static ImageList Squares(params Color[] colors)
		{
			ImageList imgs = new ImageList();
			// Matching the bitmaps' size keeps the list from rescaling them.
			imgs.ImageSize = new Size(16, 16);
			foreach (Color color in colors)
			{
				Bitmap bmp = new Bitmap(16, 16);
				using (Graphics g = Graphics.FromImage(bmp))
					g.Clear(color);
				// Each square's index is its colour's position, so Squares(Red, Green, Blue) puts
				// Blue at 2.
				imgs.Images.Add(bmp);
			}
			return imgs;
		}

		/// <summary>
		/// WinForms and the clipboard need a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "UtilCSharp example";
			form.ClientSize = new Size(640, 420);

			// Shortcut texts as menu texts.
			clsCSharpUtil util = new clsCSharpUtil();
			MainMenu menu = new MainMenu();
			MenuItem file = menu.MenuItems.Add("&File");
			// Each shortcut becomes one File item, such as Ctrl+1.
			foreach (Shortcut shortcut in new Shortcut[] { Shortcut.Ctrl1, Shortcut.CtrlShiftA, Shortcut.F5 })
				file.MenuItems.Add(util.GetShortcutText(shortcut));
			form.Menu = menu;

			// A DataGrid bound to a DataSet, with a table style, and the two copy buttons.
			DataSet ds = new DataSet();
			DataTable dt = ds.Tables.Add("Motorcycle");
			dt.Columns.Add("Id", typeof(Guid));
			dt.Columns.Add("Brand", typeof(string));
			dt.Columns.Add("Model", typeof(string));
			dt.Columns.Add("Cc", typeof(int));
			dt.Rows.Add(Guid.NewGuid(), "Ducati", "Monster", 821);
			dt.Rows.Add(Guid.NewGuid(), "Honda", DBNull.Value, 600);
			dt.Rows.Add(Guid.NewGuid(), "Yamaha", "MT-07", 689);
			DataGrid grid = new DataGrid();
			grid.SetBounds(10, 10, 400, 150);
			DataGridTableStyle style = new DataGridTableStyle();
			// The style applies only because MappingName equals the table name; Id gets no column
			// style, so the grid does not show it.
			style.MappingName = "Motorcycle";
			foreach (string column in new string[] { "Brand", "Model", "Cc" })
			{
				DataGridTextBoxColumn columnStyle = new DataGridTextBoxColumn();
				columnStyle.MappingName = column;
				columnStyle.HeaderText = column.ToUpper();
				style.GridColumnStyles.Add(columnStyle);
			}
			grid.TableStyles.Add(style);
			grid.SetDataBinding(ds, "Motorcycle");

			DataGridToClipboard copier = new DataGridToClipboard();
			Button copyTable = new Button();
			copyTable.Text = "Copy table";
			copyTable.SetBounds(420, 10, 120, 25);
			// Copies only the Motorcycle table; a name not in the DataSet leaves the clipboard
			// unchanged.
			copyTable.Click += delegate { copier.CopyDGtoClipboard(grid, "Motorcycle"); };
			Button copyAll = new Button();
			copyAll.Text = "Copy all";
			copyAll.SetBounds(420, 40, 120, 25);
			// Copies every table of the grid's source, each followed by two empty lines when the
			// source is a DataSet.
			copyAll.Click += delegate { copier.CopyDGtoClipboard(grid); };

			// An ImageCombo with pictures.
			ImageCombo combo = new ImageCombo();
			combo.SetBounds(10, 170, 200, 25);
			combo.ImageList = Squares(Color.Red, Color.Green, Color.Blue);
			ImageComboItem red = new ImageComboItem("Red", 0);
			red.ForeColor = Color.Red;
			ImageComboItem green = new ImageComboItem("Green", 1);
			green.Mark = true;
			// None has index -1 and is drawn with no picture.
			combo.Items.AddRange(new object[] { red, green, new ImageComboItem("Blue", 2), new ImageComboItem("None", -1) });
			combo.SelectedIndex = 0;

			// A DataGridView with an ImageComboBoxColumn.
			DataGridView view = new DataGridView();
			view.SetBounds(10, 210, 400, 150);
			ImageComboBoxColumn state = new ImageComboBoxColumn();
			state.HeaderText = "State";
			state.Items.AddRange("ok", "warn", "bad");
			state.ImageList = Squares(Color.Green, Color.Orange, Color.Red);
			view.Columns.Add("Name", "Name");
			view.Columns.Add(state);
			view.Rows.Add("Pump", "ok");
			view.Rows.Add("Valve", "warn");
			view.Rows.Add("Boiler", "bad");

			form.Controls.AddRange(new Control[] { grid, copyTable, copyAll, combo, view });
			// Blocks until the window is closed.
			Application.Run(form);
		}
	}
}
