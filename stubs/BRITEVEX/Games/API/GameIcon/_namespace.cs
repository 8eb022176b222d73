// Stand-in for the namespace BRITEVEX.Games.API.GameIcon, which 098's rewarded videos controllers import; none of its members are used.
namespace BRITEVEX.Games.API.GameIcon
{
}
