/*
 * Stores the AISC design options for a connection and reads or writes them as the
 * CONNECTION_DATA_AISC record through the base StruCntRecord. Most options are plain integers.
 * Yes/no options are kept as 0/1 integers and exposed as bool properties, so the file holds one
 * integer line for each. Reading always takes eleven lines, then more lines for each newer format
 * step up to 1.5; fields a version lacks keep their current values. Writing always emits the full
 * 1.5 layout of nineteen lines.
 */
using System;

namespace ObneLin.Records
{
    public class StruCntConnectionDataAISCRec : StruCntRecord
    {
        //data for design perspective
        private int m_SafetyFactorCategory;
        private int m_AtmosphericCondition;//exposed/corrosion, paintedUnpainted
        private int m_EdgeType;
        private int m_InternalForces;//AISC 13th
        private int m_SeismicBehaviour;//AISC 13th
        private int m_SeismicFrame;//AISC 13th
        private int m_InelasticPanelZoneEffect;//AISC 13th
        private int m_CalculateMpe;
        private int m_CalculateShearForce;

        private int m_CalculateV;

        //result selection
        private int m_FrameStabilityStatus;
        private int m_Class;
        //format 1.1 above
        private double m_LLeft;
        private double m_LRight;
        //format 1.2 above
        private int m_IsSlipCritical;//AISC 13th
        //format 1.3 above
        private int m_ShearForceByLugs;//AISC 13th
        private int m_TightContactSurfaces;//AISC 13th
        private int m_WashersExist;//AISC 13th
        //format 1.4 above
        private int m_IsFinishedToBear;//AISC 13th
        //format 1.5 above
        private double m_HCol;//not used


        public StruCntConnectionDataAISCRec()
        {
            // The chained assignment goes through each setter, so all nine integer options start
            // at 0. The flag fields not named here, CalculateV and the later AISC flags, start at
            // 0 as C# field defaults, which reads as false.
            SafetyFactorCategory =
                AtmosphericCondition =
                EdgeType =
                InternalForces =
                SeismicBehaviour =
                SeismicFrame =
                InelasticPanelZoneEffect =
                FrameStabilityStatus =
                Class = 0;
            CalculateMpe = CalculateShearForce = false;

            LLeft = LRight = 0.0;

            HCol = 0.0;
        }

        //properties

        //info for design
        public int SafetyFactorCategory
        {
            get { return m_SafetyFactorCategory; }
            set { m_SafetyFactorCategory = value; }
        }

        public int AtmosphericCondition
        {
            get { return m_AtmosphericCondition; }
            set { m_AtmosphericCondition = value; }
        }

        public int EdgeType
        {
            get { return m_EdgeType; }
            set { m_EdgeType = value; }
        }

        //new in AISC 13th
        public int InternalForces
        {
            get { return m_InternalForces; }
            set { m_InternalForces = value; }
        }

        public int SeismicBehaviour
        {
            get { return m_SeismicBehaviour; }
            set { m_SeismicBehaviour = value; }
        }

        public int SeismicFrame
        {
            get { return m_SeismicFrame; }
            set { m_SeismicFrame = value; }
        }

        public int InelasticPanelZoneEffect
        {
            get { return m_InelasticPanelZoneEffect; }
            set { m_InelasticPanelZoneEffect = value; }
        }

        public bool CalculateMpe
        {
            // Only the exact value 1 reads as true. Any other integer from the file, such as 2,
            // reads as false.
            get { return (m_CalculateMpe == 1); }
            set { m_CalculateMpe = (value == true) ? 1 : 0; }
        }

        public bool CalculateShearForce
        {
            get { return (m_CalculateShearForce == 1); }
            set { m_CalculateShearForce = (value == true) ? 1 : 0; }

        }

        public bool CalculateV
        {
            get { return (m_CalculateV == 1); }
            set { m_CalculateV = (value == true) ? 1 : 0; }
        }
        //new in AISC 13th

        //selection
        public int FrameStabilityStatus//unused
        {
            get { return m_FrameStabilityStatus; }
            set { m_FrameStabilityStatus = value; }
        }

        public int Class
        {
            get { return m_Class; }
            set { m_Class = value; }
        }

        //format 1.1 above
        public double LLeft
        {
            get { return m_LLeft; }
            set { m_LLeft = value; }
        }

        //format 1.1 above
        public double LRight
        {
            get { return m_LRight; }
            set { m_LRight = value; }
        }

        //new in AISC 13th
        public bool IsSlipCritical
        {
            // Until the property is assigned, the raw integer read from the file is kept and
            // written back unchanged. For example, a 2 reads as false here but is saved as 2;
            // after any assignment the field holds exactly 0 or 1.
            get { return m_IsSlipCritical == 1; }
            set { m_IsSlipCritical = value ? 1 : 0; }
        }

        //new in AISC 13th
        public bool ShearForceByLugs
        {
            get { return m_ShearForceByLugs == 1; }
            set { m_ShearForceByLugs = value ? 1 : 0; }
        }

