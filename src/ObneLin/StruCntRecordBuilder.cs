using System;
using System.IO;

namespace ObneLin
{
    /// <summary>
    /// Holds information about one record and can be saved in AISC StruCNT format
    /// </summary>
    public abstract class StruCntRecordBuilder : IStruCntRecord
    {
        private string m_Version;
		private MEMBER_FACE m_MemberFace;
		private MEMBER_TYPE m_MemberType;

        protected abstract void ReadRecord(StreamReader sr);
        protected abstract void WriteRecord(StreamWriter sw);

		protected StruCntRecordBuilder(MEMBER_TYPE type, MEMBER_FACE face)
        {
            // Stays null until Import reads a version line, so ReadedVersion gives -1 and IsValid
            // gives false before any read.
            m_Version = null;
			m_MemberType = type;
			m_MemberFace = face;
        }


		/// <summary>The face of the member to which this record is applicable</summary>
		public MEMBER_FACE MemberFace
		{
			get { return m_MemberFace; }
			set { m_MemberFace = value; }
		}

		/// <summary>The web specification (primary beam, column, secondary beam) to which this record is applicable</summary>
		public MEMBER_TYPE MemberType
		{
			get { return m_MemberType; }
			set { m_MemberType = value; }
		}

		/// <summary>Returns the record keyword + type key + Face key</summary>
		public string KeyWord { get { return KeyWordRecord + GetMemberTypeKey(MemberType) + GetMemberFaceKey(MemberFace); } }

		/// <summary>Returns the rule keyword </summary>
		protected abstract string KeyWordRecord { get; }

        /// <summary>
        /// Version of the record defined in the derived class
        /// </summary>
        public abstract string Version { get; }

        /// <summary>
        /// Resulting version of the record - i.e. the version of the file that the record was read from.
        /// </summary>
        /// <returns>File version of the record</returns>
        public double ReadedVersion()
        {
			if (m_Version != null)
				return Convert.ToDouble(m_Version, StruCntReaderWriter.FormatProvider);
			return -1.0;
        }

		/// <summary>
		/// Version of the record defined in the derived class
		/// </summary>
		/// <returns>Version as a double</returns>
		public double CurrentVersion()
		{
			return Convert.ToDouble(Version, StruCntReaderWriter.FormatProvider);
		}

        /// <summary>
        /// Checks if the record and file version are same or different and if it shall proceed with reading
        /// </summary>
        /// <returns>True if file version is valid for the record, false if not</returns>
        public bool IsValid()
        {
			// A record is readable only if its file version is no newer than the version this
			// class writes; for example a file record at 2.1 is refused by a class at 2.0.
			return m_Version != null && Convert.ToDouble(m_Version, StruCntReaderWriter.FormatProvider) <= Convert.ToDouble(Version, StruCntReaderWriter.FormatProvider);
        }

        /// <summary>
        /// Reads information from file. Record member variables are updated.
        /// </summary>
        /// <param name="sr">Shall be positioned at the beginning of the record i.e the keyword line has alredy been read. Note that the record version is read in this function.</param>
        public void Import(StreamReader sr)
        {
            // Header order is version, member type, member face, then the record body; Export
            // writes the same order after the keyword.
            m_Version = sr.ReadLine();																// REC - Version No.
			MemberType = (MEMBER_TYPE)StruCntReaderWriter.ReadLineInt(sr);							// REC - Member Type
			MemberFace = (MEMBER_FACE)StruCntReaderWriter.ReadLineInt(sr);							// REC - Member Face

            // A newer or missing version stops reading before the body, since its line layout is
            // unknown.
            if (!IsValid())
                throw ExceptionSolraVel.ExceptionSolraVelRecVersion(KeyWord, m_Version, Version);

            ReadRecord(sr);
        }

        /// <summary>
        /// Write information from the record to an AISC StruCNT format file.
        /// </summary>
        /// <param name="sw">Shall be positioned to where the record shall be written.</param>
        public void Export(StreamWriter sw)
        {
            sw.WriteLine(KeyWord);
            sw.WriteLine(Version);
			sw.WriteLine((int)MemberType);
			sw.WriteLine((int)MemberFace);
            WriteRecord(sw);
            // A "*" line closes every record after its body.
            sw.WriteLine("*");
        }

		public static bool IsColumn(MEMBER_TYPE type)
		{
			switch (type)
			{
				case MEMBER_TYPE.COLUMN:
				case MEMBER_TYPE.COLUMN_ABOVE:
				case MEMBER_TYPE.COLUMN_BELOW:
					return true;
			}
			return false;
		}

		public static bool IsSecondaryBeam(MEMBER_TYPE type)
		{
			return type == MEMBER_TYPE.BEAM_LEFT || type == MEMBER_TYPE.BEAM_RIGHT;
		}

		public static string GetMemberKey(MEMBER_TYPE type)
		{
			switch (type)
			{
				case MEMBER_TYPE.COLUMN: return "COLUMN";
				case MEMBER_TYPE.COLUMN_ABOVE: return "COLUMN_ABOVE";
				case MEMBER_TYPE.COLUMN_BELOW: return "COLUMN_BELOW";
				case MEMBER_TYPE.BEAM_LEFT: return "BEAM_LEFT";
				case MEMBER_TYPE.BEAM_RIGHT: return "BEAM_RIGHT";
				case MEMBER_TYPE.BEAM_PRIMARY: return "BEAM_PRIMARY";
                default: return "";
			}
		}

        /// <summary>
        /// Unlike GetMemberKey, these keys have no underscores because they are joined into the
        /// record keyword.
        /// </summary>
        public static string GetMemberTypeKey(MEMBER_TYPE type)
		{
			switch (type)
			{
				case MEMBER_TYPE.COLUMN: return "COLUMN";
				case MEMBER_TYPE.COLUMN_ABOVE: return "COLUMNABOVE";
				case MEMBER_TYPE.COLUMN_BELOW: return "COLUMNBELOW";
				case MEMBER_TYPE.BEAM_LEFT: return "BEAMLEFT";
				case MEMBER_TYPE.BEAM_RIGHT: return "BEAMRIGHT";
				case MEMBER_TYPE.BEAM_PRIMARY: return "BEAMPRIMARY";
                default: return "";
			}
		}

		public static string GetMemberFaceKey(MEMBER_FACE face)
		{
			switch (face)
			{
				case MEMBER_FACE.END: return "END";
				case MEMBER_FACE.WEB: return "WEB";
				case MEMBER_FACE.FLANGE_UP: return "FLANGEUP";
				case MEMBER_FACE.FLANGE_LO: return "FLANGELO";
				case MEMBER_FACE.FLANGE: return "FLANGE";
				case MEMBER_FACE.FLANGE_UP_IN: return "FLANGEUPIN";
				case MEMBER_FACE.FLANGE_LO_IN: return "FLANGELOIN";
				case MEMBER_FACE.FLANGE_IN: return "FLANGEIN";
                default: return "";
			}
		}
    }
}
