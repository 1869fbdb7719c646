/*
 * Holds the records of a connection file in one Hashtable keyed by each record's keyword, and
 * moves them between that table and a .CNT text file. Records arrive in three ways: Import parses
 * a file line by line and creates one record type per recognised prefix, the Add methods build
 * records in code, and AddConnectionData stores records built elsewhere. Every typed getter and
 * category lookup goes through GetRecord, which returns null when a keyword is absent or its entry
 * has another type. Export writes the header first, then every other entry, then an end marker, so
 * a header stored under "VERSION" must exist before Export is called. A record added under a
 * keyword already present replaces the old one, except during Import, where a repeated keyword
 * fails the whole read.
 */
using ObneLin.Records;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BIMConnect.Section;
using ObneLin.Entities;

namespace ObneLin
{
    public class StruCntFile
    {
        #region Member Data
        /// <summary>
        /// After Import this is true only when the header was read and every record imported after
        /// it came from a CONNECTION_TYPE, column or beam line. Any other recognised record clears
        /// it. The Add methods never change it.
        /// </summary>
        private bool m_IsStruCadSetupFile;
        /// <summary>
        /// Every record, keyed by its KeyWord string. A keyword maps to at most one record, so the
        /// table can hold only one record of each keyword at a time.
        /// </summary>
        private Hashtable m_FileRecords; 
        #endregion

        #region Constructor/destructor
        /// <summary>
        /// The table starts empty, so every getter returns null until records are added or
        /// imported.
        /// </summary>
        public StruCntFile()
        {
            m_FileRecords = new Hashtable();
        } 
        #endregion

        #region Setters/getters

        /// <summary>
        /// Is the file already defined in the old default version, without any header data (ie: "CONNECTION_DATA")
        /// </summary>
        public bool IsStruCadSetup
        {
            get { return m_IsStruCadSetupFile; }
            // Setting the flag does not touch the stored records, and the next Import recomputes
            // it from the file.
            set { m_IsStruCadSetupFile = value; }
        }

        /// <summary>
        /// Gets the requested record, if exists, reutuns null otherwise.
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        protected IStruCntRecord GetRecord(string keyword)
        {
            // A missing keyword gives null here. A null keyword makes the Hashtable throw
            // ArgumentNullException before any lookup.
            if (!m_FileRecords.ContainsKey(keyword))
                return null;

            // The as cast also turns an entry of another type into null, so a caller cannot tell a
            // missing record from one stored with an unexpected type.
            return m_FileRecords[keyword] as IStruCntRecord;
        }

        /// <summary>
        /// Returns the live table, not a copy. Entries added or removed through it are seen by
        /// every getter and are written by Export.
        /// </summary>
        public Hashtable FileRecords
        {
            get { return m_FileRecords; }
        } 
        #endregion

        #region Connection records

        #region Header
        /// <summary>
        /// Gets the header record (should exist in all StruCAD/SolraVel macros !)
        /// </summary>
        public StruCntHeaderRec Header
        {
            // The header is looked up under the fixed key "VERSION". Export reads this same
            // property and fails with INVALID_MODEL when it returns null.
            get { return GetRecord("VERSION") as StruCntHeaderRec; }
        } 
        #endregion

        #region Connection datas
        /// <summary>
        /// Type of connection / European standards.
        /// </summary>
        public StruCntConnectionTypeRec ConnectionType
        {
            // This getter and the ones below look up one fixed keyword and cast with as. Each
            // returns null both when the keyword is absent and when the stored record is not of
            // the getter's type.
            get { return GetRecord("CONNECTION_TYPE") as StruCntConnectionTypeRec; }
        }

        /// <summary>
        /// "American" Connection datas.
        /// </summary>
        public StruCntConnectionDataAISCRec ConnectionDataAISC
        {
            // Import builds this type for "CONNECTION_DATA_AISC" lines and also for any other line
            // starting with "CONNECTION_DATA" that is not AU or EC3.
            get { return GetRecord("CONNECTION_DATA_AISC") as StruCntConnectionDataAISCRec; }
        }

        /// <summary>
        /// "Australian" Connection datas.
        /// </summary>
        public StruCntConnectionDataAURec ConnectionDataAU
        {
            get { return GetRecord("CONNECTION_DATA_AU") as StruCntConnectionDataAURec; }
        }

        /// <summary>
        /// "Eurocode" Connection datas.
        /// </summary>
        public StruCntConnectionDataEC3Rec ConnectionDataEC3
        {
            get { return GetRecord("CONNECTION_DATA_EC3") as StruCntConnectionDataEC3Rec; }
        }

        /// <summary>
        /// Extra data used in some calculations.
        /// </summary>
        public StruCntExtraDataRec ExtraData
        {
            get { return GetRecord("EXTRA_DATA") as StruCntExtraDataRec; }
        }
        #endregion

        #region Member datas

        #region Column
        /// <summary>
        /// The member getters go through Member, which derives the key from the MEMBER_TYPE instead
        /// of using a literal, then narrow the result with as. A column record stored under a
        /// column key but built as another type reads back as null.
        /// </summary>
        public StruCntColumnRec Column
        {
            get { return Member(MEMBER_TYPE.COLUMN) as StruCntColumnRec; }
        }

        public StruCntColumnRec ColumnBelow
        {
            get { return Member(MEMBER_TYPE.COLUMN_BELOW) as StruCntColumnRec; }
        }

        public StruCntColumnRec ColumnAbove
        {
            get { return Member(MEMBER_TYPE.COLUMN_ABOVE) as StruCntColumnRec; }
        } 
        #endregion

        #region Beam
        public StruCntBeamRec BeamPrimary
        {
            get { return Member(MEMBER_TYPE.BEAM_PRIMARY) as StruCntBeamRec; }
        }

        public StruCntBeamRec BeamLeft
        {
            get { return Member(MEMBER_TYPE.BEAM_LEFT) as StruCntBeamRec; }
        }

        public StruCntBeamRec BeamRight
        {
            get { return Member(MEMBER_TYPE.BEAM_RIGHT) as StruCntBeamRec; }
        }

        /// <summary>
        /// General method used to return the appropriate member record.
        /// </summary>
        /// <param name="type">Type of member</param>
        /// <returns>Returns the corresponding record, if any.</returns>
        public StruCntRecord Member(MEMBER_TYPE type)
        {
            // The key for each member type comes from StruCntRecordBuilder.GetMemberKey, so the
            // keywords used to read members are decided there and not in this class.
            string keyword = StruCntRecordBuilder.GetMemberKey(type);
            // The result is only cast to the StruCntRecord base here. The typed member getters
            // above narrow it further.
            return GetRecord(keyword) as StruCntRecord;
        } 
        #endregion

        #region Cutback
        public StruCntCutBeamLeftRec CutBeamLeft
        {
            get { return GetRecord("CUT_BEAM_LEFT") as StruCntCutBeamLeftRec; }
        }

        public StruCntCutBeamRightRec CutBeamRight
        {
            get { return GetRecord("CUT_BEAM_RIGHT") as StruCntCutBeamRightRec; }
        }
        #endregion

