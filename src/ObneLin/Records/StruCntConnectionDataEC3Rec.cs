/*
 * Stores the EC3 bolt, joint and column-base design options for a connection, and reads or writes
 * them as the CONNECTION_DATA_EC3 record through the base StruCntRecord. Yes/no options are held
 * as 0/1 integers behind bool properties. Reading always takes ten lines, then adds end-bolt, weld
 * and shear-bolt lines as the format rises to 2.4. Writing always emits the full 2.4 layout of
 * eighteen lines, so a record read from an older file is upgraded when saved.
 */
using System;

namespace ObneLin.Records
{
    public class StruCntConnectionDataEC3Rec : StruCntRecord
    {
        //data for design
        private int m_WebBoltsLayout;
        private int m_FlangeBoltsLayout;
        private int m_WebLongJoints;
        private int m_FlangeLongJoints;
        private int m_HasUpperColumn;//data for col base reaction
        private int m_Braced;//col base
        private int m_PlasticHinge;
        private double m_Hi;//col base, it's hci, distance between beam flanges
        private int m_HookShearBolt;//Bolt layout at column base
        private double m_Bw;//distance between web bolts

        //format 2.0 above
        private int m_EndBoltsLayoutLeft;
        private int m_EndBoltsLayoutRight;

        //format2.1 above
        private int m_WeldFlangeCompressionDesignLeft;
        private int m_WeldFlangeCompressionDesignRight;

        //format 2.2 above
        private int m_NBoltsShearPosLeft;
        private int m_NBoltsShearNegLeft;
        private int m_NBoltsShearPosRight;
        private int m_NBoltsShearNegRight;

        /// <summary>
        /// The four shear bolt counts are not set here. They start at 0 as C# field defaults.
        /// </summary>
        public StruCntConnectionDataEC3Rec()
        {
            m_WebBoltsLayout = m_FlangeBoltsLayout = 0;
            m_WebLongJoints = m_FlangeLongJoints = 0;
            m_HasUpperColumn = 0;
            m_Braced = 0;
            m_PlasticHinge = 0;
            m_Hi = 0.0;
            m_HookShearBolt = 0;
            m_Bw = 0.0;

            m_EndBoltsLayoutLeft = m_EndBoltsLayoutRight = 0;
            m_WeldFlangeCompressionDesignLeft = m_WeldFlangeCompressionDesignRight = 0;
        }

        //properties

        //data
        public int WebBoltsLayout
        {
            get { return m_WebBoltsLayout; }
            set { m_WebBoltsLayout = value; }
        }

        public int FlangeBoltsLayout
        {
            get { return m_FlangeBoltsLayout; }
            set { m_FlangeBoltsLayout = value; }
        }

        public bool WebLongJoints
        {
            // Only the exact value 1 reads as true, and the setter stores only 1 or 0. A raw value
            // from the file is kept as read until the property is assigned.
            get { return m_WebLongJoints == 1; }
            set { m_WebLongJoints = (value == true) ? 1 : 0; }
        }

        public bool FlangeLongJoints
        {
            get { return m_FlangeLongJoints == 1; }
            set { m_FlangeLongJoints = (value == true) ? 1 : 0; }
        }

        public bool HasUpperColumn
        {
            get { return m_HasUpperColumn == 1; }
            set { m_HasUpperColumn = (value == true) ? 1 : 0; }
        }

        //column base
        public bool Braced
        {
            get { return m_Braced == 1; }
            set { m_Braced = (value == true) ? 1 : 0; }
        }

        public bool PlasticHinge
        {
            get { return m_PlasticHinge == 1; }
            set { m_PlasticHinge = (value == true) ? 1 : 0; }
        }

        public double Hi
        {
            get { return m_Hi; }
            set { m_Hi = value; }
        }

        public int HookShearBolt
        {
            get { return m_HookShearBolt; }
            set { m_HookShearBolt = value; }
        }

        public double Bw
        {
            get { return m_Bw; }
            set { m_Bw = value; }
        }

        //end bolts, EC3 or AUS
        //format 2.0 above
        public int EndBoltsLayoutLeft
        {
            get { return m_EndBoltsLayoutLeft; }
            set { m_EndBoltsLayoutLeft = value; }
        }

        public int EndBoltsLayoutRight
        {
            get { return m_EndBoltsLayoutRight; }
            set { m_EndBoltsLayoutRight = value; }
        }

        //format 2.1 above
        public int WeldFlangeCompressionDesignLeft
        {
            get { return m_WeldFlangeCompressionDesignLeft; }
            set { m_WeldFlangeCompressionDesignLeft = value; }
        }

        public int WeldFlangeCompressionDesignRight
        {
            get { return m_WeldFlangeCompressionDesignRight; }
            set { m_WeldFlangeCompressionDesignRight = value; }
        }

