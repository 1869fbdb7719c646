/*
 * Holds one base stiffener (present flag, category, grade, three dimensions and a weld spec, type,
 * leg size and length) and moves it to and from a text stream, one value per line. WriteRecord
 * emits ten lines and ReadRecord consumes the same ten lines in the same order, so the two must
 * change together. Present is kept as an int behind a bool property, and the category decides
 * which keyword tags the record.
 */
using System;
using System.IO;

namespace ObneLin.Records
{
    public class StruCntBaseStiffenerRec : StruCntRecord
    {
        // Guardando valores "Int" antes "bool"
        private int m_Present;

        /// <summary>
        /// Category has no setter, so only the constructor and ReadRecord change it; because
        /// KeyWord switches on it, reading a record can change the keyword the object reports.
        /// </summary>
        private STIFFENER_BASE_CATEGORY m_Category;
        private double m_Hst;
        private double m_Lst;
        private double m_Tst;
        /// <summary>
        /// Grade and m_wSpec start as the literal text "null", not a null reference, and that text
        /// is what WriteRecord emits until a real value is set.
        /// </summary>
        private String m_Grade;

        String m_wSpec;
        int m_wType;
        double m_wLegSize;
        double m_wLength;

        /// <summary>
        /// Chains with Undefined, so a default-built record reports BASESTIFFENER_UNDEFINED until
        /// ReadRecord loads a category.
        /// </summary>
        public StruCntBaseStiffenerRec() : this(STIFFENER_BASE_CATEGORY.Undefined) { }

        public StruCntBaseStiffenerRec(STIFFENER_BASE_CATEGORY category)
        {
            m_Present = 0;
            m_Category = category;
            m_Grade = "null";
            m_Hst = m_Lst = m_Tst = 0.0;
            m_wSpec = "null";
            m_wLegSize = 0.0;
            m_wLength = 0.0;
            m_wType = 1;
        }

        /// <summary>
        /// True only when the stored int is exactly 1; a value such as 2 read from the file reads
        /// as false here but is written back unchanged as 2.
        /// </summary>
        public bool Present { get { return m_Present == 1; } set { m_Present = value ? 1 : 0; } }
        public STIFFENER_BASE_CATEGORY Category { get { return m_Category; } }
        public double Height { get { return m_Hst; } set { m_Hst = value; } }
        public double Length { get { return m_Lst; } set { m_Lst = value; } }
        public double Thickness { get { return m_Tst; } set { m_Tst = value; } }
        public String Grade { get { return m_Grade; } set { m_Grade = value; } }

        public String WeldSpec { get { return m_wSpec; } set { m_wSpec = value; } }
        public int WeldType { get { return m_wType; } set { m_wType = value; } }
        public double WeldLegSize { get { return m_wLegSize; } set { m_wLegSize = value; } }
        public double WeldLength { get { return m_wLength; } set { m_wLength = value; } }

        public override string KeyWord
        {
            get
            {
                // Undefined and any other value, such as an out-of-range int cast in ReadRecord
                // (say 7), fall through to BASESTIFFENER_UNDEFINED.
                switch (m_Category)
                {
                    case STIFFENER_BASE_CATEGORY.Web: return "BASESTIFFENER_WEB";
                    case STIFFENER_BASE_CATEGORY.Flange: return "BASESTIFFENER_FLANGE";
                    case STIFFENER_BASE_CATEGORY.Transverse: return "BASESTIFFENER_TRANSVERSE";
                }

                return "BASESTIFFENER_UNDEFINED";
            }
        }

        public override string Version { get { return "2.0"; } }

        protected override void ReadRecord(StreamReader sr)
        {
            // m_Present is stored raw, with no 0/1 normalisation, and the category int is cast
            // without a range check.
            m_Present = StruCntReaderWriter.ReadLineInt(sr);
            m_Category = (STIFFENER_BASE_CATEGORY)StruCntReaderWriter.ReadLineInt(sr);
            // Grade is upper-cased after reading, but WeldSpec further down is kept exactly as
            // read.
            Grade = sr.ReadLine();                      Grade = Grade.ToUpper();
            Height = StruCntReaderWriter.ReadLineDouble(sr);
            Length = StruCntReaderWriter.ReadLineDouble(sr);
            Thickness = StruCntReaderWriter.ReadLineDouble(sr);
            WeldSpec = sr.ReadLine();
            WeldType = StruCntReaderWriter.ReadLineInt(sr);
            WeldLegSize = StruCntReaderWriter.ReadLineDouble(sr);
            WeldLength = StruCntReaderWriter.ReadLineDouble(sr);
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            // Order must mirror ReadRecord: present, category, grade, height, length, thickness,
            // then the four weld values.
            sw.WriteLine(m_Present);
            sw.WriteLine((int)m_Category);
            sw.WriteLine(Grade);
            sw.WriteLine(Height);
            sw.WriteLine(Length);
            sw.WriteLine(Thickness);
            
            sw.WriteLine(WeldSpec);
            sw.WriteLine(WeldType);
            sw.WriteLine(WeldLegSize);
            sw.WriteLine(WeldLength);
        }
    }
}
