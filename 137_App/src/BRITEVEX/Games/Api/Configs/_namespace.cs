// The BRITEVEX.Games.Api.Configs namespace, which 125/ProgressMap imports; no type of it is used in the build.
namespace BRITEVEX.Games.Api.Configs
{
}
