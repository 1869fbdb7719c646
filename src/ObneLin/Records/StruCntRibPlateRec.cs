/*
 * Holds a rib plate set for one side of a connection. It covers presence, plate size and grade,
 * weld specs and leg sizes for web and flanges, and a map from bolt row to rib distance.
 * WriteRecord emits thirteen scalar lines, then the map size, then one key line and one value line
 * per entry; ReadRecord consumes the same sequence and rebuilds the map. The Y and web offset
 * lists are not part of the stream. KeyWord derives the tag from the category.
 */
using System;
using System.Collections.Generic;
using System.IO;

#pragma warning disable 612, 618
namespace ObneLin.Records
{
    public class StruCntRibPlateRec : StruCntRecord
    {
        // Version 1.0
        private RIB_BACKING_PLATE_CATEGORY m_Category;
        // has a rib plates
        private int m_Present;
        // offset des plaques par rapport a la click sur le poteau/poutre
        private IList<double> m_YOffsets;
        // offset eventuel des plaques par rapport a leur attachement avec le poteau/poutre (generalement 0)
        private IList<double> m_WebOffsetsFront;
        private IList<double> m_WebOffsetsBack;

        // --- proprietes de matiere et de finition des plaques d'ailes
        private double m_L; // sort of sticking out of beam
        private double m_W; // extrusion perpendiculairemendt au poteau/poutre, scalar value
        private double m_T; // epaisseur ---------------------
        private double m_Cl; // cut length ------------------
        private string m_Grade;	// Material grade sous forme de string

        // --- parametres de soudure
        private string m_SpecW; // specific welding for the web
        private double m_LegSizeW;
        private WELD_TYPE m_WeldTypeW;

        private string m_SpecF; // specific welding for the flanges
        private double m_LegSizeF;
        private WELD_TYPE m_WeldTypeF;

        // dictionary of ribs type: count number of ribs with same distance from bolt
        private IDictionary<int, double> m_List;

        /// <summary>
        /// The three offset lists stay null until assigned. The other fields get defaults: text
        /// fields "null", sizes 0, weld types STAGGERED and an empty rib map.
        /// </summary>
        public StruCntRibPlateRec(RIB_BACKING_PLATE_CATEGORY category)
        {
            m_Category = category;
            m_Present = 0;
            m_Grade = "null";
            m_L = m_W = m_T = m_Cl = 0.0;
            m_SpecW = m_SpecF = "null";
            m_LegSizeW = m_LegSizeF = 0.0;
            m_WeldTypeW = m_WeldTypeF = WELD_TYPE.STAGGERED;
            m_List = new Dictionary<int, double>();
        }

        public RIB_BACKING_PLATE_CATEGORY Category { get { return m_Category; } set { m_Category = value; } }
        public bool Present { get { return m_Present == 1; } set { m_Present = value ? 1 : 0; } }
        public IList<double> YOffsets { get { return m_YOffsets; } set { m_YOffsets = value; } }
        public IList<double> WebOffsetsFront { get { return m_WebOffsetsFront; } set { m_WebOffsetsFront = value; } }
        public IList<double> WebOffsetsBack { get { return m_WebOffsetsBack; } set { m_WebOffsetsBack = value; } }
        public double Length { get { return m_L; } set { m_L = value; } }
        public double Width { get { return m_W; } set { m_W = value; } }
        public double Thickness { get { return m_T; } set { m_T = value; } }
        public double Cl { get { return m_Cl; } set { m_Cl = value; } }
        public string Grade { get { return m_Grade; } set { m_Grade = value; } }
        public string SpecW { get { return m_SpecW; } set { m_SpecW = value; } }
        public double LegSizeW { get { return m_LegSizeW; } set { m_LegSizeW = value; } }
        public WELD_TYPE WeldTypeW { get { return m_WeldTypeW; } set { m_WeldTypeW = value; } }
        public string SpecF { get { return m_SpecF; } set { m_SpecF = value; } }
        public double LegSizeF { get { return m_LegSizeF; } set { m_LegSizeF = value; } }
        public WELD_TYPE WeldTypeF { get { return m_WeldTypeF; } set { m_WeldTypeF = value; } }

