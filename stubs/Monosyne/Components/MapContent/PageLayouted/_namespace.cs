// Stand-in for the Monosyne.Components.MapContent.PageLayouted namespace, which 125/Stories' cut scene controller imports; no type of it is used there.
namespace Monosyne.Components.MapContent.PageLayouted
{
}
