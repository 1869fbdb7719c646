/*
 * Stores a transverse stiffener or plate of one category and serializes it as a text record with
 * one line per field. The base class holds geometry, material and weld settings and derives a
 * slope angle from its left and right Y offsets. Its ReadRecord accepts older record versions by
 * reading later-added fields only when the stored version is high enough. Orientation, Y offsets
 * and web offsets are never written. Two subclasses fix the category: the K stiffener adds
 * lower-part offsets held only in memory, and the Morris record appends a bolt row and distance
 * under its own higher version.
 */
using System;
using System.IO;

#pragma warning disable 612, 618
namespace ObneLin.Records
{
    public class StruCntTransverseRec : StruCntRecord
    {
        private TRANSVERSE_CATEGORY m_Category;
        /// <summary>
        /// Kept as an int so the stream holds 1 or 0; Present maps it to a bool.
        /// </summary>
        private int m_Present;
        private TRANSVERSE_DEPTH_TYPE m_DepthType;
        private TRANSVERSE_FLUSH m_Flush;
        private TRANS_REF_LINE m_Orient;
        private double m_YOffsetLeft;
        private double m_YOffsetRight;
        // eventual offsets of the stiffeners from their attachement to the column/beam (along the flanges)
        private double m_WebOffsetFront; // generally 0, for Morris
        private double m_WebOffsetBack; // generally 0, for Morris

        // --- stiffener material and finish properties
        private double m_L; // length (along the flange) generally covers beam height + between 3t and 6t
        private double m_W; // width (along the column/beam) 
        private double m_T; // thickness
        private double m_Cl; // cut length for k-stiffeners
        private string m_Grade;	// Material grade

        // --- Welding properties
        private string m_SpecW; // specific welding for the web
        private string m_SpecF; // specific welding for the flanges

        // weld size considering the edge, and not the side of the plate
        private double m_LegSizeW; // web
        private double m_LegSizeF; // flange

        // weld type considering that the web will often be 2 different segments
        private WELD_TYPE m_WeldTypeWFront;
        private WELD_TYPE m_WeldTypeWBack;
        private WELD_TYPE m_WeldTypeF;

        /// <summary>
        /// Orient, DepthType and every offset stay at their zero values; text fields start as
        /// "null", sizes at 0 and all three weld types as STAGGERED.
        /// </summary>
        public StruCntTransverseRec(TRANSVERSE_CATEGORY category)
        {
            m_Category = category;
            m_Present = 0;
            m_Flush = TRANSVERSE_FLUSH.Default;
            m_Grade = "null";
            m_L = m_W = m_T = m_Cl = 0.0;
            m_SpecW = m_SpecF = "null";
            m_LegSizeW = m_LegSizeF = 0.0;
            m_WeldTypeWFront = m_WeldTypeWBack = m_WeldTypeF = WELD_TYPE.STAGGERED;
        }

        /// <summary>
        /// No setter, so the category changes only through the constructor or ReadRecord, which
        /// takes it from the stream.
        /// </summary>
        public TRANSVERSE_CATEGORY Category { get { return m_Category; } }

