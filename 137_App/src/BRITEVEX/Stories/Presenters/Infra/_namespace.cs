// The BRITEVEX.Stories.Presenters.Infra namespace, which 125/Stories' cut scene controller imports; no type of it is used there.
namespace BRITEVEX.Stories.Presenters.Infra
{
}
