/*
 * Stores the connection type, position and annex as integers and reads or writes them as the
 * CONNECTION_TYPE record through the base StruCntRecord. All three lines are written every time,
 * while older records supply fewer lines.
 */
using System;

namespace ObneLin.Records
{
    public class StruCntConnectionTypeRec : StruCntRecord
    {
        //part of calculation option
        private int m_ConnectionType;//major connection type
        private int m_Position;//major connection position
        private int m_Annex;//major connection annex type
        //format 1.2 above

        public StruCntConnectionTypeRec()
        {
            m_ConnectionType = 0;
            m_Position = 0;
            m_Annex = 0;
        }

        public int ConnectionType
        {
            get { return m_ConnectionType; }
            set { m_ConnectionType = value; }
        }

        //just use to support old version
        public int Position
        {
            get { return m_Position; }
            set { m_Position = value; }
        }

        //just use to support old version
        public int Annex
        {
            get { return m_Annex; }
            set { m_Annex = value; }
        }

        #region StruCntRecord Members

        public override string KeyWord
        {
            get { return "CONNECTION_TYPE"; }
        }

        public override string Version
        {
            get { return "1.2"; }
        }

        protected override void ReadRecord(System.IO.StreamReader sr)
        {
            ConnectionType = StruCntReaderWriter.ReadLineInt(sr);
            // A 1.0 record has only the type line, so Position keeps its earlier value, which is 0
            // on a fresh record.
            if (ReadedVersion() > 1)
                Position = StruCntReaderWriter.ReadLineInt(sr);
            // Set before the version check so that records older than 1.2, which have no annex
            // line, load with annex 2 instead of keeping a value from before the read.
            Annex = 2;//default is joint annex
            if (ReadedVersion() > 1.1)
                Annex = StruCntReaderWriter.ReadLineInt(sr);
        }

        protected override void WriteRecord(System.IO.StreamWriter sw)
        {
            sw.WriteLine(ConnectionType);
            sw.WriteLine(Position);
            sw.WriteLine(Annex);
        }

        #endregion
    }
}