        #region Plate
        public StruCntPlateColumnWebRec PlateColumnWeb
        {
            get { return GetRecord("PLATE_COLUMN_WEB") as StruCntPlateColumnWebRec; }
        }

        public StruCntPlateColumnFlangeRec PlateColumnFlange
        {
            get { return GetRecord("PLATE_COLUMN_FLANGE") as StruCntPlateColumnFlangeRec; }
        }

        public StruCntPlateBeamLeftWebRec PlateBmLeftWeb
        {
            get { return GetRecord("PLATE_BEAM_LEFT_WEB") as StruCntPlateBeamLeftWebRec; }
        }

        public StruCntPlateBeamRightWebRec PlateBmRightWeb
        {
            get { return GetRecord("PLATE_BEAM_RIGHT_WEB") as StruCntPlateBeamRightWebRec; }
        }

        public StruCntPlateBeamLeftFlangeUpRec PlateBmLeftFlangeUp
        {
            get { return GetRecord("PLATE_BEAM_LEFT_FLANGE_UP") as StruCntPlateBeamLeftFlangeUpRec; }
        }

        public StruCntPlateBeamLeftFlangeLoRec PlateBmLeftFlangeLo
        {
            get { return GetRecord("PLATE_BEAM_LEFT_FLANGE_LO") as StruCntPlateBeamLeftFlangeLoRec; }
        }

        public StruCntPlateBeamRightFlangeUpRec PlateBmRightFlangeUp
        {
            get { return GetRecord("PLATE_BEAM_RIGHT_FLANGE_UP") as StruCntPlateBeamRightFlangeUpRec; }
        }

        public StruCntPlateBeamRightFlangeLoRec PlateBmRightFlangeLo
        {
            get { return GetRecord("PLATE_BEAM_RIGHT_FLANGE_LO") as StruCntPlateBeamRightFlangeLoRec; }
        }

        public StruCntPlateBeamPrimaryFlangeUpRec PlateBmPrimaryFlangeUp
        {
            get { return GetRecord("PLATE_BEAM_PRIMARY_FLANGE_UP") as StruCntPlateBeamPrimaryFlangeUpRec; }
        }

        public StruCntPlateBeamPrimaryFlangeLoRec PlateBmPrimaryFlangeLo
        {
            get { return GetRecord("PLATE_BEAM_PRIMARY_FLANGE_LO") as StruCntPlateBeamPrimaryFlangeLoRec; }
        }
        #endregion

        #region End plates
        public StruCntEndPlateBeamLeftRec EndPlateBmLeft
        {
            get { return GetRecord("END_PLATE_BEAM_LEFT") as StruCntEndPlateBeamLeftRec; }
        }

        public StruCntEndPlateBeamRightRec EndPlateBmRight
        {
            get { return GetRecord("END_PLATE_BEAM_RIGHT") as StruCntEndPlateBeamRightRec; }
        }
        #endregion

        #region Baseplate
        public StruCntBasePlateRec BasePlate
        {
            get { return GetRecord("BASE_PLATE") as StruCntBasePlateRec; }
        }

        public StruCntHDBoltgridRec HDBoltGrid
        {
            get { return GetRecord("HDBOLTGRID") as StruCntHDBoltgridRec; }
        }

        public StruCntHDBoltsRec HDBoltsData
        {
            get { return GetRecord("HDBOLTSDATA") as StruCntHDBoltsRec; }
        }

        public StruCntGroutHoleRec GroutHoles
        {
            get { return GetRecord("GROUTHOLES") as StruCntGroutHoleRec; }
        }
        #endregion

        #region Shear lug
        public StruCntShearLugRec ShearLug
        {
            get { return GetRecord("SHEAR_LUG") as StruCntShearLugRec; }
        }

        /// <summary>
        /// Records for concrete "equivalent" for base-plate - shear lug.
        /// </summary>
        public StruCntConcreteRec Concrete
        {
            get { return GetRecord("CONCRETE") as StruCntConcreteRec; }
        }

        public StruCntTopWasherRec TopWasher
        {
            get { return GetRecord("WASHER") as StruCntTopWasherRec; }
        } 

        public StruCntHookgridRec Hookgrid
        {
            get { return GetRecord("HOOKGRID") as StruCntHookgridRec; }
        }
        #endregion

        #region Shear stud
        public StruCntShearStudsRec ShearStuds
        {
            get { return GetRecord("SHEAR_STUDS") as StruCntShearStudsRec; }
        }

        /// <summary>
        /// Records for concrete "equivalent" for base-plate - shear studs.
        /// </summary>
        public StruCntEC3ConcreteRec ConcreteEC3
        {
            get { return GetRecord("EC3_CONCRETE") as StruCntEC3ConcreteRec; }
        }

        public StruCntGroutRec Grout
        {
            get { return GetRecord("GROUT") as StruCntGroutRec; } 
        }
        #endregion

        #region Bolt Grids
        public StruCntBoltgridColWebUpRec BoltgridColWebUp
        {
            get { return GetRecord("BOLTGRID_COLUMN_WEB_UP") as StruCntBoltgridColWebUpRec; }
        }

        public StruCntBoltgridColWebLoRec BoltgridColWebLo
        {
            get { return GetRecord("BOLTGRID_COLUMN_WEB_LO") as StruCntBoltgridColWebLoRec; }
        }

        public StruCntBoltgridColFlangeUpRec BoltgridColFlangeUp
        {
            get { return GetRecord("BOLTGRID_COLUMN_FLANGE_UP") as StruCntBoltgridColFlangeUpRec; }
        }

        public StruCntBoltgridColFlangeLoRec BoltgridColFlangeLo
        {
            get { return GetRecord("BOLTGRID_COLUMN_FLANGE_LO") as StruCntBoltgridColFlangeLoRec; }
        }

        public StruCntBoltgridBmLeftWebRec BoltgridBmLeftWeb
        {
            get { return GetRecord("BOLTGRID_BEAM_LEFT_WEB") as StruCntBoltgridBmLeftWebRec; }
        }

        public StruCntBoltgridBmRightWebRec BoltgridBmRightWeb
        {
            get { return GetRecord("BOLTGRID_BEAM_RIGHT_WEB") as StruCntBoltgridBmRightWebRec; }
        }

        public StruCntBoltgridBmLeftFlangeUpRec BoltgridBmLeftFlangeUp
        {
            get { return GetRecord("BOLTGRID_BEAM_LEFT_FLANGE_UP") as StruCntBoltgridBmLeftFlangeUpRec; }
        }

        public StruCntBoltgridBmLeftFlangeLoRec BoltgridBmLeftFlangeLo
        {
            get { return GetRecord("BOLTGRID_BEAM_LEFT_FLANGE_LO") as StruCntBoltgridBmLeftFlangeLoRec; }
        }

        public StruCntBoltgridBmRightFlangeUpRec BoltgridBmRightFlangeUp
        {
            get { return GetRecord("BOLTGRID_BEAM_RIGHT_FLANGE_UP") as StruCntBoltgridBmRightFlangeUpRec; }
        }

