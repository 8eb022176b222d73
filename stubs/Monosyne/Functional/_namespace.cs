// Stand-in for the Monosyne.Functional namespace, which 082's ChangeLanguageEventBusCommand imports; no type of it is used there.
namespace Monosyne.Functional
{
}