        //new in AISC 13th
        public bool TightContactSurfaces
        {
            get { return m_TightContactSurfaces == 1; }
            set { m_TightContactSurfaces = value ? 1 : 0; }
        }

        //new in AISC 13th
        public bool WashersExist
        {
            get { return m_WashersExist == 1; }
            set { m_WashersExist = value ? 1 : 0; }
        }

        //new in AISC 13th
        public bool IsFinishedToBear
        {
            get { return m_IsFinishedToBear == 1; }
            set { m_IsFinishedToBear = value ? 1 : 0; }
        }

        /// <summary>
        /// Not part of the stored record: ReadRecord and WriteRecord skip it, so a freshly
        /// constructed and loaded instance always reports 0.
        /// </summary>
        public double HCol
        {
            get { return m_HCol; }
            set { m_HCol = value; }
        }

        #region StruCntRecord Members

        public override string KeyWord
        {
            // Fixed section name. The base Export writes it on the line before the version line.
            get { return "CONNECTION_DATA_AISC"; }
        }

        public override string Version
        {
            // Current format. The base Import rejects any record whose version line parses above
            // 1.5.
            get { return "1.5"; }
        }

        protected override void ReadRecord(System.IO.StreamReader sr)
        {
            // The first eleven lines are present in every version, in this fixed order. The two
            // flags among them are read into the raw integer fields, so the 0/1 conversion happens
            // only in the getters.
            SafetyFactorCategory = StruCntReaderWriter.ReadLineInt(sr);
            AtmosphericCondition = StruCntReaderWriter.ReadLineInt(sr);
            EdgeType = StruCntReaderWriter.ReadLineInt(sr);
            InternalForces = StruCntReaderWriter.ReadLineInt(sr);
            SeismicBehaviour = StruCntReaderWriter.ReadLineInt(sr);
            SeismicFrame = StruCntReaderWriter.ReadLineInt(sr);
            InelasticPanelZoneEffect = StruCntReaderWriter.ReadLineInt(sr);
            m_CalculateMpe = StruCntReaderWriter.ReadLineInt(sr);
            m_CalculateShearForce = StruCntReaderWriter.ReadLineInt(sr);
            FrameStabilityStatus = StruCntReaderWriter.ReadLineInt(sr);
            Class = StruCntReaderWriter.ReadLineInt(sr);
            // Each later step adds lines after the earlier ones, so these checks must stay in this
            // order. Example: a 1.2 record reads the eleven base lines, CalculateV, LLeft and
            // LRight, fourteen in all. It leaves the slip-critical, lug, contact-surface, washer
            // and finished-to-bear flags unchanged.
            if (ReadedVersion() > 1.0)
                m_CalculateV = StruCntReaderWriter.ReadLineInt(sr);
            if (ReadedVersion() > 1.1)
            {
                LLeft = StruCntReaderWriter.ReadLineDouble(sr);
                LRight = StruCntReaderWriter.ReadLineDouble(sr);
            }
            if (ReadedVersion() > 1.2)
                m_IsSlipCritical = StruCntReaderWriter.ReadLineInt(sr);
            if (ReadedVersion() > 1.3)
            {
                m_ShearForceByLugs = StruCntReaderWriter.ReadLineInt(sr);
                m_TightContactSurfaces = StruCntReaderWriter.ReadLineInt(sr);
                m_WashersExist = StruCntReaderWriter.ReadLineInt(sr);
            }
            // Only a 1.5 record carries the finished-to-bear flag.
            if (ReadedVersion() > 1.4)
                m_IsFinishedToBear = StruCntReaderWriter.ReadLineInt(sr);
        }

        protected override void WriteRecord(System.IO.StreamWriter sw)
        {
            // Writes the eleven base lines followed by every later field, in the order ReadRecord
            // uses for a 1.5 record. Lines are positional, so reordering either method breaks
            // round trips.
            sw.WriteLine(SafetyFactorCategory);
            sw.WriteLine(AtmosphericCondition);
            sw.WriteLine(EdgeType);
            sw.WriteLine(InternalForces);
            sw.WriteLine(SeismicBehaviour);
            sw.WriteLine(SeismicFrame);
            sw.WriteLine(InelasticPanelZoneEffect);
            sw.WriteLine(m_CalculateMpe);
            sw.WriteLine(m_CalculateShearForce);
            sw.WriteLine(FrameStabilityStatus);
            sw.WriteLine(Class);
            sw.WriteLine(m_CalculateV);
            sw.WriteLine(LLeft);
            sw.WriteLine(LRight);
            sw.WriteLine(m_IsSlipCritical);
            sw.WriteLine(m_ShearForceByLugs);
            sw.WriteLine(m_TightContactSurfaces);
            sw.WriteLine(m_WashersExist);
            sw.WriteLine(m_IsFinishedToBear);
        }

        #endregion
    }
}
