/*
 * Wraps one row of a catalog table, found by its Name column, and answers per-column questions
 * about it: values, column count, captions, units and display formats. Failing lookups return
 * null, "" or -1 instead of throwing, and Valid reports whether a row was found. Units are read
 * from a separate "Units" table in the same DataSet, matched by column name.
 */
using System;
using System.Linq;
using System.Data;

namespace BIMConnect.Section
{
	public class SectionData
	{
		/// <summary>
		/// The section's row. It is null when the name had no match or construction threw, and
		/// every row-based getter checks it first.
		/// </summary>
		private DataRow data = null;
		private DataTable table = null;

		public DataSet DataSet
		{
			get
			{
				return table.DataSet;
			}
		}

		public string Catalog
		{
			get
			{
				return table.TableName;
			}
		}
		public string Name
		{
			get
			{
				return data["Name"].ToString();
			}
		}

		public bool Valid { get { return data != null; } }

		public SectionData(DataTable t, string s)
		{
			try
			{
				table = t;
				// This sets Name as the primary key on the shared table itself, so that Rows.Find
				// can search by name. Every SectionData built on the same table sets the key
				// again.
				t.PrimaryKey = new DataColumn[]{ t.Columns["Name"] };
				// Rows.Find returns null when no row has this key, which leaves Valid false.
				data = t.Rows.Find(s);
			}
			catch
			{
				table = null;
				data =null;
			}
		}

		public object GetValueFor(string s)
		{
			if(data != null)
			try
			{
				// DBNull is mapped to null. An unknown column name throws and falls through to the
				// null below.
				return data.IsNull(s) ? null : data[s];
			}
			catch
			{
			}
			return null;
		}

		public object GetValueFor(int i)
		{
			if(data != null)
			try
			{
				return data.IsNull(i) ? null : data[i];
			}
			catch
			{
			}
			return null;
		}


		public int GetValuesCount()
		{
			if(data != null)
			try
			{
				return (data.ItemArray.Length);
			}
			catch
			{
			}
			// -1 means no row was found.
			return -1;
		}


		public string GetAttributeName(int i)
		{
			if(data != null)
			try
			{
				// Caption is the display label of the column, not necessarily its ColumnName.
				return (table.Columns[i].Caption);
			}
			catch
			{
			}
			return null;
		}

		public string GetUnitsFor(int i)
		{
			try
			{
				// units are only used with double values

				if(Type.GetTypeCode(table.Columns[i].DataType) != TypeCode.Double)
					return "";

				// The units table is looked up through the catalog's own DataSet, so catalogs read
				// from different files do not share units.
				int indexOfUnits = table.DataSet.Tables.IndexOf("Units");
				if(indexOfUnits==-1)
					return "";

				// read the units from the units table

				DataTable tunit = table.DataSet.Tables[indexOfUnits];
				if(tunit.Rows.Count <= 0)
					return "";

				string colName = table.Columns[i].ColumnName;
				indexOfUnits = -1;

				for(int k=0; k<tunit.Columns.Count; k++)
					if(String.Compare(tunit.Columns[k].ColumnName, colName, true) == 0)
					{
						indexOfUnits = k;
						break;
					}

				// The column is matched case-insensitively, and its units string sits in the first
				// row of the units table. For example, a double column "d" with a units column "D"
				// holding "inches" in row 0 returns "inches".
				if(indexOfUnits < 0 || indexOfUnits >= tunit.Rows[0].ItemArray.Length)
					return "";

				return tunit.Rows[0].ItemArray[indexOfUnits] as string;
			}
			catch
			{
			}
			return "";
		}

		public string GetFormatFor(int i)
		{
			try
			{
				// get the name of the column,
				// => format is based on the columnname
				string colName = table.Columns[i].ColumnName;

				// The match is case-sensitive on the exact column name, so "h" does not get the
				// format that "H" gets.
				switch(colName)
				{
					case "ID":
					case "Name":
						return "";
					case "H":
					case "b":
					case "bl":
					case "bu":
					case "tf":
					case "tw":
					case "d":
					case "t":
					case "Ax":
					case "Ay":
					case "Az":
					case "Ix":
					case "Iy":
					case "Iz":
					case "Wely":
					case "Welz":
					case "Wply":
					case "Wplz":
					case "Iw":
						// A thousands separator and three decimals, so 1234.5 shows as "1,234.500"
						// under an invariant culture.
						return "#,#0.000";
				}

				return "";
			}
			catch
			{
			}
			return "";
		}

		public string GetUnitsFor(string s)
		{
			try
			{
				// IndexOf gives -1 for an unknown name, which maps to "" before the index overload
				// is called.
				int i = table.Columns.IndexOf(s);
				if(i == -1)
					return "";
				return GetUnitsFor(i);
			}
			catch
			{
			}
			return "";
		}
	}
}
