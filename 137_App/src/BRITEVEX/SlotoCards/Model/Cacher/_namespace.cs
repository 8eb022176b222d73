// The legacy album's model cache namespace (BRITEVEX.SlotoCards.Model.Cacher): 123's tradables service imports it; no
// type of it is used there.
namespace BRITEVEX.SlotoCards.Model.Cacher
{
}
