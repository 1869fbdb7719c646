/*
 * Exercises the steel section catalogs. SteelProfileAdapter loads catalog XML files under database
 * names, lists their catalogs and sections, and builds typed profiles from them, converting AISC
 * inch values to millimetres. SectionsDBAccess and SectionData browse a single file section by
 * section. Further tests cover unit conversion, profile cloning, and the lookup StruCntFile does
 * through the shared SteelProfileAdapter.Instance when sections are added to a macro. The AISC
 * file holds the W catalog and the EC3 file holds IPE and HEA.
 */
using BIMConnect.Section;
using Xunit;

// The join test loads into the shared SteelProfileAdapter.Instance that StruCntFile uses.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObneLin.Tests
{
    public class SectionCatalogTests
    {
        /// <summary>
        /// Both catalog files are expected in a data folder beside the test assembly.
        /// </summary>
        private static readonly string Aisc = Path.Combine(AppContext.BaseDirectory, "data", "AISC.xml");
        private static readonly string Ec3 = Path.Combine(AppContext.BaseDirectory, "data", "EC3.xml");

        /// <summary>
        /// Loads AISC under the database name taken from the file (AISC, as the next test shows)
        /// and EC3 under the explicit name EC3, asserting that both loads succeed.
        /// </summary>
        private static SteelProfileAdapter LoadBoth()
        {
            SteelProfileAdapter adapter = new SteelProfileAdapter();
            Assert.True(adapter.LoadDatabase(Aisc, LoadMode.IgnoreExisting));
            Assert.True(adapter.LoadDatabase(Ec3, "EC3", LoadMode.IgnoreExisting));
            return adapter;
        }

        [Fact]
        public void LoadedCatalogsListTheirNames()
        {
            // A new adapter with nothing loaded reports itself invalid.
            SteelProfileAdapter adapter = new SteelProfileAdapter();
            Assert.False(adapter.IsValid);
            adapter = LoadBoth();

            Assert.True(adapter.IsValid);
            Assert.Equal(new[] { "AISC", "EC3" }, adapter.GetDatabaseNames());
            // Catalog names run across all loaded files in load order, and an unknown catalog
            // yields an empty sequence rather than null.
            Assert.Equal(new[] { "W", "IPE", "HEA" }, adapter.GetCatalogNames());
            Assert.Equal(new[] { "IPE200", "IPE240", "IPE300" }, adapter.GetCatalogSectionNames("IPE"));
            Assert.Equal(4, adapter.GetCatalogSectionNames("W").Count());
            Assert.Empty(adapter.GetCatalogSectionNames("UPN"));
        }

        [Fact]
        public void LoadModesDecideOnANameAlreadyLoaded()
        {
            SteelProfileAdapter adapter = new SteelProfileAdapter();
            Assert.True(adapter.LoadDatabase(Aisc, "DB", LoadMode.IgnoreExisting));
            // IgnoreNew keeps the database already named DB, so the EC3 file is skipped and IPE200
            // is not found.
            Assert.True(adapter.LoadDatabase(Ec3, "DB", LoadMode.IgnoreNew));
            Assert.Null(adapter.GetProfile("DB", "IPE200"));

            // Stored names are case-sensitive, so "db" becomes a second entry. Yet
            // GetProfile("DB", …) now finds profiles from both files, so the profile lookup
            // matches database names without regard to case.
            Assert.True(adapter.LoadDatabase(Ec3, "db", LoadMode.IgnoreExisting));
            Assert.Equal(new[] { "DB", "db" }, adapter.GetDatabaseNames());
            Assert.NotNull(adapter.GetProfile("DB", "IPE200"));
            Assert.NotNull(adapter.GetProfile("DB", "W12X26"));

            // A failed load returns false and leaves the loaded list untouched, even under
            // OvverideExisting.
            Assert.False(adapter.LoadDatabase(Ec3 + ".missing", "DB", LoadMode.OvverideExisting));
            Assert.Equal(2, adapter.GetDatabaseNames().Count());
            // Overriding drops the old DB and appends the new one, which moves it after db in the
            // list.
            Assert.True(adapter.LoadDatabase(Ec3, "DB", LoadMode.OvverideExisting));
            Assert.Equal(new[] { "db", "DB" }, adapter.GetDatabaseNames());

            // These three loads of the AISC file under its own name leave two entries called AISC.
            Assert.True(adapter.LoadDatabase(Aisc, LoadMode.IgnoreExisting));
            Assert.True(adapter.LoadDatabase(Aisc, LoadMode.IgnoreExisting));
            Assert.True(adapter.LoadDatabase(Aisc, LoadMode.OvverideExisting));
            Assert.Equal(new[] { "db", "DB", "AISC", "AISC" }, adapter.GetDatabaseNames());
        }

        [Fact]
        public void AFileThatIsNotACatalogIsRefused()
        {
            // The temporary file is deleted in the finally block even when an assertion fails.
            string notXml = Path.GetTempFileName();
            try
            {
                // Plain text is refused by both readers, and a reader whose read failed has null
                // catalog names.
                File.WriteAllText(notXml, "W12X26;12.2");
                Assert.False(new SectionsDBAccess().ReadCatalog(notXml));
                Assert.False(new SteelProfileAdapter().LoadDatabase(notXml, LoadMode.IgnoreExisting));
                Assert.Null(new SectionsDBAccess().GetCatalogNames());

                // Well-formed XML without catalog data loads successfully, but the adapter then
                // reports itself invalid.
                File.WriteAllText(notXml, "<config><setting>1</setting></config>");
                SteelProfileAdapter adapter = new SteelProfileAdapter();
                Assert.True(adapter.LoadDatabase(notXml, LoadMode.IgnoreExisting));
                Assert.False(adapter.IsValid);
            }
            finally
            {
                File.Delete(notXml);
            }
        }

        [Fact]
        public void ProfileExistsSearchesEveryLoadedFile()
        {
            SteelProfileAdapter adapter = LoadBoth();
            string catalog;

            // With a catalog given, only that catalog is searched; without one, every loaded file
            // is searched, and the section name matches regardless of case.
            Assert.True(adapter.ProfileExists("IPE200", "IPE"));
            Assert.False(adapter.ProfileExists("IPE200", "HEA"));
            Assert.False(adapter.ProfileExists("IPE200", "UPN"));
            Assert.True(adapter.ProfileExists("hea240", out catalog));
            Assert.Equal("HEA", catalog);
            Assert.False(adapter.ProfileExists("UPN100", out catalog));
            // The database name also matches regardless of case, and on failure the out catalog is
            // an empty string.
            Assert.True(adapter.ProfileExists("aisc", "W10X12", out catalog));
            Assert.Equal("W", catalog);
            Assert.False(adapter.ProfileExists("AISC", "IPE200", out catalog));
            Assert.Equal("", catalog);
        }

        [Fact]
        public void GetProfileConvertsAiscInchesToMillimetres()
        {
            SteelProfileAdapter adapter = LoadBoth();

            // AISC lengths are stored in inches and multiplied by 25.4, so d = 12.2 in gives
            // 309.88 mm and G = 3.5 in gives 88.9 mm. Team is a count and is not converted.
            SteelProfileIRolled_AISC w = Assert.IsType<SteelProfileIRolled_AISC>(adapter.GetProfile("AISC", "W12X26"));
            Assert.Equal("W", w.Catalog);
            Assert.Equal(3, w.Team);
            Assert.Equal(309.88, w.Height, 4);
            Assert.Equal(164.846, w.Width, 4);
            Assert.Equal(5.842, w.WebThickness, 4);
            Assert.Equal(9.652, w.FlangeThickness, 4);
            // the larger of K - tf (7.62) and (d - 2 tf - T) / 2 (16.7005)
            Assert.Equal(16.7005, w.Radius, 4);
            Assert.Equal(17.272, w.Kdesc, 4);
            Assert.Equal(19.05, w.K1, 4);
            Assert.Equal(88.9, w.G, 4);

            // EC3 values are already in millimetres and pass through unchanged.
            SteelProfileIRolled_EC3 ipe = Assert.IsType<SteelProfileIRolled_EC3>(adapter.GetProfile("EC3", "IPE200"));
            Assert.Equal(new[] { 200, 100, 5.6, 8.5, 12 }, new[] { ipe.Height, ipe.Width, ipe.WebThickness, ipe.FlangeThickness, ipe.Radius });
            // A profile asked for in the wrong database, or in a database not loaded, comes back
            // null.
            Assert.Null(adapter.GetProfile("EC3", "W12X26"));
            Assert.Null(adapter.GetProfile("NONE", "IPE200"));
        }

        [Fact]
        public void TryGetProfileIPicksTheNearestWithinTolerance()
        {
            SteelProfileAdapter adapter = LoadBoth();

            // The second and third arguments are height and width, matched against the section
            // within the last argument's tolerance, and −1 leaves a value out of the match. Height
            // 238 is within 10 of IPE240; adding width 235 rules out IPE240 and picks HEA240.
            Assert.Equal("IPE240", adapter.TryGetProfileI("EC3", 238, -1, -1, -1, -1, 10).Name);
            Assert.Equal("HEA240", adapter.TryGetProfileI("EC3", 235, 235, -1, -1, -1, 10).Name);
            Assert.Equal("W12X26", adapter.TryGetProfileI("AISC", 310, 165, -1, -1, -1, 1).Name);
            // A 0 in place of −1, no section within tolerance, or all-zero dimensions each give
            // null.
            Assert.Null(adapter.TryGetProfileI("EC3", 238, -1, -1, -1, 0, 10));
            Assert.Null(adapter.TryGetProfileI("EC3", 500, -1, -1, -1, -1, 10));
            Assert.Null(adapter.TryGetProfileI("EC3", 0, 0, 0, 0, 0, 10));
        }

        [Fact]
        public void OneCatalogFileCanBeBrowsed()
        {
            // Reads one file without an adapter, and the database name comes from the file itself.
            SectionsDBAccess db = new SectionsDBAccess();
            Assert.True(db.ReadCatalog(Aisc));
            Assert.Equal("AISC", db.DatabaseName);
            Assert.Equal(new[] { "W" }, db.GetCatalogNames());
            Assert.Equal(4, db.GetCatalogSectionCount("W"));
            // An unknown catalog counts 0 sections but returns null names, unlike the adapter's
            // empty sequence.
            Assert.Equal(0, db.GetCatalogSectionCount("IPE"));
            Assert.Null(db.GetCatalogSectionNames("IPE"));
            Assert.Equal(4, db.AllSections.Count());
            Assert.True(db.FindSectionCatalog("w12x26", out string catalog));
            Assert.Equal("W", catalog);
            Assert.False(db.FindSectionCatalog("IPE200", out catalog));
            Assert.Null(db.FindSection("IPE200"));

            // SectionData exposes one section's values: column 1 is Team (3) and column 2 is d in
            // inches, ten values in all. Columns without a physical unit report empty units, and
            // columns 0 and 6 have no display format.
            SectionData data = db.FindSection("W12X26", out catalog);
            Assert.True(data.Valid);
            Assert.Equal("W12X26", data.Name);
            Assert.Equal("AISC_SectDB", data.DataSet.DataSetName);
            Assert.Equal(12.2, data.GetValueFor("d"));
            Assert.Equal(3, data.GetValueFor(1));
            Assert.Null(data.GetValueFor("NoSuchColumn"));
            Assert.Equal(10, data.GetValuesCount());
            Assert.Equal("d", data.GetAttributeName(2));
            Assert.Equal("inches", data.GetUnitsFor("d"));
            Assert.Equal("", data.GetUnitsFor("Name"));
            Assert.Equal("", data.GetUnitsFor("Team"));
            Assert.Equal("#,#0.000", data.GetFormatFor(2));
            Assert.Equal("", data.GetFormatFor(0));
            Assert.Equal("", data.GetFormatFor(6));

            // An unknown section still returns an object, but it is marked invalid, with null
            // values and a count of −1.
            SectionData missing = db.FindSection("W", "W99X1");
            Assert.False(missing.Valid);
            Assert.Null(missing.GetValueFor("d"));
            Assert.Equal(-1, missing.GetValuesCount());
        }

        [Fact]
        public void UnitsConvertBothWays()
        {
            // Results are rounded to four decimals, so 0.0393 in × 25.4 = 0.99822 comes back as
            // 0.9982. The higher-order conversions use 25.4², 25.4³, 25.4⁴ and 25.4⁶, so
            // 268535866.540 mm⁶ rounds back to exactly 1.
            Assert.Equal(25.4, Units_Conversions.Inches_to_mm(1));
            Assert.Equal(0.9982, Units_Conversions.Inches_to_mm(0.0393));
            Assert.Equal(2, Units_Conversions.mm_to_inches(50.8));
            Assert.Equal(645.16, Units_Conversions.inches2_to_mm2(1));
            Assert.Equal(1, Units_Conversions.mm2_to_inches2(645.16));
            Assert.Equal(16387.064, Units_Conversions.inches3_to_mm3(1));
            Assert.Equal(1, Units_Conversions.mm3_to_inches3(16387.064));
            Assert.Equal(416231.4256, Units_Conversions.inches4_to_mm4(1));
            Assert.Equal(1, Units_Conversions.mm4_to_inches4(416231.4256));
            Assert.Equal(268535866.5401, Units_Conversions.inches6_to_mm6(1));
            Assert.Equal(1, Units_Conversions.mm6_to_inches6(268535866.540));
        }

        [Fact]
        public void CloneCopiesTheProfileDeeply()
        {
            // Clone copies the values list too, so the copy's list is equal but a different
            // instance, and Depth reads the first value, 310.
            SteelProfile profile = new SteelProfile("W12X26", SECTION_PROFILE_TYPE.WELDED_I) { Values = new List<double> { 310, 165 } };
            SteelProfile copy = (SteelProfile)profile.Clone();
            Assert.NotSame(profile, copy);
            Assert.Equal("W12X26", copy.Name);
            Assert.Equal(SECTION_PROFILE_TYPE.WELDED_I, copy.Type);
            Assert.Equal(profile.Values, copy.Values);
            Assert.NotSame(profile.Values, copy.Values);
            Assert.Equal(310, copy.Depth);

            // A rolled profile prints as its section name and has type STANDARD_I.
            SteelProfileRolled rolled = (SteelProfileRolled)new SteelProfileRolled("IPE", "IPE200").Clone();
            Assert.Equal("IPE", rolled.Catalog);
            Assert.Equal("IPE200", rolled.ToString());
            Assert.Equal(SECTION_PROFILE_TYPE.STANDARD_I, rolled.Type);

            SteelProfileAdapter adapter = LoadBoth();
            SteelProfileIRolled_AISC w = (SteelProfileIRolled_AISC)adapter.GetProfile("AISC", "W12X26");
            SteelProfileIRolled_AISC wCopy = (SteelProfileIRolled_AISC)w.Clone();
            // Clones of catalog profiles keep every converted dimension and the catalog name.
            Assert.Equal((w.Catalog, w.Team, w.Height, w.Width, w.FlangeThickness, w.WebThickness, w.Radius, w.G, w.Kdesc, w.K1),
                (wCopy.Catalog, wCopy.Team, wCopy.Height, wCopy.Width, wCopy.FlangeThickness, wCopy.WebThickness, wCopy.Radius, wCopy.G, wCopy.Kdesc, wCopy.K1));
            SteelProfileIRolled_EC3 ipe = (SteelProfileIRolled_EC3)adapter.GetProfile("EC3", "IPE200").Clone();
            Assert.Equal(("IPE", 200.0, 100.0, 8.5, 5.6, 12.0), (ipe.Catalog, ipe.Height, ipe.Width, ipe.FlangeThickness, ipe.WebThickness, ipe.Radius));
        }

        [Fact]
        public void MacroSectionsAreLookedUpInTheLoadedCatalogs()
        {
            // Because IgnoreNew skips a database name already loaded, these loads add nothing when
            // the shared instance already holds AISC and EC3.
            SteelProfileAdapter.Instance.LoadDatabase(Aisc, LoadMode.IgnoreNew);
            SteelProfileAdapter.Instance.LoadDatabase(Ec3, LoadMode.IgnoreNew);
            StruCntFile macro = new StruCntFile();

            // The section name is normalized before lookup, with * becoming X and letters
            // upper-cased, and it is searched in the database of the given design code.
            macro.AddColumn("w12*26", "A992", DESIGN_CODE.AISC);
            macro.AddBeamLeft("IPE200", "S355", DESIGN_CODE.EC3, 0, 0);
            // IPE200 looked up under AISC, and UPN100, which is in no catalog, both leave the
            // catalog as the string "null".
            macro.AddBeamRight("IPE200", "S355", DESIGN_CODE.AISC, 0, 0);
            macro.AddBeamPrimary("UPN100", "S355", DESIGN_CODE.EC3, 0);

            Assert.Equal("W12X26", macro.Column.Column.Section.Profile.Name);
            Assert.Equal("W", macro.Column.Column.Section.Catalog);
            Assert.Equal("IPE", macro.BeamLeft.Beam.Section.Catalog);
            Assert.Equal("null", macro.BeamRight.Beam.Section.Catalog);
            Assert.Equal("null", macro.BeamPrimary.Beam.Section.Catalog);
        }
    }
}
