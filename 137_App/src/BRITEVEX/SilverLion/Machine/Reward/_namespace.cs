// The BRITEVEX.SilverLion.Machine.Reward namespace, which 125/SilverLion's files import; no type of it is used there.
namespace BRITEVEX.SilverLion.Machine.Reward
{
}
