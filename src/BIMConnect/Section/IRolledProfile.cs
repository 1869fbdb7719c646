/*
 * Exposes five read-only cross-section dimensions shared by rolled steel profiles.
 */
namespace BIMConnect.Section
{
    public interface IRolledProfile
    {
        double Height { get; }

        double Width { get; }

        double WebThickness { get; }

        double FlangeThickness { get; }

        double Radius { get; }
    }
}
