/*
 * Holds one backing plate's data for a connection record and moves it to and from a line-based
 * text stream. ReadRecord and WriteRecord go through the same nine lines in the same order:
 * category, presence flag, grade, top and bottom bolt rows, lengths above and below, width and
 * thickness. The Y and web offsets live only in memory and are never written or read. KeyWord
 * derives the record tag from the category, and any category other than Left or Right gets the
 * undefined tag.
 */
using System;
using System.IO;

#pragma warning disable 612, 618
namespace ObneLin.Records
{
    public class StruCntBackingPlateRec : StruCntRecord
    {
        private RIB_BACKING_PLATE_CATEGORY m_Category;
        /// <summary>
        /// Kept as an int so the stream holds 1 or 0; the Present property maps it to and from a
        /// bool.
        /// </summary>
        private int m_Present;
        // offset du debord de la plaque d'encastrement par rapport a l'axe du poteau/poutre
        private double m_YOffsetUp;
        private double m_YOffsetLo;
        // offset eventuel de la plaque d'encastrement par rapport a son attachement au poteau/poutre (le long de l'aile)
        private double m_WebOffsetFront; // generalement 0
        private double m_WebOffsetBack;  // generalement 0

        private int m_TopBoltRow;
        private int m_BotBoltRow;
        private double m_LenAbove;
        private double m_LenBelow;
        private double m_W;
        private double m_T;
        private string m_Grade;

        /// <summary>
        /// Offsets start at 0 and the grade starts as the text "null", which is written out like
        /// any other grade.
        /// </summary>
        public StruCntBackingPlateRec(RIB_BACKING_PLATE_CATEGORY category)
        {
            m_Category = category;
            m_Present = 0;
            m_Grade = "null";
            m_TopBoltRow = m_BotBoltRow = 0;
            m_LenAbove = m_LenBelow = m_W = m_T = 0.0;
        }

        public RIB_BACKING_PLATE_CATEGORY Category { get { return m_Category; } set { m_Category = value; } }

        public bool Present { get { return m_Present == 1; } set { m_Present = value ? 1 : 0; } }

        public double YOffsetUp { get { return m_YOffsetUp; } set { m_YOffsetUp = value; } }
        public double YOffsetLo { get { return m_YOffsetLo; } set { m_YOffsetLo = value; } }
        // offset eventuel de la plaque d'encastrement par rapport a son attachement au poteau/poutre (generalement 0)
        public double WebOffsetFront { get { return m_WebOffsetFront; } set { m_WebOffsetFront = value; } }
        public double WebOffsetBack { get { return m_WebOffsetBack; } set { m_WebOffsetBack = value; } }


        // hauteur de plaque; scalar value
        public double Length
        {
            // Plate height is the distance between the two Y offsets in either order; for example,
            // offsets 150 and -50 give 200.
            get { return System.Math.Abs(m_YOffsetUp - m_YOffsetLo); }
        }

        public int TopBoltRow { get { return m_TopBoltRow; } set { m_TopBoltRow = value; } }
        public int BotBoltRow { get { return m_BotBoltRow; } set { m_BotBoltRow = value; } }

        public double LenAbove { get { return m_LenAbove; } set { m_LenAbove = value; } }
        public double LenBelow { get { return m_LenBelow; } set { m_LenBelow = value; } }

        public double Width { get { return m_W; } set { m_W = value; } }
        public double Thickness { get { return m_T; } set { m_T = value; } }
        public string Grade { get { return m_Grade; } set { m_Grade = value; } }


        public override string KeyWord { get { return GetKeyWord(m_Category); } }

        public override string Version { get { return "1.0"; } }

        /// <summary>
        /// Reads each line in exactly the order WriteRecord writes it, so a change to one must be
        /// made in the other; the Y and web offsets keep whatever values they already had.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            m_Category = (RIB_BACKING_PLATE_CATEGORY)StruCntReaderWriter.ReadLineInt(sr);
            m_Present = StruCntReaderWriter.ReadLineInt(sr);
            m_Grade = sr.ReadLine();
            m_TopBoltRow = StruCntReaderWriter.ReadLineInt(sr);
            m_BotBoltRow = StruCntReaderWriter.ReadLineInt(sr);
            m_LenAbove = StruCntReaderWriter.ReadLineDouble(sr);
            m_LenBelow = StruCntReaderWriter.ReadLineDouble(sr);
            m_W = StruCntReaderWriter.ReadLineDouble(sr);
            m_T = StruCntReaderWriter.ReadLineDouble(sr);
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine((int)m_Category);
            sw.WriteLine(m_Present);
            sw.WriteLine(m_Grade);
            sw.WriteLine(m_TopBoltRow);
            sw.WriteLine(m_BotBoltRow);
            sw.WriteLine(m_LenAbove);
            sw.WriteLine(m_LenBelow);
            sw.WriteLine(m_W);
            sw.WriteLine(m_T);
        }

        /// <summary>
        /// Static, so callers can get the tag for a category without an instance; an out-of-range
        /// category read from a file also falls back to the undefined tag.
        /// </summary>
        public static string GetKeyWord(RIB_BACKING_PLATE_CATEGORY category)
        {
            switch (category)
            {
                case RIB_BACKING_PLATE_CATEGORY.Left:
                    return "BACKING_PLATE_LEFT";
                case RIB_BACKING_PLATE_CATEGORY.Right:
                    return "BACKING_PLATE_RIGHT";
            }
            return "BACKING_PLATE_UNDEFINED";
        }
    }
}
