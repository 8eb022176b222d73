// Stand-in for the SF.RemoteConfig.Model namespace, which 122's board reward controller imports; no type of it is used there.
namespace SF.RemoteConfig.Model
{
}
