// Stand-in for the SF.Common.Types.Attributes.Autofac namespace, which 125/SlotoHeroes's lobby and machine controllers import; no type of it is used there.
namespace SF.Common.Types.Attributes.Autofac
{
}
