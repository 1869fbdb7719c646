/*
 * Describes a haunch: a type, a nested StruCntHaunch whose profile supplies a depth, a grade, a
 * length and five weld type/size pairs, stored one value per line. From a beam angle in radians it
 * derives the haunch geometry: horizontal length, two vertical offsets, the flange angle and the
 * flange length, each method building on the ones before. Reading depends on the version: the weld
 * block is consumed only when the version is above 2.0, while writing always emits it. The left
 * and right subclasses differ from the base only in keyword.
 */
using System;
using System.IO;

using ObneLin.Entities;

namespace ObneLin.Records
{    
    public class StruCntHaunchRec : StruCntRecord
    {
        private HAUNCH_TYPE m_Type;
        /// <summary>
        /// Created in the constructor and replaceable through Haunch; its own Read and Write handle
        /// its lines, which sit between the type line and the grade line.
        /// </summary>
        private StruCntHaunch m_Haunch;
        private String m_Grade;
        private double m_Length;
        private String m_WeldSpec;
        private WELD_TYPE m_WeldType_HWeb2BeamFlange;
        private double m_WeldSize_HWeb2BeamFlange;
        private WELD_TYPE m_WeldType_HWeb2EndPlate;
        private double m_WeldSize_HWeb2EndPlate;
        private WELD_TYPE m_WeldType_HFlange2BeamFlange;
        private double m_WeldSize_HFlange2BeamFlange;
        private WELD_TYPE m_WeldType_HFlange2EndPlate;
        private double m_WeldSize_HFlange2EndPlate;
        private WELD_TYPE m_WeldType_HWeb2HFlange;
        private double m_WeldSize_HWeb2HFlange;

        public StruCntHaunchRec()
        {
            m_Type = HAUNCH_TYPE.UNDEFINDED;
            m_Haunch = new StruCntHaunch();
            m_Grade = "null";
            m_Length = 0.0;
            m_WeldSpec = "null";
            // Every weld type starts as the cast of -1, so each is written as -1 until set.
            WeldType_HWeb2HFlange = WeldType_HWeb2BeamFlange = WeldType_HWeb2EndPlate = WeldType_HFlange2BeamFlange = WeldType_HFlange2EndPlate = (WELD_TYPE)(-1);
            WeldSize_HWeb2BeamFlange = WeldSize_HWeb2EndPlate = WeldSize_HFlange2BeamFlange = WeldSize_HFlange2EndPlate = WeldSize_HWeb2HFlange = 0.0;
        }

        public HAUNCH_TYPE Type { get { return m_Type; } set { m_Type = value; } }
        public StruCntHaunch Haunch { get { return m_Haunch; } set { m_Haunch = value; } }
        public String Grade { get { return m_Grade; } set { m_Grade = value; } }
        public double Length { get { return m_Length; } set { m_Length = value; } }
        public String WeldSpec { get { return m_WeldSpec; } set { m_WeldSpec = value; } }
        public WELD_TYPE WeldType_HWeb2BeamFlange { get { return m_WeldType_HWeb2BeamFlange; } set { m_WeldType_HWeb2BeamFlange = value; } }
        public double WeldSize_HWeb2BeamFlange { get { return m_WeldSize_HWeb2BeamFlange; } set { m_WeldSize_HWeb2BeamFlange = value; } }
        public WELD_TYPE WeldType_HWeb2EndPlate { get { return m_WeldType_HWeb2EndPlate; } set { m_WeldType_HWeb2EndPlate = value; } }
        public double WeldSize_HWeb2EndPlate { get { return m_WeldSize_HWeb2EndPlate; } set { m_WeldSize_HWeb2EndPlate = value; } }
        public WELD_TYPE WeldType_HFlange2BeamFlange { get { return m_WeldType_HFlange2BeamFlange; } set { m_WeldType_HFlange2BeamFlange = value; } }
        public double WeldSize_HFlange2BeamFlange { get { return m_WeldSize_HFlange2BeamFlange; } set { m_WeldSize_HFlange2BeamFlange = value; } }
        public WELD_TYPE WeldType_HFlange2EndPlate { get { return m_WeldType_HFlange2EndPlate; } set { m_WeldType_HFlange2EndPlate = value; } }
        public double WeldSize_HFlange2EndPlate { get { return m_WeldSize_HFlange2EndPlate; } set { m_WeldSize_HFlange2EndPlate = value; } }
        public WELD_TYPE WeldType_HWeb2HFlange { get { return m_WeldType_HWeb2HFlange; } set { m_WeldType_HWeb2HFlange = value; } }
        public double WeldSize_HWeb2HFlange { get { return m_WeldSize_HWeb2HFlange; } set { m_WeldSize_HWeb2HFlange = value; } }
      
