// Stand-in for the namespace BRITEVEX.Leaderboard.BasketOfGifts.API.Command, which 088 (the profile's Inbox tab) imports; no type of it is used there.
namespace BRITEVEX.Leaderboard.BasketOfGifts.API.Command
{
}