        public bool Present { get { return m_Present == 1; } set { m_Present = value ? 1 : 0; } }
        public TRANSVERSE_DEPTH_TYPE DepthType { get { return m_DepthType; } set { m_DepthType = value; } }
        public TRANSVERSE_FLUSH Flush { get { return m_Flush; } set { m_Flush = value; } }
        public TRANS_REF_LINE Orient { get { return m_Orient; } set { m_Orient = value; } }
        public double YOffsetLeft { get { return m_YOffsetLeft; } set { m_YOffsetLeft = value; } }
        public double YOffsetRight { get { return m_YOffsetRight; } set { m_YOffsetRight = value; } }
        public double WebOffsetFront { get { return m_WebOffsetFront; } set { m_WebOffsetFront = value; } }
        public double WebOffsetBack { get { return m_WebOffsetBack; } set { m_WebOffsetBack = value; } }
        /// <summary>
        /// Returns the angle in radians of the line through the left and right Y offsets over
        /// length_hor. Other orientations use the raw offsets. For UpToLo or LoToUp it first solves
        /// hAxeSquare·x² + 2d·x − (length_hor² + d²) = 0 with hAxeSquare = (length_hor/Thickness)²
        /// − 1, takes the larger root and moves the offsets x/2 apart. It returns 0 when no real
        /// root exists or hAxeSquare is zero, as when length_hor equals Thickness.
        /// </summary>
        public virtual double Angle(double length_hor)
        {
            double yOffsetLeft = YOffsetLeft;
            double yOffsetRight = YOffsetRight;
            if (Orient == TRANS_REF_LINE.UpToLo || Orient == TRANS_REF_LINE.LoToUp)
            {
                // UpToLo lowers the left offset and raises the right one; LoToUp does the reverse.
                int sign = Orient == TRANS_REF_LINE.UpToLo ? +1 : -1;
                double d = Math.Abs(YOffsetLeft - YOffsetRight);

                var hAxeSquare = length_hor * length_hor / Thickness / Thickness - 1.0;
                var a = 2.0 * d;
                var c = -length_hor * length_hor - d * d;
                var D = a * a - 4.0 * hAxeSquare * c;
                var solvable = D >= 0.0 && hAxeSquare != 0.0;

                if (!solvable)
                    return 0.0;


                // Example: length_hor 100, Thickness 10 and equal offsets give d 0, hAxeSquare 99,
                // D 3,960,000 and x ≈ 10.05. UpToLo then gives left −5.03, right +5.03 and an
                // angle of atan(−0.1005) ≈ −0.100 rad.
                double x1 = (-a - Math.Sqrt(D)) / 2.0 / hAxeSquare;
                double x2 = (-a + Math.Sqrt(D)) / 2.0 / hAxeSquare;
                double x = Math.Max(x1, x2);
                yOffsetLeft = YOffsetLeft - sign * x / 2.0;
                yOffsetRight = YOffsetRight + sign * x / 2.0;
            }
            double y = yOffsetLeft - yOffsetRight;
            return Math.Atan(y / length_hor);
        }
        public double Length { get { return m_L; } set { m_L = value; } }
        public double Width { get { return m_W; } set { m_W = value; } }
        public double Thickness { get { return m_T; } set { m_T = value; } }
        public double Cl { get { return m_Cl; } set { m_Cl = value; } }
        public string Grade { get { return m_Grade; } set { m_Grade = value; } }
        public string SpecW { get { return m_SpecW; } set { m_SpecW = value; } }
        public string SpecF { get { return m_SpecF; } set { m_SpecF = value; } }
        public double LegSizeW { get { return m_LegSizeW; } set { m_LegSizeW = value; } }
        public double LegSizeF { get { return m_LegSizeF; } set { m_LegSizeF = value; } }
        public WELD_TYPE WeldTypeWFront { get { return m_WeldTypeWFront; } set { m_WeldTypeWFront = value; } }
        public WELD_TYPE WeldTypeWBack { get { return m_WeldTypeWBack; } set { m_WeldTypeWBack = value; } }
        public WELD_TYPE WeldTypeF { get { return m_WeldTypeF; } set { m_WeldTypeF = value; } }

        /// <summary>
        /// Any category without a case, including an out-of-range value read from a file, falls
        /// back to the undefined tag.
        /// </summary>
        public static string GetKeyWord(TRANSVERSE_CATEGORY category)
        {
            switch (category)
            {
                case TRANSVERSE_CATEGORY.NStiffener:
                    return "TRANSVERSE_STIFFENER_N";
                case TRANSVERSE_CATEGORY.KStiffener:
                    return "TRANSVERSE_STIFFENER_K";
                case TRANSVERSE_CATEGORY.CapPlate:
                    return "TRANSVERSE_STIFFENER_CAPPLATE";
                case TRANSVERSE_CATEGORY.Morris:
                    return "TRANSVERSE_STIFFENER_MORRIS";

                //predefiniti
                case TRANSVERSE_CATEGORY.LeftTop:
                    return "TRANSVERSE_STIFFENER_TOPL";
                case TRANSVERSE_CATEGORY.LeftBottom:
                    return "TRANSVERSE_STIFFENER_BOTL";
                case TRANSVERSE_CATEGORY.RightTop:
                    return "TRANSVERSE_STIFFENER_TOPR";
                case TRANSVERSE_CATEGORY.RightBottom:
                    return "TRANSVERSE_STIFFENER_BOTR";
                case TRANSVERSE_CATEGORY.BothTop:
                    return "TRANSVERSE_STIFFENER_BTOP";
                case TRANSVERSE_CATEGORY.BothBottom:
                    return "TRANSVERSE_STIFFENER_BBOT";
                case TRANSVERSE_CATEGORY.LTpToRBtm:
                    return "TRANSVERSE_STIFFENER_LT2RB";
                case TRANSVERSE_CATEGORY.LBtmToRTp:
                    return "TRANSVERSE_STIFFENER_LB2RT";
                case TRANSVERSE_CATEGORY.BothTopSlp:
                    return "TRANSVERSE_STIFFENER_BTS";
                case TRANSVERSE_CATEGORY.BothBottomSlp:
                    return "TRANSVERSE_STIFFENER_BBS";
                case TRANSVERSE_CATEGORY.LTpToRBtmSlp:
                    return "TRANSVERSE_STIFFENER_LTRBS";
                case TRANSVERSE_CATEGORY.LBtmToRTpSlp:
                    return "TRANSVERSE_STIFFENER_LBRTS";
            }
            return "TRANSVERSE_STIFFENER_UNDEFINED";
        }

        public override string KeyWord { get { return GetKeyWord(m_Category); } }

        public override string Version { get { return "1.2"; } }

