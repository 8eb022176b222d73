// Stand-in for the Monosyne.Ext.Unity namespace, which 125 HiddenObject's info and item popups import; no type of it is used there.
namespace Monosyne.Ext.Unity
{
}
