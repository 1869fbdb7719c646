/*
 * Keeps one weld's spec, leg size and type, and moves them through a text stream as three lines:
 * spec, leg size, then the type's number. Read expects the lines in the order Write puts them out.
 */
using System.IO;

namespace ObneLin.Entities
{
    /// <summary>
    /// A weld: spec text, leg size, then the weld type as an int, in the order of the weld records.
    /// </summary>
    public class StruCntWeld
    {
        private string m_Spec;
        private double m_LegSize;
        private WELD_TYPE m_Type;

        public StruCntWeld()
        {
            m_Spec = "null";
            m_LegSize = 0.0;
            // A new weld's type is UNDEFINDED, which is 0.
            m_Type = WELD_TYPE.UNDEFINDED;
        }

        public string Spec
        {
            get { return m_Spec; }
            set { m_Spec = value; }
        }

        public double LegSize
        {
            get { return m_LegSize; }
            set { m_LegSize = value; }
        }

        public WELD_TYPE Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public void Read(StreamReader sr)
        {
            // The spec is kept as read, not upper-cased like bolt and plate grades.
            Spec = sr.ReadLine();
            LegSize = StruCntReaderWriter.ReadLineDouble(sr);
            // The cast does no range check, so a number outside the named values, such as -1, is
            // kept as it is.
            Type = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
        }

        public void Write(StreamWriter sw)
        {
            sw.WriteLine(Spec);
            sw.WriteLine(LegSize);
            sw.WriteLine((int)Type);
        }
    }
}
