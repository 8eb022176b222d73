// Stand-in for the namespace BRITEVEX.Viper.HierarchicPresentation, which 125/ShinyChallenge's milestones header view imports; no type of it is used there.
namespace BRITEVEX.Viper.HierarchicPresentation
{
}
