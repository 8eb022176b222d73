// Stand-in for the BRITEVEX.Shared.Utils.Extensions namespace, which 082 (MultiLanguage) imports; no type of it is used there.
namespace BRITEVEX.Shared.Utils.Extensions
{
}
