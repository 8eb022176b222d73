// Stand-in for the SM.AdvSystemReward.Api namespace, which 122's board reward controller imports; no type of it is used there.
namespace SM.AdvSystemReward.Api
{
}
