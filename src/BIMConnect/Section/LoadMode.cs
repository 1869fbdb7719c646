/*
 * Options passed to LoadDatabase on how new and existing entries interact.
 */
namespace BIMConnect.Section
{
    public enum LoadMode
    {
        OvverideExisting,
        IgnoreExisting,
        IgnoreNew
    }
}
