// Stand-in for the SF.ServerCommunication namespace, which 131 (UnlockFeature) imports; no type of it is used there.
namespace SF.ServerCommunication
{
}
