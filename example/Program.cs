/*
 * Exits with 2 on a wrong argument count, with 1 after printing the message of any
 * ExceptionSolraVel thrown while building, exporting or importing, and with 0 otherwise. The
 * import prints every record's keyword and version, then the header fields, then the column's
 * section name, catalog and grade when a column record is present.
 */
using System;
using System.Collections;
using System.IO;
using BIMConnect.Section;
using ObneLin;

// Example: imports FILE.cnt and prints it; when FILE.cnt does not exist, builds a macro, exports it
// there first, then reads it back the same way.
if (args.Length != 1)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- FILE.cnt");
    return 2;
}
string file = args[0];
try
{
    if (!File.Exists(file))
    {
        // The profile database is loaded only on the export path.
        SteelProfileAdapter.Instance.LoadDatabase(Path.Combine("data", "AISC.xml"), LoadMode.IgnoreExisting);
        StruCntFile macro = new StruCntFile();
        macro.AddHeader(DESIGN_CODE.AISC, "Example splice", "ACME", "J. Doe", "Tower", "Column splice", "", true);
        macro.AddConnectionType((int)CON_TYPE_AISC.ColumnSplice);
        macro.AddColumn("w12*26", "A992", DESIGN_CODE.AISC);
        macro.AddBeamLeft("W10X12", "A36", DESIGN_CODE.AISC, 0.0, 150.0);
        macro.AddExtraData("HCOL", 300.0);
        macro.Export(file);
        Console.WriteLine("Exported " + file);
    }

    StruCntFile read = new StruCntFile();
    read.Import(file);
    foreach (DictionaryEntry entry in read.FileRecords)
    {
        // FileRecords is enumerated as DictionaryEntry pairs, so each value arrives as object and
        // is cast to the record interface to reach KeyWord and Version.
        IStruCntRecord record = (IStruCntRecord)entry.Value;
        Console.WriteLine("{0} {1}", record.KeyWord, record.Version);
    }
    Console.WriteLine("Design code: {0}, description: {1}, project: {2}, engineer: {3}, company: {4}, valid: {5}",
        read.Header.DatType, read.Header.MacroDescription, read.Header.Project, read.Header.Engineer,
        read.Header.Company, read.Header.Valid);
    if (read.Column != null)
        Console.WriteLine("Column section: {0}, catalog: {1}, grade: {2}", read.Column.Column.Section.Profile.Name,
            read.Column.Column.Section.Catalog, read.Column.Column.Grade);
    return 0;
}
catch (ExceptionSolraVel e)
{
    Console.Error.WriteLine(e.CodeToMessage());
    return 1;
}
