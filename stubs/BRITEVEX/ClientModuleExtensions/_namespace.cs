// Stand-in for the BRITEVEX.ClientModuleExtensions namespace, which 130's TutorialModuleStarter (as SM.ClientModuleExtensions) imports; no type of it is used there.
namespace BRITEVEX.ClientModuleExtensions
{
}
