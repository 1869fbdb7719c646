/*
 * Defines the records that attach a plate to a column web, a column flange, a beam web, a beam
 * flange or a primary beam flange. Each stores a plate plus offsets, a connection condition, a
 * member type and a shop or field choice. Every record reads its plate first and then a tail of
 * one value per line, and ReadedVersion() decides which values that tail holds. Values an older
 * record lacks keep the defaults set at the start of ReadRecord, or otherwise whatever the object
 * already held. Each WriteRecord emits the newest layout in the order ReadRecord expects for that
 * version. Subclasses mainly change the keyword; the beam flange subclasses also choose the lower
 * flange read path.
 */
using System;
using System.IO;

using ObneLin.Entities;

namespace ObneLin.Records
{
    public class StruCntPlateColumnWebRec : StruCntRecord
    {
        private StruCntPlate m_Plate;
        private double m_dend;
        private CONDITION_FLAGS m_Condition;

        /// <summary>
        /// Side and ShopMember are read only from records above 1.1, and ShopField only from
        /// records above 1.2.
        /// </summary>
        private WEB_SIDE_FLAG m_Side;               //version 1.2
        private MEMBER_TYPE   m_ShopMember;         //version 1.2
        private SHOP_FIELD_TYPE m_ShopField;        //the robot may apply the plate in shop or field (1.3)
        
        public StruCntPlateColumnWebRec() : 
            base()
        {
            // Each record starts with its own plate so that ReadRecord can call Plate.Read on it
            // directly; Plate must not be null when reading or writing.
            m_Plate = new StruCntPlate();
            m_dend = 0;
            // UNKNOWN and UNDEFINED remain only on records built in code, because ReadRecord first
            // replaces Condition, Side and ShopMember with its own defaults.
            m_Condition = CONDITION_FLAGS.UNKNOWN;

            m_Side = WEB_SIDE_FLAG.UNDEFINED;
            m_ShopMember = MEMBER_TYPE.UNDEFINDED;
            m_ShopField = SHOP_FIELD_TYPE.SHOP;
        }

        #region PROPERTIES

        //-----------------------------------------------------------------------
        public StruCntPlate Plate
        {
            get { return m_Plate; }
            set { m_Plate = value; }
        }

        //-----------------------------------------------------------------------
        public double Dend
        {
            get { return m_dend; }
            set { m_dend = value; }
        }

        //-----------------------------------------------------------------------
        public CONDITION_FLAGS Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        //-----------------------------------------------------------------------
        public WEB_SIDE_FLAG Side
        {
            get { return m_Side; }
            set { m_Side = value; }
        }

        //-----------------------------------------------------------------------
        public MEMBER_TYPE ShopMember
        {
            get { return m_ShopMember; }
            set { m_ShopMember = value; }
        }

        //-----------------------------------------------------------------------
        public SHOP_FIELD_TYPE ShopField
        {
            get { return m_ShopField; }
            set { m_ShopField = value; }
        }
        #endregion

        public override string KeyWord
        {
            get { return "PLATE_COLUMN_WEB"; }
        }

        public override string Version
        {
            get { return "1.3"; }
        }

