// Stand-in for the SF.Common.Core.Settings namespace, which 074 (MobileLogin) imports; no type of it is used there.
namespace SF.Common.Core.Settings
{
}
