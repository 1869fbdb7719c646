/*
 * Holds one beam member of a connection together with its angle and Y offset, and reads or writes
 * them as a versioned record through the base StruCntRecord Import and Export. The keyword comes
 * from the member type, so each beam kind gets its own section. The body is the member's own
 * lines, then the angle, then the Y offset. Theta and Rot are kept in memory only, since neither
 * ReadRecord nor WriteRecord touches them.
 */
using System;
using System.IO;



using BIMConnect;

namespace ObneLin.Records
{
    public class StruCntBeamRec : StruCntRecord
    {//represent a macro type member in macro xml file
        private ObneLin.Entities.StruCntMember m_Beam;
        private double m_Angle;
        private double m_Theta;
        private double m_Rot;
        private double m_Yoffset;
        private MEMBER_TYPE m_MemberType;

        public StruCntBeamRec(MEMBER_TYPE type)
        {
            // A column type is turned into UNDEFINDED, so a beam record never carries a column
            // kind, and its keyword is then looked up for UNDEFINDED.
            m_MemberType = StruCntRecordBuilder.IsColumn(type) ?
                MEMBER_TYPE.UNDEFINDED : type;
            m_Beam = new ObneLin.Entities.StruCntMember();
            m_Angle = m_Theta = m_Rot = 0d;
            m_Yoffset = 0d;
        }

        public MEMBER_TYPE MemberType
        {
            get { return m_MemberType; }
        }

        public ObneLin.Entities.StruCntMember Beam
        {
            get { return m_Beam; }
            set { m_Beam = value; }
        }

        public double Angle
        {
            get { return m_Angle; }
            set { m_Angle = value; }
        }

        public double Theta
        {
            get { return m_Theta; }
            set { m_Theta = value; }
        }

        public double Rot
        {
            get { return m_Rot; }
            set { m_Rot = value; }
        }

        public double Yoffset
        {
            get { return m_Yoffset; }
            set { m_Yoffset = value; }
        }

        #region StruCntRecord Members

        public override string KeyWord
        {
            get { return StruCntRecordBuilder.GetMemberKey(MemberType); }
        }

        public override string Version
        {
            get { return "2.1"; }
        }

        protected override void ReadRecord(StreamReader sr)
        {
            // Each read starts from a new member rather than filling in the one held before, so no
            // field of an earlier member survives a read.
            m_Beam = new ObneLin.Entities.StruCntMember();
            // Versions below 2.0 are refused, so the check below for ReadedVersion > 1.0 always
            // holds and Angle is always read.
            if (ReadedVersion() < 2.0)
            {
                throw ExceptionSolraVel.ExceptionSolraVelRecVersionNS(KeyWord, ReadedVersion().ToString(), CurrentVersion().ToString());
            }
            m_Beam.Read(sr);

            if (!StruCntRecordBuilder.IsSecondaryBeam(MemberType)//primary
                 || ReadedVersion() > 1.0)//but in order to support model 1.0.8 and earlier
                m_Angle = StruCntReaderWriter.ReadLineDouble(sr);

            //In current macro version, no need to support 1.0.x
            if (ReadedVersion() > 2.0)
            {
                // Only a record newer than 2.0, that is 2.1, carries the offset line. For a 2.0
                // record m_Yoffset keeps whatever it held before the read, which is 0 on a fresh
                // record.
                m_Yoffset = StruCntReaderWriter.ReadLineDouble(sr);
            }
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            // Writes the 2.1 layout of member lines, angle and offset, the same order ReadRecord
            // expects for a 2.1 record; the base Export puts the keyword and version before it and
            // the * separator after it.
            m_Beam.Write(sw);

            sw.WriteLine(m_Angle);
            sw.WriteLine(m_Yoffset);
        }

        #endregion
    }
}
