/*
 * Checks the error codes and the exact CodeToMessage texts of ExceptionSolraVel for a missing
 * file, a bad header, record versions, unparsable numbers, a repeated record, exports that cannot
 * run, and each constructor and factory. Because whole strings are compared, any change to a
 * message format has to be matched here. Malformed texts go through ImportError, which writes them
 * to a temp file, imports it and expects the throw.
 */
using Xunit;
using static ObneLin.Tests.CntFiles;

namespace ObneLin.Tests
{
    public class MacroErrorTests
    {
        /// <summary>
        /// A header block that imports without error. The record cases append to it so that the
        /// failure comes from the record that follows.
        /// </summary>
        private const string Header = "VERSION 2.0\n1\nPROJECT=\nENGINEER=\nDESCRIPTION=\nCOMPANY=\nCMP_LOGO=\n1\n*\n";

        [Fact]
        public void MissingFileIsNamedInTheMessage()
        {
            // The path is in the temp folder but never created, so Import reaches its
            // file-not-found check, and the message ends with the full path.
            string path = Path.Combine(Path.GetTempPath(), "no-such-macro.cnt");
            ExceptionSolraVel e = Assert.Throws<ExceptionSolraVel>(() => new StruCntFile().Import(path));
            Assert.Equal(EXCEPTION_SOLRAVEL.FILE_NF, e.CodeSolraVel);
            Assert.Equal("File not found!- File : " + path, e.CodeToMessage());
        }

        /// <summary>
        /// Each case pairs an input text with a code and the full message. The version messages
        /// give the current version before the found one, and the format messages name the record
        /// being read and the raw text that failed to parse. The first case lacks the leading
        /// VERSION line and is rejected as a format error rather than a version error.
        /// </summary>
        [Theory]
        [InlineData("* no version line\n description\n", (int)EXCEPTION_SOLRAVEL.INVALID_FILE, "Error file format! Not supported!")]
        [InlineData("VERSION 2.1\n", (int)EXCEPTION_SOLRAVEL.FILE_VERSION, "Wrong file version number!- Current Version : VERSION 2.0- Found Version : VERSION 2.1")]
        [InlineData(Header + "CONNECTION_TYPE\n1.3\n1\n*\n", (int)EXCEPTION_SOLRAVEL.RECORD_VERSION, "Wrong record version number!- Record : CONNECTION_TYPE- Current Version : 1.2- Found Version : 1.3")]
        [InlineData(Header + "PLATECLR_BEAMLEFTWEB\n2.1\n5\n2\n1\n*\n", (int)EXCEPTION_SOLRAVEL.RECORD_VERSION, "Wrong record version number!- Record : PLATECLR_BEAMLEFTWEB- Current Version : 2.0- Found Version : 2.1")]
        [InlineData(Header + "CONNECTION_TYPE\n1.2\nfour\n*\n", (int)EXCEPTION_SOLRAVEL.FORMAT_INT, "Wrong int format found in file!- Record : CONNECTION_TYPE- Number trying to parse : four")]
        [InlineData(Header + "CONNECTION_DATA_AU\n2.0\n0.9\nhalf\n*\n", (int)EXCEPTION_SOLRAVEL.FORMAT_DOUBLE, "Wrong double format found in file!- Record : CONNECTION_DATA_AU- Number trying to parse : half")]
        public void BadFilesReportTheirCodeAndRecord(string text, int code, string message)
        {
            ExceptionSolraVel e = ImportError(text);
            Assert.Equal((EXCEPTION_SOLRAVEL)code, e.CodeSolraVel);
            Assert.Equal(message, e.CodeToMessage());
        }

        [Fact]
        public void ARecordTwiceIsAReadError()
        {
            const string type = "CONNECTION_TYPE\n1.2\n1\n0\n0\n*\n";
            // A record keyword that appears twice fails as a read error naming that record. Only
            // the message prefix is fixed here, and the text after it is not compared.
            ExceptionSolraVel e = ImportError(Header + type + type);
            Assert.Equal(EXCEPTION_SOLRAVEL.FILE_RD, e.CodeSolraVel);
            Assert.StartsWith("Unknow error while reading file!- Record trying to parse : CONNECTION_TYPE- ", e.CodeToMessage());
        }

