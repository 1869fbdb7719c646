/*
 * Stores an end plate connection as a plate, a Dtop distance, a shop member type and a shop or
 * field choice, and moves it to and from a stream with one value per line. ReadRecord uses the
 * value of ReadedVersion() to decide how many values follow the plate. Values that an older record
 * lacks keep what the object already held. WriteRecord has no branches and emits the full 2.1
 * layout. The left and right beam variants change only the keyword and share this layout.
 */
using System;
using System.IO;

using ObneLin.Entities;

namespace ObneLin.Records
{
    public class StruCntEndPlateRec : StruCntRecord
    {
        private StruCntPlate m_Plate;
        private double m_dtop;
        
        private MEMBER_TYPE m_ShopMember;           //version 2.0
        private SHOP_FIELD_TYPE m_ShopField;        //version 2.1, the robot may apply the plate in shop or field

        public StruCntEndPlateRec() :
            base()
        {
            // ReadRecord and WriteRecord both call into Plate directly, so Plate must be non-null
            // whenever either runs.
            m_Plate = new StruCntPlate();
            m_dtop = 0;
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
            get { return "END_PLATE"; }
        }
        
        //-------------------------------------------------------------------------
        public override string Version
        {
            get { return "2.1"; }
        }
        
        //--------------------------------------------------------------------------
        protected override void ReadRecord(StreamReader sr)
        {
            Plate.Read(sr);
            // Each gate matches one step in the layout: above 1.0 adds Dtop, 2.0 and above adds
            // ShopMember, and above 2.0 adds ShopField. On a freshly built record, a 1.5 record
            // reads the plate and Dtop only and keeps ShopMember UNDEFINDED and ShopField SHOP.
            if (ReadedVersion() > 1.0)
            {
                Dtop = StruCntReaderWriter.ReadLineDouble(sr);
            }

            if (ReadedVersion() >= 2.0)
            {
                ShopMember = (MEMBER_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            }

            if (ReadedVersion() > 2.0)
            {
                ShopField = (SHOP_FIELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);
            }        
        }

        //---------------------------------------------------------------------------
        protected override void WriteRecord(StreamWriter sw)
        {
            // Writes every field whatever version was read, in the order ReadRecord expects for
            // 2.1; changing this order without changing ReadRecord breaks the round trip.
            Plate.Write(sw);
            sw.WriteLine(Dtop);

            sw.WriteLine((int)ShopMember);
            sw.WriteLine((int)ShopField);
        }
    };

    //------------------------------------------------------------------------ 
    public class StruCntEndPlateBeamLeftRec : StruCntEndPlateRec
    {
        public override string KeyWord
        {
            get { return "END_PLATE_BEAM_LEFT"; }
        }

        public StruCntEndPlateBeamLeftRec()
            : base()
        {
        }
    };
    //------------------------------------------------------------------------
    public class StruCntEndPlateBeamRightRec : StruCntEndPlateRec
    {
        public override string KeyWord
        {
            get { return "END_PLATE_BEAM_RIGHT"; }
        }

        public StruCntEndPlateBeamRightRec()
            : base()
        {
        }
    
    };
}
