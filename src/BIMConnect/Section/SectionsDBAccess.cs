/*
 * Holds one section catalog file, read from XML into a DataSet in which each table is a catalog
 * and each row a section keyed by its Name column. A table named "Units" holds per-column units
 * and is skipped wherever catalogs or sections are listed. ReadCatalog must succeed before any
 * query returns data. The queries then locate a table by name and hand out names, counts or
 * SectionData wrappers over its rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace BIMConnect.Section
{
	public class SectionsDBAccess
	{

		/// <summary>
		/// m_db stays null until a ReadCatalog call succeeds, and the queries below catch the
		/// resulting exception and return null or 0.
		/// </summary>
		protected DataSet m_db = null;
		/// <summary>
		/// This is set from the file name on read, and callers may overwrite it through
		/// DatabaseName.
		/// </summary>
		protected string m_Name = null;
		public SectionsDBAccess()
		{

		}

		public string DatabaseName {
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		//
		// Read And Set Datasets
		//
		public bool ReadCatalog(string file)
		{
			try
			{
				// Read into a new set first, so a file that fails to parse keeps the loaded data.
				DataSet db = new DataSet();
				XmlReaderSettings settings = new XmlReaderSettings();
				// With DTDs prohibited and no resolver, a file containing a DTD throws and
				// ReadCatalog returns false, and no external resource is fetched while parsing.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using (XmlReader reader = XmlReader.Create(file, settings))
					db.ReadXml(reader);
				// This marks every row as unchanged, so the loaded data carries no pending edits.
				db.AcceptChanges();
				m_db = db;
				// For example, "data/sections.xml" gives the name "sections".
				m_Name = Path.GetFileNameWithoutExtension(file);
				return true;
			}
			catch
			{
				return false;
			}
		}

		//
		// Get Catalog Names
		//
		public string[] GetCatalogNames()
		{
			try
			{

				int indexOfUnits = m_db.Tables.IndexOf("Units");
				// For example, the tables W, Units and HP give a count of 3 - 1 = 2 and the result
				// {W, HP}.
				int iCatCounts = m_db.Tables.Count - (indexOfUnits==-1 ? 0:1);

				if(iCatCounts <= 0)
					return null;

				string[] sCatNames = new string[iCatCounts];
				int ix = 0;

				for(int i=0;i<m_db.Tables.Count;  i++)
				{
					if(i!=indexOfUnits)
						sCatNames[ix++] = m_db.Tables[i].TableName;
				}

				return sCatNames;

			}
			catch
			{
				return null;
			}
		}

		//
		// Get Catalog Section Names
		//
		public string[] GetCatalogSectionNames(string catalog)
		{

			try
			{
				// find catalog

				int index = m_db.Tables.IndexOf(catalog);

				if(index==-1)
					return null;

				DataTable dtCatalog = m_db.Tables[index];

				int iSecCounts = dtCatalog.Rows.Count;

				// An empty catalog gives null, not an empty array, the same as a missing one.
				if(iSecCounts <= 0)
					return null;

				string[] sSecNames = new string[iSecCounts];

				for(int i=0; i<iSecCounts; i++)
					sSecNames[i] = dtCatalog.Rows[i]["Name"].ToString();

				return sSecNames;

			}
			catch
			{
				return null;
			}
		}

		public IList<string> GetCatalogSectionNames()
		{

			try
			{
				List<string> sSecNames = new List<string>();

				for(int ix=0; ix<m_db.Tables.Count; ix++)
				{
					// This is a flat list over all catalogs in table order, so a name present in
					// two catalogs appears twice.
					if(m_db.Tables[ix].TableName.CompareTo("Units") != 0)
						for(int i=0; i<m_db.Tables[ix].Rows.Count; i++)
							sSecNames.Add( m_db.Tables[ix].Rows[i]["Name"].ToString() );
				}
				return sSecNames;
			}
			catch
			{
				return null;
			}
		}

		//
		// Get Catalog Sections Count
		//
		public int GetCatalogSectionCount(string catalog)
		{
			try
			{
				// find catalog

				int index = m_db.Tables.IndexOf(catalog);

				if(index==-1)
					return 0;

				DataTable dtCatalog = m_db.Tables[index];
				return dtCatalog.Rows.Count;

			}
			catch
			{
				return 0;
			}
		}

		//
		// Find a section
		//
		public SectionData FindSection(string catalog, string name)
		{
			try
			{
				// find catalog

				int index = m_db.Tables.IndexOf(catalog);

				if(index==-1)
					return null;

				DataTable t = m_db.Tables[index];
				// The wrapper is returned even when no row has the name, so callers must check
				// Valid. null only means the catalog is missing.
				return new SectionData(t, name);
			}
			catch
			{
				return null;
			}
		}

		public bool FindSectionCatalog(string name, out string catalog)
		{
			catalog = "";
			string[] sCatalogs = GetCatalogNames();
			if(sCatalogs == null || sCatalogs.Length == 0)
				return false;

			for(int j=0; j<sCatalogs.Length; j++)
			{
				string[] sArr = GetCatalogSectionNames(sCatalogs[j]);
				if(sArr != null && sArr.Length != 0)
				{
					for(int i=0; i<sArr.Length; i++)
						if(String.Compare(sArr[i], name, true) == 0)
						{
							catalog = sCatalogs[j];
							return true;
						}
				}
			}
			return false;
		}

		public SectionData FindSection(string name, out string catalog)
		{
			catalog = "";
			// The out value is set by FindSectionCatalog. When it fails, the value stays "" and
			// null is returned.
			if(FindSectionCatalog(name, out catalog))
				return FindSection(catalog, name);
			return null;
		}

		public SectionData FindSection(string name)
		{
			string sCatalog = "";
			if(FindSectionCatalog(name, out sCatalog))
				return FindSection(sCatalog, name);
			return null;
		}

		protected DataTable GetCatalog(string catalog)
		{
			try
			{
				// find catalog

				int index = m_db.Tables.IndexOf(catalog);

				if(index==-1)
					return null;

				return m_db.Tables[index];

			}
			catch
			{
				return null;
			}
		}


		public IEnumerable<SectionData> AllSections
		{
			get
			{
				// This is an iterator, so the tables are walked only when the result is
				// enumerated, not when the property is read.
				foreach(DataTable tbl in m_db.Tables)
				{
					if(tbl.TableName.CompareTo("Units") != 0)
					{
						foreach(DataRow row in tbl.Rows)
						{
							// Rows whose Name is null are skipped. Each other row yields a new
							// SectionData that looks the row up again by its name.
							if(!row.IsNull("Name"))
								yield return new SectionData(tbl, row["Name"].ToString());
						}
					}
				}
			}
		}
	}
}
