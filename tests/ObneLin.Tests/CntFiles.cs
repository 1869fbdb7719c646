/*
 * Test helpers that run StruCntFile import and export through temporary files. WithTempFile gives
 * each call a fresh temp path and deletes it afterwards, even when the callback throws, and
 * ImportText, ExportText and ImportError are built on it. Fill uses reflection to give an object's
 * properties values drawn from one shared counter, so a round trip can tell the values apart.
 */
using Xunit;
using System.Reflection;

namespace ObneLin.Tests
{
    /// <summary>
    /// Test helpers: temporary .cnt files, and a filler that gives a record values other than its
    /// defaults.
    /// </summary>
    internal static class CntFiles
    {
        public static T WithTempFile<T>(Func<string, T> use)
        {
            // GetTempFileName creates an empty file, so Import finds an existing file and Export
            // overwrites it.
            string path = Path.GetTempFileName();
            try { return use(path); }
            finally { File.Delete(path); }
        }

        public static StruCntFile ImportText(string text)
        {
            return WithTempFile(path =>
            {
                File.WriteAllText(path, text);
                StruCntFile macro = new StruCntFile();
                macro.Import(path);
                return macro;
            });
        }

        public static string ExportText(StruCntFile macro)
        {
            return WithTempFile(path => { macro.Export(path); return File.ReadAllText(path); });
        }

        public static ExceptionSolraVel ImportError(string text)
        {
            return Assert.Throws<ExceptionSolraVel>(() => ImportText(text));
        }

        /// <summary>The exported records, "*" separated, in a fixed order.</summary>
        public static string[] RecordTexts(string text)
        {
            // Ordinal sorting lets two exports be compared even when their records come out in a
            // different order.
            return text.Split("\n*\n").OrderBy(r => r, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Properties with these names are never changed by Fill.
        /// </summary>
        private static readonly string[] Skipped = { "Category", "MemberType", "MemberFace" };
        /// <summary>
        /// Shared by NewValue and Fill and only ever incremented, so each generated number and
        /// string differs from the ones before it in the same run.
        /// </summary>
        private static int s_Next;

        /// <summary>
        /// Sets every settable value of the object, and of the entities it holds, to a new
        /// non-default value; lists get two entries.
        /// </summary>
        public static T Fill<T>(T target)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            foreach (PropertyInfo p in target.GetType().GetProperties(flags))
            {
                // Write-only and indexed properties are skipped.
                if (Skipped.Contains(p.Name) || p.GetMethod == null || p.GetIndexParameters().Length > 0)
                    continue;
                object value = NewValue(p.PropertyType);
                // A settable property of a kind NewValue knows is replaced outright, so a settable
                // double list gets the two entries NewValue builds.
                if (value != null && p.CanWrite)
                {
                    p.SetValue(target, value);
                    continue;
                }
                // A read-only property of a known kind is left alone unless it is a double list.
                // Read-only double lists and properties of unknown kinds go on to be filled in
                // place.
                if (value != null && !(value is IList<double>))
                    continue;
                object current = p.GetValue(target);
                // A read-only double list gets one more entry, and an int-to-double dictionary
                // gets one more pair, n and n + 0.5. An ObneLin or BIMConnect object is filled
                // recursively.
                if (current is IList<double> list)
                    list.Add(++s_Next + 0.5);
                else if (current is IDictionary<int, double> dict)
                    dict.Add(++s_Next, s_Next + 0.5);
                else if (current != null && IsOwnType(p.PropertyType))
                    Fill(current);
            }
            // Public instance fields are filled only when their type is one of the two namespaces'
            // own types.
            foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (IsOwnType(f.FieldType))
                    Fill(f.GetValue(target));
            return target;
        }

        private static bool IsOwnType(Type t)
        {
            return t.Namespace != null && (t.Namespace.StartsWith("ObneLin") || t.Namespace.StartsWith("BIMConnect"));
        }

        private static object NewValue(Type t)
        {
            if (t == typeof(double)) return ++s_Next + 0.25;
            if (t == typeof(int)) return ++s_Next;
            if (t == typeof(bool)) return true;
            if (t == typeof(string)) return "S" + ++s_Next;
            // Enum.ToObject accepts 1 even when the enum has no member with that value.
            if (t.IsEnum) return Enum.ToObject(t, 1);
            // Example: with the counter at 7, the list becomes 8 and 8.5.
            if (t == typeof(List<double>) || t == typeof(IList<double>)) return new List<double> { ++s_Next, s_Next + 0.5 };
            return null;
        }
    }
}
