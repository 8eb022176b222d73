// Stand-in for the RemoteConfig.API namespace, which 122's board reward controller imports; no type of it is used there.
namespace RemoteConfig.API
{
}
