/*
 * Holds the asset id passed to the dynamic assets service when resolving avatar URLs.
 */
namespace BRITEVEX.Profile.Common.Service
{
    public class ProfileAssetsIds
    {
        public const string AvatarAssetId = "9";
    }
}
