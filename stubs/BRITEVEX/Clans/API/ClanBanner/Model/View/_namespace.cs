// Stand-in for the clans API's namespace BRITEVEX.Clans.API.ClanBanner.Model.View, which 042's banner provider imports; no type of it is used there.
namespace BRITEVEX.Clans.API.ClanBanner.Model.View
{
}
