/*
 * Stores a left and a right double and reads or writes them as the CONNECTION_DATA_AU record
 * through the base StruCntRecord. The body is just those two lines, left first.
 */
using System;

namespace ObneLin.Records
{
    //format 2.0 above
    public class StruCntConnectionDataAURec : StruCntRecord
    {
        private double m_phiMs_l;
        private double m_phiMs_r;

        public StruCntConnectionDataAURec()
        {
            PhiMs_l = PhiMs_r = 0.0;
        }

        public double PhiMs_l
        {
            get { return m_phiMs_l; }
            set { m_phiMs_l = value; }
        }
        public double PhiMs_r
        {
            get { return m_phiMs_r; }
            set { m_phiMs_r = value; }
        }

        public override string KeyWord
        {
            get { return "CONNECTION_DATA_AU"; }
        }

        public override string Version
        {
            get { return "2.0"; }
        }

        protected override void ReadRecord(System.IO.StreamReader sr)
        {
            // There is no version gating: any accepted version up to 2.0 is read as exactly two
            // lines, in the order WriteRecord uses.
            PhiMs_l = StruCntReaderWriter.ReadLineDouble(sr);
            PhiMs_r = StruCntReaderWriter.ReadLineDouble(sr);
        }

        protected override void WriteRecord(System.IO.StreamWriter sw)
        {
            sw.WriteLine(PhiMs_l);
            sw.WriteLine(PhiMs_r);
        }
    }
}
