using System;
using System.IO;

namespace ObneLin.Records
{
    /// <summary>
    /// This record stores information about the grout layer
    /// </summary>
    public class StruCntGroutRec : StruCntRecord
    {
        /// <summary>Grout grade</summary>
        private string m_Grade;

        /// <summary>Thickness</summary>
        private double m_TGrout;

        /// <summary>Initializes the record with grade "null" and thickness 0</summary>
        public StruCntGroutRec() : base()
        {
            // "null" is the literal text kept for an unset grade and written as a line.
            m_Grade = "null";
            m_TGrout = 0;
        }

		/// <summary> Get/Set a grout grade </summary>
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
        /// <summary>thickness / Length</summary>
        public double TGrout
        {
            get
            {
                return m_TGrout;
            }
            set
            {
                m_TGrout = value;
            }
        }

		/// <summary>keyword "GROUT" </summary>
		public override string KeyWord { get { return "GROUT"; } }

		/// <summary> Version for the program to recognise if it can permorm reading of the stream</summary>
        public override string Version { get { return "2.0"; } }

        /// <exclude/>
        protected override void ReadRecord(StreamReader sr)
        {
            Grade = sr.ReadLine();
            // Grade is upper-cased on read; a missing line gives null and ToUpper throws.
            Grade = Grade.ToUpper();
            TGrout = StruCntReaderWriter.ReadLineDouble(sr);
        }

        /// <exclude/>
        protected override void WriteRecord(StreamWriter sw)
        {
            // Write order matches ReadRecord: grade, then thickness.
            sw.WriteLine(Grade);
            sw.WriteLine(TGrout);
        }
    }
}
