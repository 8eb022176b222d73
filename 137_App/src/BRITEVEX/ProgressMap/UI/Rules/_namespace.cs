// The BRITEVEX.ProgressMap.UI.Rules namespace, which 125/GrizzlyKingMap imports; no type of it is used in the build.
namespace BRITEVEX.ProgressMap.UI.Rules
{
}
