/*
 * Round-trip tests for StruCntFile, where a macro is exported to text, imported again and its
 * values compared. The macro is either built with the Add methods or given filled records
 * directly. The tests pin what the builders change on the way: a section name like "w12*26" reads
 * back as "W12X26", grades are upper-cased and the description is trimmed. They also pin how
 * numbers are written under a comma culture and when an imported file counts as a setup file.
 * AllRecords pairs each record type with the StruCntFile accessor that must return it after
 * import, and a new record type has to be added there for the dispatch test to cover it.
 */
using System.Globalization;
using ObneLin.Records;
using Xunit;
using static ObneLin.Tests.CntFiles;

namespace ObneLin.Tests
{
    public class MacroFileTests
    {
        [Fact]
        public void BuiltMacroSurvivesExportAndImport()
        {
            // Every builder value is read back after the round trip, including a fractional angle
            // and a negative Y offset on the left beam.
            StruCntFile macro = new StruCntFile();
            macro.AddHeader(DESIGN_CODE.AISC, "Splice", "ACME", "Eng", "Proj", "Desc", "logo.png", true);
            macro.AddConnectionType((int)CON_TYPE_AISC.ColumnSplice);
            // Lower-case inputs here come back as "W12X26" and "A992" in the asserts below.
            macro.AddColumn("w12*26", "a992", DESIGN_CODE.AISC);
            macro.AddBeamLeft("W10X12", "A36", DESIGN_CODE.AISC, 0.25, -12.5);

            StruCntFile read = ImportText(ExportText(macro));

            Assert.Equal(DESIGN_CODE.AISC, read.Header.DatType);
            Assert.Equal("Splice", read.Header.MacroDescription);
            Assert.Equal("ACME", read.Header.Company);
            Assert.Equal("Eng", read.Header.Engineer);
            Assert.Equal("Proj", read.Header.Project);
            Assert.Equal("Desc", read.Header.Description);
            Assert.Equal("logo.png", read.Header.CompanyLogoPath);
            Assert.True(read.Header.Valid);
            Assert.Equal((int)CON_TYPE_AISC.ColumnSplice, read.ConnectionType.ConnectionType);
            Assert.Equal("W12X26", read.Column.Column.Section.Profile.Name);
            Assert.Equal("A992", read.Column.Column.Grade);
            Assert.Equal(0.25, read.BeamLeft.Angle);
            Assert.Equal(-12.5, read.BeamLeft.Yoffset);
        }

        [Fact]
        public void BuilderOverloadsFillTheirRecords()
        {
            StruCntFile macro = new StruCntFile();
            // The leading and trailing spaces of " Apex  " are gone after import, and the false
            // flag comes back as Valid = false.
            macro.AddHeader(DESIGN_CODE.EC3, " Apex  ", "", "", "", "", "", false);
            // Position 5 can be read right after the call, before any export.
            macro.AddConnectionTypePosition(3, 5);
            Assert.Equal(5, macro.ConnectionType.Position);
            // After this call the read-back connection type is 6, the annex is 4 and the position
            // is 0, not the 5 set just before, so the annex call does not keep the earlier
            // position.
            macro.AddConnectionTypeAnnex(6, 4);
            // The column below reads back with END_TYPE.TOP_END and the column above with
            // BOTTOM_END, and both keep the EC3 design code in their section.
            macro.AddColumnBelow("HEA200", "S235", DESIGN_CODE.EC3);
            macro.AddColumnAbove("HEA200", "S235", DESIGN_CODE.EC3);
            // AddBeamPrimary takes only an angle, and its Y offset reads back as 0.
            macro.AddBeamPrimary("IPE300", "S355", DESIGN_CODE.EC3, 0.1);
            macro.AddBeamRight("IPE200", "S355", DESIGN_CODE.EC3, 0.2, 30);
            macro.AddExtraData("HCOL", 300.0);
            macro.AddExtraData("LCOL", 12.5);
            // Passing null does not throw, and the asserts after import do not look at connection
            // data.
            macro.AddConnectionData(null);
            // Extra values can be read by key before any export.
            Assert.Equal(300.0, macro.ExtraData.GetValue("HCOL"));

            StruCntFile read = ImportText(ExportText(macro));

            Assert.Equal("Apex", read.Header.MacroDescription);
            Assert.Equal(DESIGN_CODE.EC3, read.Header.DatType);
            Assert.False(read.Header.Valid);
            Assert.Equal(6, read.ConnectionType.ConnectionType);
            Assert.Equal(0, read.ConnectionType.Position);
            Assert.Equal(4, read.ConnectionType.Annex);
            Assert.Equal(END_TYPE.TOP_END, read.ColumnBelow.EndInJnt);
            Assert.Equal(END_TYPE.BOTTOM_END, read.ColumnAbove.EndInJnt);
            Assert.Equal(DESIGN_CODE.EC3, read.ColumnBelow.Column.Section.SectionAdapter);
            Assert.Equal(0.1, read.BeamPrimary.Angle);
            Assert.Equal(0, read.BeamPrimary.Yoffset);
            Assert.Equal(30, read.BeamRight.Yoffset);
            Assert.Equal(300.0, read.ExtraData.GetValue("HCOL"));
            Assert.Equal(12.5, read.ExtraData.GetValue("LCOL"));
            // A key that was never added reads as 0.0 instead of throwing.
            Assert.Equal(0.0, read.ExtraData.GetValue("NONE"));
        }

