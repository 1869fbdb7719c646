/*
 * Holds one plate clearance rule for a member type and face: presence flag, plate, top distance,
 * web side, and shop member and shop/field settings. The StruCntRecordBuilder base handles the
 * framing. Its Import reads the version, member type and face and rejects versions above 2.0, then
 * calls ReadRecord. Its Export writes keyword, version, type and face, calls WriteRecord, and ends
 * with a "*" line. The keyword is "PLATECLR_" followed by the type and face keys, for example
 * "PLATECLR_COLUMNWEB" for COLUMN and WEB.
 */
using System;
using System.IO;

using ObneLin.Entities;

namespace ObneLin.Records
{
    /// <summary>
    /// This record holds information about one plate clearences from geometry settings window. It is appliciable in bolting and welding operations.
    /// </summary>
	public class StruCntPlateClearenceRec : StruCntRecordBuilder
    {
        private int m_Present;

		private WEB_SIDE_FLAG m_Side;
		private MEMBER_TYPE m_ShopMember;
		private SHOP_FIELD_TYPE m_ShopField;

        /// <exclude/>
        private double m_dtop;

        private StruCntPlate m_Plate;

		/// <summary>Initializes the record with undefined type and face, not present, with a default plate and no top distance</summary>
        public StruCntPlateClearenceRec() : this(MEMBER_TYPE.UNDEFINDED, MEMBER_FACE.UNDEFINDED)
        {
            m_Present = 0;
            m_Plate = new StruCntPlate();
			m_ShopMember = MEMBER_TYPE.UNDEFINDED;
			m_ShopField = SHOP_FIELD_TYPE.FIELD_FREE;
			m_Side = WEB_SIDE_FLAG.UNDEFINED;
            m_dtop = 0;
        }

		/// <summary>
		/// With both arguments UNDEFINDED, the type and face keys are empty, so the keyword is just
		/// "PLATECLR_".
		/// </summary>
		public StruCntPlateClearenceRec(MEMBER_TYPE type, MEMBER_FACE face)
			: base(type, face)
		{
            m_Present = 0;
            m_Plate = new StruCntPlate();
			m_ShopMember = MEMBER_TYPE.UNDEFINDED;
			m_ShopField = SHOP_FIELD_TYPE.FIELD_FREE;
			m_Side = WEB_SIDE_FLAG.UNDEFINED;
            m_dtop = 0;
		}

        /// <summary>true if this rule is present and therefore should be followed</summary>
        public bool Present
        {
            get
            {
                // Any nonzero stored value counts as present; the setter stores only 1 or 0.
                if (m_Present != 0)
                    return true;
                return false;
            }
            set
            {
                m_Present = value ? 1 : 0;
            }
        }

		/// <exclude />
		public WEB_SIDE_FLAG Side
		{
			get { return m_Side; }
			set { m_Side = value; }
		}

        /// <exclude/>
        public double Dtop
        {
            get
            {
				return m_dtop;
            }
            set
            {
				m_dtop = value;
            }
        }
        public StruCntPlate Plate
        {
            get
            {
                return m_Plate;
            }
            set
            {
                m_Plate = value;
            }
        }

		public MEMBER_TYPE ShopMember
		{
			get { return m_ShopMember; }
			set { m_ShopMember = value; }
		}

		public SHOP_FIELD_TYPE ShopField
		{
			get { return m_ShopField; }
			set { m_ShopField = value; }
		}

		/// <summary>Keyword "PLATECLR_" </summary>
		protected override string KeyWordRecord { get { return "PLATECLR_"; } }

        public override string Version { get { return "2.0"; } }

        /// <exclude/>
        protected override void ReadRecord(StreamReader sr)
        {
            m_Present = StruCntReaderWriter.ReadLineInt(sr);
            if (ReadedVersion() < 2.0)
            {																		// REC - Handle Pre 2.0
				// Pre-2.0 records hold only the plate grade and thickness, so a new plate replaces
				// the current one and Side and Dtop get defaults.
				Side = WEB_SIDE_FLAG.UNDEFINED;
				Plate = new StruCntPlate();
                Plate.Grade = sr.ReadLine().ToUpper();
                Plate.Thickness = StruCntReaderWriter.ReadLineDouble(sr);
                Dtop = 0;
            }
            else
            {
                Plate.Read(sr);
                Dtop = StruCntReaderWriter.ReadLineDouble(sr);
				Side = (WEB_SIDE_FLAG)StruCntReaderWriter.ReadLineInt(sr);
            }

			// This test is separate from the branch above. A version such as 1.6 reads the plate
			// in the old form and still reads the shop fields; at 1.5 or below the shop fields
			// keep their prior values.
			if (ReadedVersion() > 1.5)
			{
				ShopMember = (MEMBER_TYPE)StruCntReaderWriter.ReadLineInt(sr);			// REC - Shop Member Type
				ShopField = (SHOP_FIELD_TYPE)StruCntReaderWriter.ReadLineInt(sr);		// REC - Shop/Field
			}
        }

		protected override void WriteRecord(StreamWriter sw)
        {
			// Always writes the 2.0 layout, which matches the else branch of ReadRecord followed
			// by the shop fields.
			sw.WriteLine(m_Present);
			m_Plate.Write(sw);
            sw.WriteLine(Dtop);
			sw.WriteLine((int)Side);
			sw.WriteLine((int)ShopMember);
			sw.WriteLine((int)ShopField);
        }
    }
}
