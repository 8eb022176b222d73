// Stand-in for the SF.Common.Configs namespace, which 125's PersonalJackpotsModule imports; no type of it is used there.
namespace SF.Common.Configs
{
}
