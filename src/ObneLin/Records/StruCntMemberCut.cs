/*
 * Holds the cut geometry of a member end. It stores an end cut type with Sb and BevelR, top and
 * bottom web reductions that each have a type code and six dimensions, a flange reduction type,
 * and the Reduce, C, L and Br2 values. ReadRecord picks one of two fixed layouts by the value of
 * ReadedVersion(). Records below 1.1 carry nine values and are read by ReadRecordVersion10; all
 * others carry twenty-two. WriteRecord writes the twenty-two value layout in the same order
 * ReadRecord reads it. The left and right beam variants differ only in their keyword.
 */
using System;
using System.IO;

namespace ObneLin.Records
{
    public class StruCntCutMemberRec : StruCntRecord
    {
        /// <summary>
        /// Fields marked 1.1 are absent from older records, so they keep their constructor values
        /// when such a record is read.
        /// </summary>
        private int m_TypeCutEnd;           //1.1
        private double m_Sb;
        private double m_BevelR;            //1.1

        private int m_TypeReduceWebTop;     //1.1
        private double m_Ct;
        private double m_DCt;
        private double  m_Cst;              //1.1
        private double m_Rt;                //1.1
        private double m_SlopeAt;           //1.1
        private double m_SlopeBt;           //1.1

        private int m_TypeReduceWebBottom;  //1.1
        private double m_Cb;
        private double m_DCb;
        private double m_Csb;               //1.1
        private double m_Rb;                //1.1
        private double m_SlopeAb;           //1.1
        private double m_SlopeBb;           //1.1

        private int m_TypeReduceFlange;     //1.1
        /// <summary>
        /// The constructor does not set this field, so it starts at the language default of 0 until
        /// it is read or assigned.
        /// </summary>
        private int m_Reduce;

        private double m_C;

        private double m_L;

        private double m_Br2;

        public StruCntCutMemberRec() :
           base()
        {
            // Type codes start at -1 and dimensions at 0. A record read in the pre-1.1 layout
            // keeps -1 for TypeCutEnd, both web reduction types and the flange reduction type. It
            // keeps 0 for BevelR, Cst, Rt, Csb, Rb and the four slopes.
            m_TypeCutEnd = -1;
            m_Sb = 0;
            m_BevelR = 0;
            m_TypeReduceWebTop = -1;
            m_Ct = m_DCt = m_Cst = m_Rt = m_SlopeAt = m_SlopeBt = 0;
            m_TypeReduceWebBottom = -1;
            m_Cb = m_DCb = m_Csb = m_Rb = m_SlopeAb = m_SlopeBb = 0;
            m_TypeReduceFlange = -1;
            m_C = m_L = m_Br2 = 0.0;
        }

        //----------------------------------------------------------------------------------
        public int TypeCutEnd
        {
            get { return m_TypeCutEnd; }
            set { m_TypeCutEnd = value; }
        }
        public double Sb
        {
            get { return m_Sb; }
            set { m_Sb = value; }
        }
        public double BevelR
        {
            get { return m_BevelR; }
            set { m_BevelR = value; }
        }

        public int TypeReduceWebTop
        {
            get { return m_TypeReduceWebTop; }
            set { m_TypeReduceWebTop = value; }
        }
        public double Ct
        {
            get { return m_Ct; }
            set { m_Ct = value; }
        }
        public double DCt
        {
            get { return m_DCt; }
            set { m_DCt = value; }
        }
        public double  Cst
        {
            get { return m_Cst; }
            set { m_Cst = value; }
        }
        public double Rt 
        {
            get { return m_Rt; }
            set { m_Rt = value; }
        }
        public double SlopeAt
        {
            get { return m_SlopeAt; }
            set { m_SlopeAt = value; }
        }
        public double SlopeBt
        {
            get { return m_SlopeBt; }
            set { m_SlopeBt = value; }
        }

        
        public int TypeReduceWebBottom
        {
            get { return m_TypeReduceWebBottom; }
            set { m_TypeReduceWebBottom = value; }
        }
        public double Cb
        {
            get { return m_Cb; }
            set { m_Cb = value; }
        }
        public double DCb
        {
            get { return m_DCb; }
            set { m_DCb = value; }
        }

        public double Csb
        {
            get { return m_Csb; }
            set { m_Csb = value; }
        }


        public double Rb
        {
            get { return m_Rb; }
            set { m_Rb = value; }
        }

        public double SlopeAb
        {
            get { return m_SlopeAb; }
            set { m_SlopeAb = value; }
        }
        public double SlopeBb
        {
            get { return m_SlopeBb; }
            set { m_SlopeBb = value; }
        }


        public int TypeReduceFlange
        {
            get { return m_TypeReduceFlange; }
            set { m_TypeReduceFlange = value; }
        }
        public int Reduce
        {
            get { return m_Reduce; }
            set { m_Reduce = value; }
        }

        public double C
        {
            get { return m_C; }
            set { m_C = value; }
        }

        public double L
        {
            get { return m_L; }
            set { m_L = value; }
        }

        public double Br2
        {
            get { return m_Br2; }
            set { m_Br2 = value; }
        }
        //-----------------------------------------------------------------------
        public override string KeyWord
        {
            get { return "CUT_MEMBER"; }
        }

        public override string Version
        {
            get { return "1.1"; }
        }

