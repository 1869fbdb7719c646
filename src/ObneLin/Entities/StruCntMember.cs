/*
 * Stores a member as its section's block followed by one grade line. The section part is delegated
 * to StruCntSection in the same order for Read and Write.
 */
using System.IO;

namespace ObneLin.Entities
{
    /// <summary>
    /// A column or beam: its section, then its grade.
    /// </summary>
    public class StruCntMember
    {
        private StruCntSection m_Section;
        private string m_Grade;

        public StruCntMember()
        {
            m_Section = new StruCntSection();
            m_Grade = "null";
        }

        public StruCntSection Section
        {
            get { return m_Section; }
            set { m_Section = value; }
        }

        public string Grade
        {
            get { return m_Grade; }
            set { m_Grade = value; }
        }

        public void Read(StreamReader sr)
        {
            Section.Read(sr);
            // The grade is upper-cased on read, so "a992" comes back as "A992".
            Grade = sr.ReadLine().ToUpper();
        }

        public void Write(StreamWriter sw)
        {
            Section.Write(sw);
            sw.WriteLine(Grade);
        }
    }
}
