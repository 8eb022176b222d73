// The namespace of the rewarded videos' view contracts (BRITEVEX.RewardedVideos.View.Interface), which 098's service
// and personalized-ads popup import; no type of it is used.
namespace BRITEVEX.RewardedVideos.View.Interface
{
}
