// The namespace BRITEVEX.PlayerProfile.Inbox.Infra, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.PlayerProfile.Inbox.Infra
{
}
