// The namespace BRITEVEX.PlayerProfile.Inbox.Command.Specific.GiftCardsPurchase, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.PlayerProfile.Inbox.Command.Specific.GiftCardsPurchase
{
}