        [Fact]
        public void ExportWithoutHeaderLeavesTheFileUntouched()
        {
            // Without AddHeader the model is invalid. The test requires the file's existing
            // content to survive the failed export.
            StruCntFile macro = new StruCntFile();
            macro.AddConnectionType(1);
            string kept = WithTempFile(path =>
            {
                File.WriteAllText(path, "keep");
                ExceptionSolraVel e = Assert.Throws<ExceptionSolraVel>(() => macro.Export(path));
                Assert.Equal(EXCEPTION_SOLRAVEL.INVALID_MODEL, e.CodeSolraVel);
                return File.ReadAllText(path);
            });
            Assert.Equal("keep", kept);
        }

        [Fact]
        public void ExportToAMissingFolderIsAWriteError()
        {
            StruCntFile macro = new StruCntFile();
            macro.AddHeader(DESIGN_CODE.AISC, "", "", "", "", "", "", true);
            // The folder under temp does not exist, so the write fails and the message names
            // VERSION as the record being written.
            string path = Path.Combine(Path.GetTempPath(), "no-such-folder", "m.cnt");
            ExceptionSolraVel e = Assert.Throws<ExceptionSolraVel>(() => macro.Export(path));
            Assert.Equal(EXCEPTION_SOLRAVEL.FILE_WR, e.CodeSolraVel);
            Assert.StartsWith("Unknow error while writing file!- Record trying to parse : VERSION- ", e.CodeToMessage());
        }

        [Fact]
        public void EveryCodeHasItsMessage()
        {
            // The section error gets its record name afterwards through
            // SetExceptionSolraVelRecord, which adds the "Record : COLUMN" part to its message.
            ExceptionSolraVel section = ExceptionSolraVel.ExceptionSolraVelSection("W12X26", "W", DESIGN_CODE.AISC);
            ExceptionSolraVel.SetExceptionSolraVelRecord(section, "COLUMN");
            // Each pair is an error and its exact message. The two haunch cases differ only in the
            // flag, which decides whether the "From Database Catalog" part appears. An error built
            // from an inner exception alone reports as "Unkown Error" followed by the inner
            // message.
            var messages = new List<(ExceptionSolraVel Error, string Message)>
            {
                (new ExceptionSolraVel("Oops", new Exception("inner")), "Oops- inner"),
                (ExceptionSolraVel.ExceptionSolraVelRecVersionNS("COLUMN", "1.5", "2.2"), "Wrong record version number that is not supported!- Record : COLUMN- Current Version : 2.2- Found Version : 1.5"),
                (section, "Section size not found in catalog!- Record : COLUMN- Section size : W12X26- Section Catalog : W- Design code : AISC"),
                (ExceptionSolraVel.ExceptionSolraVelHaunch("H1", true, "IPE", DESIGN_CODE.EC3), "Haunch not found!- Haunch : H1- From Database Catalog : IPE- Design code : EC3"),
                (ExceptionSolraVel.ExceptionSolraVelHaunch("H1", false, "IPE", DESIGN_CODE.EC3), "Haunch not found!- Haunch : H1- Design code : EC3"),
                (ExceptionSolraVel.ExceptionSolraVelFormatRecord("GROUT"), "Wrong record format found in file!- Record : GROUT"),
                (ExceptionSolraVel.ExceptionSolraVelFormatLong("9x"), "Wrong long format found in file!- Number trying to parse : 9x"),
                (new ExceptionSolraVel(EXCEPTION_SOLRAVEL.EMPTY_FILE_PATH), "Could not load! Error : Empty file path!"),
                (new ExceptionSolraVel(EXCEPTION_SOLRAVEL.INVALID_MODEL), "Could not write file! Error : Invalid model found!"),
                (new ExceptionSolraVel(EXCEPTION_SOLRAVEL.FILE_WR, new IOException("disk full")), "Unknow error while writing file!- disk full"),
                (new ExceptionSolraVel(new Exception("inner")), "Unkown Error- inner"),
            };
            foreach (var m in messages)
                Assert.Equal(m.Message, m.Error.CodeToMessage());
        }
    }
}
