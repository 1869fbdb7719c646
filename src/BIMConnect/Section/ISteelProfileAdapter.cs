/*
 * Contract for loading steel profile databases from files and querying them. Callers can check
 * whether a named profile exists, list database, catalog and section names, and fetch a profile by
 * name or by I-section dimensions.
 */
using System.Collections.Generic;

namespace BIMConnect.Section
{
    public interface ISteelProfileAdapter
    {
        bool IsValid { get; }

        bool LoadDatabase(string filename, LoadMode mode);
        bool LoadDatabase(string filename, string databasename, LoadMode mode);

        bool ProfileExists(string name, string catalog);
        bool ProfileExists(string name, out string catalog);
        bool ProfileExists(string databasename, string name, out string catalog);


        IEnumerable<string> GetDatabaseNames();
        IEnumerable<string> GetCatalogSectionNames(string catalog);
        IEnumerable<string> GetCatalogNames();

        SteelProfile GetProfile(string databasename, string name);
        SteelProfile TryGetProfileI(string databasename, double h, double w, double tw, double tf, double r, double tolerance);
    }
}
