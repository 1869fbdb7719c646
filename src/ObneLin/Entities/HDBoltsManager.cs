/*
 * Converts a holding-down bolt set to and from a single text line. ImportLine splits the line and
 * parses it, and ExportLine joins the four fields back. Both use the format provider shared with
 * the reader/writer, so a line written by ExportLine reads back to the same numbers.
 */
using System;

namespace ObneLin.Entities
{
    public class HDBoltsManager
    {
        /// <summary>
        /// One set of holding-down bolts kept on a single text line: name, grade, diameter and
        /// length joined by ';', numbers with '.' whatever the culture.
        /// </summary>
        public class HDBoltsLine
        {
            private const char Separator = ';';

            private string m_Name;
            private string m_Grade;
            private double m_Diameter;
            private double m_Length;

            /// <summary>
            /// Private, so instances come only from CreateNullLine or ImportLine.
            /// </summary>
            private HDBoltsLine()
            {
                m_Name = m_Grade = "null";
                m_Diameter = m_Length = 0.0;
            }

            public string Name
            {
                get { return m_Name; }
                set { m_Name = value; }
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

            public double Length
            {
                get { return m_Length; }
                set { m_Length = value; }
            }

            /// <summary>
            /// The line a record holds before any import: "null" texts and zero sizes.
            /// </summary>
            public static HDBoltsLine CreateNullLine()
            {
                return new HDBoltsLine();
            }

            public static HDBoltsLine ImportLine(string line)
            {
                // Fields after the fourth are ignored. A line with fewer than four fields throws
                // IndexOutOfRangeException when the missing field is indexed.
                string[] fields = line.Split(Separator);
                HDBoltsLine hdline = new HDBoltsLine();
                hdline.Name = fields[0];
                // Only the grade is upper-cased, and the name is kept as written. Example:
                // "HD1;a36;20;300" gives name "HD1", grade "A36", diameter 20 and length 300.
                hdline.Grade = fields[1].ToUpper();
                hdline.Diameter = Convert.ToDouble(fields[2], StruCntReaderWriter.FormatProvider);
                hdline.Length = Convert.ToDouble(fields[3], StruCntReaderWriter.FormatProvider);
                return hdline;
            }

            public string ExportLine()
            {
                // The grade is written as stored, so one set in lower case through the property
                // stays lower case in the line until it is imported again.
                return String.Join(Separator.ToString(), Name, Grade,
                    Convert.ToString(Diameter, StruCntReaderWriter.FormatProvider),
                    Convert.ToString(Length, StruCntReaderWriter.FormatProvider));
            }
        }
    }
}
