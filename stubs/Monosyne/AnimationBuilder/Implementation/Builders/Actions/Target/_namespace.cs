// 125/LucyCruiseBonusWheel's action builder imports Monosyne.AnimationBuilder.Implementation.Builders.Actions.Target and uses
// nothing of it (its builders come from BRITEVEX.AnimationBuilder); the namespace is declared so that the using line compiles.
namespace Monosyne.AnimationBuilder.Implementation.Builders.Actions.Target
{
}