        //-----------------------------------------------------------------------
        protected override void ReadRecord(StreamReader sr)
        {
                //this is a new field, previous versions supports it
                Condition = CONDITION_FLAGS.BOLTED;
                Side = WEB_SIDE_FLAG.BOTH_SIDES; //by default applies to both sides
                ShopMember = MEMBER_TYPE.COLUMN_BELOW;

                // A version 1.0 record keeps the three defaults set above, because its path
                // returns before Condition, Side or ShopMember are read. ShopField is not reset
                // here, so records below 1.3 keep its current value.
                Plate.Read(sr);
                // Only a value equal to 1.0 takes this path; every later version falls through to
                // the Dend and Condition reads.
                if (ReadedVersion() == 1.0)
                {
                    //for version 1.00 exchange thickness and width
                    double w = StruCntReaderWriter.ReadLineDouble(sr);
                    double t = StruCntReaderWriter.ReadLineDouble(sr);
                    // The plate height becomes the sum of the two numbers and Dend becomes the
                    // second one. For example, w = 200 and t = 12 give Plate.Height 212 and Dend
                    // 12.
                    Plate.Height = w + t;
                    Dend = t;
                    return;
                }

                // From 1.1 on, Dend and Condition follow the plate directly.
                Dend = StruCntReaderWriter.ReadLineDouble(sr);
                Condition = (CONDITION_FLAGS)StruCntReaderWriter.ReadLineInt(sr);

                // Above 1.1 the file stores the side and member type explicitly, replacing the
                // defaults set at the start of this method.
                if (ReadedVersion() > 1.1)
                {
                    Side = (WEB_SIDE_FLAG)StruCntReaderWriter.ReadLineInt(sr);
                    ShopMember = (MEMBER_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                }

                // ShopField was added in 1.3, so only records above 1.2 carry it.
                if (ReadedVersion() > 1.2)
                {
                    ShopField = (SHOP_FIELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                }
         }

        //---------------------------------------------------------------------------
        protected override void WriteRecord(StreamWriter sw)
        {
                // Writes the full 1.3 layout whatever version was read. A 1.0 record is written
                // back with Plate.Height already holding the sum and Dend holding the second
                // value, not the two numbers it was read with.
                Plate.Write(sw);
                sw.WriteLine(Dend);
                sw.WriteLine((int)Condition);

                sw.WriteLine((int)Side);
                sw.WriteLine((int)ShopMember);
                sw.WriteLine((int)ShopField);
        }
        
    };
    //--------------------------------------------------------------------------------
    public class StruCntPlateColumnFlangeRec : StruCntRecord
    {
        private StruCntPlate m_Plate;
        private double m_Dend;
        private CONDITION_FLAGS m_Condition;
        
        private WEB_SIDE_FLAG m_Side;               //version 1.2
        private MEMBER_TYPE m_ShopMember;           //version 1.2
        /// <summary>
        /// Kept as an int so that ReadRecord and WriteRecord move it through the stream unchanged.
        /// HasInnerPlates treats only 1 as true and stores 1 or 0 when set.
        /// </summary>
        private int m_hasInnerPlates;
        private double m_InnerPlateT;
        private double m_InnerPlateW;
        
        private SHOP_FIELD_TYPE m_ShopField;        //the robot may apply the plate in shop or field  (1.4)
        
        public StruCntPlateColumnFlangeRec()
            :base()
        {
            m_Plate = new StruCntPlate();
            m_Dend = 0;
            m_InnerPlateT = 0;
            m_InnerPlateW = 0;
            m_Condition = CONDITION_FLAGS.UNKNOWN;
            
            m_Side = WEB_SIDE_FLAG.UNDEFINED;
            m_ShopMember = MEMBER_TYPE.UNDEFINDED;
            m_ShopField = SHOP_FIELD_TYPE.SHOP;

            m_hasInnerPlates = 0;
        }

        #region PROPERTIES

        //-----------------------------------------------------------------------
        public StruCntPlate Plate
        {
            get { return m_Plate; }
            set { m_Plate = value; }
        }

        //-----------------------------------------------------------------------
        public double Dend
        {
            get { return m_Dend; }
            set { m_Dend = value; }
        }

        //-----------------------------------------------------------------------
        public CONDITION_FLAGS Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        //-----------------------------------------------------------------------
        public WEB_SIDE_FLAG Side
        {
            get { return m_Side; }
            set { m_Side = value; }
        }

        //-----------------------------------------------------------------------
        public MEMBER_TYPE ShopMember
        {
            get { return m_ShopMember; }
            set { m_ShopMember = value; }
        }

        //-----------------------------------------------------------------------
        public SHOP_FIELD_TYPE ShopField
        {
            get { return m_ShopField; }
            set { m_ShopField = value; }
        }

        //-----------------------------------------------------------------------
        public bool HasInnerPlates
        {
            get { return (m_hasInnerPlates == 1); }
            set { m_hasInnerPlates = value ? 1 : 0; }
        }

        //-----------------------------------------------------------------------
        public double InnerPlateThickness
        {
            get { return m_InnerPlateT; }
            set { m_InnerPlateT = value; }
        }

        //-----------------------------------------------------------------------
        public double InnerPlateWidth
        {
            get { return m_InnerPlateW; }
            set { m_InnerPlateW = value; }
        }
        
        #endregion

        public override string KeyWord
        {
            get { return "PLATE_COLUMN_FLANGE"; }
        }

        //-----------------------------------------------------------------------
        public override string Version
        {
            get { return "1.4"; }
        }
        
        //--------------------------------------------------------------------------
        protected override void ReadRecord(StreamReader sr)
        {
                //this is a new field, previous versions supports it
                Condition = CONDITION_FLAGS.BOLTED;
                Side = WEB_SIDE_FLAG.BOTH_SIDES; //by default applies to both sides
                ShopMember = MEMBER_TYPE.COLUMN_BELOW;

                // As in the column web record, a version 1 record keeps BOLTED, BOTH_SIDES and
                // COLUMN_BELOW, because its path never reads those fields.
                Plate.Read(sr);
                // Version 1 stores w, t, an inner plate flag and an inner plate thickness after
                // the plate. The flag goes through HasInnerPlates, so any nonzero value becomes 1.
                // InnerPlateWidth keeps its current value, which is 0 on a freshly built record.
                if (ReadedVersion() == 1)
                {
                    //for version 1.00 exchange thickness and width
                    double w = StruCntReaderWriter.ReadLineDouble(sr);
                    double t = StruCntReaderWriter.ReadLineDouble(sr);
                    HasInnerPlates = (0 != StruCntReaderWriter.ReadLineInt(sr));
                    InnerPlateThickness = StruCntReaderWriter.ReadLineDouble(sr);

                    // The height is the sum of the two leading values and Dend is the second. For
                    // example, w = 300 and t = 20 give a height of 320 and Dend 20.
                    Plate.Height = w + t;
                    Dend = t;
                }   
                else
                {
                    // For 1.1 and later, the tail starts with Dend and Condition, as in the column
                    // web record.
                    Dend = StruCntReaderWriter.ReadLineDouble(sr);
                    Condition = (CONDITION_FLAGS)StruCntReaderWriter.ReadLineInt(sr);
                    
                    if (ReadedVersion() > 1.1)
                    {
                        Side = (WEB_SIDE_FLAG)StruCntReaderWriter.ReadLineInt(sr);
                        ShopMember = (MEMBER_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                    }
                    
                    // Here the flag is stored raw, so a value such as 2 makes HasInnerPlates false
                    // and is still written back as 2.
                    m_hasInnerPlates = StruCntReaderWriter.ReadLineInt(sr);
                    InnerPlateThickness = StruCntReaderWriter.ReadLineDouble(sr);

                    // InnerPlateWidth follows the thickness from 1.3 on, and ShopField comes last
                    // from 1.4 on. A 1.2 record keeps the current values of both.
                    if (ReadedVersion() > 1.2)
                    {
                        InnerPlateWidth = StruCntReaderWriter.ReadLineDouble(sr);
                    }
                    
                    if (ReadedVersion() > 1.3)
                    { ShopField = (SHOP_FIELD_TYPE)StruCntReaderWriter.ReadLineInt(sr); }
                }

        }

        //---------------------------------------------------------------------------
        protected override void WriteRecord(StreamWriter sw)
        {
                // Writes the 1.4 layout in the order of the else branch of ReadRecord, not the
                // version 1 order.
                Plate.Write(sw);
                sw.WriteLine(Dend);
                sw.WriteLine((int)Condition);

                sw.WriteLine((int)Side);
                sw.WriteLine((int)ShopMember);

                sw.WriteLine(m_hasInnerPlates);
                sw.WriteLine(InnerPlateThickness);
                sw.WriteLine(InnerPlateWidth);

                sw.WriteLine((int)ShopField);
        }
        
    };

    //-------------------------------------------------------------------------------
    public class StruCntPlateBeamWebRec : StruCntRecord
    {
        private StruCntPlate m_Plate;
        /// <summary>
        /// Dtop is present in every version of the record; Dend only appears above 1.0.
        /// </summary>
        private double m_dtop;
        private double m_dend;
        private CONDITION_FLAGS m_Condition;

        private WEB_SIDE_FLAG m_Side;               //version 1.2
        private MEMBER_TYPE m_ShopMember;           //version 1.2
        private SHOP_FIELD_TYPE m_ShopField;        //the robot may apply the plate in shop or field (1.3)
        
        public StruCntPlateBeamWebRec() :
            base()
        {
            m_Plate = new StruCntPlate();
            m_dtop = 0;
            m_dend = 0;
            // ReadRecord does not reset Condition, so a version 1.0 record read into a fresh
            // object keeps UNKNOWN, and the switch then gives Side UNDEFINED.
            m_Condition = CONDITION_FLAGS.UNKNOWN;
            
            m_Side = WEB_SIDE_FLAG.UNDEFINED;
            m_ShopMember = MEMBER_TYPE.UNDEFINDED;
            m_ShopField = SHOP_FIELD_TYPE.SHOP;
        }

        #region PROPERTIES

        //-----------------------------------------------------------------------
        public StruCntPlate Plate
        {
            get { return m_Plate; }
            set { m_Plate = value; }
        }

        //-----------------------------------------------------------------------
        public double Dtop
        {
            get { return m_dtop; }
            set { m_dtop = value; }
        }

        //-----------------------------------------------------------------------
        public double Dend
        {
            get { return m_dend; }
            set { m_dend = value; }
        }

        //-----------------------------------------------------------------------
        public CONDITION_FLAGS Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        //-----------------------------------------------------------------------
        public WEB_SIDE_FLAG Side
        {
            get { return m_Side; }
            set { m_Side = value; }
        }

        //-----------------------------------------------------------------------
        public MEMBER_TYPE ShopMember
        {
            get { return m_ShopMember; }
            set { m_ShopMember = value; }
        }

        //-----------------------------------------------------------------------
        public SHOP_FIELD_TYPE ShopField
        {
            get { return m_ShopField; }
            set { m_ShopField = value; }
        }
        #endregion

        public override string KeyWord
        {
            get { return "PLATE_BEAM_WEB"; }
        }

        //-----------------------------------------------------------------------
        public override string Version
        {
            get { return "1.3"; }
        }

        //----------------------------------------------------------------------------
        protected override void ReadRecord(StreamReader sr)
        {
                // Unlike the column records, this method sets no defaults first, so fields absent
                // from an older record keep whatever the object held before the read.
                Plate.Read(sr);
                Dtop = StruCntReaderWriter.ReadLineDouble(sr);
                if (ReadedVersion() > 1.0)
                {
                    Dend = StruCntReaderWriter.ReadLineDouble(sr);
                    Condition = (CONDITION_FLAGS)StruCntReaderWriter.ReadLineInt(sr);
                }
                // Derives Side from the condition for records that have no explicit side. UNKNOWN,
                // the plain conditions and the both-sides conditions give UNDEFINED, front-side
                // ones give FRONT_SIDE, back-side ones give BACK_SIDE, and any other value gives
                // UNDEFINED. For example, a 1.1 record with FRONT_SIDE_WELDED gets Side
                // FRONT_SIDE.
                switch (Condition)
                {
                    case CONDITION_FLAGS.UNKNOWN:

                    case CONDITION_FLAGS.BOLTED:
                    case CONDITION_FLAGS.WELDED:
                    case CONDITION_FLAGS.BOTH_SIDES_BOLTED:
                    case CONDITION_FLAGS.BOTH_SIDES_WELDED:
                        Side = WEB_SIDE_FLAG.UNDEFINED;
                        break;
                    case CONDITION_FLAGS.FRONT_SIDE_BOLTED:
                    case CONDITION_FLAGS.FRONT_SIDE_WELDED:
                        Side = WEB_SIDE_FLAG.FRONT_SIDE;
                        break;
                    case CONDITION_FLAGS.BACK_SIDE_BOLTED:
                    case CONDITION_FLAGS.BACK_SIDE_WELDED:
                        Side = WEB_SIDE_FLAG.BACK_SIDE;
                        break;
                    default:
                        Side = WEB_SIDE_FLAG.UNDEFINED;
                        break;
                }

                // From 1.2 on, the stored side replaces the value derived above, so the switch
                // only matters for 1.0 and 1.1 records.
                if (ReadedVersion() > 1.1)
                {
                    Side = (WEB_SIDE_FLAG)StruCntReaderWriter.ReadLineInt(sr);
                    ShopMember = (MEMBER_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                }

                // ShopField follows ShopMember only in records above 1.2.
                if (ReadedVersion() > 1.2)
                {
                    ShopField = (SHOP_FIELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                }        
        }

        //---------------------------------------------------------------------------
        protected override void WriteRecord(StreamWriter sw)
        {
                // Writes the 1.3 layout, including the Side derived or read above, in the same
                // order ReadRecord reads it.
                Plate.Write(sw);
                sw.WriteLine(Dtop);
                sw.WriteLine(Dend);
                sw.WriteLine((int)Condition);

                sw.WriteLine((int)Side);
                sw.WriteLine((int)ShopMember);
                sw.WriteLine((int)ShopField);
        }
    };
    //-------------------------------------------------------------------------------
    public class StruCntPlateBeamLeftWebRec : StruCntPlateBeamWebRec
    {
        /// <summary>
        /// Same layout as PLATE_BEAM_WEB records; only the keyword differs.
        /// </summary>
        public override string KeyWord
        {
            get { return "PLATE_BEAM_LEFT_WEB"; }
        }

        public StruCntPlateBeamLeftWebRec()
            : base()
        {
        }
    };
    //-------------------------------------------------------------------------------
    public class StruCntPlateBeamRightWebRec : StruCntPlateBeamWebRec
    {
        /// <summary>
        /// Mirror of the left web record, with the same layout and its own keyword.
        /// </summary>
        public override string KeyWord
        {
            get { return "PLATE_BEAM_RIGHT_WEB"; }
        }

        public StruCntPlateBeamRightWebRec()
            : base()
        {
        }
    };
    //-------------------------------------------------------------------------------
    public class StruCntPlateBeamFlangeRec : StruCntRecord
    {
        /// <summary>
        /// Set only by the constructor. When true, records at or below 1.2 are read with the older
        /// lower flange layout in ReadOldLowerFlange.
        /// </summary>
        private bool m_bLowerFlange;

        private StruCntPlate m_Plate;
        private double m_Dend;
        private CONDITION_FLAGS m_Condition;
        
        private MEMBER_TYPE m_ShopMember;           //version 1.3
        private SHOP_FIELD_TYPE m_ShopField;        //version 1.5, the robot may apply the plate in shop or field
        
        private int m_hasInnerPlates;
        private double  m_InnerPlateT;
        private double  m_InnerPlateW;

        public StruCntPlateBeamFlangeRec(bool bLowerFlange)
            :base()
        {
            // The flag stays fixed for the life of the object; the subclasses pass false for upper
            // flanges and true for lower ones.
            m_bLowerFlange = bLowerFlange;
            
            m_Plate = new StruCntPlate();
            m_Dend = 0;
            m_InnerPlateT = 0;
            m_InnerPlateW = 0;
            m_Condition = CONDITION_FLAGS.UNKNOWN;
            m_ShopMember = MEMBER_TYPE.UNDEFINDED;
            m_ShopField = SHOP_FIELD_TYPE.SHOP;
            
            m_hasInnerPlates =0;
        }

        #region PROPERTIES

        //-----------------------------------------------------------------------
        public StruCntPlate Plate
        {
            get { return m_Plate; }
            set { m_Plate = value; }
        }

        //----------------------------------------------------------------------
        public double Dend
        {
            get { return m_Dend; }
            set { m_Dend = value; }
        }

        //-----------------------------------------------------------------------
        public CONDITION_FLAGS Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        //-----------------------------------------------------------------------
        public MEMBER_TYPE ShopMember
        {
            get { return m_ShopMember; }
            set { m_ShopMember = value; }
        }

        //-----------------------------------------------------------------------
        public SHOP_FIELD_TYPE ShopField
        {
            get { return m_ShopField; }
            set { m_ShopField = value; }
        }

        //-----------------------------------------------------------------------
        public bool HasInnerPlates
        {
            get { return (m_hasInnerPlates == 1); }
            set { m_hasInnerPlates = value ? 1 : 0; }
        }

        //-----------------------------------------------------------------------
        public double InnerPlateThickness
        {
            get { return m_InnerPlateT; }
            set { m_InnerPlateT = value; }
        }
        
        //-----------------------------------------------------------------------
        public double InnerPlateWidth
        {
            get { return m_InnerPlateW; }
            set { m_InnerPlateW = value; }
        }
        #endregion

        public override string KeyWord
        {
            get {
                    return "PLATE_BEAM_FLANGE"; 
                }
         }

        //---------------------------------------------------------------------
        public override string Version
        {
            get { return "1.5"; }
        }

     
        //-------------------------------------------------------------------
        void ReadOldLowerFlange(StreamReader sr)
        {
                // Lower flange records up to 1.2 use their own tail after the plate. A 1.2 record
                // carries Dend, Condition, the inner plate flag and the thickness; a 1.1 record
                // carries only Condition; a 1.0 record carries nothing more. Fields that are not
                // read keep their current values.
                Plate.Read(sr);
                // Only a 1.2 record reaches this branch, and it returns so that the 1.1 branch
                // below does not read Condition a second time.
                if (ReadedVersion() > 1.1)
                {
                    Dend = StruCntReaderWriter.ReadLineDouble(sr);   
                    Condition = (CONDITION_FLAGS)StruCntReaderWriter.ReadLineInt(sr);
                    m_hasInnerPlates = StruCntReaderWriter.ReadLineInt(sr);
                    InnerPlateThickness = StruCntReaderWriter.ReadLineDouble(sr);
                    return;
                }

                if (ReadedVersion() > 1.0)
                {
                    Condition = (CONDITION_FLAGS)StruCntReaderWriter.ReadLineInt(sr);
                }

        }

        //-----------------------------------------------------------------
        protected override void ReadRecord(StreamReader sr)
        {
                // Upper flanges and every record above 1.2 use the layout below. The two layouts
                // agree at 1.2 but differ before it: a 1.1 upper flange carries Dend and the inner
                // plate values, where a 1.1 lower flange carries only Condition.
                if (ReadedVersion() <= 1.2 && m_bLowerFlange)
                {
                    ReadOldLowerFlange(sr);
                    return;
                }
                
                Plate.Read(sr);

                // On this path, Dend is read for every version, directly after the plate.
                Dend = StruCntReaderWriter.ReadLineDouble(sr);
                if (ReadedVersion() > 1.1)
                {
                    Condition = (CONDITION_FLAGS)StruCntReaderWriter.ReadLineInt(sr);
                }

                // The inner plate flag is read as a raw int, so HasInnerPlates is true only when
                // the stored value is 1.
                if (ReadedVersion() > 1.0)
                {
                    m_hasInnerPlates = StruCntReaderWriter.ReadLineInt(sr);
                    InnerPlateThickness = StruCntReaderWriter.ReadLineDouble(sr);
                }

                // These checks are not in version order. InnerPlateWidth, added in 1.4, sits
                // before ShopMember, added in 1.3, in the stream. A 1.3 record therefore reads
                // ShopMember right after the thickness, while a 1.4 record reads the width first.
                // Reordering the blocks would misread files.
                if (ReadedVersion() > 1.3)
                {
                    InnerPlateWidth = StruCntReaderWriter.ReadLineDouble(sr);
                }

                if (ReadedVersion() > 1.2)
                {
                    ShopMember = (MEMBER_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                }

                // ShopField, added in 1.5, is the last value.
                if (ReadedVersion() > 1.4)
                {
                    ShopField = (SHOP_FIELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                }        
        }

        //----------------------------------------------------------------------
        protected override void WriteRecord(StreamWriter sw)
        {
                // Writes the 1.5 layout with the width before ShopMember, matching the read order
                // above for both lower and upper flanges.
                Plate.Write(sw);
                sw.WriteLine(Dend);
                sw.WriteLine((int)Condition);

                sw.WriteLine(m_hasInnerPlates);
                sw.WriteLine(InnerPlateThickness);
                sw.WriteLine(InnerPlateWidth);

                sw.WriteLine((int)ShopMember);
                sw.WriteLine((int)ShopField);
        }
    
    };
    //-------------------------------------------------------------------------------
    public class StruCntPlateBeamLeftFlangeUpRec : StruCntPlateBeamFlangeRec
    {
        /// <summary>
        /// Passing false keeps every version on the main read path.
        /// </summary>
        public StruCntPlateBeamLeftFlangeUpRec()
            : base(false)
        {
        }

        //------------------------------------------------------------------------
        public override string KeyWord
        {
            get { return "PLATE_BEAM_LEFT_FLANGE_UP"; }
        }
    };
    //-------------------------------------------------------------------------------
    public class StruCntPlateBeamLeftFlangeLoRec : StruCntPlateBeamFlangeRec
    {
        /// <summary>
        /// Passing true makes records at or below 1.2 use the older lower flange layout.
        /// </summary>
        public StruCntPlateBeamLeftFlangeLoRec()
            : base(true)
        {
        }

        //------------------------------------------------------------------------
        public override string KeyWord
        {
            get { return "PLATE_BEAM_LEFT_FLANGE_LO"; }
        }
    
    };
    //-------------------------------------------------------------------------------
    public class StruCntPlateBeamRightFlangeUpRec : StruCntPlateBeamFlangeRec
    {
        /// <summary>
        /// Upper right flange, read through the main path for every version.
        /// </summary>
        public StruCntPlateBeamRightFlangeUpRec()
            : base(false)
        {
        }

        //------------------------------------------------------------------------
        public override string KeyWord
        {
            get { return "PLATE_BEAM_RIGHT_FLANGE_UP"; }
        }
    };
    //-------------------------------------------------------------------------------
    public class StruCntPlateBeamRightFlangeLoRec : StruCntPlateBeamFlangeRec
    {
        /// <summary>
        /// Lower right flange, which also takes the older lower flange path for records at or below
        /// 1.2.
        /// </summary>
        public StruCntPlateBeamRightFlangeLoRec()
            : base(true)
        {
        }

        //------------------------------------------------------------------------
        public override string KeyWord
        {
            get { return "PLATE_BEAM_RIGHT_FLANGE_LO"; }
        }
    };

    //-------------------------------------------------------------------------------

    public class StruCntPlateBeamPrimaryFlangeRec : StruCntRecord
    {
        private StruCntPlate m_Plate;

        private double m_Dleft;
        private double m_Dright;

        private CONDITION_FLAGS m_Condition;
        private MEMBER_TYPE m_ShopMember;
        private SHOP_FIELD_TYPE m_ShopField;

        public StruCntPlateBeamPrimaryFlangeRec()
        {
            m_Plate = new StruCntPlate();
            // Dleft and Dright start at 0, and every read overwrites them.
            m_Dleft = 0;
            m_Dright = 0;

            m_Condition = CONDITION_FLAGS.UNKNOWN;
            m_ShopMember = MEMBER_TYPE.UNDEFINDED;
            m_ShopField = SHOP_FIELD_TYPE.SHOP;
        }

        #region PROPERTIES

        //-----------------------------------------------------------------------
        public StruCntPlate Plate
        {
            get { return m_Plate; }
            set { m_Plate = value; }
        }

        //-----------------------------------------------------------------------
        public double Dleft
        {
            get { return m_Dleft; }
            set { m_Dleft = value; }
        }

        //-----------------------------------------------------------------------
        public double Dright
        {
            get { return m_Dright; }
            set { m_Dright = value; }
        }

        //-----------------------------------------------------------------------
        public CONDITION_FLAGS Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        //-----------------------------------------------------------------------
        public MEMBER_TYPE ShopMember
        {
            get { return m_ShopMember; }
            set { m_ShopMember = value; }
        }

        //-----------------------------------------------------------------------
        public SHOP_FIELD_TYPE ShopField
        {
            get { return m_ShopField; }
            set { m_ShopField = value; }
        }
        #endregion

        //-----------------------------------------------------------------------
        public override string KeyWord
        {
            get { return "PLATE_BEAM_PRIMARY_FLANGE"; }
        }

        //-----------------------------------------------------------------------
        public override string Version
        {
            get { return "2.1"; }
        }

        //---------------------------------------------------------------------------
        protected override void ReadRecord(StreamReader sr)
        {
                // The plate, both offsets and Condition are present in every version. Records
                // below 2.0 stop there, so ShopMember and ShopField keep their current values,
                // which are UNDEFINDED and SHOP on a fresh object.
                Plate.Read(sr);
                Dleft = StruCntReaderWriter.ReadLineDouble(sr);
                Dright = StruCntReaderWriter.ReadLineDouble(sr);
                Condition = (CONDITION_FLAGS)StruCntReaderWriter.ReadLineInt(sr);

                //since version 2 read shop_member, after it shop field
                if (ReadedVersion() >= 2.0)
                {
                    ShopMember = (MEMBER_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                }

                // The check is strictly above 2.0, so a 2.0 record has ShopMember but no
                // ShopField.
                if (ReadedVersion() > 2.0)
                {
                    ShopField = (SHOP_FIELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
                }        

        }

        //-----------------------------------------------------------------------
        protected override void WriteRecord(StreamWriter sw)
        {
                // Writes the 2.1 layout in the read order.
                Plate.Write(sw);
                sw.WriteLine(Dleft);
                sw.WriteLine(Dright);
                sw.WriteLine((int)Condition);

                sw.WriteLine((int)ShopMember);
                sw.WriteLine((int)ShopField);
        }
    }
    //------------------------------------------------------------------------------
    public class StruCntPlateBeamPrimaryFlangeUpRec : StruCntPlateBeamPrimaryFlangeRec
    {
        /// <summary>
        /// Shares the primary flange layout; only the keyword differs.
        /// </summary>
        public override string KeyWord
        {
            get { return "PLATE_BEAM_PRIMARY_FLANGE_UP"; }
        }

        public StruCntPlateBeamPrimaryFlangeUpRec()
            : base()
        {
        }
    };
    //------------------------------------------------------------------------------
    public class StruCntPlateBeamPrimaryFlangeLoRec : StruCntPlateBeamPrimaryFlangeRec
    {
        /// <summary>
        /// Lower counterpart, with the same layout and its own keyword.
        /// </summary>
        public override string KeyWord
        {
            get { return "PLATE_BEAM_PRIMARY_FLANGE_LO"; }
        }

        public StruCntPlateBeamPrimaryFlangeLoRec()
            : base()
        {
        }
     };
}
