/*
 * Reads and writes a member section as a block of lines whose length varies. The value count,
 * written before the values, tells Read how many double lines to take before the design code and
 * catalog. Read replaces Profile with a new SteelProfile instead of filling the existing one, so a
 * reference held to the old profile keeps its old values.
 */
using System.Collections.Generic;
using System.IO;

using BIMConnect.Section;

namespace ObneLin.Entities
{
    /// <summary>
    /// A member's section: the profile's name, type, value count and values, then the design code
    /// as an int and the catalog, which is the text "null" when the profile was not found.
    /// </summary>
    public class StruCntSection
    {
        private SteelProfile m_Profile;
        private DESIGN_CODE m_SectionAdapter;
        private string m_Catalog;

        public StruCntSection()
        {
            // A new section has a profile named "null" with an empty value list, so Write on it
            // emits a count of 0 and no value lines.
            m_Profile = new SteelProfile("null", SECTION_PROFILE_TYPE.STANDARD_I);
            m_Profile.Values = new List<double>();
            m_SectionAdapter = DESIGN_CODE.UNKNOWN;
            m_Catalog = "null";
        }

        public SteelProfile Profile
        {
            get { return m_Profile; }
            set { m_Profile = value; }
        }

        public DESIGN_CODE SectionAdapter
        {
            get { return m_SectionAdapter; }
            set { m_SectionAdapter = value; }
        }

        public string Catalog
        {
            get { return m_Catalog; }
            set { m_Catalog = value; }
        }

        public void Read(StreamReader sr)
        {
            Profile = new SteelProfile();
            Profile.Name = sr.ReadLine();
            Profile.Type = (SECTION_PROFILE_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            // Example: a count of 3 reads three double lines, and the next line is taken as the
            // design code. A count of 0 or less reads no values.
            int num = StruCntReaderWriter.ReadLineInt(sr);
            Profile.Values = new List<double>();
            for (int i = 0; i < num; i++)
                Profile.Values.Add(StruCntReaderWriter.ReadLineDouble(sr));
            // The int is cast as read, so a number with no named DESIGN_CODE member is kept
            // unchanged.
            SectionAdapter = (DESIGN_CODE)StruCntReaderWriter.ReadLineInt(sr);
            Catalog = sr.ReadLine();
        }

        public void Write(StreamWriter sw)
        {
            sw.WriteLine(Profile.Name);
            sw.WriteLine((int)Profile.Type);
            sw.WriteLine(Profile.Values.Count);
            foreach (double value in Profile.Values)
                sw.WriteLine(value);
            sw.WriteLine((int)SectionAdapter);
            sw.WriteLine(Catalog);
        }
    }
}
