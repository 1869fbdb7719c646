/*
 * Keeps a set of named double values in a Hashtable and reads or writes them as the EXTRA_DATA
 * record through the base StruCntRecord. The body is a count line, followed by a name line and a
 * value line for each entry.
 */
using System;
using System.Collections;

namespace ObneLin.Records
{
    /// <summary>
    /// Represents as the class name indicates
    /// </summary>
    public class StruCntExtraDataRec : StruCntRecord
    {
        private Hashtable m_extraValues;

        public StruCntExtraDataRec()
        {
            m_extraValues = new Hashtable();
        }

        public bool Exists(string keyword)
        {
            return m_extraValues.ContainsKey(keyword);
        }

        /// <summary>
        /// If no such key, return 0;
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public double GetValue(string keyword)
        {
            if (!m_extraValues.ContainsKey(keyword))
                return 0.0;
            return (Double)m_extraValues[keyword];
        }

        public void AddExtraValue(string key, double value)
        {
            // Indexer assignment adds a new key or replaces the value of an existing one, so keys
            // stay unique.
            m_extraValues[key] = value;
        }

        #region StruCntRecord Members

        public override string KeyWord
        {
            get { return "EXTRA_DATA"; }
        }

        public override string Version
        {
            get { return "1.5"; }
        }

        protected override void ReadRecord(System.IO.StreamReader sr)
        {
            // Clearing first makes the table hold only what this record lists, with nothing left
            // from an earlier read or an AddExtraValue call.
            m_extraValues.Clear();

            int num = StruCntReaderWriter.ReadLineInt(sr);
            if (num == 0)//zero valid extra data
                return;
            string key = "-";
            double value = 0.0;
            for (int i = 0; i < num; i++)
            {
                key = sr.ReadLine();
                value = StruCntReaderWriter.ReadLineDouble(sr);
                // A name repeated in the file keeps its last value, so the table can end up with
                // fewer entries than the count line said. A count of zero or below reads no pairs.
                m_extraValues[key] = value;
            }
        }

        protected override void WriteRecord(System.IO.StreamWriter sw)
        {
            int num = m_extraValues.Count;
            sw.WriteLine(num);
            if (num == 0)
                return;

            double value = 0.0;
            // Hashtable enumeration order is unspecified, so pairs may be written in a different
            // order than they were added. ReadRecord does not depend on that order.
            foreach (string sKey in m_extraValues.Keys)
            {
                value = (Double)m_extraValues[sKey];
                sw.WriteLine(sKey);
                sw.WriteLine(value);
            }
        }

        #endregion
    }
}
