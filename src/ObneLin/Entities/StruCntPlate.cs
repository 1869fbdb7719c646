using System.IO;

namespace ObneLin.Entities
{
    /// <summary>
    /// A plate as the plate records store it: grade, thickness and height, one value a line.
    /// </summary>
    public class StruCntPlate
    {
        private string m_Grade;
        private double m_Thickness;
        private double m_Height;

        public StruCntPlate()
        {
            m_Grade = "null";
            m_Thickness = m_Height = 0.0;
        }

        public string Grade
        {
            get { return m_Grade; }
            set { m_Grade = value; }
        }

        public double Thickness
        {
            get { return m_Thickness; }
            set { m_Thickness = value; }
        }

        public double Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public void Read(StreamReader sr)
        {
            // Grade then thickness, as in the older layout, then the height.
            Grade = sr.ReadLine().ToUpper();
            Thickness = StruCntReaderWriter.ReadLineDouble(sr);
            Height = StruCntReaderWriter.ReadLineDouble(sr);
        }

        public void Write(StreamWriter sw)
        {
            sw.WriteLine(Grade);
            sw.WriteLine(Thickness);
            sw.WriteLine(Height);
        }
    }
}
