/*
 * Reads and writes the header at the start of the data file. The header is made of free comment
 * lines and a description line, then a VERSION line, then the design code type, project, engineer,
 * description, company, logo path and a valid flag. Unlike the other records, it implements
 * IStruCntRecord itself and parses its own version from text such as VERSION 2.0. Import rewinds
 * to the start, finds the VERSION line and rejects a version that is not above 0 and at most 2.0;
 * it then reads only the fields that version carries. Export always writes every field.
 */
using System;
using System.IO;

using BIMConnect;

namespace ObneLin.Records
{
    public class StruCntHeaderRec : IStruCntRecord
    {
        private string m_Version;
        private int m_DatFileType;
        private int m_Valid;
        private string m_MacroDescription;
        //Format 2.0 below
        private string m_Project;
        private string m_Description;
        private string m_Engineer;
        //Format 2.1 below
        private string m_Company;
        //Format 2.2 below
        private string m_CompanyLogoPath;

        /// create a default calXML file header
        public StruCntHeaderRec()
        {
            m_Version = null;
            m_DatFileType = 0;

            m_MacroDescription = "";
            //format 2.0
            m_Project = "";
            m_Engineer = "";
            m_Description = "";
            //format 2.1
            m_Company = "";
            //format 2.2
            m_CompanyLogoPath = "";
            //format 2.4
            m_Valid = 0;
        }

        //renamed from CalFileType to DatFileType
        public int DatFileType
        {
            get { return m_DatFileType; }
            set { m_DatFileType = value; }
        }

        public DESIGN_CODE DatType
        {
            // Shares storage with DatFileType, casting the stored integer to and from DESIGN_CODE.
            get { return (DESIGN_CODE)m_DatFileType; }
            set { m_DatFileType = (int)value; }
        }

        public bool Valid
        {
            // Any nonzero integer from the file reads as true. The setter stores only 1 or 0.
            get { return (m_Valid != 0); }
            set { m_Valid = (value == true) ? 1 : 0; }
        }

        public string MacroDescription
        {
            get { return m_MacroDescription; }
            set { m_MacroDescription = value; }
        }

        //format 2.0