        protected override void ReadRecord(StreamReader sr)
        {
            m_Category = (TRANSVERSE_CATEGORY)StruCntReaderWriter.ReadLineInt(sr);
            m_Present = StruCntReaderWriter.ReadLineInt(sr);
            // Records stored at version 1.0 lack the flush line, and those up to 1.1 lack grade
            // through flange weld type; those fields then keep their current values.
            if (ReadedVersion() > 1.0)
                m_Flush = (TRANSVERSE_FLUSH)StruCntReaderWriter.ReadLineInt(sr);
            if (ReadedVersion() > 1.1)
            {
                // The grade is upper-cased on read, so "s355" comes back as "S355" and the default
                // "null" as "NULL".
                Grade = sr.ReadLine();
                Grade = Grade.ToUpper();
                m_DepthType = (TRANSVERSE_DEPTH_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                Length = StruCntReaderWriter.ReadLineDouble(sr);
                Width = StruCntReaderWriter.ReadLineDouble(sr);
                Thickness = StruCntReaderWriter.ReadLineDouble(sr);
                Cl = StruCntReaderWriter.ReadLineDouble(sr);
                SpecW = sr.ReadLine();
                LegSizeW = StruCntReaderWriter.ReadLineDouble(sr);
                SpecF = sr.ReadLine();
                LegSizeF = StruCntReaderWriter.ReadLineDouble(sr);
                WeldTypeF = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            }
            // Web weld types are read for every version and always come last, after any gated
            // fields.
            WeldTypeWFront = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            WeldTypeWBack = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
        }

        /// <summary>
        /// Always writes the full version 1.2 layout of sixteen lines, which the gated reads accept
        /// when the stored version is above 1.1.
        /// </summary>
        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine((int)m_Category);
            sw.WriteLine(m_Present);
            sw.WriteLine((int)m_Flush);
            sw.WriteLine(Grade);
            sw.WriteLine((int)m_DepthType);
            sw.WriteLine(Length);
            sw.WriteLine(Width);
            sw.WriteLine(Thickness);
            sw.WriteLine(Cl);
            sw.WriteLine(SpecW);
            sw.WriteLine(LegSizeW);
            sw.WriteLine(SpecF);
            sw.WriteLine(LegSizeF);
            sw.WriteLine((int)WeldTypeF);
            sw.WriteLine((int)WeldTypeWFront);
            sw.WriteLine((int)WeldTypeWBack);
        }
    }

    public class StruCntTransKRec : StruCntTransverseRec
    {
        // --- supplementary parameters for k stiffener
        // eventual offsets of the lower part of the stiffeners from
        // its attachement to the column/beam (along the flanges)
        private double m_YOffsetLeftLoPart;
        private double m_YOffsetRightLoPart;

        /// <summary>
        /// Fixes the category to KStiffener; the lower-part offsets have no read or write code and
        /// are not stored in the record.
        /// </summary>
        public StruCntTransKRec()
            : base(TRANSVERSE_CATEGORY.KStiffener)
        { }

        /// <summary>
        /// Gives LoToUp only when Orient is UpToLo; every other Orient value, LoToUp included,
        /// gives UpToLo.
        /// </summary>
        public TRANS_REF_LINE OrientLoPart
        {
            get
            {
                if (Orient != TRANS_REF_LINE.UpToLo)
                    return TRANS_REF_LINE.UpToLo;
                return TRANS_REF_LINE.LoToUp;
            }
        }
        public double YOffsetLeftLoPart { get { return m_YOffsetLeftLoPart; } set { m_YOffsetLeftLoPart = value; } }
        public double YOffsetRightLoPart { get { return m_YOffsetRightLoPart; } set { m_YOffsetRightLoPart = value; } }
    }

    public class StruCntMorrisRec : StruCntTransverseRec
    {
        private int m_BelowBoltRow;
        private double m_DistanceBelow;

        /// <summary>
        /// Fixes the category to Morris; the bolt row and distance start at 0.
        /// </summary>
        public StruCntMorrisRec()
            : base(TRANSVERSE_CATEGORY.Morris)
        {
            m_BelowBoltRow = 0;
            m_DistanceBelow = 0.0;
        }

		public int BelowBoltRow { get { return m_BelowBoltRow; } set { m_BelowBoltRow = value; } }
		public double DistanceBelow { get { return m_DistanceBelow; } set { m_DistanceBelow = value; } }

		/// <summary>
		/// Version 1.3 lets ReadRecord tell whether the two Morris lines follow the base fields.
		/// </summary>
		public override string Version { get { return "1.3"; } }

		/// <summary>
		/// The base fields come first, so the Morris lines sit after the sixteen base lines;
		/// records at 1.2 or below keep BelowBoltRow and DistanceBelow unchanged.
		/// </summary>
		protected override void ReadRecord(StreamReader sr)
		{
			base.ReadRecord(sr);
            if (ReadedVersion() > 1.2)
            {
                BelowBoltRow = StruCntReaderWriter.ReadLineInt(sr);
                DistanceBelow = StruCntReaderWriter.ReadLineDouble(sr);
            }
		}

		/// <summary>
		/// Appends after the base layout, in the order ReadRecord expects.
		/// </summary>
		protected override void WriteRecord(StreamWriter sw)
		{
			base.WriteRecord(sw);
			sw.WriteLine(BelowBoltRow);
			sw.WriteLine(DistanceBelow);
		}
    }
}
