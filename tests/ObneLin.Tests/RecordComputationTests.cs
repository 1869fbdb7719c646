/*
 * Checks the geometry and keywords that connection records work out for themselves. It covers
 * bolt-grid spans from row and column counts and pitches, and haunch lengths and angles from a
 * length, an angle and the profile depth. It also covers the end kinds that column records impose
 * and the keyword strings built from member, face and category. Each test builds its records
 * directly, with no file read.
 */
using ObneLin.Records;
using Xunit;

namespace ObneLin.Tests
{
    public class RecordComputationTests
    {
        [Fact]
        public void BoltGridSpansFollowRowsAndPitches()
        {
            // Spans count the gaps between bolts, not the bolts: height (4 − 1) × 75 = 225 and
            // width (2 − 1) × 90 = 90.
            StruCntBoltgridSymmetricalRec grid = new StruCntBoltgridBmLeftWebRec { Rows = 4, DistRows = 75, Columns = 2, DistColumns = 90 };
            Assert.Equal(225, grid.Height);
            Assert.Equal(90, grid.Width);

            // A table grid starts with one row and zero height, and each added pitch adds a row,
            // so three pitches give four rows and a height of 60 + 80 + 60 = 200.
            StruCntBoltgridTableRec table = new StruCntBoltgridTableEndPlateLeftRec();
            Assert.Equal(1, table.Rows);
            Assert.Equal(0, table.Height);
            table.AddRows(new List<double> { 60, 80, 60 });
            table.AddColumn(100);
            Assert.Equal(4, table.Rows);
            Assert.Equal(200, table.Height);
            // Row(i) returns the i-th pitch (0..2 here), and an index outside that range, such as
            // 3 or −1, returns 0 rather than throwing.
            Assert.Equal(80, table.Row(1));
            Assert.Equal(0, table.Row(3));
            Assert.Equal(0, table.Row(-1));
            Assert.Equal(2, table.Columns);
            Assert.Equal(100, table.Width);
        }

        [Fact]
        public void HaunchGeometryUsesLengthAngleAndProfileDepth()
        {
            StruCntHaunchRec haunch = new StruCntHaunchLeftRec { Length = 1000 };
            // The first profile value, 300, is the depth that the haunch formulas add in.
            haunch.Haunch.Profile.Values = new List<double> { 300, 150, 7.1, 10.7, 15 };

            // With Length 1000 and an angle of 0.1 rad: horizontal length 1000·cos 0.1 = 995.004,
            // X1h = 1000·sin 0.1 = 99.833, X2h = 99.833 + 300 = 399.833, and the flange length is
            // √(995.004² + 399.833²) ≈ 1072.3.
            Assert.Equal(995.004, haunch.LengthHaunchHor(0.1), 3);
            Assert.Equal(99.833, haunch.X1h(0.1), 3);
            Assert.Equal(399.833, haunch.X2h(0.1), 3);
            Assert.Equal(Math.Atan(399.833 / 995.004), haunch.AngleH(0.1), 5);
            Assert.Equal(1072.3, haunch.LHaunchFlange(0.1), 1);

            // With a zero length the angle comes out as exactly 0.
            haunch.Length = 0;
            Assert.Equal(0, haunch.AngleH(0.1));
        }

        [Fact]
        public void ColumnsBelowAndAboveHaveFixedEnds()
        {
            // Only a plain COLUMN keeps the end it is given, whatever the initializer sets:
            // COLUMN_BELOW is forced to TOP_END and COLUMN_ABOVE to BOTTOM_END.
            StruCntColumnRec column = new StruCntColumnRec(MEMBER_TYPE.COLUMN) { EndInJnt = END_TYPE.TOP_END };
            StruCntColumnRec below = new StruCntColumnRec(MEMBER_TYPE.COLUMN_BELOW) { EndInJnt = END_TYPE.CONTINUOUS };
            StruCntColumnRec above = new StruCntColumnRec(MEMBER_TYPE.COLUMN_ABOVE) { EndInJnt = END_TYPE.TOP_END };
            Assert.Equal(END_TYPE.TOP_END, column.EndInJnt);
            Assert.Equal(END_TYPE.TOP_END, below.EndInJnt);
            Assert.Equal(END_TYPE.BOTTOM_END, above.EndInJnt);
        }

        [Fact]
        public void KeywordsFollowMemberFaceAndCategory()
        {
            // A record built for a member type outside its own kind, such as a column record given
            // a beam type, gets an empty keyword.
            Assert.Equal("COLUMN_BELOW", new StruCntColumnRec(MEMBER_TYPE.COLUMN_BELOW).KeyWord);
            Assert.Equal("", new StruCntColumnRec(MEMBER_TYPE.BEAM_LEFT).KeyWord);
            Assert.Equal("", new StruCntBeamRec(MEMBER_TYPE.COLUMN).KeyWord);
            Assert.Equal("BEAM_PRIMARY", new StruCntBeamRec(MEMBER_TYPE.BEAM_PRIMARY).KeyWord);
            Assert.True(StruCntRecordBuilder.IsSecondaryBeam(MEMBER_TYPE.BEAM_RIGHT));
            Assert.False(StruCntRecordBuilder.IsSecondaryBeam(MEMBER_TYPE.BEAM_PRIMARY));

            // Clearance keywords join PLATECLR_ with the member and face names with their
            // underscores removed; with no member or face, only the prefix remains.
            Assert.Equal("PLATECLR_BEAMRIGHTFLANGEUPIN", new StruCntPlateClearenceRec(MEMBER_TYPE.BEAM_RIGHT, MEMBER_FACE.FLANGE_UP_IN).KeyWord);
            Assert.Equal("PLATECLR_COLUMNABOVEEND", new StruCntPlateClearenceRec(MEMBER_TYPE.COLUMN_ABOVE, MEMBER_FACE.END).KeyWord);
            Assert.Equal("PLATECLR_", new StruCntPlateClearenceRec().KeyWord);

            // Each category maps to a fixed suffix and Undefined maps to UNDEFINED, while the file
            // lookup returns null for an undefined base stiffener.
            Assert.Equal("TRANSVERSE_STIFFENER_LBRTS", StruCntTransverseRec.GetKeyWord(TRANSVERSE_CATEGORY.LBtmToRTpSlp));
            Assert.Equal("TRANSVERSE_STIFFENER_UNDEFINED", StruCntTransverseRec.GetKeyWord(TRANSVERSE_CATEGORY.Undefined));
            Assert.Equal("TRANSVERSE_STIFFENER_K", new StruCntTransKRec().KeyWord);
            Assert.Equal("DOUBLER_PLATE_WEB", new StruCntDoublerPlateRec(DOUBLER_PLATE_CATEGORY.LeftRight).KeyWord);
            Assert.Equal("DOUBLER_PLATE_UNDEFINED", new StruCntDoublerPlateRec(DOUBLER_PLATE_CATEGORY.Undefined).KeyWord);
            Assert.Equal("BASESTIFFENER_UNDEFINED", new StruCntBaseStiffenerRec().KeyWord);
            Assert.Equal("BACKING_PLATE_UNDEFINED", StruCntBackingPlateRec.GetKeyWord(RIB_BACKING_PLATE_CATEGORY.Undefined));
            Assert.Equal("RIB_PLATE_RIGHT", new StruCntRibPlateRec(RIB_BACKING_PLATE_CATEGORY.Right).KeyWord);
            Assert.Null(new StruCntFile().BaseStiffener(STIFFENER_BASE_CATEGORY.Undefined));
        }
    }
}
