// Stand-in for the SF.Common.UI.TouchHook namespace, which 132's clan wall imports; no type of it is used there.
namespace SF.Common.UI.TouchHook
{
}