        public StruCntBoltgridBmRightFlangeLoRec BoltgridBmRightFlangeLo
        {
            get { return GetRecord("BOLTGRID_BEAM_RIGHT_FLANGE_LO") as StruCntBoltgridBmRightFlangeLoRec; }
        }

        public StruCntBoltgridBmpPrimaryFlangeUpRec BoltgridBmPrimaryFlangeUp
        {
            get { return GetRecord("BOLTGRID_BEAM_PRIMARY_FLANGE_UP") as StruCntBoltgridBmpPrimaryFlangeUpRec; }
        }

        public StruCntBoltgridBmpPrimaryFlangeLoRec BoltgridBmPrimaryFlangeLo
        {
            get { return GetRecord("BOLTGRID_BEAM_PRIMARY_FLANGE_LO") as StruCntBoltgridBmpPrimaryFlangeLoRec; }
        }

        public StruCntBoltgridEndPlateLeftRec BoltgridEndPlateLeft
        {
            get { return GetRecord("BOLTGRID_END_PLATE_LEFT") as StruCntBoltgridEndPlateLeftRec; }
        }

        public StruCntBoltgridEndPlateRightRec BoltgridEndPlateRight
        {
            get { return GetRecord("BOLTGRID_END_PLATE_RIGHT") as StruCntBoltgridEndPlateRightRec; }
        }

        public StruCntBoltgridTableEndPlateLeftRec BoltgridTableEndPlateLeft
        {
            get { return GetRecord("BOLTGRIDTABLE_END_PLATE_LEFT") as StruCntBoltgridTableEndPlateLeftRec; }
        }

        public StruCntBoltgridTableEndPlateRightRec BoltgridTableEndPlateRight
        {
            get { return GetRecord("BOLTGRIDTABLE_END_PLATE_RIGHT") as StruCntBoltgridTableEndPlateRightRec; }
        }

        public StruCntEndBoltgridBmLeftRec EndBoltgridBmLeft
        {
            get { return GetRecord("END_BOLTGRID_BEAM_LEFT") as StruCntEndBoltgridBmLeftRec; }
        }

        public StruCntEndBoltgridBmRightRec EndBoltgridBmRight
        {
            get { return GetRecord("END_BOLTGRID_BEAM_RIGHT") as StruCntEndBoltgridBmRightRec; }
        }
        #endregion

        #region Welds
        public StruCntWeldColumnAboveWebRec WeldColumnAboveWeb
        {
            get { return GetRecord("WELD_COLUMN_ABOVE_WEB") as StruCntWeldColumnAboveWebRec; }
        }

        public StruCntWeldColumnAboveFlangeRec WeldColumnAboveFlange
        {
            get { return GetRecord("WELD_COLUMN_ABOVE_FLANGE") as StruCntWeldColumnAboveFlangeRec; }
        }

        public StruCntWeldBeamLeftWebRec WeldBeamLeftWeb
        {
            get { return GetRecord("WELD_BEAM_LEFT_WEB") as StruCntWeldBeamLeftWebRec; }
        }

        public StruCntWeldBeamLeftFlangeRec WeldBeamLeftFlange
        {
            get { return GetRecord("WELD_BEAM_LEFT_FLANGE") as StruCntWeldBeamLeftFlangeRec; }
        }

        public StruCntWeldBeamLeftTopFlangeRec WeldBeamLeftTopFlange
        {
            get { return GetRecord("WELD_BEAM_LEFT_TOP_FLANGE") as StruCntWeldBeamLeftTopFlangeRec; }
        }

        public StruCntWeldBeamLeftBottomFlangeRec WeldBeamLeftBottomFlange
        {
            get { return GetRecord("WELD_BEAM_LEFT_BOTTOM_FLANGE") as StruCntWeldBeamLeftBottomFlangeRec; }
        }

        public StruCntWeldBeamRightWebRec WeldBeamRightWeb
        {
            get { return GetRecord("WELD_BEAM_RIGHT_WEB") as StruCntWeldBeamRightWebRec; }
        }

        public StruCntWeldBeamRightFlangeRec WeldBeamRightFlange
        {
            get { return GetRecord("WELD_BEAM_RIGHT_FLANGE") as StruCntWeldBeamRightFlangeRec; }
        }

        public StruCntWeldBeamRightTopFlangeRec WeldBeamRightTopFlange
        {
            get { return GetRecord("WELD_BEAM_RIGHT_TOP_FLANGE") as StruCntWeldBeamRightTopFlangeRec; }
        }

        public StruCntWeldBeamRightBottomFlangeRec WeldBeamRightBottomFlange
        {
            get { return GetRecord("WELD_BEAM_RIGHT_BOTTOM_FLANGE") as StruCntWeldBeamRightBottomFlangeRec; }
        }
        #endregion

        #region Plate clearance
        public StruCntPlateClearenceRec PlateClrBeamLeftWeb
        {
            // The ten clearance getters each pair a beam side with a face and all delegate to
            // PlateClr.
            get { return PlateClr(MEMBER_TYPE.BEAM_LEFT, MEMBER_FACE.WEB); }
        }