        /// <summary>
        /// Horizontal projection of Length; with Length 1000 and beamangle 0.1 rad, cos gives 0.995
        /// and the result is 995.0.
        /// </summary>
        public double LengthHaunchHor(double beamangle) { 
            return Length * Math.Cos(beamangle); 
        } 
        /// <summary>
        /// Vertical rise along the beam; with the same inputs, 1000 × sin 0.1 ≈ 99.8.
        /// </summary>
        public double X1h(double beamangle) { 
            return Length * Math.Sin(beamangle); 
        } 
        /// <summary>
        /// Adds the profile depth to the rise; with a depth of 400 the example gives 499.8.
        /// </summary>
        public double X2h(double beamangle) { 
            return Haunch.Profile.Depth + X1h(beamangle); 
        } 
        /// <summary>
        /// Returns 0 when the horizontal length is zero or negative, for example Length 0 or an
        /// angle past 90°, so the division never runs on a zero divisor.
        /// </summary>
        public double AngleH(double beamangle) 
        { 
            double len = LengthHaunchHor(beamangle);
            // Example: atan(499.8 / 995.0) = atan(0.5023) ≈ 0.4655 rad.
            return (len > 0.0) ? Math.Atan(X2h(beamangle) / len) : 0.0; 
        } 
        /// <summary>
        /// Hypotenuse of the horizontal length and X2h: 995.0 / cos(0.4655) ≈ 1113.5, the same as
        /// √(995² + 499.8²); when AngleH falls back to 0 this returns the horizontal length itself.
        /// </summary>
        public double LHaunchFlange(double beamangle) { 
            return LengthHaunchHor(beamangle) / Math.Cos(AngleH(beamangle)); 
        }

        /// <summary>
        /// Base keyword; the left and right subclasses override it with their own.
        /// </summary>
        public override string KeyWord { get { return "HAUNCH_"; } }
        public override string Version { get { return "2.1"; } }

        protected override void ReadRecord(StreamReader sr)
        {
            // Read order: type, the nested haunch's lines, grade (upper-cased), then length.
            m_Type = (HAUNCH_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            Haunch.Read(sr);            
            Grade = sr.ReadLine();                 Grade = Grade.ToUpper();
            Length = StruCntReaderWriter.ReadLineDouble(sr);
            // Versão 2
            if (ReadedVersion() > 2.0)
            {
                // Only versions above 2.0 carry weld lines; for older ones every weld field keeps
                // its constructor value: spec "null", types -1 and sizes 0.0. The spec is
                // upper-cased here.
                WeldSpec = sr.ReadLine();              WeldSpec = WeldSpec.ToUpper();
                WeldType_HWeb2BeamFlange = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                WeldSize_HWeb2BeamFlange = StruCntReaderWriter.ReadLineDouble(sr);
                WeldType_HWeb2EndPlate = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                WeldSize_HWeb2EndPlate = StruCntReaderWriter.ReadLineDouble(sr);
                WeldType_HFlange2BeamFlange = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                WeldSize_HFlange2BeamFlange = StruCntReaderWriter.ReadLineDouble(sr);
                WeldType_HFlange2EndPlate = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                WeldSize_HFlange2EndPlate = StruCntReaderWriter.ReadLineDouble(sr);
                WeldType_HWeb2HFlange = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                WeldSize_HWeb2HFlange = StruCntReaderWriter.ReadLineDouble(sr);
            }
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            // Always writes the full layout, weld block included, in the same order that the
            // branch for versions above 2.0 reads it.
            sw.WriteLine((int)m_Type);
            Haunch.Write(sw);            
            sw.WriteLine(Grade);
            sw.WriteLine(Length);
            sw.WriteLine(WeldSpec);
            sw.WriteLine((int)WeldType_HWeb2BeamFlange);
            sw.WriteLine(WeldSize_HWeb2BeamFlange);
            sw.WriteLine((int)WeldType_HWeb2EndPlate);
            sw.WriteLine(WeldSize_HWeb2EndPlate);
            sw.WriteLine((int)WeldType_HFlange2BeamFlange);
            sw.WriteLine(WeldSize_HFlange2BeamFlange);
            sw.WriteLine((int)WeldType_HFlange2EndPlate);
            sw.WriteLine(WeldSize_HFlange2EndPlate);
            sw.WriteLine((int)WeldType_HWeb2HFlange);
            sw.WriteLine(WeldSize_HWeb2HFlange);
        }
    }

    // --------------------------------------------------------------------------

    public class StruCntHaunchLeftRec : StruCntHaunchRec
    {
        /// <summary>
        /// Only the keyword differs; the layout, geometry and version come unchanged from
        /// StruCntHaunchRec.
        /// </summary>
        public override string KeyWord { get { return "HAUNCH_LEFT"; } }
    }

    // --------------------------------------------------------------------------

    public class StruCntHaunchRightRec : StruCntHaunchRec
    {
        public override string KeyWord { get { return "HAUNCH_RIGHT"; } }
    }
}