        /// <summary>
        /// Each record is built with the member, face or category arguments its constructor needs,
        /// and the lambda fetches the matching record from an imported file. Several accessors take
        /// a category, so the same record class can appear more than once under different keywords.
        /// </summary>
        public static IEnumerable<(IStruCntRecord Record, Func<StruCntFile, object> Get)> AllRecords()
        {
            StruCntExtraDataRec extra = new StruCntExtraDataRec();
            // The extra data record is given one value, HCOL = 310.5, before being returned.
            extra.AddExtraValue("HCOL", 310.5);
            yield return (extra, f => f.ExtraData);
            yield return (new StruCntConnectionTypeRec(), f => f.ConnectionType);
            yield return (new StruCntConnectionDataAISCRec(), f => f.ConnectionDataAISC);
            yield return (new StruCntConnectionDataEC3Rec(), f => f.ConnectionDataEC3);
            yield return (new StruCntConnectionDataAURec(), f => f.ConnectionDataAU);
            yield return (new StruCntColumnRec(MEMBER_TYPE.COLUMN), f => f.Column);
            yield return (new StruCntColumnRec(MEMBER_TYPE.COLUMN_BELOW), f => f.ColumnBelow);
            yield return (new StruCntColumnRec(MEMBER_TYPE.COLUMN_ABOVE), f => f.ColumnAbove);
            yield return (new StruCntBeamRec(MEMBER_TYPE.BEAM_PRIMARY), f => f.BeamPrimary);
            yield return (new StruCntBeamRec(MEMBER_TYPE.BEAM_LEFT), f => f.BeamLeft);
            yield return (new StruCntBeamRec(MEMBER_TYPE.BEAM_RIGHT), f => f.BeamRight);
            yield return (new StruCntPlateColumnWebRec(), f => f.PlateColumnWeb);
            yield return (new StruCntPlateColumnFlangeRec(), f => f.PlateColumnFlange);
            yield return (new StruCntPlateBeamLeftWebRec(), f => f.PlateBmLeftWeb);
            yield return (new StruCntPlateBeamRightWebRec(), f => f.PlateBmRightWeb);
            yield return (new StruCntPlateBeamLeftFlangeUpRec(), f => f.PlateBmLeftFlangeUp);
            yield return (new StruCntPlateBeamLeftFlangeLoRec(), f => f.PlateBmLeftFlangeLo);
            yield return (new StruCntPlateBeamRightFlangeUpRec(), f => f.PlateBmRightFlangeUp);
            yield return (new StruCntPlateBeamRightFlangeLoRec(), f => f.PlateBmRightFlangeLo);
            yield return (new StruCntPlateBeamPrimaryFlangeUpRec(), f => f.PlateBmPrimaryFlangeUp);
            yield return (new StruCntPlateBeamPrimaryFlangeLoRec(), f => f.PlateBmPrimaryFlangeLo);
            yield return (new StruCntEndPlateBeamLeftRec(), f => f.EndPlateBmLeft);
            yield return (new StruCntEndPlateBeamRightRec(), f => f.EndPlateBmRight);
            yield return (new StruCntBoltgridColWebUpRec(), f => f.BoltgridColWebUp);
            yield return (new StruCntBoltgridColWebLoRec(), f => f.BoltgridColWebLo);
            yield return (new StruCntBoltgridColFlangeUpRec(), f => f.BoltgridColFlangeUp);
            yield return (new StruCntBoltgridColFlangeLoRec(), f => f.BoltgridColFlangeLo);
            yield return (new StruCntBoltgridBmLeftWebRec(), f => f.BoltgridBmLeftWeb);
            yield return (new StruCntBoltgridBmRightWebRec(), f => f.BoltgridBmRightWeb);
            yield return (new StruCntBoltgridBmLeftFlangeUpRec(), f => f.BoltgridBmLeftFlangeUp);
            yield return (new StruCntBoltgridBmLeftFlangeLoRec(), f => f.BoltgridBmLeftFlangeLo);
            yield return (new StruCntBoltgridBmRightFlangeUpRec(), f => f.BoltgridBmRightFlangeUp);
            yield return (new StruCntBoltgridBmRightFlangeLoRec(), f => f.BoltgridBmRightFlangeLo);
            yield return (new StruCntBoltgridBmpPrimaryFlangeUpRec(), f => f.BoltgridBmPrimaryFlangeUp);
            yield return (new StruCntBoltgridBmpPrimaryFlangeLoRec(), f => f.BoltgridBmPrimaryFlangeLo);
            yield return (new StruCntBoltgridEndPlateLeftRec(), f => f.BoltgridEndPlateLeft);
            yield return (new StruCntBoltgridEndPlateRightRec(), f => f.BoltgridEndPlateRight);
            yield return (new StruCntBoltgridTableEndPlateLeftRec(), f => f.BoltgridTableEndPlateLeft);
            yield return (new StruCntBoltgridTableEndPlateRightRec(), f => f.BoltgridTableEndPlateRight);
            yield return (new StruCntEndBoltgridBmLeftRec(), f => f.EndBoltgridBmLeft);
            yield return (new StruCntEndBoltgridBmRightRec(), f => f.EndBoltgridBmRight);
            yield return (new StruCntWeldBeamLeftWebRec(), f => f.WeldBeamLeftWeb);
            yield return (new StruCntWeldBeamLeftFlangeRec(), f => f.WeldBeamLeftFlange);
            yield return (new StruCntWeldBeamLeftTopFlangeRec(), f => f.WeldBeamLeftTopFlange);
            yield return (new StruCntWeldBeamLeftBottomFlangeRec(), f => f.WeldBeamLeftBottomFlange);
            yield return (new StruCntWeldBeamRightWebRec(), f => f.WeldBeamRightWeb);
            yield return (new StruCntWeldBeamRightFlangeRec(), f => f.WeldBeamRightFlange);
            yield return (new StruCntWeldBeamRightTopFlangeRec(), f => f.WeldBeamRightTopFlange);
            yield return (new StruCntWeldBeamRightBottomFlangeRec(), f => f.WeldBeamRightBottomFlange);
            yield return (new StruCntWeldColumnAboveWebRec(), f => f.WeldColumnAboveWeb);
            yield return (new StruCntWeldColumnAboveFlangeRec(), f => f.WeldColumnAboveFlange);
            yield return (new StruCntCutBeamLeftRec(), f => f.CutBeamLeft);
            yield return (new StruCntCutBeamRightRec(), f => f.CutBeamRight);
            yield return (new StruCntHaunchLeftRec(), f => f.HaunchLeft);
            yield return (new StruCntHaunchRightRec(), f => f.HaunchRight);
            yield return (new StruCntStiffEndPlateLeftRec(), f => f.StiffEndPlateLeft);
            yield return (new StruCntStiffEndPlateRightRec(), f => f.StiffEndPlateRight);
            yield return (new StruCntBaseStiffenerRec(STIFFENER_BASE_CATEGORY.Web), f => f.BaseStiffener(STIFFENER_BASE_CATEGORY.Web));
            yield return (new StruCntBaseStiffenerRec(STIFFENER_BASE_CATEGORY.Flange), f => f.BaseStiffener(STIFFENER_BASE_CATEGORY.Flange));
            yield return (new StruCntBaseStiffenerRec(STIFFENER_BASE_CATEGORY.Transverse), f => f.BaseStiffener(STIFFENER_BASE_CATEGORY.Transverse));
            yield return (new StruCntStiffenersRec(), f => f.StiffenersGeneralData);
            // The LeftRight and Right doubler plates are fetched through the AISC accessor, and
            // Left through the EC3 accessor.
            yield return (new StruCntDoublerPlateRec(DOUBLER_PLATE_CATEGORY.LeftRight), f => f.DoublerPlateStiffenerAISC(DOUBLER_PLATE_CATEGORY.LeftRight));
            yield return (new StruCntDoublerPlateRec(DOUBLER_PLATE_CATEGORY.Left), f => f.DoublerPlateStiffenerEC3(DOUBLER_PLATE_CATEGORY.Left));
            yield return (new StruCntDoublerPlateRec(DOUBLER_PLATE_CATEGORY.Right), f => f.DoublerPlateStiffenerAISC(DOUBLER_PLATE_CATEGORY.Right));
            yield return (new StruCntBackingPlateRec(RIB_BACKING_PLATE_CATEGORY.Left), f => f.BackingPlateEC3(RIB_BACKING_PLATE_CATEGORY.Left));
            yield return (new StruCntBackingPlateRec(RIB_BACKING_PLATE_CATEGORY.Right), f => f.BackingPlateEC3(RIB_BACKING_PLATE_CATEGORY.Right));
            yield return (new StruCntRibPlateRec(RIB_BACKING_PLATE_CATEGORY.Left), f => f.RibPlateEC3(RIB_BACKING_PLATE_CATEGORY.Left));
            yield return (new StruCntRibPlateRec(RIB_BACKING_PLATE_CATEGORY.Right), f => f.RibPlateEC3(RIB_BACKING_PLATE_CATEGORY.Right));
            // Morris and KStiffener have record types of their own, while the fourteen categories
            // in the loop below share StruCntTransverseRec.
            yield return (new StruCntMorrisRec(), f => f.TransverseStiffenerAISC(TRANSVERSE_CATEGORY.Morris));
            yield return (new StruCntTransKRec(), f => f.TransverseStiffenerEC3(TRANSVERSE_CATEGORY.KStiffener));
            // Each foreach iteration has its own c, so every lambda fetches its own category
            // rather than the last one.
            foreach (TRANSVERSE_CATEGORY c in new[] { TRANSVERSE_CATEGORY.NStiffener, TRANSVERSE_CATEGORY.CapPlate,
                TRANSVERSE_CATEGORY.LeftTop, TRANSVERSE_CATEGORY.LeftBottom, TRANSVERSE_CATEGORY.RightTop,
                TRANSVERSE_CATEGORY.RightBottom, TRANSVERSE_CATEGORY.BothTop, TRANSVERSE_CATEGORY.BothBottom,
                TRANSVERSE_CATEGORY.LTpToRBtm, TRANSVERSE_CATEGORY.LBtmToRTp, TRANSVERSE_CATEGORY.BothTopSlp,
                TRANSVERSE_CATEGORY.BothBottomSlp, TRANSVERSE_CATEGORY.LTpToRBtmSlp, TRANSVERSE_CATEGORY.LBtmToRTpSlp })
                yield return (new StruCntTransverseRec(c), f => f.TransverseStiffenerAISC(c));
            yield return (new StruCntBasePlateRec(), f => f.BasePlate);
            yield return (new StruCntHDBoltgridRec(), f => f.HDBoltGrid);
            yield return (new StruCntHDBoltsRec(), f => f.HDBoltsData);
            yield return (new StruCntGroutHoleRec(), f => f.GroutHoles);
            yield return (new StruCntGroutRec(), f => f.Grout);
            yield return (new StruCntHookgridRec(), f => f.Hookgrid);
            yield return (new StruCntEC3ConcreteRec(), f => f.ConcreteEC3);
            yield return (new StruCntConcreteRec(), f => f.Concrete);
            yield return (new StruCntShearStudsRec(), f => f.ShearStuds);
            yield return (new StruCntShearLugRec(), f => f.ShearLug);
            yield return (new StruCntTopWasherRec(), f => f.TopWasher);
            // Two beam sides times five faces give ten plate clearance records, each fetched back
            // through PlateClr with the same pair.
            foreach (MEMBER_TYPE t in new[] { MEMBER_TYPE.BEAM_LEFT, MEMBER_TYPE.BEAM_RIGHT })
                foreach (MEMBER_FACE face in new[] { MEMBER_FACE.WEB, MEMBER_FACE.FLANGE_UP, MEMBER_FACE.FLANGE_LO,
                    MEMBER_FACE.FLANGE_UP_IN, MEMBER_FACE.FLANGE_LO_IN })
                    yield return (new StruCntPlateClearenceRec(t, face), f => f.PlateClr(t, face));
        }

