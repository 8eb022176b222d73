// The BRITEVEX.Machines.RemoteResources.Services namespace, which 125/Auctions imports; no type of it is used in the build.
namespace BRITEVEX.Machines.RemoteResources.Services
{
}
