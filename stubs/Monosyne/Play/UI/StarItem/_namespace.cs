// Stand-in for the Monosyne.Play.UI.StarItem namespace, which 132's clan wall imports; no type of it is used there.
namespace Monosyne.Play.UI.StarItem
{
}
