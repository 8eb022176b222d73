// Stand-in for the BRITEVEX.Composition namespace, which 125's LevelMapScenesFactoryBase imports; no type of it is used there.
namespace BRITEVEX.Composition
{
}
