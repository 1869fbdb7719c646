/*
 * Stores an end-plate stiffener (present flag, grade, height, width, thickness, two cut sizes,
 * weld spec, leg size and weld type) and reads or writes it as one value per line. ReadRecord
 * picks a layout by version: below 2.1 it hands off to ReadOlderVersions, which uses another field
 * order and has extra lines it drops; from 2.1 on it reads the same ten lines WriteRecord emits.
 * The left and right variants only change the keyword.
 */
using System;
using System.IO;

namespace ObneLin.Records
{
    public class StruCntStiffEndPlateRec : StruCntRecord
    {
        private int m_Present;
        private double m_H;
        private double m_W;
        private double m_T;
        private double m_CH; // Corte na altura
        private double m_CW; // Corte na largura
        private String m_Grade;
        String m_Spec;
        double m_LegSize;
        WELD_TYPE m_WeldType;        

        public StruCntStiffEndPlateRec()
        {
            m_Present = 0;
            m_Grade = "null";
            m_H = m_W = m_T = 0.0;
            m_CH = m_CW = 0.0;
            m_Spec = "null";
            m_LegSize = 0.0;
            m_WeldType = WELD_TYPE.FILLET;
        }
        
        /// <summary>
        /// True only when the stored int is exactly 1; the int from the file is kept as read.
        /// </summary>
        public bool Present { get { return m_Present == 1; } set { m_Present = value ? 1 : 0; } }
        public double Height { get { return m_H; } set { m_H = value; } }
        public double Width { get { return m_W; } set { m_W = value; } }
        public double Thickness { get { return m_T; } set { m_T = value; } }
        public double Ch { get { return m_CH; } set { m_CH = value; } }
        public double Cw { get { return m_CW; } set { m_CW = value; } }
        public String Grade { get { return m_Grade; } set { m_Grade = value; } }
        public String Spec { get { return m_Spec; } set { m_Spec = value; } }
        public double LegSize { get { return m_LegSize; } set { m_LegSize = value; } }
        public WELD_TYPE WeldType { get { return m_WeldType; } set { m_WeldType = value; } }
        public override string KeyWord { get { return "STIFF_END_PLATE_"; } }
        public override string Version { get { return "2.1"; } }

        /// <summary>
        /// Older layout: present, one line read and dropped, height, width, thickness, grade, the
        /// two cuts, spec, leg size and weld type, then two more int lines read and dropped;
        /// reading the dropped lines keeps the stream aligned for whatever is read next.
        /// </summary>
        private void ReadOlderVersions(StreamReader sr)
        {
            m_Present = StruCntReaderWriter.ReadLineInt(sr);
            sr.ReadLine();
            Height = StruCntReaderWriter.ReadLineDouble(sr);
            Width = StruCntReaderWriter.ReadLineDouble(sr);
            Thickness = StruCntReaderWriter.ReadLineDouble(sr);
            Grade = sr.ReadLine();                      Grade = Grade.ToUpper();
            Ch = StruCntReaderWriter.ReadLineDouble(sr);
            Cw = StruCntReaderWriter.ReadLineDouble(sr);
            Spec = sr.ReadLine();
            LegSize = StruCntReaderWriter.ReadLineDouble(sr);
            WeldType = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            StruCntReaderWriter.ReadLineInt(sr);
            StruCntReaderWriter.ReadLineInt(sr);
        }

        protected override void ReadRecord(StreamReader sr)
        {
            // The return keeps the current-layout reads from running on an older stream after it
            // has already been consumed.
            if (ReadedVersion() < 2.1)
            {
                ReadOlderVersions(sr);
                return;
            }

            m_Present = StruCntReaderWriter.ReadLineInt(sr);
            // In this layout grade comes right after the present flag, whereas the older layout
            // places it after thickness.
            Grade = sr.ReadLine(); Grade = Grade.ToUpper();
            Height = StruCntReaderWriter.ReadLineDouble(sr);
            Width = StruCntReaderWriter.ReadLineDouble(sr);
            Thickness = StruCntReaderWriter.ReadLineDouble(sr);
            Ch = StruCntReaderWriter.ReadLineDouble(sr);
            Cw = StruCntReaderWriter.ReadLineDouble(sr);
            Spec = sr.ReadLine();
            LegSize = StruCntReaderWriter.ReadLineDouble(sr);
            WeldType = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            // Always emits the 2.1 layout, in the exact order of the branch below
            // ReadOlderVersions in ReadRecord.
            sw.WriteLine(m_Present);
            sw.WriteLine(Grade);            
            sw.WriteLine(Height);
            sw.WriteLine(Width);
            sw.WriteLine(Thickness);
            sw.WriteLine(Ch);
            sw.WriteLine(Cw);            
            sw.WriteLine(Spec);
            sw.WriteLine(LegSize);
            sw.WriteLine((int)WeldType);
        }
    }
    
    // -------------------------------------------------------------------------

    public class StruCntStiffEndPlateLeftRec : StruCntStiffEndPlateRec
    {
        /// <summary>
        /// Only the keyword differs from StruCntStiffEndPlateRec.
        /// </summary>
        public override string KeyWord { get { return "STIFF_END_PLATE_LEFT"; } }
    }

    // -------------------------------------------------------------------------

    public class StruCntStiffEndPlateRightRec : StruCntStiffEndPlateRec
    {
        public override string KeyWord { get { return "STIFF_END_PLATE_RIGHT"; } }
    }
}
