/*
 * Immutable cover reference. AssetId keys the dynamic asset load, and CoverType is reported with
 * impression analytics.
 */
namespace BRITEVEX.MachinePlaylists.Model
{
    public class MachinePlaylistCoverModel
    {
        public readonly string CoverType;
        public readonly string AssetId;

        public MachinePlaylistCoverModel(string coverType, string assetsId)
        {
            CoverType = coverType;
            AssetId = assetsId;
        }
    }
}
