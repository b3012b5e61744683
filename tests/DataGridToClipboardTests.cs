/*
 * Checks the tab-separated, CRLF-ended text that DataGridToClipboard puts on the clipboard. The
 * first test copies one named table under the header texts of its column styles, then shows that
 * an unknown table name leaves the clipboard alone and that an empty table gives a marker line.
 * The second test copies every table of a DataSet, then a lone DataTable. Table builds the
 * one-column tables the second test uses.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UtilCSharp;
using Xunit;

namespace Tests
{
	public class DataGridToClipboardTests
	{
		// A typed DataSet, as a designer makes one.
		private class MotorcycleDataSet : DataSet
		{
		}

		private static DataTable Table(string name, string column, params object[] values)
		{
			DataTable dt = new DataTable(name);
			dt.Columns.Add(column);
			foreach (object value in values)
				dt.Rows.Add(value);
			return dt;
		}

		[Fact]
		public void CopiesTheNamedTableUnderItsColumnStyles()
		{
			DataSet ds = new MotorcycleDataSet();
			DataTable dt = ds.Tables.Add("Motorcycle");
			dt.Columns.Add("Id", typeof(Guid));
			dt.Columns.Add("Brand");
			dt.Columns.Add("Model");
			dt.Columns.Add("Cc", typeof(int));
			// Note has no column style, and it is absent from the expected text.
			dt.Columns.Add("Note");
			dt.Rows.Add(Guid.NewGuid(), "Ducati", "Monster", 821, "red");
			dt.Rows.Add(Guid.NewGuid(), "Honda", DBNull.Value, 600, "old");
			ds.Tables.Add("Empty");
			DataGrid grid = new DataGrid();
			DataGridTableStyle style = new DataGridTableStyle();
			style.MappingName = "Motorcycle";
			foreach (string column in new string[] { "Id", "Brand", "Model", "Cc" })
			{
				DataGridTextBoxColumn columnStyle = new DataGridTextBoxColumn();
				columnStyle.MappingName = column;
				columnStyle.HeaderText = column.ToUpper();
				style.GridColumnStyles.Add(columnStyle);
			}
			grid.TableStyles.Add(style);
			grid.SetDataBinding(ds, "Motorcycle");
			DataGridToClipboard copier = new DataGridToClipboard();

			copier.CopyDGtoClipboard(grid, "Motorcycle");
			// Headers come from HeaderText, so they are upper case; Honda's DBNull Model gives an
			// empty field between two tabs.
			Assert.Equal("BRAND\tMODEL\tCC\r\nDucati\tMonster\t821\r\nHonda\t\t600\r\n", Clipboard.GetText());

			Clipboard.SetText("before");
			copier.CopyDGtoClipboard(grid, "Bicycle");
			Assert.Equal("before", Clipboard.GetText());

			copier.CopyDGtoClipboard(grid, "Empty");
			Assert.Equal("\r\n---> Table was empty!", Clipboard.GetText());
		}

		[Fact]
		public void CopiesEveryTableOfTheGrid()
		{
			DataSet ds = new DataSet();
			ds.Tables.Add(Table("Motorcycle", "Brand", "Ducati", "Honda"));
			ds.Tables.Add(Table("Car", "Make", "Fiat"));
			DataGrid grid = new DataGrid();
			grid.DataSource = ds;
			DataGridToClipboard copier = new DataGridToClipboard();

			copier.CopyDGtoClipboard(grid);
			// With a DataSet source, each table ends with two extra CRLFs; the DataTable source
			// below gets none.
			Assert.Equal("Brand\r\nDucati\r\nHonda\r\n\r\n\r\nMake\r\nFiat\r\n\r\n\r\n", Clipboard.GetText());

			grid.DataSource = Table("Car", "Make", "Fiat");
			copier.CopyDGtoClipboard(grid);
			Assert.Equal("Make\r\nFiat\r\n", Clipboard.GetText());
		}
	}
}
