/*
 * Holds one set of welded shear studs: type, grade, database name, length, EL, ET, and seven
 * further values for count, heights, diameters and weld sizes. Each value sits on its own line.
 * ReadRecord always reads the first six values and reads the other seven only when the stored
 * version is above 2.0. A 2.0 record therefore leaves those seven at whatever the object held,
 * which is zero for a freshly constructed record. WriteRecord always writes all thirteen, so
 * reading and rewriting a 2.0 record produces the 2.1 layout.
 */
using System;
using System.IO;

namespace ObneLin.Records
{
    /// <summary>
    /// This record holds information about welded shear studs
    /// </summary>
    public class StruCntShearStudsRec : StruCntRecord
    {
        private int m_Type;
        private string m_Grade;
        private string m_NameDB;
        private double m_Length;
        private double m_EL;
        private double m_ET;
        private int m_Count;
		private double m_TotalHeight;
        private double m_HeadHeight;
        private double m_HeadDiameter;
        private double m_BodyDiameter;
        private double m_WeldHeight;
        private double m_WeldBaseWidth;

        /// <summary>Initializes the record with default values and none type shear studs</summary>
        public StruCntShearStudsRec() : base()
        {
            // Type 0 with grade and database name "null" is the state before anything is read or
            // set; every dimension and the count start at zero.
            m_Type = 0;
            m_Grade = "null";
            m_NameDB = "null";
            m_Length = 0;
            m_EL = m_ET = 0;
            m_Count = 0;
            m_TotalHeight = m_HeadHeight = m_HeadDiameter = m_BodyDiameter = 0;
            m_WeldHeight = m_WeldBaseWidth = 0;
        }

        public int Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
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
        public string NameDB
        {
            get
            {
                return m_NameDB;
            }
            set
            {
                m_NameDB = value;
            }
        }
        public double Length
        {
            get
            {
                return m_Length;
            }
            set
            {
                m_Length = value;
            }
        }
        public double EL
        {
            get
            {
                return m_EL;
            }
            set
            {
                m_EL = value;
            }
        }
        public double ET
        {
            get
            {
                return m_ET;
            }
            set
            {
                m_ET = value;
            }
        }
        public int Count
        {
            get
            {
                return m_Count;
            }
            set
            {
                m_Count = value;
            }
        }
		public double TotalHeight
		{
			get
			{
				return m_TotalHeight;
			}
			set
			{
				m_TotalHeight = value;
			}
		}
        public double HeadHeight
        {
            get
            {
                return m_HeadHeight;
            }
            set
            {
                m_HeadHeight = value;
            }
        }
        public double HeadDiameter
        {
            get
            {
                return m_HeadDiameter;
            }
            set
            {
                m_HeadDiameter = value;
            }
        }
        public double BodyDiameter
        {
            get
            {
                return m_BodyDiameter;
            }
            set
            {
                m_BodyDiameter = value;
            }
        }
        public double WeldHeight
        {
            get
            {
                return m_WeldHeight;
            }
            set
            {
                m_WeldHeight = value;
            }
        }
        public double WeldBaseWidth
        {
            get
            {
                return m_WeldBaseWidth;
            }
            set
            {
                m_WeldBaseWidth = value;
            }
        }

		/// <summary>keyword "SHEAR_STUDS" </summary>
		public override string KeyWord { get { return "SHEAR_STUDS"; } }

		/// <summary>Version for the program to recognise if it can permorm reading of the stream</summary>
        public override string Version { get { return "2.1"; } }

        /// <exclude/>
        protected override void ReadRecord(StreamReader sr)
        {
            // The type is read into the field directly, bypassing the property. From here on, the
            // line order must match WriteRecord exactly, or every later value shifts.
            m_Type = StruCntReaderWriter.ReadLineInt(sr);                                    // StruFO - Type
            Grade = sr.ReadLine();                                                           // StruFO - Grade
            // The grade is upper-cased on read, so "abc" in a file comes back as "ABC"; if the
            // stream has no line left, ReadLine returns null and ToUpper throws.
            Grade = Grade.ToUpper();
            // Unlike the grade, the database name is kept exactly as read.
            NameDB = sr.ReadLine();                                                          // StruFO - NameDB
            Length = StruCntReaderWriter.ReadLineDouble(sr);                                 // StruFO - Length
            EL = StruCntReaderWriter.ReadLineDouble(sr);                                     // StruFO - EL
            ET = StruCntReaderWriter.ReadLineDouble(sr);                                     // StruFO - ET
            // Because the test is above 2.0, a 2.0 record stops after ET, while a 2.1 record, the
            // current Version, goes on to the seven extra values.
            if (ReadedVersion() > 2.0d)
            {
				// These are read in the order Count, TotalHeight, HeadHeight, HeadDiameter,
				// BodyDiameter, WeldHeight, WeldBaseWidth, the same order WriteRecord emits them.
				m_Count = StruCntReaderWriter.ReadLineInt(sr);							// StruFO - Count
				m_TotalHeight = StruCntReaderWriter.ReadLineDouble(sr);					// StruFO - TotalHeight
                m_HeadHeight = StruCntReaderWriter.ReadLineDouble(sr);                  // StruFO - HeadHeight
                m_HeadDiameter = StruCntReaderWriter.ReadLineDouble(sr);                // StruFO - HeadDiameter
                m_BodyDiameter = StruCntReaderWriter.ReadLineDouble(sr);                // StruFO - BodyDiameter
                m_WeldHeight = StruCntReaderWriter.ReadLineDouble(sr);                  // StruFO - WeldHeight
                m_WeldBaseWidth = StruCntReaderWriter.ReadLineDouble(sr);               // StruFO - WeldBaseWidth
            }
        }

        /// <exclude/>
        protected override void WriteRecord(StreamWriter sw)
        {
            // Writes the six base values first, in the order ReadRecord reads them for every
            // version.
            sw.WriteLine(m_Type);
            sw.WriteLine(Grade);
            sw.WriteLine(NameDB);
            sw.WriteLine(Length);
            sw.WriteLine(EL);
            sw.WriteLine(ET);
			// The seven later values are written unconditionally, so the output matches the
			// above-2.0 branch of ReadRecord.
			sw.WriteLine(m_Count);
			sw.WriteLine(m_TotalHeight);
            sw.WriteLine(m_HeadHeight);
            sw.WriteLine(m_HeadDiameter);
            sw.WriteLine(m_BodyDiameter);
            sw.WriteLine(m_WeldHeight);
            sw.WriteLine(m_WeldBaseWidth);
        }
    }
}
