// The BRITEVEX.SilverLion.View.Sound namespace, which 125/SilverLion's files import; no type of it is used there.
namespace BRITEVEX.SilverLion.View.Sound
{
}
