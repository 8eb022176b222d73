// The namespace BRITEVEX.RewardedVideos.API.EventBus.CommandProxy.Params, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.RewardedVideos.API.EventBus.CommandProxy.Params
{
}
