// The BRITEVEX.Games.API.Features namespace, which 125/ProgressMap imports; no type of it is used in the build.
namespace BRITEVEX.Games.API.Features
{
}
