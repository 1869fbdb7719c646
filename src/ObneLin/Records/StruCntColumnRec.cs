/*
 * Holds one column member with its end and extension settings, and reads or writes them as a
 * versioned record through the base StruCntRecord. The member type decides the keyword and also
 * the end type: a column below always reports its top end, a column above its bottom end, and only
 * a plain column keeps the stored value. Reading is version-gated line by line, while writing
 * always emits the full 2.2 layout. A record read from an older file is therefore saved back in
 * the newer form.
 */
using System;
using System.IO;



using BIMConnect;

namespace ObneLin.Records
{
    /// <summary>Represent one column section and its connecting safety range</summary>
    public class StruCntColumnRec : StruCntRecord
    {//represent a macro type member in macro xml file
        private ObneLin.Entities.StruCntMember m_Column;
        private double m_HCol;//joint#5 only
        //format 2.2.
        private int m_EndInJnt;
        private double m_TopEnd;
        private double m_BotEnd;
        private double m_EndR;//steel end radius, it is a config variable
        private int m_ExtendType;
        private double m_ExtendLen;
        private MEMBER_TYPE m_MemberType;

        public StruCntColumnRec(MEMBER_TYPE type)
        {
            // Any non-column type becomes UNDEFINDED. This must be set before EndInJnt is assigned
            // below, because the EndInJnt setter reads m_MemberType to normalise the stored value.
            m_MemberType = StruCntRecordBuilder.IsColumn(type) ? type : MEMBER_TYPE.UNDEFINDED;
            m_Column = new ObneLin.Entities.StruCntMember();
            m_HCol = 0;//not viewed
            EndInJnt = END_TYPE.CONTINUOUS;

            m_TopEnd = m_BotEnd = 0.0;
            m_ExtendType = 0;
            m_ExtendLen = m_EndR = 0.0;
        }

        public MEMBER_TYPE MemberType
        {
            get { return m_MemberType; }
        }

        public ObneLin.Entities.StruCntMember Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }

        public double HCol
        {
            get { return m_HCol; }
            set { m_HCol = value; }
        }

        //specific for column
        public END_TYPE EndInJnt
        {
            // For COLUMN_BELOW and COLUMN_ABOVE the stored integer is ignored, so a record loaded
            // from a file holding a different value still reports the end implied by its member
            // type.
            get
            {//ensure return the right value for read old version data
                switch (m_MemberType)
                {
                    case MEMBER_TYPE.COLUMN:
                        return (END_TYPE)m_EndInJnt;
                    case MEMBER_TYPE.COLUMN_BELOW:
                        return END_TYPE.TOP_END;
                    case MEMBER_TYPE.COLUMN_ABOVE:
                        return END_TYPE.BOTTOM_END;
                }
                return (END_TYPE)m_EndInJnt;
            }
            set
            {
                m_EndInJnt = (int)value;
                // Writing the getter's result back makes the stored integer agree with the member
                // type. For example, setting CONTINUOUS on a COLUMN_BELOW record stores TOP_END.
                m_EndInJnt = (int)EndInJnt;//to repair potential errors
            }
        }

        public double TopEnd
        {
            get { return m_TopEnd; }
            set { m_TopEnd = value; }
        }

        public double BotEnd
        {
            get { return m_BotEnd; }
            set { m_BotEnd = value; }
        }

        public double EndR
        {
            get { return m_EndR; }
            set { m_EndR = value; }
        }

        public int ExtendType
        {
            get { return m_ExtendType; }
            set { m_ExtendType = value; }
        }

        public double ExtendLen
        {
            get { return m_ExtendLen; }
            set { m_ExtendLen = value; }
        }

        #region StruCntRecord Members

        public override string KeyWord
        {
            get { return StruCntRecordBuilder.GetMemberKey(MemberType); }
        }

        public override string Version
        {
            get { return "2.2"; }
        }

        protected override void ReadRecord(StreamReader sr)
        {
            m_Column = new ObneLin.Entities.StruCntMember();
            if (ReadedVersion() < 2.0)
            {
                throw ExceptionSolraVel.ExceptionSolraVelRecVersionNS(KeyWord, ReadedVersion().ToString(), CurrentVersion().ToString());
            }
            // After the member lines, kinds other than COLUMN stop when the record is older than
            // 2.2, and they keep their constructor defaults for every other field.
            m_Column.Read(sr);

            //format 2.2 above
            if (m_MemberType != MEMBER_TYPE.COLUMN && ReadedVersion() < 2.2)
                return;

            // Example: a 2.1 COLUMN record reads the member, HCol, ExtendType and ExtendLen, then
            // stops. A 2.0 COLUMN record reads only the member and HCol.
            m_HCol = StruCntReaderWriter.ReadLineDouble(sr);

            if (ReadedVersion() > 2.0)
            {
                m_ExtendType = StruCntReaderWriter.ReadLineInt(sr);
                m_ExtendLen = StruCntReaderWriter.ReadLineDouble(sr);
            }

            if (ReadedVersion() > 2.1)
            {
                m_EndR = StruCntReaderWriter.ReadLineDouble(sr);
                // Read straight into the field, bypassing the setter. The getter still normalises
                // the value for COLUMN_BELOW and COLUMN_ABOVE.
                m_EndInJnt = StruCntReaderWriter.ReadLineInt(sr);
                m_TopEnd = StruCntReaderWriter.ReadLineDouble(sr);
                m_BotEnd = StruCntReaderWriter.ReadLineDouble(sr);
            }
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            // Always writes every field in the 2.2 order, which matches the order ReadRecord uses
            // for a 2.2 record, so older records are upgraded on save.
            m_Column.Write(sw);
            sw.WriteLine(m_HCol);
            sw.WriteLine(m_ExtendType);
            sw.WriteLine(m_ExtendLen);
            sw.WriteLine(m_EndR);
            sw.WriteLine(m_EndInJnt);
            sw.WriteLine(m_TopEnd);
            sw.WriteLine(m_BotEnd);
        }

        #endregion
    }
}
