/*
 * Defines record types that each hold one connection part and move it to and from a line-based
 * text stream. The parts are a base plate, bolt grids, welds, HD bolt grids, grout holes, a shear
 * lug and concrete data. Each record pairs a KeyWord and a Version string with
 * ReadRecord/WriteRecord overrides. The write side emits one value per line in a fixed order, and
 * the read side must consume lines in exactly that order, or every later field shifts. ReadRecord
 * branches on ReadedVersion() to skip fields that older layouts lack, while WriteRecord always
 * emits the full current layout. Many classes are subclasses that change only the KeyWord and
 * reuse their parent's layout.
 */
using System;
using System.Collections.Generic;
using System.IO;

using ObneLin.Entities;


namespace ObneLin.Records
{
    /// <summary>
    /// Wraps a single StruCntPlate and adds no fields of its own, so its body in the stream is
    /// whatever Plate.Read and Plate.Write consume and produce.
    /// </summary>
    public class StruCntBasePlateRec : StruCntRecord
    {
        /// <summary>
        /// Created in the constructor so ReadRecord can call Plate.Read without a null check.
        /// Assigning null through the setter makes ReadRecord and WriteRecord throw.
        /// </summary>
        StruCntPlate m_Plate = null;

        public StruCntBasePlateRec()
        {
            m_Plate = new StruCntPlate();
        }

        public StruCntPlate Plate {
            get { return m_Plate; }
            set { m_Plate = value; }
        }
        
        public override string KeyWord { get { return "BASE_PLATE"; } }
        public override string Version { get { return "1.0"; } }

        protected override void ReadRecord(StreamReader sr)
        {
            Plate.Read(sr);
        }
        protected override void WriteRecord(StreamWriter sw)
        {
            Plate.Write(sw);
        }
    }

	#region Boltgrid recs

    /// <summary>
    /// Regular bolt grid: Rows by Columns bolts at one fixed pitch each way, offsets Dy/Dx and
    /// DyCross/DxCross, a bolt description and a hole description. It is the base of the
    /// keyword-only grid subclasses below.
    /// </summary>
    public class StruCntBoltgridSymmetricalRec : StruCntRecord
    {
        StruCntBolt m_Bolt = null;
        StruCntHole m_Hole = null;

        int m_Rows = 0;
        int m_Columns = 0;
        double m_DistRows = 0;
        double m_DistColumns = 0;
        double m_Dy = 0;
        double m_Dx = 0;
        double m_DyCross = 0;
        double m_DxCross = 0;

        /// <summary>
        /// Bolt and Hole must exist here because ReadRecord calls Read on these existing instances
        /// instead of creating new ones.
        /// </summary>
        public StruCntBoltgridSymmetricalRec()
        {
            m_Bolt = new StruCntBolt();
            m_Hole = new StruCntHole();
            m_Rows = m_Columns = 0;
            m_DistRows = m_DistColumns = 0;
            m_Dy = m_Dx =  m_DyCross= m_DxCross = 0;
        }

        public StruCntBolt Bolt
        {
            set { m_Bolt = value; }
            get { return m_Bolt; }
        }
        internal StruCntHole Hole
        {
            set { m_Hole = value; }
            get { return m_Hole; }
        }
        public int Rows
        {
            set { m_Rows = value; }
            get { return m_Rows; }
        }
        public int Columns
        {
            set { m_Columns = value; }
            get { return m_Columns; }
        }
        public double DistRows
        {
            set { m_DistRows = value; }
            get { return m_DistRows; }
        }
        public double DistColumns
        {
            set { m_DistColumns = value; }
            get { return m_DistColumns; }
        }
        /// <summary>
        /// Span from the first to the last row: n rows have n-1 gaps, so Rows 4 and DistRows 70
        /// give 3 * 70 = 210.
        /// </summary>
        public double Height
        {
            get { return (m_Rows-1)*m_DistRows; }
        }
        /// <summary>
        /// Same rule for columns: Columns 3 and DistColumns 100 give 200.
        /// </summary>
        public double Width
        {
            get { return (m_Columns-1)*m_DistColumns; }
        }
        public double Dy
        {
            set { m_Dy = value; }
            get { return m_Dy; }
        }
        public double Dx
        {
            set { m_Dx = value; }
            get { return m_Dx; }
        }
        public double DyCross
        {
            set { m_DyCross = value; }
            get { return m_DyCross; }
        }
        public double DxCross
        {
            set { m_DxCross = value; }
            get { return m_DxCross; }
        }


