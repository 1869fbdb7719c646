/*
 * Provides shared number formatting and line readers for the record text files. Writers from
 * GetStruCntStreamWriter report a fixed provider using '.' for decimals, and the Read helpers
 * parse one line each with that same provider. Numbers therefore round-trip regardless of the
 * machine culture. At end of stream the numeric readers return zero, and a line that fails to
 * parse becomes the matching ExceptionSolraVel format exception.
 */
using System;
using System.Globalization;
using System.IO;

namespace ObneLin
{
	class StruCntStreamWriter : StreamWriter
	{
		public StruCntStreamWriter(string path): base(path) {}
		public StruCntStreamWriter(string path, bool append): base(path, append) {}

		/// <summary>
		/// TextWriter formats numbers through FormatProvider, so WriteLine(double) writes '.'
		/// decimals whatever the current culture.
		/// </summary>
		public override IFormatProvider FormatProvider { get { return StruCntReaderWriter.FormatProvider; } }
	}

	static class StruCntReaderWriter
	{
		private static NumberFormatInfo m_FormatProvider;

		public static IFormatProvider FormatProvider
		{
			get
			{
				if (m_FormatProvider == null)
				{
					m_FormatProvider = new NumberFormatInfo();
					m_FormatProvider.NumberDecimalSeparator = ".";
					m_FormatProvider.NumberGroupSeparator = ",";
					m_FormatProvider.NegativeSign = "-";
					m_FormatProvider.NumberGroupSizes = new int[] { 3 };
				}
				return m_FormatProvider;
			}
		}

        public static StreamWriter GetStruCntStreamWriter(string path)
        {
            return new StruCntStreamWriter(path);
        }
        public static StreamWriter GetStruCntStreamWriter(string path, bool append)
        {
            return new StruCntStreamWriter(path, append);
        }

		public static double ReadLineDouble(StreamReader sr)
		{
			double value = 0.0;
			string s = sr.ReadLine();
            // An ended stream yields 0.0, so a truncated record reads as zeros instead of failing.
            if (s == null)
                return value;
			try { value = System.Convert.ToDouble(s, FormatProvider); }
			catch { throw ExceptionSolraVel.ExceptionSolraVelFormatDouble(s); }
			return value;
		}

		public static int ReadLineInt(StreamReader sr)
		{
			int value = 0;
			string s = sr.ReadLine();
            if (s == null)
                return 0;
			try { value = System.Convert.ToInt32(s, FormatProvider); }
			catch { throw ExceptionSolraVel.ExceptionSolraVelFormatInt(s); }
			return value;
		}
		public static long ReadLineLong(StreamReader sr)
		{
			long value = 0;
			string s = sr.ReadLine();
            if (s == null)
                return 0;
			try { value = System.Convert.ToInt64(s, FormatProvider); }
			catch { throw ExceptionSolraVel.ExceptionSolraVelFormatLong(s); }
			return value;
		}

        /// <summary>
        /// Skips lines up to and including the first one starting with "*", or to the end of the
        /// stream if none does.
        /// </summary>
        public static void ReadComments(StreamReader sr)
        {
            String line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.StartsWith("*")) break;
            }
        }
	}
}
