namespace ObneLin.Entities
{
    /// <summary>
    /// A haunch is cut from a section: it reads and writes as one, and its Profile gives the depth.
    /// </summary>
    public class StruCntHaunch : StruCntSection
    {
    }
}
