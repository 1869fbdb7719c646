/*
 * Two stiffening records. StruCntStiffenersRec holds two on/off flags plus a shared transverse
 * stiffener and a shared doubler plate, and it reads and writes a subset of their fields itself as
 * one flat block, not through those records' own ReadRecord and WriteRecord.
 * StruCntDoublerPlateRec is a full doubler-plate record with a category-driven keyword and two
 * read layouts chosen by version: 1.0 reads a shorter set and any other version reads the complete
 * sixteen lines that WriteRecord emits.
 */
using System;
using System.IO;

namespace ObneLin.Records
{    
    public class StruCntStiffenersRec : StruCntRecord
    {
        /// <summary>
        /// Both flags are stored as ints and exposed as bools that are true only for exactly 1.
        /// </summary>
        private int m_UseTransverse;
        private int m_UseDoublerPlates;

        /// <summary>
        /// Public and replaceable; only the fields listed in ReadRecord and WriteRecord are stored
        /// through this record. The transverse record is built with the LeftTop category, and the
        /// doubler plate with Undefined.
        /// </summary>
        public StruCntTransverseRec transcommon;
        public StruCntDoublerPlateRec dpcommon;

        public StruCntStiffenersRec()
        {
            m_UseTransverse = 0;
            m_UseDoublerPlates = 0;
            transcommon = new StruCntTransverseRec(TRANSVERSE_CATEGORY.LeftTop);
            dpcommon = new StruCntDoublerPlateRec(DOUBLER_PLATE_CATEGORY.Undefined);
        }

        public bool UseTransverse { get { return m_UseTransverse == 1; } set { m_UseTransverse = value ? 1 : 0; } }
        public bool UseDoublerPlates { get { return m_UseDoublerPlates == 1; } set { m_UseDoublerPlates = value ? 1 : 0; } }

        public override string KeyWord { get { return "STIFFENERS_GENERAL_DATA"; } }
        public override string Version { get { return "1.0"; } } 

        /// <summary>
        /// Fixed 23-line layout with no version branch: 2 flags, 13 transverse lines, then 8
        /// doubler-plate lines.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            m_UseTransverse            = StruCntReaderWriter.ReadLineInt(sr);
            m_UseDoublerPlates        = StruCntReaderWriter.ReadLineInt(sr);
            // Transversal stiffeners
            transcommon.Grade          = sr.ReadLine();              transcommon.Grade = transcommon.Grade.ToUpper();
            // Only the transverse grade on the line above is upper-cased; the doubler-plate grade
            // further down is stored as read.
            transcommon.DepthType      = (TRANSVERSE_DEPTH_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            transcommon.Length         = StruCntReaderWriter.ReadLineDouble(sr);
            transcommon.Width          = StruCntReaderWriter.ReadLineDouble(sr);
            transcommon.Thickness      = StruCntReaderWriter.ReadLineDouble(sr);
            transcommon.Cl             = StruCntReaderWriter.ReadLineDouble(sr);
            transcommon.SpecW          = sr.ReadLine();
            transcommon.LegSizeW       = StruCntReaderWriter.ReadLineDouble(sr);
            transcommon.SpecF          = sr.ReadLine();
            transcommon.LegSizeF       = StruCntReaderWriter.ReadLineDouble(sr);
            // The transverse part carries three weld types, front and back for the web weld and
            // one for the flange weld, read in that order.
            transcommon.WeldTypeWFront = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            transcommon.WeldTypeWBack  = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            transcommon.WeldTypeF      = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            // Doubler Plates
            dpcommon.Grade             = sr.ReadLine();
            dpcommon.Thickness         = StruCntReaderWriter.ReadLineDouble(sr);           
            dpcommon.SpecW             = sr.ReadLine();
            dpcommon.LegSizeW          = StruCntReaderWriter.ReadLineDouble(sr);
            dpcommon.SpecF             = sr.ReadLine();
            dpcommon.LegSizeF          = StruCntReaderWriter.ReadLineDouble(sr);
            dpcommon.WeldTypeW         = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            dpcommon.WeldTypeF         = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            // Same 23 lines in the same order as ReadRecord, so any field added to one must be
            // added to the other at the same position.
            sw.WriteLine(m_UseTransverse);
            sw.WriteLine(m_UseDoublerPlates);
            sw.WriteLine(transcommon.Grade);
            sw.WriteLine((int)transcommon.DepthType);
            sw.WriteLine(transcommon.Length);
            sw.WriteLine(transcommon.Width);
            sw.WriteLine(transcommon.Thickness);
            sw.WriteLine(transcommon.Cl);
            sw.WriteLine(transcommon.SpecW);
            sw.WriteLine(transcommon.LegSizeW);
            sw.WriteLine(transcommon.SpecF);
            sw.WriteLine(transcommon.LegSizeF);
            sw.WriteLine((int)transcommon.WeldTypeWFront);
            sw.WriteLine((int)transcommon.WeldTypeWBack);
            sw.WriteLine((int)transcommon.WeldTypeF);
            // Doubler Plates
            sw.WriteLine(dpcommon.Grade);
            // Doubler-plate block: grade, thickness, web spec and leg, flange spec and leg, then
            // the web and flange weld types.
            sw.WriteLine(dpcommon.Thickness);
            sw.WriteLine(dpcommon.SpecW);
            sw.WriteLine(dpcommon.LegSizeW);
            sw.WriteLine(dpcommon.SpecF);
            sw.WriteLine(dpcommon.LegSizeF);
            sw.WriteLine((int)dpcommon.WeldTypeW);
            sw.WriteLine((int)dpcommon.WeldTypeF);
        }
    }
    // -------------------------------------------------------------------------

