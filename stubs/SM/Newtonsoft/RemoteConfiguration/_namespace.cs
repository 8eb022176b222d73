// Stand-in for the SM.Newtonsoft.RemoteConfiguration namespace, which 125's TimeChallengesApi imports; no type of it is
// used there.
namespace SM.Newtonsoft.RemoteConfiguration
{
}
