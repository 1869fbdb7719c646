/*
 * Reads hand-written record files in older formats through ImportText and checks how each version
 * maps onto the current record fields. The tests show which lines a version lacks and which
 * default fills them, where values change places, and when an old version is refused with an
 * error. Every file opens with a VERSION line, and each record ends with a line holding only *.
 */
using ObneLin.Records;
using Xunit;
using static ObneLin.Tests.CntFiles;

namespace ObneLin.Tests
{
    /// <summary>Records written by older versions, read from hand-written files.</summary>
    public class RecordVersionTests
    {
        /// <summary>
        /// This is the smallest header, a version line closed by *, and the header test shows it is
        /// read as an AISC file.
        /// </summary>
        private const string Header = "VERSION 1.0\n*\n";

        [Fact]
        public void OldBoltGridsSwapPitchesAndReadBoltsWithoutDesignation()
        {
            // Version 1.0 grids have no designation line, so Designation reads as the string
            // "null", and a lower-case grade is upper-cased. Their two pitches come columns first,
            // so 75 becomes DistColumns and 100 becomes DistRows.
            StruCntFile read = ImportText(Header +
                "BOLTGRID_COLUMN_WEB_UP\n1.0\na325\n20\n3\n2\n75\n100\n1\n22\n30\n40\n*\n" +
                "BOLTGRID_COLUMN_WEB_LO\n1.1\nA490\n24\nM24\n4\n2\n70\n90\n2\n26\n35\n45\n*\n" +
                "END_BOLTGRID_BEAM_LEFT\n1.1\nA325\n20\n2\n2\n75\n90\n1\n22\n50\n60\n35\n40\n3\n*\n");

            StruCntBoltgridColWebUpRec v10 = read.BoltgridColWebUp;
            Assert.Equal("A325", v10.Bolt.Grade);
            Assert.Equal(20, v10.Bolt.Diameter);
            Assert.Equal("null", v10.Bolt.Designation);
            Assert.Equal(3, v10.Rows);
            Assert.Equal(100, v10.DistRows);
            Assert.Equal(75, v10.DistColumns);
            Assert.Equal(22, v10.Hole.Diameter);
            // Dx and Dy follow the hole diameter as 30 then 40, and DyCross, which has no line at
            // this version, stays 0.
            Assert.Equal(40, v10.Dy);
            Assert.Equal(30, v10.Dx);
            Assert.Equal(0, v10.DyCross);

            // Version 1.1 adds the designation line (M24) after the diameter, which pushes each
            // later value down one line compared with 1.0.
            StruCntBoltgridColWebLoRec v11 = read.BoltgridColWebLo;
            Assert.Equal("M24", v11.Bolt.Designation);
            Assert.Equal(90, v11.DistRows);
            Assert.Equal(45, v11.Dy);

            // The end grid has no designation line even at version 1.1, and its trailing values
            // fill Pf, Dx and the layout type.
            StruCntEndBoltgridBmLeftRec end = read.EndBoltgridBmLeft;
            Assert.Equal("null", end.Bolt.Designation);
            Assert.Equal(75, end.DistColumns);
            Assert.Equal(50, end.Pf);
            Assert.Equal(40, end.Dx);
            Assert.Equal(3, end.TypeLayout);
        }

        [Fact]
        public void OldPlateLayoutsFillDefaults()
        {
            // Version 1.0 plate records have no lines for condition, side or shop member, so these
            // fall back to BOLTED, BOTH_SIDES and COLUMN_BELOW. The expected height of 90 is not
            // itself a line of the record.
            StruCntFile read = ImportText(Header +
                "PLATE_COLUMN_WEB\n1.0\na36\n10\n0\n80\n10\n*\n" +
                "PLATECLR_BEAMLEFTWEB\n1.6\n5\n2\n1\na36\n12\n5\n1\n*\n");

            StruCntPlateColumnWebRec web = read.PlateColumnWeb;
            Assert.Equal(90, web.Plate.Height);
            Assert.Equal(10, web.Dend);
            Assert.Equal(10, web.Plate.Thickness);
            Assert.Equal(CONDITION_FLAGS.BOLTED, web.Condition);
            Assert.Equal(WEB_SIDE_FLAG.BOTH_SIDES, web.Side);
            Assert.Equal(MEMBER_TYPE.COLUMN_BELOW, web.ShopMember);

            // The 1.6 clearance record is marked present and upper-cases its grade, leaves Dtop at
            // 0, gets BEAM_LEFT (the member in its name) as shop member, and FIELD_FREE as
            // shop/field.
            StruCntPlateClearenceRec clr = read.PlateClrBeamLeftWeb;
            Assert.True(clr.Present);
            Assert.Equal("A36", clr.Plate.Grade);
            Assert.Equal(12, clr.Plate.Thickness);
            Assert.Equal(0, clr.Dtop);
            Assert.Equal(MEMBER_TYPE.BEAM_LEFT, clr.ShopMember);
            Assert.Equal(SHOP_FIELD_TYPE.FIELD_FREE, clr.ShopField);
        }

