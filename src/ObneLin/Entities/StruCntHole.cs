/*
 * Stores a bolt hole as two lines, the type and then the diameter. Read takes them in the same
 * order that Write emits them. Read parses through the reader/writer's int and double helpers,
 * while Write relies on StreamWriter.WriteLine.
 */
using System.IO;

namespace ObneLin.Entities
{
    /// <summary>
    /// A bolt hole: its type as an int, then its diameter.
    /// </summary>
    public class StruCntHole
    {
        private int m_Type;
        private double m_Diameter;

        public StruCntHole()
        {
            m_Type = 0;
            m_Diameter = 0.0;
        }

        public int Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public double Diameter
        {
            get { return m_Diameter; }
            set { m_Diameter = value; }
        }

        public void Read(StreamReader sr)
        {
            // Swapping these two reads would parse the diameter line as the type.
            Type = StruCntReaderWriter.ReadLineInt(sr);
            Diameter = StruCntReaderWriter.ReadLineDouble(sr);
        }

        public void Write(StreamWriter sw)
        {
            sw.WriteLine(Type);
            sw.WriteLine(Diameter);
        }
    }
}