        //format 2.2 above
        public int NBoltsShearPosLeft
        {
            get { return m_NBoltsShearPosLeft; }
            set { m_NBoltsShearPosLeft = value; }
        }

        public int NBoltsShearNegLeft
        {
            get { return m_NBoltsShearNegLeft; }
            set { m_NBoltsShearNegLeft = value; }
        }

        public int NBoltsShearPosRight
        {
            get { return m_NBoltsShearPosRight; }
            set { m_NBoltsShearPosRight = value; }
        }

        public int NBoltsShearNegRight
        {
            get { return m_NBoltsShearNegRight; }
            set { m_NBoltsShearNegRight = value; }
        }

        #region StruCntRecord Members

        public override string KeyWord
        {
            get { return "CONNECTION_DATA_EC3"; }
        }

        public override string Version
        {
            get { return "2.4"; }
        }

        protected override void ReadRecord(System.IO.StreamReader sr)
        {
            // The ten base lines come first in every version. Flags are read into the raw integer
            // fields rather than through the bool setters.
            m_WebBoltsLayout = StruCntReaderWriter.ReadLineInt(sr);
            m_FlangeBoltsLayout = StruCntReaderWriter.ReadLineInt(sr);
            m_WebLongJoints = StruCntReaderWriter.ReadLineInt(sr);
            m_FlangeLongJoints = StruCntReaderWriter.ReadLineInt(sr);
            m_HasUpperColumn = StruCntReaderWriter.ReadLineInt(sr);
            m_Braced = StruCntReaderWriter.ReadLineInt(sr);
            m_PlasticHinge = StruCntReaderWriter.ReadLineInt(sr);
            m_Hi = StruCntReaderWriter.ReadLineDouble(sr);
            m_HookShearBolt = StruCntReaderWriter.ReadLineInt(sr);
            m_Bw = StruCntReaderWriter.ReadLineDouble(sr);

            // Formats 2.1 to 2.3 keep a single end-bolt layout line shared by both sides, so that
            // one value is copied to left and right. From 2.4 a second line follows and then
            // overrides the right side only.
            if (ReadedVersion() > 2.0)
                m_EndBoltsLayoutLeft = m_EndBoltsLayoutRight =
                    StruCntReaderWriter.ReadLineInt(sr);
            //format 2.4 above
            if (ReadedVersion() > 2.3)
                m_EndBoltsLayoutRight = StruCntReaderWriter.ReadLineInt(sr);
            // Example: a 2.2 record reads the ten base lines, one end-bolt line and the two weld
            // lines, thirteen in all. A 2.4 record reads ten base lines, two end-bolt lines, two
            // weld lines and four shear-bolt lines, eighteen in all.
            if (ReadedVersion() > 2.1)
            {
                m_WeldFlangeCompressionDesignLeft =
                    StruCntReaderWriter.ReadLineInt(sr);
                m_WeldFlangeCompressionDesignRight =
                    StruCntReaderWriter.ReadLineInt(sr);
            }
            // From 2.3 on, four shear bolt counts follow in the order positive left, negative
            // left, positive right, negative right. WriteRecord keeps the same order.
            if (ReadedVersion() > 2.2)
            {
                m_NBoltsShearPosLeft = StruCntReaderWriter.ReadLineInt(sr);
                m_NBoltsShearNegLeft = StruCntReaderWriter.ReadLineInt(sr);
                m_NBoltsShearPosRight = StruCntReaderWriter.ReadLineInt(sr);
                m_NBoltsShearNegRight = StruCntReaderWriter.ReadLineInt(sr);
            }
        }

        protected override void WriteRecord(System.IO.StreamWriter sw)
        {
            // Line order here must mirror ReadRecord for a 2.4 record, since lines are positional
            // and carry no names.
            sw.WriteLine(m_WebBoltsLayout);
            sw.WriteLine(m_FlangeBoltsLayout);
            sw.WriteLine(m_WebLongJoints);
            sw.WriteLine(m_FlangeLongJoints);
            sw.WriteLine(m_HasUpperColumn);
            sw.WriteLine(m_Braced);
            sw.WriteLine(m_PlasticHinge);
            sw.WriteLine(m_Hi);
            sw.WriteLine(m_HookShearBolt);
            sw.WriteLine(m_Bw);

            // Always writes both sides, which is the 2.4 layout that ReadRecord expects.
            sw.WriteLine(m_EndBoltsLayoutLeft);
            sw.WriteLine(m_EndBoltsLayoutRight);
            sw.WriteLine(m_WeldFlangeCompressionDesignLeft);
            sw.WriteLine(m_WeldFlangeCompressionDesignRight);
            sw.WriteLine(m_NBoltsShearPosLeft);
            sw.WriteLine(m_NBoltsShearNegLeft);
            sw.WriteLine(m_NBoltsShearPosRight);
            sw.WriteLine(m_NBoltsShearNegRight);
        }

        #endregion
    }
}
