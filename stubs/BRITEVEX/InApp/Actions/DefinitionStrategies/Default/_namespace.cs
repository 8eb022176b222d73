// Stand-in for the BRITEVEX.InApp.Actions.DefinitionStrategies.Default namespace, which 084's news feed imports; no type of it is used there.
namespace BRITEVEX.InApp.Actions.DefinitionStrategies.Default
{
}
