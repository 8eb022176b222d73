// Stand-in for the namespace SF.Common.UI.V3.MapMiniPopupItems, which 125/Wolf3Map's map popup imports; no type of it is used there.
namespace SF.Common.UI.V3.MapMiniPopupItems
{
}
