// Stand-in for the Monosyne.Widgets.CommonWidgets.Util namespace, which 125/PetBook imports; no type of it is used there.
namespace Monosyne.Widgets.CommonWidgets.Util
{
}
