using System;
using System.Data;
using System.Windows.Forms;

namespace UtilCSharp
{
	/// <summary>
	/// The DataGridToClipboard class provides a number of methods for copying DataGrid values to the system Clipboard.
	/// </summary>
	public class DataGridToClipboard
	{
		/// <summary>
		/// Public constructor for DataGridToClipboard.
		/// </summary>
		public DataGridToClipboard()
		{

		}

		/// <summary>
		/// <p>The CopyDGtoClipboard(System.Windows.Forms.DataGrid dg, string tableName) method copies the DataGrid to the Clipboard . 
		/// In order to be able to give the grid an advanced layout, we can use the DataGridTableStyle and DataGridColumnStyle.</p>
		/// 
		/// <p>The param "TableName" is the name of the DataTable assigned as the source for the DataGrid.</p>
		/// <p>DataGridToClipboardObject.CopyDGtoClipboard(dgMotorcycle, MOTORCYCLE);</p>
		/// </summary>
		/// <param name="dg">the Datagrid that you send</param>
		/// <param name="tableName">the table name of the datasource</param>
		public void CopyDGtoClipboard(System.Windows.Forms.DataGrid dg, string tableName)
		{
			DataTable dt;
			DataSet ds;
			if (dg.DataSource is DataSet) 
			{
				dt = null;
				ds = (DataSet)dg.DataSource;
				if (ds.Tables.Contains(tableName)) dt = ds.Tables[tableName];
			} 
			else if (dg.DataSource is DataTable) 
			{
				dt = (DataTable)dg.DataSource;
				// A table whose name differs from tableName is not copied; no exception is raised.
				if (dt.TableName != tableName) 
				{
					dt = null;
				}
			} 
			else dt = null;

			if (dt != null) Clipboard.SetDataObject(this.TableToString(dt, dg), true);
		}


		/// <summary>
		///<p>The CopyDGtoClipboard(System.Windows.Forms.DataGrid dg) method copies the DataGrid to the Clipboard . 
		///In order to be able to give the grid an advanced layout, we can use the DataGridTableStyle and DataGridColumnStyle.</p>
		///
		///<p>DataGridToClipboardObject.CopyDGtoClipboard(dgMotorcycle);</p>
		/// </summary>
		/// <param name="dg">the Datagrid that you send</param>
		public void CopyDGtoClipboard(System.Windows.Forms.DataGrid dg)
		{
			DataSet ds;
			string s;
			DataTable dt;

			if (dg.DataSource is DataSet)
			{
				ds = (DataSet)dg.DataSource;
				if (ds.Tables.Count > 0)
				{
					s = string.Empty;
					foreach (DataTable tb in ds.Tables)
					{
						// Each table is followed by a blank line, so two tables give header, rows,
						// blank line, header, rows, blank line.
						s += this.TableToString(tb, dg);
						s += "\r\n\r\n";
					}

					// s always holds at least the separators once a table exists, so this test is
					// true whenever the loop ran.
					if (s != string.Empty) Clipboard.SetDataObject(s, true);
				}
			} 
			else if (dg.DataSource is DataTable)
			{
				dt = (DataTable)dg.DataSource;
				if (dt != null) 
				{
					Clipboard.SetDataObject(this.TableToString(dt, dg), true);
				}
			}
		}


		/// <summary>
		/// This method builds a customized string to set on the Clipboard
		/// </summary>
		/// <param name="dt">The DataTable where the DataGrid DataSource is assigned</param>
		/// <param name="dg">The DataGrid that you want to Copy</param>
		/// <returns>The string to set on Clipboard</returns>
		private string TableToString(DataTable dt, DataGrid dg) 
		{
			string s;
			string separador;
			DataGridTableStyle tableStyle;

			s = string.Empty;
			separador = string.Empty;
			if (dt.Rows.Count > 0)
			{
				foreach(DataColumn dc in dt.Columns)
				{
					// Guid and byte[] columns are left out of both the header and the rows,
					// keeping header and data columns aligned.
					if(dc.DataType != typeof(System.Guid) & dc.DataType != typeof(System.Byte[]))
					{
						// When a table style exists, only columns that have a column style are
						// written, under their HeaderText; otherwise every column is written under
						// its ColumnName.
						tableStyle = dg.TableStyles[dt.TableName];
						if (tableStyle != null) 
						{
							if (tableStyle.GridColumnStyles[dc.ColumnName] != null)
							{
								s = s + separador + tableStyle.GridColumnStyles[dc.ColumnName].HeaderText;
								// The separator is set only after the first written field, so no
								// line starts with a tab.
								separador = "\t";
							}
						} 
						else 
						{
							s = s + separador + dc.ColumnName;
							separador = "\t";
						}
					}
				}
				s += "\r\n";

				foreach(DataRow fila in dt.Rows)
				{
					separador = string.Empty;
					foreach(DataColumn dc in dt.Columns)
					{
						if(dc.DataType != typeof(System.Guid) & dc.DataType != typeof(System.Byte[]))
						{
							tableStyle = dg.TableStyles[dt.TableName];
							if (tableStyle != null)
							{
								if (tableStyle.GridColumnStyles[dc.ColumnName] != null)
								{
									// A DBNull value writes only the separator, leaving an empty
									// field so later values stay in their columns.
									if(!Convert.IsDBNull(fila[dc.ColumnName]))
										s = s + separador + fila[dc.ColumnName].ToString();
									else s += separador;
									
									separador = "\t";
								}
							} 
							else 
							{
								if(!Convert.IsDBNull(fila[dc.ColumnName]))
									s = s + separador + fila[dc.ColumnName].ToString();
								else s += separador;
								
								separador = "\t";
							}
						}
					}
					s += "\r\n";
				}
			} 
			else s += "\r\n---> Table was empty!";

			return s;
		}
	}
}