        /// <summary>
        /// Reads the pre-1.1 layout of nine values: Sb, the top pair Ct and DCt, the bottom pair Cb
        /// and DCb, then Reduce, C, L and Br2. This order differs from the newer layout, where each
        /// web reduction group sits under its own type code.
        /// </summary>
        private void ReadRecordVersion10(StreamReader sr)
        {
                Sb = StruCntReaderWriter.ReadLineDouble(sr);
                Ct = StruCntReaderWriter.ReadLineDouble(sr);
                DCt = StruCntReaderWriter.ReadLineDouble(sr);
                Cb = StruCntReaderWriter.ReadLineDouble(sr);
                DCb = StruCntReaderWriter.ReadLineDouble(sr);
                Reduce = StruCntReaderWriter.ReadLineInt(sr);
                C = StruCntReaderWriter.ReadLineDouble(sr);
                L = StruCntReaderWriter.ReadLineDouble(sr);
                Br2 = StruCntReaderWriter.ReadLineDouble(sr);
        }

        //---------------------------------------------------------------------------
        protected override void ReadRecord(StreamReader sr)
        {
            // Any value below 1.1, such as 1.0, takes the short layout and returns early, so none
            // of the newer reads run.
            if (ReadedVersion() < 1.1)
            {
                ReadRecordVersion10(sr);
                return;
            }

            // The 1.1 layout is grouped in this order: the end cut (type and Sb), the top web
            // reduction (type and six values), the bottom web reduction (type and six values), the
            // flange reduction type with Reduce, C, L and Br2, and finally BevelR.
            TypeCutEnd = StruCntReaderWriter.ReadLineInt(sr);
            Sb = StruCntReaderWriter.ReadLineDouble(sr);

            TypeReduceWebTop = StruCntReaderWriter.ReadLineInt(sr);
            Ct = StruCntReaderWriter.ReadLineDouble(sr);
            DCt = StruCntReaderWriter.ReadLineDouble(sr);
            Cst = StruCntReaderWriter.ReadLineDouble(sr);
            Rt = StruCntReaderWriter.ReadLineDouble(sr);
            SlopeAt = StruCntReaderWriter.ReadLineDouble(sr);
            SlopeBt = StruCntReaderWriter.ReadLineDouble(sr);

            TypeReduceWebBottom = StruCntReaderWriter.ReadLineInt(sr);
            Cb = StruCntReaderWriter.ReadLineDouble(sr);
            DCb = StruCntReaderWriter.ReadLineDouble(sr);
            Csb = StruCntReaderWriter.ReadLineDouble(sr);
            Rb = StruCntReaderWriter.ReadLineDouble(sr);
            SlopeAb = StruCntReaderWriter.ReadLineDouble(sr);
            SlopeBb = StruCntReaderWriter.ReadLineDouble(sr);

            TypeReduceFlange = StruCntReaderWriter.ReadLineInt(sr);
            Reduce = StruCntReaderWriter.ReadLineInt(sr);
            C = StruCntReaderWriter.ReadLineDouble(sr);
            L = StruCntReaderWriter.ReadLineDouble(sr);
            Br2 = StruCntReaderWriter.ReadLineDouble(sr);

            // BevelR is declared with the end cut fields but is stored last, so it must also stay
            // last in WriteRecord.
            BevelR = StruCntReaderWriter.ReadLineDouble(sr);
        }

        protected override void WriteRecord(System.IO.StreamWriter sw)
        {
            // Writes the 1.1 layout even for a record read in the older layout. Such a record is
            // written back with its type codes at -1 unless they were set afterwards.
            sw.WriteLine(TypeCutEnd);
            sw.WriteLine(Sb);

            sw.WriteLine(TypeReduceWebTop);
            sw.WriteLine(Ct);
            sw.WriteLine(DCt);
            sw.WriteLine(Cst);
            sw.WriteLine(Rt);
            sw.WriteLine(SlopeAt);
            sw.WriteLine(SlopeBt);

            sw.WriteLine(TypeReduceWebBottom);
            sw.WriteLine(Cb);
            sw.WriteLine(DCb);
            sw.WriteLine(Csb);
            sw.WriteLine(Rb);
            sw.WriteLine(SlopeAb);
            sw.WriteLine(SlopeBb);

            sw.WriteLine(TypeReduceFlange);
            sw.WriteLine(Reduce);
            sw.WriteLine(C);
            sw.WriteLine(L);
            sw.WriteLine(Br2);

            sw.WriteLine(BevelR);
        }
         
    };
    //-------------------------------------------------------------------------------
    public class StruCntCutBeamLeftRec : StruCntCutMemberRec
    {
        /// <summary>
        /// Shares the full layout of the base record; only the keyword differs.
        /// </summary>
        public override string KeyWord
        {
            get { return "CUT_BEAM_LEFT"; }
        }

        public StruCntCutBeamLeftRec()
            : base()
        {
        }
    };
    //-------------------------------------------------------------------------------
    public class StruCntCutBeamRightRec : StruCntCutMemberRec
    {
        /// <summary>
        /// Same layout as CUT_BEAM_LEFT records, with its own keyword.
        /// </summary>
        public override string KeyWord
        {
            get { return "CUT_BEAM_RIGHT"; }
        }

        public StruCntCutBeamRightRec()
            : base()
        {
        }
    
    };
}
