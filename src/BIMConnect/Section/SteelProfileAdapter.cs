/*
 * Keeps a list of loaded section databases and answers lookups over all of them or over those with
 * a given database name. Where several databases match, the earliest in load order wins.
 * InternalGetProfile turns a found section into a SteelProfile for two known data set layouts, and
 * unit-bearing double values are converted to millimetres on the way. TryGetProfileI scans every
 * section of one database for an I-profile close to given dimensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;

namespace BIMConnect.Section
{
    public class SteelProfileAdapter : ISteelProfileAdapter
    {
        /// <summary>
        /// The shared adapter is created on first use of Instance. Instances made with the public
        /// constructor keep their own separate list.
        /// </summary>
        protected static ISteelProfileAdapter instance = null;
        /// <summary>
        /// This holds the loaded databases in load order. Names are compared ignoring case, and
        /// with LoadMode.OvverideExisting the replaced entry is removed while the new one goes to
        /// the end.
        /// </summary>
        protected List<SectionsDBAccess> m_sdb = new List<SectionsDBAccess>();

        public SteelProfileAdapter()
        {
        }

        public static ISteelProfileAdapter Instance
        {
            get
            {
                if (instance == null)
                    instance = new SteelProfileAdapter();
                return instance;
            }
        }

        public bool IsValid
        {
            get {
                // A null name list from a database counts as empty, so this is true only if some
                // loaded database has at least one named section.
                var ret = m_sdb.SelectMany(x => x.GetCatalogSectionNames() ?? new string[0]);
                return ret.Count() > 0;
            }
        }

        public bool LoadDatabase(string filename, string databasename, LoadMode mode)
        {
            try
            {
                // first: read sdb

                var l = m_sdb.Find(x => (String.Compare(x.DatabaseName, databasename, true) == 0));
                SectionsDBAccess sdb = null;

                if (l == null)
                {
                    sdb = new SectionsDBAccess();
                    // A file that fails to read is not added, and the call returns false.
                    if (!sdb.ReadCatalog(filename))
                        return false;
                }
                else
                {
                    // if IgnoreNew then return
                    if (mode == LoadMode.IgnoreNew)
                        return true;

                    // IgnoreExisting (AppendNew) loads the new file beside the old one, and
                    // OvverideExisting removes the old one. The new file is read before the old
                    // entry is removed. A failed read therefore keeps the old data and returns false.
                    sdb = new SectionsDBAccess();
                    if (!sdb.ReadCatalog(filename))
                        return false;
                    if (mode == LoadMode.OvverideExisting)
                        m_sdb.Remove(l);
                }

                // set the custome database name
                sdb.DatabaseName = databasename;

                // and add it
                m_sdb.Add(sdb);

                // The new database is appended, so it ranks after every earlier one in the lookups
                // that take the first match.
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool LoadDatabase(string filename, LoadMode mode)
        {
            // The file name without extension becomes the database name. For example,
            // "libs/HEB.xml" loads as "HEB".
            return LoadDatabase(filename, System.IO.Path.GetFileNameWithoutExtension(filename), mode);
        }


        public IEnumerable<string> GetDatabaseNames()
        {
            try
            {
                // This is a lazy projection over the live list. Databases loaded after the call
                // show up when it is enumerated.
                return m_sdb.Select(x => x.DatabaseName);
            }
            catch
            {
                return null;
            }
        }
        
        public IEnumerable<string> GetCatalogNames()
        {
            // Catalogs are concatenated across databases, so a catalog name present in two
            // databases is listed twice.
            return m_sdb.SelectMany(x => x.GetCatalogNames() ?? new string[0]);
        }

        public IEnumerable<string> GetCatalogSectionNames(string catalog)
        {
            // Each database contributes its rows of that catalog, and a database without it
            // contributes nothing.
            return m_sdb.SelectMany(x => x.GetCatalogSectionNames(catalog) ?? new string[0]);
        }

        public bool ProfileExists(string name, string catalog)
        {
            var sl = new List<SectionData>(m_sdb.Select(x => x.FindSection(catalog, name)));
            // FindSection returns null for a missing catalog and an invalid wrapper for a missing
            // name, so both are filtered out.
            return sl.Exists(x => x != null && x.Valid);
        }

        public bool ProfileExists(string name, out string catalog)
        {
            catalog = "";
            // Each database searches all of its catalogs by name ignoring case. The first valid
            // hit in load order supplies the catalog.
            var sl = new List<SectionData>(m_sdb.Select(x => x.FindSection(name)));
            if(sl == null)
                return false;
            foreach(var asl in sl)
                if(asl != null && asl.Valid)
                {
                    catalog = asl.Catalog;
                    return true;
                }
            return false;
        }

        public bool ProfileExists(string databasename, string name, out string catalog)
        {
            catalog = "";
            // Only databases whose name matches ignoring case are searched, so an unknown name
            // gives false.
            var lsdb = new List<SectionsDBAccess>(m_sdb.Where(x => String.Compare(x.DatabaseName, databasename, true) == 0));
            if(lsdb == null)
                return false;

            var sl = new List<SectionData>(lsdb.Select(x => x.FindSection(name)));
            if(sl == null)
                return false;

            foreach(var asl in sl)
                if(asl != null && asl.Valid)
                {
                    catalog = asl.Catalog;
                    return true;
                }

            return false;
        }

        public SteelProfile GetProfile(string databasename, string name)
        {
            var lsdb = new List<SectionsDBAccess>(m_sdb.Where(x => String.Compare(x.DatabaseName, databasename, true) == 0));
            if (lsdb == null)
                return null;

            var sl = new List<SectionData>(lsdb.Select(x => x.FindSection(name)));
            if (sl == null || sl.Count==0)
                return null;

            // Find gives null when no database holds the section, and InternalGetProfile then
            // returns null.
            return InternalGetProfile(sl.Find(x => x != null && x.Valid));
        }

            //'H100,width=100,tw=8.5,tf=10,radius=20
#region "Steel IRolledProfile"
        public SteelProfile TryGetProfileI(string databasename, double h, double w, double tw, double tf, double r, double tolerance)
        {

            try
            {
                // if less than zero => not used
                if(Math.Max(h, 0) + Math.Max(w, 0) + Math.Max(tw, 0) + Math.Max(tf, 0) + Math.Max(r, 0) == 0) 
                    return null;
                
                var lsdb = new List<SectionsDBAccess>(m_sdb.Where(x => String.Compare(x.DatabaseName, databasename, true) == 0));
                if (lsdb == null)
                    return null;

                // Every section of the matching databases is turned into a profile below, so the
                // cost grows with the size of the catalogs.
                var sl = lsdb.SelectMany(x => x.AllSections);
                if (sl == null || sl.Count() == 0)
                    return null;

                // A profile is kept only if it is an I-profile and lies within the tolerance on
                // each dimension in use. For example, h = 300 with tolerance 5 keeps heights from
                // 295 to 305.
                var v = sl.Select(x => InternalGetProfile(x)).Where(y => 
                    y != null && y is IRolledProfile && 
                    (h <= 0 || Math.Abs(y.GetProfileHeight() - h) <= tolerance) && 
                    (w <= 0 || Math.Abs(y.GetProfileWidth() - w) <= tolerance) && 
                    (tw <= 0 || Math.Abs((y as IRolledProfile).WebThickness - tw) <= tolerance) && 
                    (tf <= 0 || Math.Abs((y as IRolledProfile).FlangeThickness - tf) <= tolerance) &&
                    (r < 0 || Math.Abs((y as IRolledProfile).Radius - r) <= tolerance)).ToList();

                if(v == null || v.Count() == 0 || v[0] == null)
                    return null;

                var p = v[0] as IRolledProfile;
                // This is a single pass in which a later candidate replaces the current best only
                // if it is at least as close on every dimension in use. For example, with h = 300,
                // a height of 303 beats 296 because 3 ≤ 4, unless another dimension got worse. On
                // equal distances the later candidate wins.
                for(int i=1; i<v.Count; i++)
                {
                    // search values or tolerances

                    var q = v[i] as IRolledProfile;

                    // The tolerance filter above reads GetProfileHeight and GetProfileWidth, while
                    // the ranking reads Height and Width.
                    if(h > 0 && Math.Abs(q.Height - h) > Math.Abs(p.Height - h))
                       continue;
                    if(w > 0 && Math.Abs(q.Width - w) > Math.Abs(p.Width - w))
                        continue;
                    if( tw > 0 && Math.Abs(q.WebThickness - tw) > Math.Abs(p.WebThickness - tw))
                        continue;
                    if( tf > 0 && Math.Abs(q.FlangeThickness - tf) > Math.Abs(p.FlangeThickness - tf))
                        continue;
                    // The radius compares with r >= 0, matching the filter, so a radius of 0 is
                    // ranked too.
                    if( r >= 0 && Math.Abs(q.Radius - r) > Math.Abs(p.Radius - r))
                        continue;

                    p = q;

                }
            
                return p as SteelProfile;
            }
            catch
            {
                return null;
            }
         }

#endregion

        protected double Converse(string unit, double value)
        {
            // The match is case-sensitive, so any unit string not listed, such as "Inches",
            // returns the value unchanged, as do "" and the millimetre units. For example,
            // "inches" with 10 gives 254.
            switch(unit)
            {
                case "": break;
                case "inches": return Units_Conversions.Inches_to_mm(value);
                case "inches2": return Units_Conversions.inches2_to_mm2(value);
                case "inches3": return Units_Conversions.inches3_to_mm3(value);
                case "inches4": return Units_Conversions.inches4_to_mm4(value);
                case "inches6": return Units_Conversions.inches6_to_mm6(value);

                case "mm": 
                case "mm2":
                case "mm4": 
                case "mm3":
                case "mm6": return value;
            }

            return value;
        }

        protected object GetValueFor(SectionData sdata, string p)
        {
            if(sdata != null)
            {
                var p1 = sdata.GetValueFor(p);
                // Only doubles are converted, using the units of this column. Other types pass
                // through, and DBNull arrives here as null.
                if (p1 is double)
                {
                    var u = sdata.GetUnitsFor(p);
                    return Converse(u, (double)p1); // converse to metric
                }
                else
                    return p1;
            }
            return null;
        }

        protected SteelProfile InternalGetProfile(SectionData sdata)
        {
            SteelProfile sp = null;

            try
            {


                if(sdata == null || !sdata.Valid)
                    return null;

                // two basic data sets are supported at present:

                switch(sdata.DataSet.DataSetName)
                {
                    case "AISC_SectDB": // => SteelProfileIRolled_AISC
            
                        // we have only "W" profiles

                        switch(sdata.Catalog)
                        {
                            // Only the catalog "W" is mapped, and other AISC catalogs return null.
                            case "W":
                                break;

                            default:
                                return null;
                        }

                        double h = System.Convert.ToDouble(GetValueFor(sdata, "d"));
                        double tf = System.Convert.ToDouble(GetValueFor(sdata, "tf"));
                        double T = System.Convert.ToDouble(GetValueFor(sdata, "T"));
                        double K = System.Convert.ToDouble(GetValueFor(sdata, "K"));
                        double web_to_edge = K - tf;

                        // When T is set, the web-to-edge distance is the larger of K - tf and (h -
                        // 2·tf - T) / 2. For example, h = 300, tf = 15, T = 240 and K = 40 give
                        // max(25, 15) = 25.
                        if(T > 0)
                        {
                            double web_to_edge_new = (h - 2 * tf - T ) / 2.0;
                            web_to_edge = Math.Max(web_to_edge, web_to_edge_new);
                        }

                        // id is transient over multiple changings of catalogs
                        sp = new SteelProfileIRolled_AISC(
                            sdata.Catalog, 
                            System.Convert.ToInt32(sdata.GetValueFor("Team")),
                            sdata.Name,
                            System.Convert.ToDouble(GetValueFor(sdata, "d")),		// dimension in depth direction
                            System.Convert.ToDouble(GetValueFor(sdata, "bf")),		// flange width,
                            System.Convert.ToDouble(GetValueFor(sdata, "tf")),		// thickness of flange
                            System.Convert.ToDouble(GetValueFor(sdata, "tw")),		// thickness of web
                            web_to_edge,												// y coordinate of t of web  T - k1 --> t - (k - tf)
                            System.Convert.ToDouble(GetValueFor(sdata, "GW")),	// weight per meter
                            System.Convert.ToDouble(GetValueFor(sdata, "k")),	// distance from outer flange surface to toe of fillet	
                            System.Convert.ToDouble(GetValueFor(sdata, "k1"))	// distance from outer flange surface to web toe of fillet	
                        );
                    break;

                    case "SectionsDB": // => SteelProfileIRolled_EC3

                        switch(sdata.Catalog)
                        {
                            // Any catalog outside this list returns null even if its columns fit.
                            case "HEA":
                            case "IPE":
                            case "IPE_A":
                            case "IPE_R":
                            case "HD":
                            case "HEA_A":
                            case "HEB":
                            case "HEM":
                            case "UB":
                            case "UC":
                            case "IUC":
                                break;

                            default:
                                return null;
                        }

                        sp = new SteelProfileIRolled_EC3(
                            sdata.Catalog, 
                            sdata.Name, 
                            System.Convert.ToDouble(GetValueFor(sdata, "H")),
                            System.Convert.ToDouble(GetValueFor(sdata, "b")),
                            System.Convert.ToDouble(GetValueFor(sdata, "tf")),
                            System.Convert.ToDouble(GetValueFor(sdata, "tw")),
                            System.Convert.ToDouble(GetValueFor(sdata, "r"))
                        );

                        break;

                    default:
                        return null;
                }

                return sp;
            }
            catch
            {
                // A failing conversion, for example a cell that is not numeric, also yields null.
                return null;
            }
        }

    }
}
