// Stand-in for the SF.Common.UI.Localization.API namespace, which 084's news feed imports; no type of it is used there.
namespace SF.Common.UI.Localization.API
{
}