        public override string KeyWord { get { return "BOLTGRIDSYMMETRIC"; } }
        /// <summary>
        /// The version text is "2.0", while ReadRecord compares against 1.0 and 1.1 to handle older
        /// layouts.
        /// </summary>
        public override string Version { get { return "2.0"; } }

        /// <summary>
        /// Field order must mirror WriteRecord: bolt, rows, columns, both pitches, hole, Dy, Dx,
        /// then the cross offsets.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            // Data at version 1.0 or lower is read through ReadNoDesignation instead of Read.
            if( ReadedVersion()>1.0 ) Bolt.Read(sr);
            else Bolt.ReadNoDesignation(sr); // v1.0 Case
            Rows        = StruCntReaderWriter.ReadLineInt(sr);
            Columns     = StruCntReaderWriter.ReadLineInt(sr);
            DistRows    = StruCntReaderWriter.ReadLineDouble(sr);
            DistColumns = StruCntReaderWriter.ReadLineDouble(sr);
            Hole.Read(sr);
            Dy          = StruCntReaderWriter.ReadLineDouble(sr);
            Dx          = StruCntReaderWriter.ReadLineDouble(sr);
            // Cross offsets are read only for data above 1.1. For older data they keep their
            // current values (0 for a fresh record), and the pitches and offsets are exchanged
            // instead. For example, a stored row pitch of 60 and column pitch of 90 end up as
            // DistRows 90 and DistColumns 60.
            if( ReadedVersion()>1.1 )
            {
                DyCross     = StruCntReaderWriter.ReadLineDouble(sr);
                DxCross     = StruCntReaderWriter.ReadLineDouble(sr);
            }
            else
            { // Colum and beam joints old version(v2.0.3)
                // swap dx  dy
                double temp  = DistRows;
                DistRows     = DistColumns;
                DistColumns  = temp;
                temp         = Dy;
                Dy           = Dx;
                Dx           = temp;
            }
        }
        /// <summary>
        /// Always writes the full current layout, including the bolt designation and
        /// DyCross/DxCross, whatever version was read.
        /// </summary>
        protected override void WriteRecord(StreamWriter sw)
        {
            Bolt.Write(sw);
            sw.WriteLine(Rows);
            sw.WriteLine(Columns);
            sw.WriteLine(DistRows);
            sw.WriteLine(DistColumns);
            Hole.Write(sw);
            sw.WriteLine(Dy);
            sw.WriteLine(Dx);
            sw.WriteLine(DyCross);
            sw.WriteLine(DxCross);
        }
    }
    
    /// <summary>
    /// Keyword-only subclasses. They share Version 2.0, the properties and the stream layout of the
    /// symmetric grid, so a layout change in the base changes all of them.
    /// </summary>
    public class StruCntBoltgridColWebUpRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridColWebUpRec() { }
        public override string KeyWord { get { return "BOLTGRID_COLUMN_WEB_UP"; } }
    }
    
    public class StruCntBoltgridColWebLoRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridColWebLoRec() { }
        public override string KeyWord { get { return "BOLTGRID_COLUMN_WEB_LO"; } }
    }
    
    public class StruCntBoltgridColFlangeUpRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridColFlangeUpRec() { }
        public override string KeyWord { get { return "BOLTGRID_COLUMN_FLANGE_UP"; } }
    }
    
    public class StruCntBoltgridColFlangeLoRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridColFlangeLoRec() { }
        public override string KeyWord { get { return "BOLTGRID_COLUMN_FLANGE_LO"; } }
    }
    
    public class StruCntBoltgridBmLeftWebRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridBmLeftWebRec() { }
        public override string KeyWord { get { return "BOLTGRID_BEAM_LEFT_WEB"; } }
    }
    
    public class StruCntBoltgridBmRightWebRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridBmRightWebRec() { }
        public override string KeyWord { get { return "BOLTGRID_BEAM_RIGHT_WEB"; } }
    }
    
    public class StruCntBoltgridBmLeftFlangeUpRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridBmLeftFlangeUpRec() { }
        public override string KeyWord { get { return "BOLTGRID_BEAM_LEFT_FLANGE_UP"; } }
    }
    
    public class StruCntBoltgridBmLeftFlangeLoRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridBmLeftFlangeLoRec() { }
        public override string KeyWord { get { return "BOLTGRID_BEAM_LEFT_FLANGE_LO"; } }
    }
    
    public class StruCntBoltgridBmRightFlangeUpRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridBmRightFlangeUpRec() { }
        public override string KeyWord { get { return "BOLTGRID_BEAM_RIGHT_FLANGE_UP"; } }
    }
    
    public class StruCntBoltgridBmRightFlangeLoRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridBmRightFlangeLoRec() { }
        public override string KeyWord { get { return "BOLTGRID_BEAM_RIGHT_FLANGE_LO"; } }
    }
    
    public class StruCntBoltgridBmpPrimaryFlangeUpRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridBmpPrimaryFlangeUpRec() { }
        public override string KeyWord { get { return "BOLTGRID_BEAM_PRIMARY_FLANGE_UP"; } }
    }
    
    public class StruCntBoltgridBmpPrimaryFlangeLoRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridBmpPrimaryFlangeLoRec() { }
        public override string KeyWord { get { return "BOLTGRID_BEAM_PRIMARY_FLANGE_LO"; } }
    }

    public class StruCntBoltgridEndPlateLeftRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridEndPlateLeftRec() { }
        public override string KeyWord { get { return "BOLTGRID_END_PLATE_LEFT"; } }
    }

    public class StruCntBoltgridEndPlateRightRec : StruCntBoltgridSymmetricalRec
    {
        public StruCntBoltgridEndPlateRightRec() { }
        public override string KeyWord { get { return "BOLTGRID_END_PLATE_RIGHT"; } }
    }
 
    /// <summary>
    /// Bolt grid whose pitch may differ gap by gap. Each list holds the distances between
    /// neighbouring rows or columns, so bolt counts are derived from list lengths rather than
    /// stored.
    /// </summary>
    public class StruCntBoltgridTableRec : StruCntRecord
    {
        StruCntBolt m_Bolt = null;
        StruCntHole m_Hole = null;

        /// <summary>
        /// Stays -1 until set or read. The code only stores it and writes it as the first line of
        /// the record.
        /// </summary>
        int m_TypeLayout = -1;
        IList<double> m_DistRows = null;   // distances between rows
        IList<double> m_DistColumns = null;// distances between columns
        double m_Dy=0;
        double m_Dx=0;

        public StruCntBoltgridTableRec()
        {
            m_Bolt  = new StruCntBolt();
            m_Hole  = new StruCntHole();
            m_DistRows   = new List<double>();
            m_DistColumns = new List<double>();
            m_Dy = m_Dx = 0;
            m_TypeLayout = -1;
        }

        public StruCntBolt Bolt
        {
            set { m_Bolt = value; }
            get { return m_Bolt; }
        }

        internal StruCntHole Hole {
            set { m_Hole = value; }
            get { return m_Hole; }
        }

        public int TypeLayout
        {
            set { m_TypeLayout = value; }
            get { return m_TypeLayout; }
        }

        /// <summary>
        /// Returns the live list, so callers adding to it change Rows and Height directly. AddRows
        /// and ReadRecord replace the list, so a reference obtained earlier then no longer tracks
        /// the record.
        /// </summary>
        public IList<double> DistRows {
            get { return m_DistRows; }
        }

        /// <summary>
        /// n gaps mean n+1 rows: an empty list still gives 1, and [50, 60] gives 3.
        /// </summary>
        public int Rows {
            get { return m_DistRows.Count + 1; } // Number of entries must be one more than with the old table
        }

        /// <summary>
        /// An out-of-range index, including any index on an empty list, yields 0 instead of
        /// throwing. So a caller looping up to Rows gets 0 for the last position.
        /// </summary>
        public double Row(int index) {
            if(index < 0 || index >= m_DistRows.Count) return 0;
            return m_DistRows[index];
        }

        /// <summary>
        /// Appends one gap, raising Rows by one and Height by the distance.
        /// </summary>
        public void AddRow(double distance) {
            m_DistRows.Add(distance);
        }

        /// <summary>
        /// Replaces the list with a copy of the argument, discarding earlier rows. Later changes to
        /// the argument list do not reach the record.
        /// </summary>
        public void AddRows(IList<double> list) {
            m_DistRows = new List<double>(list);
        }

        public IList<double> DistColumns {
            get { return m_DistColumns; }
        }

        public int Columns {
            get { return m_DistColumns.Count + 1; } // Number of entries must be one more than with the old table
        }

        public double Column(int index) {
            if(index < 0 || index >= m_DistColumns.Count) return 0;
            return m_DistColumns[index];
        }

        public void AddColumn(double distance) {
            m_DistColumns.Add(distance);
        }

        public void AddColumns(IList<double> list) {
            m_DistColumns = new List<double>(list);
        }

        /// <summary>
        /// Sum of all row gaps, which is the distance from the first to the last row: [50, 60]
        /// gives 110, an empty list gives 0.
        /// </summary>
        public double Height {
            get
            {
                double z = 0;
                for(int i = 0; i < m_DistRows.Count; i++) z += m_DistRows[i];
                return z;
            } 
        }

        /// <summary>
        /// Sum of the column gaps: [100] gives 100 with Columns 2.
        /// </summary>
        public double Width {
            get
            {
                double z = 0;
                for(int i = 0; i < m_DistColumns.Count; i++) z += m_DistColumns[i];
                return z;
            } 
        }

        public double Dy
        {
            set { m_Dy = value; }
            get { return m_Dy; }
        }
        public double Dx
        {
            set { m_Dx = value; }
            get { return m_Dx; }
        }
        
        public override string KeyWord { get { return "BOLTGRIDTABLE"; } }
        public override string Version { get { return "2.0"; } }

        /// <summary>
        /// Starts with fresh lists so a repeated read does not append to earlier data. The stream
        /// stores bolt counts, one more than the gaps: for a count of 3 the loop runs for i = 1 and
        /// 2 and reads two distances, and a count of 0 or 1 reads none. Unlike the symmetric grid,
        /// TypeLayout comes first and Dy/Dx come before the hole.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            TypeLayout = StruCntReaderWriter.ReadLineInt(sr);
            m_DistRows   = new List<double>();
            m_DistColumns = new List<double>();
            int nDist   = 0;
            double z = 0;
            Bolt.Read(sr);
            nDist = StruCntReaderWriter.ReadLineInt(sr);
            for(int i=1; i < nDist; i++)
            {
                z = StruCntReaderWriter.ReadLineDouble(sr);
                m_DistRows.Add(z);
            }
            nDist = StruCntReaderWriter.ReadLineInt(sr);
            for(int i=1; i < nDist; i++)
            {
                z = StruCntReaderWriter.ReadLineDouble(sr);
                m_DistColumns.Add(z);
            }
            Dy = StruCntReaderWriter.ReadLineDouble(sr);
            Dx = StruCntReaderWriter.ReadLineDouble(sr);
            Hole.Read(sr);
        }
        /// <summary>
        /// The order must match ReadRecord: TypeLayout, bolt, row block, column block, Dy, Dx,
        /// hole.
        /// </summary>
        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine(TypeLayout);
            Bolt.Write(sw);
            sw.WriteLine(Rows);
            for(int i=0; i < m_DistRows.Count; i++)
                sw.WriteLine(m_DistRows[i]);
            sw.WriteLine(Columns);
            for(int i=0; i < m_DistColumns.Count; i++)
                sw.WriteLine(m_DistColumns[i]);
            sw.WriteLine(Dy);
            sw.WriteLine(Dx);
            Hole.Write(sw);
        }
    }

    /// <summary>
    /// Keyword-only subclasses reusing the table grid's Version and layout.
    /// </summary>
    public class StruCntBoltgridTableEndPlateLeftRec : StruCntBoltgridTableRec
    {
        public StruCntBoltgridTableEndPlateLeftRec() { }
        public override string KeyWord { get { return "BOLTGRIDTABLE_END_PLATE_LEFT"; } }
    }

    public class StruCntBoltgridTableEndPlateRightRec : StruCntBoltgridTableRec
    {
        public StruCntBoltgridTableEndPlateRightRec() { }
        public override string KeyWord { get { return "BOLTGRIDTABLE_END_PLATE_RIGHT"; } }
    }

	#endregion

	#region Weld recs

    /// <summary>
    /// One weld: a spec text, leg size, type, two integer values Round and Double, a length and a
    /// shop/field marking.
    /// </summary>
    public class StruCntWeldMemberRec : StruCntRecord
    {
        string m_Spec = null;
        double m_LegSize = 0;
        double m_Length = 0;
        WELD_TYPE m_Type = 0;
        int m_Round = 0;
        int m_Double = 0;
        SHOP_FIELD_TYPE m_ShopField = 0;

        public StruCntWeldMemberRec()
        {
            // The default spec is the text "null", not a null reference, so WriteRecord writes a
            // real line for an untouched record.
            m_Spec  = "null";
            m_LegSize = 0.0;
            m_Length = 0;
            m_Type  = WELD_TYPE.UNDEFINDED;
            m_Round = 0;
            m_Double= 0;
            m_ShopField = SHOP_FIELD_TYPE.SHOP;
        }

        public string Spec
        {
            set { m_Spec = value; }
            get { return m_Spec; }
        }
        public double LegSize
        {
            set { m_LegSize = value; }
            get { return m_LegSize; }
        }
        public double Length
        {
            set { m_Length = value; }
            get { return m_Length; }
        }
        public WELD_TYPE Type
        {
            set { m_Type = value; }
            get { return m_Type; }
        }
        public int Round
        {
            set { m_Round = value; }
            get { return m_Round; }
        }
        public int Double
        {
            set { m_Double = value; }
            get { return m_Double; }
        }
        public SHOP_FIELD_TYPE ShopField
        {
            set { m_ShopField = value; }
            get { return m_ShopField; }
        }

        public override string KeyWord { get { return "WELD_MEMBER"; } }
        /// <summary>
        /// The version is "2.1". ReadRecord reads Length only for data above 1.0 and ShopField only
        /// for data above 2.0.
        /// </summary>
        public override string Version { get { return "2.1"; } }

        /// <summary>
        /// Spec takes the whole raw line. Fields missing from older data keep their current values;
        /// ShopField, for example, stays SHOP from the constructor.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            Spec = sr.ReadLine();
            LegSize = StruCntReaderWriter.ReadLineDouble(sr);
            // Enums travel as their integer values. The cast does not reject numbers outside the
            // named values, so they are kept and written back as read.
            Type = (WELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            Round = StruCntReaderWriter.ReadLineInt(sr);
            Double = StruCntReaderWriter.ReadLineInt(sr);
            if ( ReadedVersion() > 1.0 )
                Length = StruCntReaderWriter.ReadLineDouble(sr);
            if ( ReadedVersion() > 2.0 )
                ShopField = (SHOP_FIELD_TYPE)StruCntReaderWriter.ReadLineInt( sr );
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine(Spec);
            sw.WriteLine(LegSize);
            sw.WriteLine((int)Type);
            sw.WriteLine(Round);
            sw.WriteLine(Double);
            sw.WriteLine(Length);
            sw.WriteLine((int)ShopField);
        }
    }

    /// <summary>
    /// Keyword-only subclasses of the weld record. Each reads and writes exactly the base layout
    /// under Version 2.1.
    /// </summary>
    public class StruCntWeldBeamLeftWebRec : StruCntWeldMemberRec
        {   public StruCntWeldBeamLeftWebRec(){}
            public override string KeyWord { get { return "WELD_BEAM_LEFT_WEB"; } }};
    public class StruCntWeldBeamLeftFlangeRec : StruCntWeldMemberRec
        {   public StruCntWeldBeamLeftFlangeRec(){}
            public override string KeyWord { get { return "WELD_BEAM_LEFT_FLANGE"; } }};
    public class StruCntWeldBeamLeftTopFlangeRec : StruCntWeldMemberRec
        {   public StruCntWeldBeamLeftTopFlangeRec(){}
            public override string KeyWord { get { return "WELD_BEAM_LEFT_TOP_FLANGE"; } }};
    public class StruCntWeldBeamLeftBottomFlangeRec : StruCntWeldMemberRec
        {   public StruCntWeldBeamLeftBottomFlangeRec(){}
            public override string KeyWord { get { return "WELD_BEAM_LEFT_BOTTOM_FLANGE"; } }};
    public class StruCntWeldBeamRightWebRec : StruCntWeldMemberRec
        {   public StruCntWeldBeamRightWebRec(){}
            public override string KeyWord { get { return "WELD_BEAM_RIGHT_WEB"; } }};
    public class StruCntWeldBeamRightFlangeRec : StruCntWeldMemberRec
        {   public StruCntWeldBeamRightFlangeRec(){}
            public override string KeyWord { get { return "WELD_BEAM_RIGHT_FLANGE"; } }};
    public class StruCntWeldBeamRightTopFlangeRec : StruCntWeldMemberRec
        {   public StruCntWeldBeamRightTopFlangeRec(){}
            public override string KeyWord { get { return "WELD_BEAM_RIGHT_TOP_FLANGE"; } }};
    public class StruCntWeldBeamRightBottomFlangeRec : StruCntWeldMemberRec
        {   public StruCntWeldBeamRightBottomFlangeRec(){}
            public override string KeyWord { get { return "WELD_BEAM_RIGHT_BOTTOM_FLANGE"; } }};
    public class StruCntWeldColumnAboveWebRec : StruCntWeldMemberRec
        {   public StruCntWeldColumnAboveWebRec(){}
            public override string KeyWord { get { return "WELD_COLUMN_ABOVE_WEB"; } }};
    public class StruCntWeldColumnAboveFlangeRec : StruCntWeldMemberRec
        {   public StruCntWeldColumnAboveFlangeRec(){}
            public override string KeyWord { get { return "WELD_COLUMN_ABOVE_FLANGE"; } }};

	#endregion

	#region HighStrength Bolts

    /// <summary>
    /// Grid with a layout type and layout number, a spec string, bolt and hole, uniform pitches and
    /// offsets, and a Size line at the end.
    /// </summary>
    public class StruCntHDBoltgridRec : StruCntRecord
    {
        int m_LayoutType = -1;
        int m_Layout = -1;
        StruCntBolt m_Bolt = null;
        StruCntHole m_Hole = null;
        string m_Size = null;
        /// <summary>
        /// Defaults to the text "NULL", while m_Size starts as a null reference.
        /// </summary>
        string m_HDSpec = "NULL";
        int m_Rows = 0;
        int m_Columns = 0;
        double m_DistRows = 0;
        double m_DistColumns = 0;
        double m_Dy = 0;
        double m_Dx = 0;

        public StruCntHDBoltgridRec()
        {
            m_LayoutType = -1;
            m_Layout = -1;
            m_Bolt = new StruCntBolt();
            m_Hole = new StruCntHole();
            m_HDSpec = "NULL";
            m_Rows = 0;
            m_Columns = 0;
            m_DistRows = m_DistColumns = 0;
            m_Dy = m_Dx = 0;
        }

        public int LayoutType
        {
            set { m_LayoutType = value; }
            get { return m_LayoutType; }
        }
        public int Layout
        {
            set { m_Layout = value; }
            get { return m_Layout; }
        }
        public StruCntBolt Bolt
        {
            set { m_Bolt = value; }
            get { return m_Bolt; }
        }
        internal StruCntHole Hole
        {
            set { m_Hole = value; }
            get { return m_Hole; }
        }
        public string Size
        {
            set { m_Size = value; }
            get { return m_Size; }
        }
        public string HDSpec
        {
            set { m_HDSpec = value; }
            get { return m_HDSpec; }
        }
        public int Rows
        {
            set { m_Rows = value; }
            get { return m_Rows; }
        }
        public int Columns
        {
            set { m_Columns = value; }
            get { return m_Columns; }
        }
        public double DistRows
        {
            set { m_DistRows = value; }
            get { return m_DistRows; }
        }
        public double DistColumns
        {
            set { m_DistColumns = value; }
            get { return m_DistColumns; }
        }
        public double Dy
        {
            set { m_Dy = value; }
            get { return m_Dy; }
        }
        public double Dx
        {
            set { m_Dx = value; }
            get { return m_Dx; }
        }
        /// <summary>
        /// Same n-1 gaps rule as the symmetric grid: Rows 2 and DistRows 150 give 150.
        /// </summary>
        public double Height
        {
            get { return (m_Rows-1)*m_DistRows; }
        }
        public double Width
        {
            get { return (m_Columns-1)*m_DistColumns; }
        }

        public override string KeyWord { get { return "HDBOLTGRID"; } }
        public override string Version { get { return "2.0"; } }

        /// <summary>
        /// There are no version branches, so every field is read in the order WriteRecord writes
        /// it, and any change to one method must be made to the other. Here the bolt comes before
        /// the hole, and Size is last.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            LayoutType = StruCntReaderWriter.ReadLineInt(sr);        
            Layout = StruCntReaderWriter.ReadLineInt(sr);        
            HDSpec = sr.ReadLine();
            Bolt.Read(sr);
            Hole.Read(sr);
            Rows        = StruCntReaderWriter.ReadLineInt(sr);
            Columns     = StruCntReaderWriter.ReadLineInt(sr);
            DistRows    = StruCntReaderWriter.ReadLineDouble(sr);
            DistColumns = StruCntReaderWriter.ReadLineDouble(sr);
            Dy          = StruCntReaderWriter.ReadLineDouble(sr);
            Dx          = StruCntReaderWriter.ReadLineDouble(sr);
            Size = sr.ReadLine();
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine(LayoutType);
            sw.WriteLine(Layout);
            sw.WriteLine(HDSpec); 
            Bolt.Write(sw);
            Hole.Write(sw);
            sw.WriteLine(Rows);
            sw.WriteLine(Columns);
            sw.WriteLine(DistRows);
            sw.WriteLine(DistColumns);
            sw.WriteLine(Dy);
            sw.WriteLine(Dx);
            sw.WriteLine(Size);
        }
    }

    /// <summary>
    /// Grout hole settings; Side exists only in data above version 2.0.
    /// </summary>
    public class StruCntGroutHoleRec : StruCntRecord
    {
        int m_Type = 0;
        double m_Diameter = 0;
        double m_CrossCenter = 0;
        double m_Offset = 0;
        int m_Side = 0;

        public StruCntGroutHoleRec()
        {
            m_Type = 0;
            m_Diameter = m_CrossCenter = m_Offset = 0;
            m_Side = 0;
        }

        public int Type
        {
            set { m_Type = value; }
            get { return m_Type; }
        }

        public double Diameter
        {
            set { m_Diameter = value; }
            get { return m_Diameter; }
        }

        public double CrossCenter
        {
            set { m_CrossCenter = value; }
            get { return m_CrossCenter; }
        }

        public double Offset
        {
            set { m_Offset = value; }
            get { return m_Offset; }
        }

        public int Side
        {
            set { m_Side = value; }
            get { return m_Side; }
        }

        public override string KeyWord { get { return "GROUTHOLES"; } }
        public override string Version { get { return "2.1"; } }

        /// <summary>
        /// For data at 2.0 or lower, Side keeps its current value, which is 0 after construction.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {            
            Type = StruCntReaderWriter.ReadLineInt(sr);
            Diameter = StruCntReaderWriter.ReadLineDouble(sr);
            CrossCenter = StruCntReaderWriter.ReadLineDouble(sr);
            Offset = StruCntReaderWriter.ReadLineDouble(sr);
            if ( ReadedVersion() > 2.0 )
                Side = StruCntReaderWriter.ReadLineInt( sr );
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine(Type);
            sw.WriteLine(Diameter);
            sw.WriteLine(CrossCenter);
            sw.WriteLine(Offset);
            sw.WriteLine( Side );
        }
    }

    /// <summary>
    /// Holds one HDBoltsLine, stored as a single text line through ImportLine/ExportLine. It is
    /// followed by the tube diameter, HookR (above 2.0) and the washer grade (above 2.1).
    /// </summary>
    public class StruCntHDBoltsRec : StruCntRecord
    {
        /// <summary>
        /// Starts from CreateNullLine rather than null so WriteRecord can call ExportLine on a
        /// record that was never read.
        /// </summary>
        HDBoltsManager.HDBoltsLine m_hdboltdata = HDBoltsManager.HDBoltsLine.CreateNullLine();
        string m_WasherGrade = "null";
        double m_TubeDiam = 0;
        double m_HookR = 0;
        
        public StruCntHDBoltsRec() { }

        public HDBoltsManager.HDBoltsLine HDBoltdata {
            get { return m_hdboltdata; }
            set { m_hdboltdata = value; }
        }
        public string WasherGrade
        {
            set { m_WasherGrade = value; }
            get { return m_WasherGrade; }
        }
        public double TubeDiameter
        {
            set { m_TubeDiam = value; }
            get { return m_TubeDiam; }
        }
        public double HookR
        {
            set { m_HookR = value; }
            get { return m_HookR; }
        }

        public override string KeyWord { get { return "HDBOLTSDATA"; } }
        public override string Version { get { return "2.2"; } }

        /// <summary>
        /// Replaces m_hdboltdata with a newly parsed line instead of filling the existing one.
        /// Older data leaves HookR and WasherGrade at their current values, which are 0 and "null"
        /// for a fresh record.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            m_hdboltdata = HDBoltsManager.HDBoltsLine.ImportLine( sr.ReadLine());
            TubeDiameter = StruCntReaderWriter.ReadLineDouble(sr);
            if( ReadedVersion()>2.0 )
                HookR = StruCntReaderWriter.ReadLineDouble(sr);
            if(ReadedVersion()>2.1)
                WasherGrade = sr.ReadLine();
        }

        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine(m_hdboltdata.ExportLine() );
            sw.WriteLine(TubeDiameter);
            sw.WriteLine(HookR);
            sw.WriteLine(WasherGrade);
        }
    }

	#endregion

    /// <summary>
    /// Shear lug: a presence flag, plate, weld and grout thickness.
    /// </summary>
    public class StruCntShearLugRec : StruCntRecord
    {
        /// <summary>
        /// Holds the raw integer from the stream. Present is true only for exactly 1, so any other
        /// stored number reads as false yet is written back unchanged.
        /// </summary>
        int m_Present = 0;
        StruCntPlate m_Plate = null;
        StruCntWeld m_Weld = null;
        double m_GroutThickness = 0;

        public StruCntShearLugRec() 
        {
            m_Present = 0;
            m_Weld = new StruCntWeld();
            m_Plate = new StruCntPlate();
            m_GroutThickness = 0;
        }

        public bool Present {
            set { m_Present = value ? 1 : 0; }
            get { return m_Present==1; }
        }

        public StruCntPlate Plate {
            set { m_Plate = value; }
            get { return m_Plate; }
        }
        public StruCntWeld Weld {
            set { m_Weld = value; }
            get { return m_Weld; }
        }
        public double GroutThickness {
            set { m_GroutThickness = value; }
            get { return m_GroutThickness; }
        }
        
        public override string KeyWord { get { return "SHEAR_LUG"; } }
        public override string Version { get { return "2.0"; } }

        /// <summary>
        /// Reads into m_Present directly to keep that raw value. Plate and Weld read into the
        /// instances created in the constructor.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            m_Present = StruCntReaderWriter.ReadLineInt(sr);
            Plate.Read(sr);
            Weld.Read(sr);
            GroutThickness = StruCntReaderWriter.ReadLineDouble(sr);
        }
        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine(m_Present);
            Plate.Write(sw);
            Weld.Write(sw);
            sw.WriteLine(GroutThickness);
        }
    }      

    /// <summary>
    /// Concrete data: a strength value Fy, four A values and two integer flags.
    /// </summary>
    public class StruCntConcreteRec : StruCntRecord
    {
        double m_Fy;                      // MPa
        double m_A1;                      // top of concrete
        double m_A2;                      // -,,- as designer supposes (limiting)
        double m_A3;                      // shear key tip
        double m_A4;                      // shear key hole
        /// <summary>
        /// Like the shear-lug flag, both flags keep the raw stream integer, and the bool properties
        /// test for exactly 1.
        /// </summary>
        int m_SupportingSurfaceEqualsPlate;   // flag
        int m_IsCracked;

        public StruCntConcreteRec() 
        {
            m_IsCracked = 0;
            m_SupportingSurfaceEqualsPlate = 0;
            m_Fy = 0;
            m_A1 = m_A2 = m_A3 = m_A4 = 0;
        }

        public double Fy {
            set { m_Fy = value; }
            get { return m_Fy; }
        }
        public double A1 {
            set { m_A1 = value; }
            get { return m_A1; }
        }
        public double A2 {
            set { m_A2 = value; }
            get { return m_A2; }
        }
        public double A3 {
            set { m_A3 = value; }
            get { return m_A3; }
        }
        public double A4 {
            set { m_A4 = value; }
            get { return m_A4; }
        }
        public bool SupportingSurfaceEqualsPlate {
            set { m_SupportingSurfaceEqualsPlate = value ? 1 : 0; }
            get { return m_SupportingSurfaceEqualsPlate==1; }
        }

        public bool IsCracked {
            set { m_IsCracked = value? 1 : 0; }
            get { return m_IsCracked==1; }
        }

        public override string KeyWord { get { return "CONCRETE"; } }
        /// <summary>
        /// The version is "1.1"; only m_IsCracked depends on the version read.
        /// </summary>
        public override string Version { get { return "1.1"; } }

        /// <summary>
        /// The surface flag comes first in the stream, ahead of Fy and A1 to A4. For data at 1.0,
        /// m_IsCracked keeps its current value (0 after construction), but WriteRecord still writes
        /// it.
        /// </summary>
        protected override void ReadRecord(StreamReader sr)
        {
            m_SupportingSurfaceEqualsPlate  = StruCntReaderWriter.ReadLineInt(sr);
            Fy = StruCntReaderWriter.ReadLineDouble(sr);
            A1 = StruCntReaderWriter.ReadLineDouble(sr);
            A2 = StruCntReaderWriter.ReadLineDouble(sr);
            A3 = StruCntReaderWriter.ReadLineDouble(sr);
            A4 = StruCntReaderWriter.ReadLineDouble(sr);
            if( ReadedVersion()>1.0 )
                m_IsCracked = StruCntReaderWriter.ReadLineInt(sr);
        }
        protected override void WriteRecord(StreamWriter sw)
        {
            sw.WriteLine(m_SupportingSurfaceEqualsPlate);
            sw.WriteLine(Fy);
            sw.WriteLine(A1);
            sw.WriteLine(A2);
            sw.WriteLine(A3);
            sw.WriteLine(A4);
            sw.WriteLine(m_IsCracked);
        }
    }      

}
