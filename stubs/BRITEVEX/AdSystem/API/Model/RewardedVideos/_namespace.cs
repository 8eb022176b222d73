// Stand-in for the namespace BRITEVEX.AdSystem.API.Model.RewardedVideos, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.AdSystem.API.Model.RewardedVideos
{
}