    public class StruCntDoublerPlateRec : StruCntRecord
    {        
        /// <summary>
        /// Unlike the base stiffener, the category has a public setter, and ReadRecord overwrites
        /// it from the stream, so the keyword can change after a read.
        /// </summary>
        private DOUBLER_PLATE_CATEGORY m_Category;
        private int m_Present;
        private WEB_SIDE_FLAG m_WebSide;
        private DOUBLER_TYPE m_Type;
        private double m_YOffsetUpLeft;
        private double m_YOffsetUpRight;
        private double m_YOffsetLoLeft;
        private double m_YOffsetLoRight;
        // Haunch sizes
        private double m_Hup;
        private double m_Hlo;

        private double m_H;
        private double m_W;
        private double m_T;
        private String m_Grade;
        private String m_SpecW;
        private double m_LegSizeW;
        private WELD_TYPE m_WeldTypeW;
        private String m_SpecF;
        private double m_LegSizeF;
        private WELD_TYPE m_WeldTypeF;

        /// <summary>
        /// The only constructor, so every doubler plate is created with an explicit category.
        /// </summary>
        public StruCntDoublerPlateRec(DOUBLER_PLATE_CATEGORY category)
        {
            m_Category = category;
            m_Present = 0;
            m_WebSide = WEB_SIDE_FLAG.UNDEFINED;
            m_Type = DOUBLER_TYPE.Undefined;
            m_Grade = "null";
            m_H = m_Hup = m_Hlo = m_W = m_T = 0.0;
            m_SpecW = m_SpecF = "null";
            m_LegSizeW = m_LegSizeF = 0.0;
            // Both weld types default to FILLET, while grade and specs start as the literal text
            // "null".
            m_WeldTypeF = m_WeldTypeW = WELD_TYPE.FILLET;
        }

        public DOUBLER_PLATE_CATEGORY Category { get { return m_Category; } set { m_Category = value; } }
        /// <summary>
        /// True only when the stored int is exactly 1.
        /// </summary>
        public bool Present { get { return m_Present == 1; } set { m_Present = value ? 1 : 0; } }
        public WEB_SIDE_FLAG WebSide { get { return m_WebSide; } set { m_WebSide = value; } }
        public DOUBLER_TYPE Type { get { return m_Type; } set { m_Type = value; } }
        public double YOffsetUpLeft { get { return m_YOffsetUpLeft; } set { m_YOffsetUpLeft = value; } }
        public double YOffsetUpRight { get { return m_YOffsetUpRight; } set { m_YOffsetUpRight = value; } }
        public double YOffsetLoLeft { get { return m_YOffsetLoLeft; } set { m_YOffsetLoLeft = value; } }
        public double YOffsetLoRight { get { return m_YOffsetLoRight; } set { m_YOffsetLoRight = value; } }
        public double Hup { get { return m_Hup; } set { m_Hup = value; } }
        public double Hlo { get { return m_Hlo; } set { m_Hlo = value; } }

