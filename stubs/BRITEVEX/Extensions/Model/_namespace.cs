// Stand-in for the namespace BRITEVEX.Extensions.Model, which 098's rewarded videos controllers import; none of its members are used.
namespace BRITEVEX.Extensions.Model
{
}