        public string Project
        {
            get { return m_Project; }
            set { m_Project = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string Engineer
        {
            get { return m_Engineer; }
            set { m_Engineer = value; }
        }

        //format 2.1

        public string Company
        {
            get { return m_Company; }
            set { m_Company = value; }
        }

        //format 2.2

        public string CompanyLogoPath
        {
            get { return m_CompanyLogoPath; }
            set { m_CompanyLogoPath = value; }
        }

        private string ValueWithProfix(string value, string profix)
        {
            string valueWithProfix = value;
            // With a null or empty prefix the value is returned as it stands. Example: Tower with
            // PROJECT= gives PROJECT=Tower.
            if (!string.IsNullOrEmpty(profix))
            {
                valueWithProfix = profix + value;
            }

            return valueWithProfix;
        }

        private string ValueWithoutProfix(string value, string profix)
        {
            string valueWithoutProfix = value;
            // Strips the prefix only when the line actually begins with it, so a line lacking the
            // prefix is kept whole. Example: PROJECT=Tower becomes Tower.
            if (!string.IsNullOrEmpty(profix) && value.StartsWith(profix))
            {
                valueWithoutProfix = value.Substring(profix.Length);
            }

            return valueWithoutProfix;
        }

        /// <summary>The keyword of the header section</summary>
        public string KeyWord
        {
            get { return "VERSION"; }
        }

        /// <summary>current file virsion string</summary>		
        public string Version
        {
            get { return "VERSION 2.0"; }
        }

        /// <summary>
        /// Current version, larger than supported verion is invalid.
        /// </summary>		
        public bool IsValid()
        {
            // ReadVersion returns -1 for a missing or malformed VERSION line, so such a line fails
            // the first test.
            return ReadVersion() > 0 && ReadVersion() <= CurrentVersion();
        }

        /// <summary>Readed version</summary>
        public double ReadVersion()
        {
            if (m_Version == null)
            {
                return -1;
            }
            // Needs at least three characters after VERSION, for example a space and 1.0.
            if (!m_Version.StartsWith(KeyWord) ||
                m_Version.Length < (KeyWord.Length + 3))
                return -1;
            int pos = KeyWord.Length;
            // Skips everything up to the first digit. For example, VERSION 2.0 leaves the text 2.0
            // to parse, which gives 2.0.
            for (; pos < m_Version.Length; pos++)
            {
                if (Char.IsDigit(m_Version[pos]))
                    break;
            }
            string sVB = m_Version.Substring(pos);
            return Convert.ToDouble(sVB, StruCntReaderWriter.FormatProvider);

        }

        /// <summary>current saved version</summary>
        public double CurrentVersion()
        {
            return Convert.ToDouble(Version.Substring(KeyWord.Length),
                                StruCntReaderWriter.FormatProvider);
        }

        /// <summary>import from stream</summary>
        public void Import(StreamReader sr)
        {
            //readout the comment line and file keyword
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            string line;
            // Lines before VERSION are comments or the description. Each line that does not start
            // with * after trimming overwrites MacroDescription, so the last such line wins, and a
            // blank line sets it to empty.
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith(KeyWord))//VERSION 1.0,version
                    break;

                line = line.Trim();
                while (line.Length > 0 && line[0] == ' ')//remove extra spaces
                    line = line.Substring(1);

                //file description
                if (!line.StartsWith("*"))//only accept one description line
                    m_MacroDescription = line;
            }//while

            // Reaching the end of the stream without a VERSION line leaves line null, and the file
            // is refused.
            if (line == null || !line.StartsWith(KeyWord))
            {//file keyword
                throw new ExceptionSolraVel(EXCEPTION_SOLRAVEL.INVALID_FILE);
            }

            m_Version = line;
            if (!IsValid())
            {
                throw ExceptionSolraVel.ExceptionSolraVelVersion(m_Version, Version);
            }

            //import content
            //read file type, format 2.0 below
            //VERSION 1.4.. has no file type:'1 or 2'
            double readedVersion = ReadVersion();
            // The thresholds here compare against the header's own VERSION number. A file below
            // 1.4 has no type line and loads as AISC.
            if (readedVersion < 1.4)
            {
                DatType = DESIGN_CODE.AISC;
            }
            else
            {
                DatFileType = StruCntReaderWriter.ReadLineInt(sr);
            }

            //format 2.0 above
            if (readedVersion > 1.0)
            {
                // Each later step adds lines after the earlier ones, so these checks keep this
                // order. Example: VERSION 1.3 reads no type line, then the project, engineer,
                // description, company and logo path lines, and leaves Valid as it was.
                Project = ValueWithoutProfix(sr.ReadLine(), "PROJECT=");
                Engineer = ValueWithoutProfix(sr.ReadLine(), "ENGINEER=");
                Description = ValueWithoutProfix(sr.ReadLine(), "DESCRIPTION=");
            }

            //format 2.1 above			
            if (readedVersion > 1.1)
                Company = ValueWithoutProfix(sr.ReadLine(), "COMPANY=");

            //format 2.2 above
            if (readedVersion > 1.2)
                CompanyLogoPath = ValueWithoutProfix(sr.ReadLine(), "CMP_LOGO=");

            //format 2.4 above
            if (readedVersion > 1.4)
                this.m_Valid = StruCntReaderWriter.ReadLineInt(sr);
        }

        //Export the union to stream
        public void Export(StreamWriter sw)
        {
            // These two lines start with *, so Import reads past them without taking them as the
            // description.
            sw.WriteLine("* BIMReview generated data file");
            sw.WriteLine("* BIMConnect Setup");

            //must trim first, otherwise there would be more spaces added
            //before the scenario name for every time save
            MacroDescription = MacroDescription.Trim();
            // Import trims this leading space away again, so the description round-trips
            // unchanged.
            sw.WriteLine(String.Format(" {0}", MacroDescription));

            // Always VERSION 2.0, which is above every threshold in Import, so every field written
            // below is read back.
            sw.WriteLine(Version);
            sw.WriteLine(DatFileType);//format 2.0 above

            //format 2.0 above
            sw.WriteLine(ValueWithProfix(Project, "PROJECT="));
            sw.WriteLine(ValueWithProfix(Engineer, "ENGINEER="));
            sw.WriteLine(ValueWithProfix(Description, "DESCRIPTION="));

            //format 2.1 above
            sw.WriteLine(ValueWithProfix(Company, "COMPANY="));

            //format 2.2 above
            sw.WriteLine(ValueWithProfix(CompanyLogoPath, "CMP_LOGO="));

            sw.WriteLine(m_Valid);//format 2.4 above
            // Import stops after the valid flag, so this * line is left unread in the stream.
            sw.WriteLine("*");
        }
    }
}
