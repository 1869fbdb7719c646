/*
 * Stores one bolt grid at the end of a connection: bolt, hole, layout type, row and column counts,
 * and spacing and offset values. Each value sits on its own line of a text stream. ReadRecord
 * chooses a layout by the version the record was read with. Below 2.0 it goes through
 * ReadOlderVersions, which follows an older field order; at 2.0 it uses the order WriteRecord
 * produces. WriteRecord always emits the 2.0 layout, so a record read from an older file is
 * written back in the 2.0 order.
 */
using System;
using System.IO;

using ObneLin.Entities;

namespace ObneLin.Records
{
    /// <summary>
    /// This record holds information about one of the bolt layout at the end of a connection.
    /// </summary>
    public class StruCntEndBoltgridAISCRec : StruCntRecord
    {
        private StruCntBolt m_Bolt;
        private StruCntHole m_Hole;
        private int m_TypeLayout;
        private int m_Rows;
        private int m_Columns;
        private double m_DistColumns;
        private double m_Pf;
        private double m_Pb;
        private double m_Dy;
        private double m_Dx;

		/// <summary>Initializes the record with default values</summary>
        public StruCntEndBoltgridAISCRec() : base()
        {
            m_Bolt = new StruCntBolt();
            m_Hole = new StruCntHole();
            // TypeLayout keeps -1 when a fresh record is read from a version 1.0 or lower layout,
            // because that layout has no layout type line.
            m_TypeLayout = -1;
			m_Rows = m_Columns = 0;
            m_DistColumns = m_Pf = m_Pb = m_Dy = m_Dx = 0.0;
        }

        public StruCntBolt Bolt
        {
            get
            {
                return m_Bolt;
            }
            set
            {
                m_Bolt = value;
            }
        }
        internal StruCntHole Hole
        {
            get
            {
                return m_Hole;
            }
            set
            {
                m_Hole = value;
            }
        }
        public int TypeLayout
        {
            get
            {
                return m_TypeLayout;
            }
            set
            {
                m_TypeLayout = value;
            }
        }
        public int Rows
        {
            get
            {
                return m_Rows;
            }
            set
            {
                m_Rows = value;
            }
        }
        public int Columns
        {
            get
            {
                return m_Columns;
            }
            set
            {
                m_Columns = value;
            }
        }
        public double DistColumns
        {
            get
            {
                return m_DistColumns;
            }
            set
            {
                m_DistColumns = value;
            }
        }
        public double Pf
        {
            get
            {
                return m_Pf;
            }
            set
            {
                m_Pf = value;
            }
        }
        public double Pb
        {
            get
            {
                return m_Pb;
            }
            set
            {
                m_Pb = value;
            }
        }
        public double Dy
        {
            get
            {
                return m_Dy;
            }
            set
            {
                m_Dy = value;
            }
        }
        public double Dx
        {
            get
            {
                return m_Dx;
            }
            set
            {
                m_Dx = value;
            }
        }

		/// <summary>keyword "END_BOLTGRID_" </summary>
		public override string KeyWord { get { return "END_BOLTGRID_"; } }

        public override string Version { get { return "2.0"; } }

        /// <summary>
        /// Reads the pre-2.0 order: bolt, row and column counts, two spacing values, hole, Pf, Pb,
        /// Dy, Dx, and, only above version 1.0, the layout type last.
        /// </summary>
        void ReadOlderVersions(StreamReader sr)
        {
            // Versions above 1.1 store the bolt in the form Bolt.Read expects; 1.1 and below are
            // read with ReadNoDesignation instead.
            if (ReadedVersion() > 1.1)
                Bolt.Read(sr);
            else
                Bolt.ReadNoDesignation(sr);

            Rows = StruCntReaderWriter.ReadLineInt(sr);
            Columns = StruCntReaderWriter.ReadLineInt(sr);
            // The old layout has two doubles here. The first is kept as DistColumns. The second is
            // read only to move the stream past its line and is then overwritten.
            double d = StruCntReaderWriter.ReadLineDouble(sr);
            DistColumns = StruCntReaderWriter.ReadLineDouble(sr);
            DistColumns = d;
            // In this order the hole comes before Pf, Pb, Dy and Dx; in the 2.0 order it comes
            // last.
            Hole.Read(sr);
            Pf = StruCntReaderWriter.ReadLineDouble(sr);
            Pb = StruCntReaderWriter.ReadLineDouble(sr);
            Dy = StruCntReaderWriter.ReadLineDouble(sr);
            Dx = StruCntReaderWriter.ReadLineDouble(sr);

            // For example, a 1.1 record reads the layout type here, while a 1.0 record ends after
            // Dx.
            if( ReadedVersion() > 1.0 )
                TypeLayout = StruCntReaderWriter.ReadLineInt(sr);
        }

        /// <exclude/>
        protected override void ReadRecord(StreamReader sr)
        {
            // Any version below 2.0 goes to the older reader and returns early, so the 2.0
            // sequence below never runs on old data.
            if( ReadedVersion() < 2.0 )
            {
                ReadOlderVersions(sr);
                return;
            }
            // 2.0 order: layout type, bolt, counts, DistColumns, Pf, Pb, Dy, Dx, hole. WriteRecord
            // must keep exactly this sequence.
            TypeLayout = StruCntReaderWriter.ReadLineInt(sr);
            Bolt.Read(sr);
            Rows = StruCntReaderWriter.ReadLineInt(sr);
            Columns = StruCntReaderWriter.ReadLineInt(sr);
            DistColumns = StruCntReaderWriter.ReadLineDouble(sr);
            Pf = StruCntReaderWriter.ReadLineDouble(sr);
            Pb = StruCntReaderWriter.ReadLineDouble(sr);
            Dy = StruCntReaderWriter.ReadLineDouble(sr);
            Dx = StruCntReaderWriter.ReadLineDouble(sr);
            Hole.Read(sr);
        }

        /// <exclude/>
        protected override void WriteRecord(StreamWriter sw)
        {
            // Mirrors the 2.0 branch of ReadRecord line for line; the bolt and hole write their
            // own parts of the stream.
            sw.WriteLine(TypeLayout);
            Bolt.Write(sw);
            sw.WriteLine(Rows);
            sw.WriteLine(Columns);
            sw.WriteLine(DistColumns);
            sw.WriteLine(Pf);
            sw.WriteLine(Pb);
            sw.WriteLine(Dy);
            sw.WriteLine(Dx);
            Hole.Write(sw);
        }
    }
}
