// Stand-in for the Monosyne.Diagnostics namespace, which 082's GetCurrentLanguageCommand imports; no type of it is used there.
namespace Monosyne.Diagnostics
{
}
