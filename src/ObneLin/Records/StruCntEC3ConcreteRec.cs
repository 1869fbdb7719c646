using System;
using System.IO;

namespace ObneLin.Records
{
    /// <summary>
    /// This record stores information about the concrete grade and the foundation dimensions
    /// </summary>
    public class StruCntEC3ConcreteRec : StruCntRecord
    {
        /// <summary>Concrete grade</summary>
        private string m_Grade;

        private int m_HasFoundationData;
        private double m_Hf;
        private double m_Bf;
        private double m_Df;

        /// <summary>Initializes the record with grade "null" and no foundation data</summary>
        public StruCntEC3ConcreteRec() : base()
        {
            // The literal text "null" stands for an unset grade and is written as such.
            m_Grade = "null";
            m_HasFoundationData = 0;
            m_Hf = m_Bf = m_Df = 0;
        }

        /// <summary> Get/Set a concrete grade </summary>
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

        public bool HasFoundationData
        {
            get
            {
                // Only exactly 1 means foundation data is present; other integers read as false.
                return m_HasFoundationData == 1;
            }
            set
            {
                m_HasFoundationData = value ? 1 : 0;
            }
        }
        public double Hf
        {
            get
            {
                return m_Hf;
            }
            set
            {
                m_Hf = value;
            }
        }
        public double Bf
        {
            get
            {
                return m_Bf;
            }
            set
            {
                m_Bf = value;
            }
        }
        public double Df
        {
            get
            {
                return m_Df;
            }
            set
            {
                m_Df = value;
            }
        }

		/// <summary>keyword "EC3_CONCRETE" </summary>
		public override string KeyWord { get { return "EC3_CONCRETE"; } }

        /// <summary>Version for the program to recognise if it can permorm reading of the stream</summary>
        public override string Version { get { return "2.0"; } }

        /// <exclude/>
        protected override void ReadRecord(StreamReader sr)
        {
            Grade = sr.ReadLine();
            Grade = Grade.ToUpper();
            // The flag is read into the field directly, so an unexpected integer survives a read
            // and write round trip.
            m_HasFoundationData = StruCntReaderWriter.ReadLineInt(sr);
            // Hf, Bf and Df are always read and written, even when the flag says no foundation
            // data.
            Hf = StruCntReaderWriter.ReadLineDouble(sr);
            Bf = StruCntReaderWriter.ReadLineDouble(sr);
            Df = StruCntReaderWriter.ReadLineDouble(sr);
        }

        /// <exclude/>
        protected override void WriteRecord(StreamWriter sw)
        {
            // Write order must match ReadRecord: grade, flag, Hf, Bf, Df.
            sw.WriteLine(Grade);
            sw.WriteLine(m_HasFoundationData);
            sw.WriteLine(Hf);
            sw.WriteLine(Bf);
            sw.WriteLine(Df);
        }
    }
}
