// Stand-in for the SF.Common.Components.UI.CheckBox namespace, which 122's board reward controller imports; no type of it is used there.
namespace SF.Common.Components.UI.CheckBox
{
}
