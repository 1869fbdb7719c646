using System;
using System.IO;

using ObneLin.Entities;

namespace ObneLin.Records
{
	/// <summary>
	/// This record holds information about one of the hook bolt layout.
	/// </summary>
	public class StruCntHookgridRec : StruCntRecord
	{
		private int m_LayoutType;
		private int m_Layout;
		private int m_BoltType;
		private StruCntBolt m_Bolt;
		private double m_EmbeddedLength;
		private double m_Projection;
		private int m_Rows;
		private int m_Columns;
		private double m_DistRows;
		private double m_DistColumns;
		private double m_Dy;
		private double m_Dx;
		private int m_HookType;
		private double m_HookH;
		private double m_HookD;
        private double m_Hookl2;
		private double m_Washerl;
		private double m_Washerr;
		private double m_Washert;

		public StruCntHookgridRec()
		{
			// The hook type and sizes and Washerl stay at these zero defaults after reading, since
			// ReadRecord never fills them.
			m_LayoutType = m_Layout = 0;											// Initialize the record with default values
			m_Bolt = new StruCntBolt(); m_BoltType = 0;
			m_EmbeddedLength = m_Projection = 0;
			m_Rows = m_Columns = 0;
			m_DistRows = m_DistColumns = 0;
			m_Dx = m_Dy = 0;
			m_HookType = 0;
			m_HookD = m_HookH = m_Hookl2 = 0;
			m_Washerl = m_Washerr = m_Washert = 0;
		}

		public int LayoutType
		{
			get { return m_LayoutType; }
			set { m_LayoutType = value; }
		}
        public int Layout
        {
			get { return m_Layout; }
			set { m_Layout = value; }
        }
        public int BoltType
        {
			get { return m_BoltType; }
			set { m_BoltType = value; }
        }
		public StruCntBolt Bolt
		{
			get { return m_Bolt; }
			set { m_Bolt = value; }
		}
		public double EmbeddedLength
		{
			get { return m_EmbeddedLength; }
			set { m_EmbeddedLength = value; }
		}
		public double Projection
		{
			get { return m_Projection; }
			set { m_Projection = value; }
		}
		public int Rows
		{
			get { return m_Rows; }
			set { m_Rows = value; }
		}
		public int Columns
		{
			get { return m_Columns; }
			set { m_Columns = value; }
		}
		public double DistRows
		{
			get { return m_DistRows; }
			set { m_DistRows = value; }
		}
		public double DistColumns
		{
			get { return m_DistColumns; }
			set { m_DistColumns = value; }
		}
		public double Dy
		{
			get { return m_Dy; }
			set { m_Dy = value; }
		}
		public double Dx
		{
			get { return m_Dx; }
			set { m_Dx = value; }
		}
		public int HookType
		{
			get { return m_HookType; }
            set { m_HookType = value; }
		}
		public double HookH
		{
			get { return m_HookH; }
			set { m_HookH = value; }
		}
		public double HookD
		{
			get { return m_HookD; }
			set { m_HookD = value; }
		}
		public double Hookl2
		{
			get { return m_Hookl2; }
            set { m_Hookl2 = value; }
		}
		public double Washerl
		{
			get { return m_Washerl; }
            set { m_Washerl = value; }
		}
		public double Washerr
		{
			get { return m_Washerr; }
            set { m_Washerr = value; }
		}
		public double Washert
		{
			get { return m_Washert; }
            set { m_Washert = value; }
		}

		/// <summary>keyword "HOOKGRID" </summary>
		public override string KeyWord { get { return "HOOKGRID"; } }

		/// <summary>Version for the program to recognise if it can work with this version of file</summary>
		public override string Version { get { return "2.1"; } }

		/// <summary>Method reads file stream into the record</summary>
		/// <param name="sr">Stream were record is saved</param>
		protected override void ReadRecord(StreamReader sr)
		{
			// Layout type and layout precede the bolt data only in files newer than 2.0; older
			// files keep the zeros.
			if (ReadedVersion() > 2)
			{
				LayoutType = StruCntReaderWriter.ReadLineInt(sr);
				Layout = StruCntReaderWriter.ReadLineInt(sr);
			}
			BoltType = StruCntReaderWriter.ReadLineInt(sr);
			// The bolt is read in full with its designation, unlike the legacy path in the end
			// bolt grid record.
			Bolt.Read(sr);
			EmbeddedLength = StruCntReaderWriter.ReadLineDouble(sr);				// StruFO - Emmbedded
			Projection = StruCntReaderWriter.ReadLineDouble(sr);						// StruFO - Projection
			Rows = StruCntReaderWriter.ReadLineInt(sr);								// StruFO - Rows
			Columns = StruCntReaderWriter.ReadLineInt(sr);						// StruFO - Columns
			DistRows = StruCntReaderWriter.ReadLineDouble(sr);						// StruFO - DistRows
			DistColumns = StruCntReaderWriter.ReadLineDouble(sr);				// StruFO - DistColumns
			Dy = StruCntReaderWriter.ReadLineDouble(sr);								// StruFO - Dy
			Dx = StruCntReaderWriter.ReadLineDouble(sr);								// StruFO - Dx
			// The two washer values follow the grid only in files newer than 2.0.
			if (ReadedVersion() > 2)
			{
				Washerr = StruCntReaderWriter.ReadLineDouble(sr);
				Washert = StruCntReaderWriter.ReadLineDouble(sr);
			}
		}

		/// <summary>Method saves record into an output stream</summary>
		/// <param name="sw">Write stream</param>
		protected override void WriteRecord(StreamWriter sw)						// At last write all data to file
		{
			// Always writes the 2.1 layout with the layout fields first and the washer values
			// last, mirroring ReadRecord for versions above 2.0.
			sw.WriteLine(LayoutType);
			sw.WriteLine(Layout);
			sw.WriteLine(BoltType);
			Bolt.Write(sw);
			sw.WriteLine(EmbeddedLength);											// StruFO - Emmbedded
			sw.WriteLine(Projection);													// StruFO - Projection
			sw.WriteLine(Rows);														// StruFO - Rows
			sw.WriteLine(Columns);													// StruFO - Columns
			sw.WriteLine(DistRows);													// StruFO - DistRows
			sw.WriteLine(DistColumns);												// StruFO - DistColumns
			sw.WriteLine(Dy);															// StruFO - Dy
			sw.WriteLine(Dx);															// StruFO - Dx
			sw.WriteLine(Washerr);
			sw.WriteLine(Washert);
		}
	}
}
