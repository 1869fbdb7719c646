using System.IO;

namespace ObneLin.Entities
{
    /// <summary>
    /// A bolt: grade and diameter, then the designation line that older records do not have.
    /// </summary>
    public class StruCntBolt
    {
        private string m_Grade;
        private double m_Diameter;
        private string m_Designation;

        public StruCntBolt()
        {
            m_Grade = "null";
            m_Diameter = 0.0;
            m_Designation = "null";
        }

        public string Grade
        {
            get { return m_Grade; }
            set { m_Grade = value; }
        }

        public double Diameter
        {
            get { return m_Diameter; }
            set { m_Diameter = value; }
        }

        public string Designation
        {
            get { return m_Designation; }
            set { m_Designation = value; }
        }

        public void Read(StreamReader sr)
        {
            ReadNoDesignation(sr);
            Designation = sr.ReadLine();
        }

        /// <summary>
        /// The older layout: the designation keeps its default.
        /// </summary>
        public void ReadNoDesignation(StreamReader sr)
        {
            Grade = sr.ReadLine().ToUpper();
            Diameter = StruCntReaderWriter.ReadLineDouble(sr);
        }

        /// <summary>
        /// Always writes the designation, so the record is saved in the current layout.
        /// </summary>
        public void Write(StreamWriter sw)
        {
            sw.WriteLine(Grade);
            sw.WriteLine(Diameter);
            sw.WriteLine(Designation);
        }
    }
}
