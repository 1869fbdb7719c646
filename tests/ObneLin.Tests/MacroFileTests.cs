using ObneLin;
using Xunit;

namespace ObneLin.Tests
{
    public class MacroFileTests
    {
        [Fact]
        public void BuiltMacroSurvivesExportAndImport()
        {
            string path = Path.GetTempFileName();
            try
            {
                StruCntFile macro = new StruCntFile();
                macro.AddHeader(DESIGN_CODE.AISC, "Splice", "ACME", "Eng", "Proj", "Desc", "logo.png", true);
                macro.AddConnectionType((int)CON_TYPE_AISC.ColumnSplice);
                macro.AddColumn("w12*26", "a992", DESIGN_CODE.AISC);
                macro.AddBeamLeft("W10X12", "A36", DESIGN_CODE.AISC, 0.25, -12.5);
                macro.Export(path);

                StruCntFile read = new StruCntFile();
                read.Import(path);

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
            finally
            {
                File.Delete(path);
            }
        }
    }
}
