/*
 * Holds one welded washer: presence flag, thickness Tw, dimension Dw, grade and weld. It reads and
 * writes them one value per line in a single fixed order: presence, Tw, Dw, grade, then the weld's
 * own lines. ReadRecord has no version branches, so every record is read in this one layout.
 */
using System;
using System.IO;

using ObneLin.Entities;

namespace ObneLin.Records
{
    /// <summary>
    /// This record stores information about one isolated welded passing washer of a column
    /// </summary>
    public class StruCntTopWasherRec : StruCntRecord
    {
        private StruCntWeld m_Weld;
        /// <summary>Plate Thickness</summary>
        private double m_Tw;
        /// <summary>Plate Dimension</summary>
        private double m_Dw;
        /// <summary>Plate grade</summary>
        private string m_Grade;
        /// <summary>Washer presents in model if true, not present if false</summary>
        private int m_Present;

        /// <summary>Initializes the record as none washer is present</summary>
        public StruCntTopWasherRec() : base()
        {
            m_Present = 0;
            m_Weld = new StruCntWeld();
            m_Tw = m_Dw = 0;
            m_Grade = "null";
        }

        public StruCntWeld Weld
        {
            get
            {
                return m_Weld;
            }
            set
            {
                m_Weld = value;
            }
        }
        public double Tw
        {
            get
            {
                return m_Tw;
            }
            set
            {
                m_Tw = value;
            }
        }
        public double Dw
        {
            get
            {
                return m_Dw;
            }
            set
            {
                m_Dw = value;
            }
        }
        public string Grade
        {
            get
            {
                return m_Grade;
            }
            set
            {
                m_Grade = value;
            }
        }
        public bool Present
        {
            get
            {
				// Only a stored 1 reads as present; any other value from a file, such as 2, reads
				// as absent.
				return m_Present == 1;
            }
            set
            {
				m_Present = value ? 1 : 0;
            }
        }

		/// <summary>keyword "WASHER" </summary>
		public override string KeyWord { get { return "WASHER"; } }

        public override string Version { get { return "1.0"; } }

        /// <exclude/>
        protected override void ReadRecord(StreamReader sr)
        {
            // The raw integer goes straight into the field, so the Present getter's rule decides
            // how it is interpreted.
            m_Present = StruCntReaderWriter.ReadLineInt(sr);

            Tw = StruCntReaderWriter.ReadLineDouble(sr);
            Dw = StruCntReaderWriter.ReadLineDouble(sr);
            Grade = sr.ReadLine();
            // The grade is upper-cased on read; the weld is read last, after the grade line.
            Grade = Grade.ToUpper();
            Weld.Read(sr);
        }

        /// <exclude/>
        protected override void WriteRecord(StreamWriter sw)
        {
            // Same order as ReadRecord; changing one without the other shifts every later line.
            sw.WriteLine(m_Present);
            sw.WriteLine(Tw);
            sw.WriteLine(Dw);
            sw.WriteLine(Grade);
            Weld.Write(sw);
        }
    }
}
