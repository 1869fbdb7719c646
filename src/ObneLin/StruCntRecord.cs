using System;
using System.IO;

using BIMConnect;

namespace ObneLin
{
    /*
     * Connxml description
     * In CAL_xml.doc
     */

    /// <summary>
    /// Interface of record IO in calxml data file
    /// </summary>
    public interface IStruCntRecord
    {//an interface of record in the row data
        string KeyWord { get; }
        string Version { get; }
        void Import(StreamReader sr);
        void Export(StreamWriter sw);
    }

    //<summary>
    //Representative for records with format of keyword + version + contents,
    //for keywords which is not inherit from TopologyDef element.
    //</summary>
    public abstract class StruCntRecord : IStruCntRecord
    {
        ///<summary>The saved version string</summary>
        private string m_Version;

        //<summary>Read the record after keyword and version</summary>
        protected abstract void ReadRecord(StreamReader sr);

        //<summary>Write the record after keyword and version</summary>
        protected abstract void WriteRecord(StreamWriter sw);

        ///<summary>Constructor for derived class</summary>
        protected StruCntRecord() { m_Version = null; }

        ///<summary>Keyword of this record type</summary>
        public abstract string KeyWord { get; }

        ///<summary>Version of this version just supported</summary>
        public abstract string Version { get; }

        ///<summary>Read version</summary>
        public virtual double ReadedVersion()
        {
            if (m_Version != null)
            {
                return Convert.ToDouble(m_Version, StruCntReaderWriter.FormatProvider);
            }
            return -1;
        }

        ///<summary>Current version</summary>
        public virtual double CurrentVersion()
        {
            return Convert.ToDouble(Version, StruCntReaderWriter.FormatProvider);
        }

        /// <summary>Current version, larger than supported verion is invalid.</summary>
        public virtual bool IsValid()
        {
            // Null means nothing has been imported yet, or the stream ended before the version
            // line.
            if (m_Version == null)
                return false;

            // Only newer versions are refused. Older ones pass, and each ReadRecord decides which
            // fields exist for them.
            if (Convert.ToDouble(m_Version, StruCntReaderWriter.FormatProvider) >
                Convert.ToDouble(Version, StruCntReaderWriter.FormatProvider))
                return false;

            return true;
        }

        ///<summary>Import all data from stream</summary>
        public void Import(StreamReader sr)
        {
            // Expects the stream to sit just after the keyword line. Whoever dispatched on KeyWord
            // must already have consumed it.
            m_Version = sr.ReadLine();
            if (!IsValid())
            {
                throw ExceptionSolraVel.ExceptionSolraVelRecVersion(KeyWord, m_Version, Version);
            }
            ReadRecord(sr);
        }

        ///<summary>
        ///export to stream
        ///</summary>
        public void Export(StreamWriter sw)
        {
            sw.WriteLine(KeyWord);
            sw.WriteLine(Version);
            WriteRecord(sw);

            // The closing "*" is not read back by Import, so the caller has to skip it.
            sw.WriteLine("*");//seperator
        }
    }//StruCntRecord
}