        public StruCntPlateClearenceRec PlateClrBeamRightWeb
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_RIGHT, MEMBER_FACE.WEB); }
        }

        public StruCntPlateClearenceRec PlateClrBeamLeftFlangeUp
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_LEFT, MEMBER_FACE.FLANGE_UP); }
        }

        public StruCntPlateClearenceRec PlateClrBeamRightFlangeUp
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_RIGHT, MEMBER_FACE.FLANGE_UP); }
        }

        public StruCntPlateClearenceRec PlateClrBeamLeftFlangeLo
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_LEFT, MEMBER_FACE.FLANGE_LO); }
        }

        public StruCntPlateClearenceRec PlateClrBeamRightFlangeLo
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_RIGHT, MEMBER_FACE.FLANGE_LO); }
        }

        public StruCntPlateClearenceRec PlateClrBeamLeftFlangeUpIn
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_LEFT, MEMBER_FACE.FLANGE_UP_IN); }
        }

        public StruCntPlateClearenceRec PlateClrBeamRightFlangeUpIn
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_RIGHT, MEMBER_FACE.FLANGE_UP_IN); }
        }

        public StruCntPlateClearenceRec PlateClrBeamLeftFlangeLoIn
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_LEFT, MEMBER_FACE.FLANGE_LO_IN); }
        }

        public StruCntPlateClearenceRec PlateClrBeamRightFlangeLoIn
        {
            get { return PlateClr(MEMBER_TYPE.BEAM_RIGHT, MEMBER_FACE.FLANGE_LO_IN); }
        }

        public StruCntPlateClearenceRec PlateClr(MEMBER_TYPE type, MEMBER_FACE face)
        {
            // The keyword is "PLATECLR_" followed directly by the member-type key and the face
            // key, with nothing inserted between them. Import stores every line starting with
            // "PLATECLR_" under the keyword the record reports after reading, so the two must
            // agree for a read-back to succeed.
            string keyword = "PLATECLR_" + StruCntRecordBuilder.GetMemberTypeKey(type) + StruCntRecordBuilder.GetMemberFaceKey(face);
            return GetRecord(keyword) as StruCntPlateClearenceRec;
        }
        #endregion

        #region Haunch
        public StruCntHaunchRec HaunchLeft
        {
            get { return GetRecord("HAUNCH_LEFT") as StruCntHaunchRec; }
        }

        public StruCntHaunchRec HaunchRight
        {
            get { return GetRecord("HAUNCH_RIGHT") as StruCntHaunchRec; }
        } 
        #endregion

        #region Stiffener - AISC / EC3
        public StruCntBaseStiffenerRec BaseStiffener(STIFFENER_BASE_CATEGORY category)
        {
            // Only Web, Flange and Transverse have keys. Any other category returns null without
            // touching the table.
            switch (category)
            {
                case STIFFENER_BASE_CATEGORY.Web:
                    return GetRecord("BASESTIFFENER_WEB") as StruCntBaseStiffenerRec;
                case STIFFENER_BASE_CATEGORY.Flange:
                    return GetRecord("BASESTIFFENER_FLANGE") as StruCntBaseStiffenerRec;
                case STIFFENER_BASE_CATEGORY.Transverse:
                    return GetRecord("BASESTIFFENER_TRANSVERSE") as StruCntBaseStiffenerRec;
                default:
                    return null;
            }
        } 
        #endregion

        #region End plate
        public StruCntStiffEndPlateLeftRec StiffEndPlateLeft
        {
            get { return GetRecord("STIFF_END_PLATE_LEFT") as StruCntStiffEndPlateLeftRec; }
        }

        public StruCntStiffEndPlateRightRec StiffEndPlateRight
        {
            get { return GetRecord("STIFF_END_PLATE_RIGHT") as StruCntStiffEndPlateRightRec; }
        } 
        #endregion

        #region AISC
        public StruCntStiffenersRec StiffenersGeneralData
        {
            get { return GetRecord("STIFFENERS_GENERAL_DATA") as StruCntStiffenersRec; }
        }

        public StruCntDoublerPlateRec DoublerPlateStiffenerAISC(DOUBLER_PLATE_CATEGORY category)
        {
            // Same mapping as DoublerPlateStiffenerEC3, so both methods read the same three
            // records. LeftRight reads the "DOUBLER_PLATE_WEB" entry.
            switch (category)
            {
                case DOUBLER_PLATE_CATEGORY.LeftRight:
                    return GetRecord("DOUBLER_PLATE_WEB") as StruCntDoublerPlateRec;
                case DOUBLER_PLATE_CATEGORY.Left:
                    return GetRecord("DOUBLER_PLATE_LEFT") as StruCntDoublerPlateRec;
                case DOUBLER_PLATE_CATEGORY.Right:
                    return GetRecord("DOUBLER_PLATE_RIGHT") as StruCntDoublerPlateRec;
                default:
                    return null;
            }
        }

        public StruCntTransverseRec TransverseStiffenerAISC(TRANSVERSE_CATEGORY category)
        {
            // The keyword comes from StruCntTransverseRec.GetKeyWord. Import uses the same
            // function to tell Morris and K-stiffener lines apart.
            return GetRecord(StruCntTransverseRec.GetKeyWord(category)) as StruCntTransverseRec;
        } 
        #endregion

        #region EC3
        /// <summary>
        /// Uses the same three keys as the AISC variant, so an AISC and an EC3 doubler plate of the
        /// same category share one entry in the table.
        /// </summary>
        public StruCntDoublerPlateRec DoublerPlateStiffenerEC3(DOUBLER_PLATE_CATEGORY category)
        {
            switch (category)
            {
                case DOUBLER_PLATE_CATEGORY.LeftRight:
                    return GetRecord("DOUBLER_PLATE_WEB") as StruCntDoublerPlateRec;
                case DOUBLER_PLATE_CATEGORY.Left:
                    return GetRecord("DOUBLER_PLATE_LEFT") as StruCntDoublerPlateRec;
                case DOUBLER_PLATE_CATEGORY.Right:
                    return GetRecord("DOUBLER_PLATE_RIGHT") as StruCntDoublerPlateRec;
                default:
                    return null;
            }
        }

        public StruCntTransverseRec TransverseStiffenerEC3(TRANSVERSE_CATEGORY category)
        {
            // Shares its keywords with TransverseStiffenerAISC, so both methods return the same
            // record for a given category.
            return GetRecord(StruCntTransverseRec.GetKeyWord(category)) as StruCntTransverseRec;
        }

        public StruCntBackingPlateRec BackingPlateEC3(RIB_BACKING_PLATE_CATEGORY category)
        {
            // Import creates backing plates with an Undefined category and stores them under the
            // keyword the record holds after reading. A lookup by category therefore finds the
            // record only if that keyword equals GetKeyWord(category).
            return GetRecord(StruCntBackingPlateRec.GetKeyWord(category)) as StruCntBackingPlateRec;
        }

        public StruCntRibPlateRec RibPlateEC3(RIB_BACKING_PLATE_CATEGORY category)
        {
            // Rib plates follow the same rule as backing plates: the category picks the keyword,
            // and Import stores the record under the keyword it reports after reading.
            return GetRecord(StruCntRibPlateRec.GetKeyWord(category)) as StruCntRibPlateRec;
        } 
        #endregion

        #endregion

        #endregion

        #region Methods

        #region Generate connection type
        /// <summary>
        /// Generates only a header, without any connection data. Only used to generate a StruCAD/SolraVelro "compatible" file, without any connection data... !
        /// Should never be used since a "valid" entity should always define a set of connection datas !
        /// Sheesh !
        /// </summary>
        /// <param name="description">Macro description.</param>
        /// <param name="datType">Type of datas (AISC, EC3, AU)</param>
        public void AddHeader(DESIGN_CODE datType, string MacroDescription, string Company, string Engineer, string Project, string Description, string compLogoPth, bool isValid)
        {
            // A fresh header record is built on each call. Storing it replaces any header already
            // under its keyword, so calling AddHeader twice keeps only the second set of values.
            StruCntHeaderRec record = new StruCntHeaderRec();
            record.MacroDescription = MacroDescription;
            record.DatType = datType;
            record.Project = Project;
            record.Engineer = Engineer;
            record.Description = Description;
            record.Company = Company;
            record.CompanyLogoPath = compLogoPth;    //Cette donnée n'est pas présente si la macro de StuCAD est utilisée, mais est nécessaire dans BIM Connect pour stocker le chemin vers le logo de l'entreprise.
            record.Valid = isValid;
            // The indexer is used rather than Add, so an existing header is overwritten instead of
            // throwing.
            m_FileRecords[record.KeyWord] = record;
        }

        public void AddConnectionType(int type, int position, int annex)
        {
            // A new connection-type record replaces any existing one, so the last call to any
            // AddConnectionType overload wins.
            StruCntConnectionTypeRec record = new StruCntConnectionTypeRec();
            record.ConnectionType = type;
            record.Position = position;
            record.Annex = annex;
            m_FileRecords[record.KeyWord] = record;
        }

        public void AddConnectionType(int type)
        {
            // The overloads fill whichever of position and annex they omit with 0. For example,
            // AddConnectionTypeAnnex(3, 2) stores type 3, position 0, annex 2.
            AddConnectionType(type, 0, 0);
        }

        public void AddConnectionTypeAnnex(int type, int annex)
        {
            AddConnectionType(type, 0, annex);
        }

        public void AddConnectionTypePosition(int type, int position)
        {
            AddConnectionType(type, position, 0);
        }
        #endregion

        public void AddConnectionData(StruCntRecord record)
        {
            // A null record is ignored silently. A non-null record replaces whatever is stored
            // under the same KeyWord.
            if (record != null)
                m_FileRecords[record.KeyWord] = record;
        }
        #endregion
        public void AddExtraData(string key, double value)
        {
            // The stored extra-data record is reused when present, so values accumulate in one
            // record. AddExtraData("a", 1) followed by AddExtraData("b", 2) leaves a single record
            // holding both entries.
            StruCntExtraDataRec record = ExtraData;
            if (record == null)
                record = new StruCntExtraDataRec();
            
            record.AddExtraValue(key, value);
            // This store matters only on the first call, when the record is new. For an existing
            // record it puts the same object back under its key.
            m_FileRecords[record.KeyWord] = record;
        }

       
        #region Generate sections/members/columns/beams
        private SteelProfile GenerateProfile(SECTION_PROFILE_TYPE type, string name)
        {
            // The profile carries only the name and type passed in. Its numeric values are filled
            // below.
            SteelProfile profile = new SteelProfile();
            profile.Name = name;
            profile.Type = type;
            
            List<double> values = new List<double>();
            // Only STANDARD_I and WELDED_I receive five zero values. Any other type gets an empty
            // list. GenerateSectionEntity always passes STANDARD_I, so every section built here
            // has five zeros.
            switch (profile.Type)
            {
                case SECTION_PROFILE_TYPE.STANDARD_I:
                case SECTION_PROFILE_TYPE.WELDED_I:
                    {
                        values.Add(0);
                        values.Add(0);
                        values.Add(0);
                        values.Add(0);
                        values.Add(0);
                        break;
                    }
            }

            profile.Values = values;
            return profile;
        }
        
        /// <summary>
        /// Generates a preconfigured STRUCNT STEEL beam/column.
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private StruCntSection GenerateSectionEntity(DESIGN_CODE adapter, string name)
        {
            // Builds the section for a column or beam from a name and a design code. The profile
            // catalog lookup decides the Catalog text.
            StruCntSection section = new StruCntSection();

            #region Dirty fix
            // Dirty fix to replace spacial characters not treated by design connections.
            string cleanSection = name;

            // inputCatalog starts as the literal text "null", a string and not a null reference.
            // That text is what the section keeps when the profile is not found.
            string inputCatalog = "null";

            // Asterisks become "X" and the name is upper-cased before the lookup. For example,
            // "w12*26" becomes "W12X26", and that cleaned name is used both for the lookup and as
            // the profile name.
            cleanSection = cleanSection.Replace("*", "X");
            cleanSection = cleanSection.ToUpper();

            // The design code's enum name is the adapter key for the lookup. On a miss, whatever
            // was written to the out value is discarded and reset to "null".
            if (!SteelProfileAdapter.Instance.ProfileExists(adapter.ToString(), cleanSection, out inputCatalog))
                inputCatalog = "null";
            #endregion

            // The profile type is always STANDARD_I with five zero values, whatever the member is.
            // Only the name carries the section.
            section.Profile = GenerateProfile(SECTION_PROFILE_TYPE.STANDARD_I, cleanSection);
            section.SectionAdapter = adapter;
            section.Catalog = inputCatalog;
            
            return section;
        }

        private StruCntColumnRec GenerateColumn(MEMBER_TYPE type, string section, string grade, DESIGN_CODE adapter)
        {
            // Shared by the three column adders. It sets the section and grade only, and each
            // caller fills the joint and dimension fields afterwards.
            StruCntColumnRec column = new StruCntColumnRec(type);

            column.Column = new StruCntMember();
            column.Column.Section = GenerateSectionEntity(adapter, section);
            column.Column.Grade = grade;

            return column;
        }

        /// <summary>
        /// Adds the record for the column.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="grade"></param>
        /// <param name="adapter"></param>
        public void AddColumn(string section, string grade, DESIGN_CODE adapter)
        {
            StruCntColumnRec record = GenerateColumn(MEMBER_TYPE.COLUMN, section, grade, adapter);

            // The main column runs through the joint, so its end type is CONTINUOUS. Extension
            // type and length, top and bottom ends, EndR and HCol all start at 0.
            record.EndInJnt = END_TYPE.CONTINUOUS;
            record.ExtendType = 0;
            record.ExtendLen = 0;
            record.TopEnd = 0;
            record.BotEnd = 0;
            record.EndR = 0;
            record.HCol = 0;

            // Any column already stored under this record's keyword is replaced, so only the last
            // AddColumn call survives.
            m_FileRecords[record.KeyWord] = record;
        }

        public void AddColumnBelow(string section, string grade, DESIGN_CODE adapter)
        {
            StruCntColumnRec record = GenerateColumn(MEMBER_TYPE.COLUMN_BELOW, section, grade, adapter);

            // The column below gets TOP_END. The numeric fields are zeroed exactly as for the main
            // column.
            record.EndInJnt = END_TYPE.TOP_END;
            record.ExtendType = 0;
            record.ExtendLen = 0;
            record.TopEnd = 0;
            record.BotEnd = 0;
            record.EndR = 0;
            record.HCol = 0;

            // Replaces any existing record under the same keyword.
            m_FileRecords[record.KeyWord] = record;
        }

        public void AddColumnAbove(string section, string grade, DESIGN_CODE adapter)
        {
            StruCntColumnRec record = GenerateColumn(MEMBER_TYPE.COLUMN_ABOVE, section, grade, adapter);

            // The column above gets BOTTOM_END, the mirror of the column below. Its numeric fields
            // are also zero.
            record.EndInJnt = END_TYPE.BOTTOM_END;
            record.ExtendType = 0;
            record.ExtendLen = 0;
            record.TopEnd = 0;
            record.BotEnd = 0;
            record.EndR = 0;
            record.HCol = 0;

            // Replaces any existing record under the same keyword.
            m_FileRecords[record.KeyWord] = record;
        }

        /// <summary>
        /// General method used to add beams.
        /// </summary>
        /// <param name="type">Type of beam</param>
        /// <param name="section">Section of the beam</param>
        /// <param name="grade">Grade of the beam</param>
        public void AddBeam(MEMBER_TYPE type, string section, string grade, DESIGN_CODE adapter, double angle, double yoffset)
        {
            // The MEMBER_TYPE passed in picks the beam's keyword. Only section, grade, angle and y
            // offset are set here.
            StruCntBeamRec record = new StruCntBeamRec(type);
            record.Beam = new StruCntMember();
            record.Beam.Section = GenerateSectionEntity(adapter, section);
            record.Beam.Grade = grade;
            
            record.Angle = angle;
            record.Yoffset = yoffset;
            
            // A record with the same keyword is replaced, so calling AddBeamLeft twice keeps only
            // the second beam.
            m_FileRecords[record.KeyWord] = record;
        }

        public void AddBeamPrimary(string section, string grade, DESIGN_CODE adapter, double angle)
        {
            // The primary beam always gets a y offset of 0. Only its angle can be set.
            AddBeam(MEMBER_TYPE.BEAM_PRIMARY, section, grade, adapter, angle, 0);
        }

        /// <summary>
        /// Adds a beam for the left member.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="grade"></param>
        /// <param name="yoffset"></param>
        public void AddBeamLeft(string section, string grade, DESIGN_CODE adapter, double angle, double yoffset)
        {
            // Left beam: the caller's angle and y offset are passed straight through.
            AddBeam(MEMBER_TYPE.BEAM_LEFT, section, grade, adapter, angle, yoffset);
        }

        /// <summary>
        /// Adds a beam for the right member.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="grade"></param>
        /// <param name="yoffset"></param>
        public void AddBeamRight(string section, string grade, DESIGN_CODE adapter, double angle, double yoffset)
        {
            // Right beam: same as the left one, but with the right member type and therefore its
            // own keyword.
            AddBeam(MEMBER_TYPE.BEAM_RIGHT, section, grade, adapter, angle, yoffset);
        } 
        #endregion

        #region Import/Export
        /// <summary>
        /// Import from Strucnt file format (.CNT).
        /// </summary>
        /// <param name="filename"></param>
        public void Import(string filename)
        {
            // The existence check runs before the table is cleared, so a missing file leaves the
            // current records and flag untouched.
            if (!File.Exists(filename))
                throw ExceptionSolraVel.ExceptionObneLinNotFound(filename);
            
            // From here on the previous contents are gone. If reading fails later, the table keeps
            // only the records added before the error.
            m_FileRecords.Clear();
            m_IsStruCadSetupFile = false;
            IStruCntRecord currRecord = null;
            StreamReader srFile = null;
            try
            {
                srFile = new StreamReader(filename);
                string line;

                // First, we check if the file is an "old" StruCad file (ie: that used to come with StruCAD)
                IStruCntRecord record = new StruCntHeaderRec();
                // The stream is handed to a header record before any line is matched, so whatever
                // the file starts with is read as the header.
                record.Import(srFile);

                m_IsStruCadSetupFile = true;   //If file contains at least a Header, we suppose it is a valid file...

                bool hasHeader = false;
                // Add is used here, so the header keyword is the first one in the freshly cleared
                // table.
                m_FileRecords.Add(record.KeyWord, record);

                // Each recognised line hands the shared reader to a new record. That record reads
                // its own data, and the loop then resumes at the next unread line.
                while ((line = srFile.ReadLine()) != null)
                {
                    // Lines starting with "*" are skipped before anything is reset, so they never
                    // create a record or affect the flag.
                    if (line.StartsWith("*"))
                        continue;

                    // Only the CONNECTION_TYPE, column and beam tests assign hasHeader. In every
                    // other branch it holds false, set either here or by the last failed assigning
                    // test.
                    hasHeader = false;   //a member record check this attribute in order to check if its a "valid" file (ie: old default StruCAD version, or new version)
                    // currRecord is reset so that a line matching no prefix leaves nothing to
                    // store and does not change the flag.
                    currRecord = null;
                    #region Header
                    // The chain stops at the first prefix that matches, so a longer keyword must
                    // be tested before any shorter keyword it begins with. "CONNECTION_DATA_AU"
                    // and "_EC3" come before the bare "CONNECTION_DATA" test, "COLUMN_BELOW" and
                    // "COLUMN_ABOVE" before "COLUMN", and "GROUTHOLES" before "GROUT".
                    if ((hasHeader = line.StartsWith("CONNECTION_TYPE")))
                        currRecord = new StruCntConnectionTypeRec();
                    else if (line.StartsWith("CONNECTION_DATA_AU"))
                        currRecord = new StruCntConnectionDataAURec(); 
                    else if (line.StartsWith("CONNECTION_DATA_EC3"))
                        currRecord = new StruCntConnectionDataEC3Rec();
                    else if ((line.StartsWith("CONNECTION_DATA_AISC") || line.StartsWith("CONNECTION_DATA")))  //We must read AISC first (because it might start with "CONNECTION DATA")
                        currRecord = new StruCntConnectionDataAISCRec(); //NOTE headercode is set later on when importing data...
                    else if (line.StartsWith("EXTRA_DATA"))
                        currRecord = new StruCntExtraDataRec();
                    #endregion

                    #region Column(s)
                    else if ((hasHeader = line.StartsWith("COLUMN_BELOW")))
                        currRecord = new StruCntColumnRec(MEMBER_TYPE.COLUMN_BELOW);
                    else if ((hasHeader = line.StartsWith("COLUMN_ABOVE")))
                        currRecord = new StruCntColumnRec(MEMBER_TYPE.COLUMN_ABOVE);
                    else if ((hasHeader = line.StartsWith("COLUMN")))
                        currRecord = new StruCntColumnRec(MEMBER_TYPE.COLUMN);
                    #endregion

                    #region Beam(s)
                    else if ((hasHeader = line.StartsWith("BEAM_PRIMARY")))
                        currRecord = new StruCntBeamRec(MEMBER_TYPE.BEAM_PRIMARY);
                    else if ((hasHeader = line.StartsWith("BEAM_LEFT")))
                        currRecord = new StruCntBeamRec(MEMBER_TYPE.BEAM_LEFT);
                    else if ((hasHeader = line.StartsWith("BEAM_RIGHT")))
                        currRecord = new StruCntBeamRec(MEMBER_TYPE.BEAM_RIGHT);
                    #endregion

                    #region Plate
                    else if (line.StartsWith("PLATE_COLUMN_WEB"))
                        currRecord = new StruCntPlateColumnWebRec();
                    else if (line.StartsWith("PLATE_COLUMN_FLANGE"))
                        currRecord = new StruCntPlateColumnFlangeRec();
                    else if (line.StartsWith("PLATE_BEAM_LEFT_WEB"))
                        currRecord = new StruCntPlateBeamLeftWebRec();
                    else if (line.StartsWith("PLATE_BEAM_RIGHT_WEB"))
                        currRecord = new StruCntPlateBeamRightWebRec();
                    else if (line.StartsWith("PLATE_BEAM_PRIMARY_FLANGE_UP"))
                        currRecord = new StruCntPlateBeamPrimaryFlangeUpRec();
                    else if (line.StartsWith("PLATE_BEAM_PRIMARY_FLANGE_LO"))
                        currRecord = new StruCntPlateBeamPrimaryFlangeLoRec();
                    else if (line.StartsWith("PLATE_BEAM_LEFT_FLANGE_UP"))
                        currRecord = new StruCntPlateBeamLeftFlangeUpRec();
                    else if (line.StartsWith("PLATE_BEAM_LEFT_FLANGE_LO"))
                        currRecord = new StruCntPlateBeamLeftFlangeLoRec();
                    else if (line.StartsWith("PLATE_BEAM_RIGHT_FLANGE_UP"))
                        currRecord = new StruCntPlateBeamRightFlangeUpRec();
                    else if (line.StartsWith("PLATE_BEAM_RIGHT_FLANGE_LO"))
                        currRecord = new StruCntPlateBeamRightFlangeLoRec();
                    else if (line.StartsWith("END_PLATE_BEAM_LEFT"))
                        currRecord = new StruCntEndPlateBeamLeftRec();
                    else if (line.StartsWith("END_PLATE_BEAM_RIGHT"))
                        currRecord = new StruCntEndPlateBeamRightRec();
                    #endregion

                    #region Bolt Grids
                    else if (line.StartsWith("BOLTGRID_COLUMN_WEB_UP"))
                        currRecord = new StruCntBoltgridColWebUpRec();
                    else if (line.StartsWith("BOLTGRID_COLUMN_WEB_LO"))
                        currRecord = new StruCntBoltgridColWebLoRec();
                    else if (line.StartsWith("BOLTGRID_COLUMN_FLANGE_UP"))
                        currRecord = new StruCntBoltgridColFlangeUpRec();
                    else if (line.StartsWith("BOLTGRID_COLUMN_FLANGE_LO"))
                        currRecord = new StruCntBoltgridColFlangeLoRec();
                    else if (line.StartsWith("BOLTGRID_BEAM_LEFT_WEB"))
                        currRecord = new StruCntBoltgridBmLeftWebRec();
                    else if (line.StartsWith("BOLTGRID_BEAM_RIGHT_WEB"))
                        currRecord = new StruCntBoltgridBmRightWebRec();
                    else if (line.StartsWith("BOLTGRID_BEAM_LEFT_FLANGE_UP"))
                        currRecord = new StruCntBoltgridBmLeftFlangeUpRec();
                    else if (line.StartsWith("BOLTGRID_BEAM_LEFT_FLANGE_LO"))
                        currRecord = new StruCntBoltgridBmLeftFlangeLoRec();
                    else if (line.StartsWith("BOLTGRID_BEAM_RIGHT_FLANGE_UP"))
                        currRecord = new StruCntBoltgridBmRightFlangeUpRec();
                    else if (line.StartsWith("BOLTGRID_BEAM_RIGHT_FLANGE_LO"))
                        currRecord = new StruCntBoltgridBmRightFlangeLoRec();
                    else if (line.StartsWith("BOLTGRID_BEAM_PRIMARY_FLANGE_UP"))
                        currRecord = new StruCntBoltgridBmpPrimaryFlangeUpRec();
                    else if (line.StartsWith("BOLTGRID_BEAM_PRIMARY_FLANGE_LO"))
                        currRecord = new StruCntBoltgridBmpPrimaryFlangeLoRec();

                    else if (line.StartsWith("END_BOLTGRID_BEAM_LEFT"))
                        currRecord = new StruCntEndBoltgridBmLeftRec();
                    else if (line.StartsWith("END_BOLTGRID_BEAM_RIGHT"))
                        currRecord = new StruCntEndBoltgridBmRightRec();

                    else if (line.StartsWith("BOLTGRID_END_PLATE_LEFT"))
                        currRecord = new StruCntBoltgridEndPlateLeftRec();
                    else if (line.StartsWith("BOLTGRID_END_PLATE_RIGHT"))
                        currRecord = new StruCntBoltgridEndPlateRightRec();

                    else if (line.StartsWith("BOLTGRIDTABLE_END_PLATE_LEFT"))
                        currRecord = new StruCntBoltgridTableEndPlateLeftRec();
                    else if (line.StartsWith("BOLTGRIDTABLE_END_PLATE_RIGHT"))
                        currRecord = new StruCntBoltgridTableEndPlateRightRec();
                    #endregion

                    #region Welds
                    else if (line.StartsWith("WELD_BEAM_LEFT_WEB"))
                        currRecord = new StruCntWeldBeamLeftWebRec();
                    else if (line.StartsWith("WELD_BEAM_LEFT_FLANGE"))
                        currRecord = new StruCntWeldBeamLeftFlangeRec();
                    else if (line.StartsWith("WELD_BEAM_LEFT_TOP_FLANGE"))
                        currRecord = new StruCntWeldBeamLeftTopFlangeRec();
                    else if (line.StartsWith("WELD_BEAM_LEFT_BOTTOM_FLANGE"))
                        currRecord = new StruCntWeldBeamLeftBottomFlangeRec();

                    else if (line.StartsWith("WELD_BEAM_RIGHT_WEB"))
                        currRecord = new StruCntWeldBeamRightWebRec();
                    else if (line.StartsWith("WELD_BEAM_RIGHT_FLANGE"))
                        currRecord = new StruCntWeldBeamRightFlangeRec();
                    else if (line.StartsWith("WELD_BEAM_RIGHT_TOP_FLANGE"))
                        currRecord = new StruCntWeldBeamRightTopFlangeRec();
                    else if (line.StartsWith("WELD_BEAM_RIGHT_BOTTOM_FLANGE"))
                        currRecord = new StruCntWeldBeamRightBottomFlangeRec();

                    else if (line.StartsWith("WELD_COLUMN_ABOVE_WEB"))
                        currRecord = new StruCntWeldColumnAboveWebRec();
                    else if (line.StartsWith("WELD_COLUMN_ABOVE_FLANGE"))
                        currRecord = new StruCntWeldColumnAboveFlangeRec();
                    #endregion

                    #region Cutback
                    else if (line.StartsWith("CUT_BEAM_LEFT"))
                        currRecord = new StruCntCutBeamLeftRec();
                    else if (line.StartsWith("CUT_BEAM_RIGHT"))
                        currRecord = new StruCntCutBeamRightRec();
                    #endregion

                    #region Haunch
                    else if (line.StartsWith("HAUNCH_LEFT"))
                        currRecord = new StruCntHaunchLeftRec();
                    else if (line.StartsWith("HAUNCH_RIGHT"))
                        currRecord = new StruCntHaunchRightRec(); 
                    #endregion

                    #region End plate
                    else if (line.StartsWith("STIFF_END_PLATE_LEFT"))
                        currRecord = new StruCntStiffEndPlateLeftRec();
                    else if (line.StartsWith("STIFF_END_PLATE_RIGHT"))
                        currRecord = new StruCntStiffEndPlateRightRec(); 
                    #endregion

                    #region Stiffener
                    else if (line.StartsWith("BASESTIFFENER_"))
                        currRecord = new StruCntBaseStiffenerRec();
                    else if (line.StartsWith("STIFFENERS_GENERAL_DATA"))
                        currRecord = new StruCntStiffenersRec();
                    else if (line.StartsWith("DOUBLER_PLATE_"))
                        currRecord = new StruCntDoublerPlateRec(DOUBLER_PLATE_CATEGORY.Undefined);
                    else if (line.StartsWith("BACKING_PLATE_"))
                        currRecord = new StruCntBackingPlateRec(RIB_BACKING_PLATE_CATEGORY.Undefined);
                    else if (line.StartsWith("RIB_PLATE_"))
                        currRecord = new StruCntRibPlateRec(RIB_BACKING_PLATE_CATEGORY.Undefined);
                    else if (line.StartsWith("TRANSVERSE_STIFFENER_"))
                    {
                        // Morris and K-stiffener keywords are tried first, and any other
                        // transverse line becomes a generic record with an Undefined category.
                        if (line.StartsWith(StruCntTransverseRec.GetKeyWord(TRANSVERSE_CATEGORY.Morris)))
                            currRecord = new StruCntMorrisRec();
                        else if (line.StartsWith(StruCntTransverseRec.GetKeyWord(TRANSVERSE_CATEGORY.KStiffener)))
                            currRecord = new StruCntTransKRec();
                        else
                            currRecord = new StruCntTransverseRec(TRANSVERSE_CATEGORY.Undefined);
                    }
                    #endregion

                    #region Base plate
                    else if (line.StartsWith("BASE_PLATE"))
                        currRecord = new StruCntBasePlateRec();
                    else if (line.StartsWith("HDBOLTGRID"))
                        currRecord = new StruCntHDBoltgridRec(); 
                    else if (line.StartsWith("HOOKGRID"))
                        currRecord = new StruCntHookgridRec(); 
                    else if (line.StartsWith("EC3_CONCRETE"))
                        currRecord = new StruCntEC3ConcreteRec();
                    else if (line.StartsWith("GROUTHOLES"))
                        currRecord = new StruCntGroutHoleRec();
                    else if (line.StartsWith("GROUT"))
                        currRecord = new StruCntGroutRec();
                    else if (line.StartsWith("HDBOLTSDATA"))
                        currRecord = new StruCntHDBoltsRec();
                    else if (line.StartsWith("CONCRETE"))  //Has to be after ec3 concrete !
                        currRecord = new StruCntConcreteRec();
                    else if (line.StartsWith("SHEAR_STUDS"))
                        currRecord = new StruCntShearStudsRec();
                    else if (line.StartsWith("SHEAR_LUG"))
                        currRecord = new StruCntShearLugRec();
                    else if (line.StartsWith("WASHER"))
                        currRecord = new StruCntTopWasherRec();
                    else if (line.StartsWith("PLATECLR_"))
                        currRecord = new StruCntPlateClearenceRec(); 
                    #endregion

                    // A null currRecord means the line matched no prefix. It is passed over
                    // without reading further.
                    if (currRecord != null)
                    {
                        // The record reads its own lines from the shared reader, so the loop's
                        // next ReadLine starts after them.
                        currRecord.Import(srFile);
                        // KeyWord is read only after Import, so a record created with an Undefined
                        // category is stored under the keyword it has after reading. Hashtable.Add
                        // throws on a repeated keyword, which ends the import through the general
                        // catch as FILE_RD and names that keyword.
                        m_FileRecords.Add(currRecord.KeyWord, currRecord);
                        // Example: header, CONNECTION_TYPE, COLUMN and BEAM_LEFT keep the flag
                        // true. One PLATE_COLUMN_WEB record makes it false, and no later record
                        // can set it back.
                        m_IsStruCadSetupFile &= hasHeader;   //if hasHeader is false, then file is not a StruSetup file...
                    }
                }
                // The reader is closed here on success. Both catch blocks close it on failure
                // before rethrowing.
                srFile.Close();
            }
            catch (ExceptionSolraVel exma)
            {
                // Closed before rethrowing so the file handle is released whichever record failed.
                if (srFile != null)
                    srFile.Close();

                // currRecord names the record being read. It is null while the header is read,
                // because the header uses a separate variable, so a header failure carries no
                // keyword.
                if (currRecord != null)
                    ExceptionSolraVel.SetExceptionSolraVelRecord(exma, currRecord.KeyWord);

                // The original exception object is rethrown after the keyword is attached.
                throw exma;
            }
            catch (Exception ex)
            {
                // Closed before wrapping so the handle is released even for non-library errors.
                if (srFile != null)
                    srFile.Close();

                // Errors that are not ExceptionSolraVel, such as IO errors, are wrapped as FILE_RD
                // and keep the original exception.
                ExceptionSolraVel exma = new ExceptionSolraVel(EXCEPTION_SOLRAVEL.FILE_RD, ex);

                // The wrapper gets the same record keyword as the ExceptionSolraVel path, so
                // callers see one exception type naming the failing record.
                if (currRecord != null)
                    ExceptionSolraVel.SetExceptionSolraVelRecord(exma, currRecord.KeyWord);

                throw exma;
            }
        }

        /// <summary>
        /// Export to Strucnt file format (*.cnt)
        /// </summary>
        /// <param name="filename"></param>
        public void Export(string filename)
        {
            StreamWriter srFile = null;
            IStruCntRecord currRecord = null;
            try
            {
                // The header is fetched first so it can be written ahead of everything else. It is
                // also the first record a failure can be attributed to.
                IStruCntRecord headerRecord = Header;   //forced to have it at first.
                currRecord = headerRecord;
                // Without a "VERSION" record nothing is opened or written. The INVALID_MODEL
                // exception goes to the first catch with the writer null and currRecord null, so
                // it carries no keyword.
                if (headerRecord == null)
                    throw new ExceptionSolraVel(EXCEPTION_SOLRAVEL.INVALID_MODEL);

                // The writer comes from StruCntReaderWriter and is created only after the header
                // check passes.
                srFile = StruCntReaderWriter.GetStruCntStreamWriter(filename);
                headerRecord.Export(srFile);
                // Hashtable enumeration does not follow insertion order. Apart from the header,
                // records are written in an order unrelated to the order they were added or
                // imported.
                foreach (string key in m_FileRecords.Keys)
                {
                    //We already have exported the header...
                    if (key == headerRecord.KeyWord)
                        continue;

                    // currRecord is updated before each Export, so a failure is reported under the
                    // keyword of the record being written.
                    currRecord = m_FileRecords[key] as IStruCntRecord;
                    currRecord.Export(srFile);
                }
                
                // A fixed end marker line follows the last record. It matches none of the prefixes
                // Import tests, so reading the file back skips it.
                srFile.WriteLine("EOF<--------------------");
                srFile.Close();
            }
            catch (ExceptionSolraVel exma)
            {
                // The writer is closed on failure too. Whatever was written before the error stays
                // in the file.
                if (srFile != null)
                    srFile.Close();

                // The failing record's keyword is attached before the original exception is
                // rethrown.
                if (currRecord != null)
                    ExceptionSolraVel.SetExceptionSolraVelRecord(exma, currRecord.KeyWord);

                throw exma;
            }
            catch (System.Exception ex)
            {
                if (srFile != null)
                    srFile.Close();

                // Any other error, such as an IO failure, is wrapped as FILE_WR with the original
                // as its inner exception, then tagged with the current record's keyword.
                ExceptionSolraVel exma = new ExceptionSolraVel(EXCEPTION_SOLRAVEL.FILE_WR, ex);

                if (currRecord != null)
                    ExceptionSolraVel.SetExceptionSolraVelRecord(exma, currRecord.KeyWord);

                throw exma;
            }
        }
        #endregion
    }
}
