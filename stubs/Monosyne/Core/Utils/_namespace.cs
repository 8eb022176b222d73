// Stand-in for the Monosyne.Core.Utils namespace, which 082's LanguageSelectorScrollBuilder imports; no type of it is used there.
namespace Monosyne.Core.Utils
{
}