        public double Height { get { return m_H; } set { m_H = value; } }
        public double Width { get { return m_W; } set { m_W = value; } }
        public double Thickness { get { return m_T; } set { m_T = value; } }
        public String Grade { get { return m_Grade; } set { m_Grade = value; } }
        public String SpecW { get { return m_SpecW; } set { m_SpecW = value; } }
        public double LegSizeW { get { return m_LegSizeW; } set { m_LegSizeW = value; } }
        public WELD_TYPE WeldTypeW { get { return m_WeldTypeW; } set { m_WeldTypeW = value; } }
        public String SpecF { get { return m_SpecF; } set { m_SpecF = value; } }
        public double LegSizeF { get { return m_LegSizeF; } set { m_LegSizeF = value; } }
        public WELD_TYPE WeldTypeF { get { return m_WeldTypeF; } set { m_WeldTypeF = value; } }

        public override string KeyWord
        {
            get
            {
                // LeftRight maps to the web keyword; Undefined and any value not listed fall
                // through to DOUBLER_PLATE_UNDEFINED.
                switch(m_Category)
                {
                	case DOUBLER_PLATE_CATEGORY.LeftRight: return "DOUBLER_PLATE_WEB";
                    case DOUBLER_PLATE_CATEGORY.Left: return "DOUBLER_PLATE_LEFT";
                    case DOUBLER_PLATE_CATEGORY.Right: return "DOUBLER_PLATE_RIGHT";
                }

                return "DOUBLER_PLATE_UNDEFINED";
            }
        }

        public override string Version { get { return "1.1"; } }

        protected override void ReadRecord(StreamReader sr)
        {
            // Versão 1
            if(ReadedVersion() == 1.0)
            {
                // Version 1.0 layout, ten lines: grade, thickness, specs and leg sizes are absent,
                // so they keep whatever the object held before, which is the constructor values on
                // a fresh record. Only an exact 1.0 takes this path; every other version reads the
                // 1.1 layout.
                m_Category = (DOUBLER_PLATE_CATEGORY)StruCntReaderWriter.ReadLineInt(sr);
                m_Present  = StruCntReaderWriter.ReadLineInt(sr);
                m_WebSide  = (WEB_SIDE_FLAG)StruCntReaderWriter.ReadLineInt(sr);
                m_Type = (DOUBLER_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                m_H = StruCntReaderWriter.ReadLineDouble(sr);
                m_Hup = StruCntReaderWriter.ReadLineDouble(sr);
                m_Hlo = StruCntReaderWriter.ReadLineDouble(sr);
                m_W = StruCntReaderWriter.ReadLineDouble(sr);
                m_WeldTypeW = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                m_WeldTypeF = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            }
            // Versão 1.1
            else
            {
                // Version 1.1 layout mirrors WriteRecord: grade follows type, thickness follows
                // width, and the two spec and leg pairs come before the weld types.
                m_Category  = (DOUBLER_PLATE_CATEGORY)StruCntReaderWriter.ReadLineInt(sr);
                m_Present   = StruCntReaderWriter.ReadLineInt(sr);
                m_WebSide   = (WEB_SIDE_FLAG)StruCntReaderWriter.ReadLineInt(sr);
                m_Type      = (DOUBLER_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                m_Grade     = sr.ReadLine();
                m_H         = StruCntReaderWriter.ReadLineDouble(sr);
                m_Hup       = StruCntReaderWriter.ReadLineDouble(sr);
                m_Hlo       = StruCntReaderWriter.ReadLineDouble(sr);
                m_W         = StruCntReaderWriter.ReadLineDouble(sr);
                m_T         = StruCntReaderWriter.ReadLineDouble(sr);
                m_SpecW     = sr.ReadLine();
                m_LegSizeW  = StruCntReaderWriter.ReadLineDouble(sr);
                m_SpecF     = sr.ReadLine();
                m_LegSizeF  = StruCntReaderWriter.ReadLineDouble(sr);
                m_WeldTypeW = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                m_WeldTypeF = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            }
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine((int)m_Category);
            sw.WriteLine(m_Present);
            sw.WriteLine((int)m_WebSide);
            sw.WriteLine((int)m_Type);
            sw.WriteLine(m_Grade);
            sw.WriteLine(m_H);
            sw.WriteLine(m_Hup);
            sw.WriteLine(m_Hlo);
            sw.WriteLine(m_W);
            sw.WriteLine(m_T);
            sw.WriteLine(m_SpecW);
            sw.WriteLine(m_LegSizeW);
            sw.WriteLine(m_SpecF);
            sw.WriteLine(m_LegSizeF);
            sw.WriteLine((int)m_WeldTypeW);
            sw.WriteLine((int)m_WeldTypeF);
        }
    }
}