        /// <summary>
        /// Recreates an empty map if the field is null, so callers get a usable dictionary; Count
        /// reads the field directly.
        /// </summary>
        public IDictionary<int, double> List { get { if(m_List == null) m_List = new Dictionary<int,double>(); return m_List; } }
        public int Count { get { return m_List.Count; } }
        /// <summary>
        /// Keyed by bolt row, so a second rib for the same row makes Dictionary.Add throw
        /// ArgumentException; for example, AddRib(2, 40.0) followed by AddRib(2, 55.0) fails on the
        /// second call.
        /// </summary>
        public void AddRib(int belowBoltRow, double distBelow)
        {
            m_List.Add(belowBoltRow, distBelow);
        }
        /// <summary>
        /// Replaces the current map with a copy of the given one, so later changes to the argument
        /// do not reach this record.
        /// </summary>
        public void AddRibs(IDictionary<int, double> list)
        {
            m_List = new Dictionary<int,double>(list);
        }

        public override string KeyWord { get { return GetKeyWord( m_Category ); } }

        public override string Version { get { return "1.0"; } }

        /// <summary>
        /// Weld types are read after both leg sizes, matching the write order; any reordering must
        /// be mirrored in WriteRecord.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            m_Category = (RIB_BACKING_PLATE_CATEGORY)StruCntReaderWriter.ReadLineInt(sr);
            m_Present = StruCntReaderWriter.ReadLineInt(sr);
            m_Grade = sr.ReadLine();
            m_L = StruCntReaderWriter.ReadLineDouble(sr);
            m_W = StruCntReaderWriter.ReadLineDouble(sr);
            m_T = StruCntReaderWriter.ReadLineDouble(sr);
            m_Cl = StruCntReaderWriter.ReadLineDouble(sr);
            m_SpecW = sr.ReadLine();
            m_LegSizeW = StruCntReaderWriter.ReadLineDouble(sr);
            m_SpecF = sr.ReadLine();
            m_LegSizeF = StruCntReaderWriter.ReadLineDouble(sr);
            m_WeldTypeW = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            m_WeldTypeF = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);

            // The entry count precedes the pairs. A fresh map drops ribs from any earlier read, a
            // repeated row key in the file makes Add throw, and an ended stream yields a count of
            // 0 and an empty map.
            int iCount = StruCntReaderWriter.ReadLineInt(sr);
            m_List = new Dictionary<int, double>();
            for (int i = 0; i < iCount; ++i)
            {
                int key  = StruCntReaderWriter.ReadLineInt(sr);
                double value = StruCntReaderWriter.ReadLineDouble(sr);
                List.Add(key, value);
            }
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine((int)m_Category);
            sw.WriteLine(m_Present);
            sw.WriteLine(m_Grade);
            sw.WriteLine(m_L);
            sw.WriteLine(m_W);
            sw.WriteLine(m_T);
            sw.WriteLine(m_Cl);
            sw.WriteLine(m_SpecW);
            sw.WriteLine(m_LegSizeW);
            sw.WriteLine(m_SpecF);
            sw.WriteLine(m_LegSizeF);
            sw.WriteLine((int)m_WeldTypeW);
            sw.WriteLine((int)m_WeldTypeF);

            // The size goes first so ReadRecord knows how many lines follow; ribs {1: 30, 3: 45}
            // produce 2, 1, 30, 3, 45 in the map's enumeration order.
            sw.WriteLine(List.Count);
            foreach(int nBolt in List.Keys)
            {
                sw.WriteLine(nBolt);
                sw.WriteLine(List[nBolt]);
            }
        }

        public static string GetKeyWord(RIB_BACKING_PLATE_CATEGORY category)
        {
            switch (category)
            {
                case RIB_BACKING_PLATE_CATEGORY.Left:
                    return "RIB_PLATE_LEFT";
                case RIB_BACKING_PLATE_CATEGORY.Right:
                    return "RIB_PLATE_RIGHT";
            }
            return "RIB_PLATE_UNDEFINED";
        }
    }
}
