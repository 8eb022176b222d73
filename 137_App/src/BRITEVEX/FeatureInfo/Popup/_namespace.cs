// The program's own BRITEVEX.FeatureInfo.Popup namespace, which 125/PiggyBank imports; no type of it is used there.
namespace BRITEVEX.FeatureInfo.Popup
{
}
