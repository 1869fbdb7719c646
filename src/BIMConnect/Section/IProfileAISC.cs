/*
 * Extends the rolled-profile dimensions with a read-only integer Team value.
 */
namespace BIMConnect.Section
{
    public interface IProfileAISC : IRolledProfile
    {
        int Team { get; }
    }
}
