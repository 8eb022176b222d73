// The BRITEVEX.SilverLion.Data.Model.Skus namespace, which 125/SilverLion's files import; no type of it is used there.
namespace BRITEVEX.SilverLion.Data.Model.Skus
{
}
