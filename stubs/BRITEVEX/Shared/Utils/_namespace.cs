// Stand-in for the BRITEVEX.Shared.Utils namespace, which 082's LanguageInteractor imports; no type of it is used there.
namespace BRITEVEX.Shared.Utils
{
}