        [Fact]
        public void DoublerPlateVersion10HasNoGradeThicknessOrSpecs()
        {
            // The doubler plate is fetched from the file by category, and version 1.0 has no
            // thickness or grade lines, so these come back as 0 and "null".
            StruCntDoublerPlateRec dp = ImportText(Header +
                "DOUBLER_PLATE_LEFT\n1.0\n1\n1\n2\n1\n300\n20\n30\n150\n1\n2\n*\n")
                .DoublerPlateStiffenerEC3(DOUBLER_PLATE_CATEGORY.Left);

            Assert.True(dp.Present);
            Assert.Equal(WEB_SIDE_FLAG.BACK_SIDE, dp.WebSide);
            Assert.Equal(300, dp.Height);
            Assert.Equal(150, dp.Width);
            Assert.Equal(0, dp.Thickness);
            Assert.Equal("null", dp.Grade);
            Assert.Equal(WELD_TYPE.STAGGERED, dp.WeldTypeF);
        }

        /// <summary>
        /// Version 1.0 carries only the type, 1.1 adds the position and 1.2 adds the annex; a
        /// missing position defaults to 0 and a missing annex to 2.
        /// </summary>
        [Theory]
        [InlineData("1.0\n4\n", 0, 2)]
        [InlineData("1.1\n4\n3\n", 3, 2)]
        [InlineData("1.2\n4\n3\n1\n", 3, 1)]
        public void ConnectionTypeAnnexDefaultsToTwoBeforeVersion12(string body, int position, int annex)
        {
            StruCntConnectionTypeRec type = ImportText(Header + "CONNECTION_TYPE\n" + body + "*\n").ConnectionType;
            Assert.Equal(4, type.ConnectionType);
            Assert.Equal(position, type.Position);
            Assert.Equal(annex, type.Annex);
        }

        [Fact]
        public void HeaderTypeLineStartsAtVersion14()
        {
            // Before version 1.4 there is no type line, and the design code defaults to AISC.
            Assert.Equal(DESIGN_CODE.AISC, ImportText(Header).Header.DatType);

            // Lines before VERSION are read too: the text after the leading * line becomes the
            // macro description, trimmed. The 2 after VERSION 1.4 selects EC3, and CMP_LOGO sets
            // the logo path.
            StruCntFile v14 = ImportText("* old\n Old splice\nVERSION 1.4\n2\nPROJECT=P\nENGINEER=E\nDESCRIPTION=D\nCOMPANY=C\nCMP_LOGO=L\n*\n");
            Assert.Equal(DESIGN_CODE.EC3, v14.Header.DatType);
            Assert.Equal("Old splice", v14.Header.MacroDescription);
            Assert.Equal("L", v14.Header.CompanyLogoPath);
            Assert.False(v14.Header.Valid);
        }

        [Theory]
        [InlineData("COLUMN\n1.5\n", "Record : COLUMN- Current Version : 2.2- Found Version : 1.5")]
        [InlineData("BEAM_LEFT\n1.9\n", "Record : BEAM_LEFT- Current Version : 2.1- Found Version : 1.9")]
        public void MembersBelowVersion20AreRefused(string record, string message)
        {
            // Member records older than 2.0 raise RECORD_VERSION_NS. The message names the record,
            // that record's current version (2.2 for COLUMN, 2.1 for BEAM_LEFT) and the version
            // found.
            ExceptionSolraVel e = ImportError(Header + record + "W12X26\n*\n");
            Assert.Equal(EXCEPTION_SOLRAVEL.RECORD_VERSION_NS, e.CodeSolraVel);
            Assert.EndsWith(message, e.CodeToMessage());
        }
    }
}