        [Fact]
        public void EveryDispatchedRecordRoundTripsThroughItsGetter()
        {
            StruCntFile macro = new StruCntFile();
            macro.AddHeader(DESIGN_CODE.AISC, "All", "C", "E", "P", "D", "L", true);
            // ToList builds each record once, so the instances filled and stored are the ones
            // whose types are checked later.
            var records = AllRecords().ToList();
            foreach (var entry in records)
                macro.FileRecords[entry.Record.KeyWord] = Fill(entry.Record);
            Assert.Equal(records.Count + 1, macro.FileRecords.Count);

            string written = ExportText(macro);
            StruCntFile read = ImportText(written);

            // Each accessor must return an object of exactly the record's type, and the keyword is
            // the failure message that names the record.
            foreach (var entry in records)
                Assert.True(entry.Get(read)?.GetType() == entry.Record.GetType(), entry.Record.KeyWord);
            // Exporting the imported macro must give the same record texts, order aside, so every
            // value Fill set is both written and read.
            Assert.Equal(RecordTexts(written), RecordTexts(ExportText(read)));
            // With data records present, the imported file does not count as a setup file.
            Assert.False(read.IsStruCadSetup);
        }

        [Fact]
        public void ExportWritesDecimalPointsUnderACommaCulture()
        {
            CultureInfo saved = CultureInfo.CurrentCulture;
            try
            {
                // A clone of the invariant culture with ',' as decimal separator, set for the
                // current thread and restored in finally so later tests see the original culture.
                CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
                comma.NumberFormat.NumberDecimalSeparator = ",";
                CultureInfo.CurrentCulture = comma;
                StruCntFile macro = new StruCntFile();
                macro.AddHeader(DESIGN_CODE.AISC, "C", "", "", "", "", "", true);
                macro.AddBeamLeft("W10X12", "A36", DESIGN_CODE.AISC, 0.25, 1234.5);
                string text = ExportText(macro);

                // 1234.5 must be written with a point, and no comma may appear anywhere in the
                // text. The import under the same comma culture still reads 1234.5.
                Assert.Contains("\n1234.5\n", text);
                Assert.DoesNotContain(",", text);
                Assert.Equal(1234.5, ImportText(text).BeamLeft.Yoffset);
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
            }
        }

        [Fact]
        public void OnlyHeaderRecordsKeepTheSetupFlag()
        {
            // The smallest header, a VERSION 1.0 line closed by '*'.
            const string header = "VERSION 1.0\n*\n";
            const string type = "CONNECTION_TYPE\n1.2\n1\n0\n0\n*\n";
            // A header alone, or a header plus a connection type, keeps IsStruCadSetup true.
            // Adding a connection data record turns it false.
            Assert.True(ImportText(header).IsStruCadSetup);
            Assert.True(ImportText(header + type).IsStruCadSetup);
            Assert.False(ImportText(header + type + "CONNECTION_DATA_AU\n2.0\n0.9\n0.8\n*\n").IsStruCadSetup);
        }
    }
}
