// Stand-in for the namespace SF.Tools.DependencyInjection.Tag, which 125/AceMachine imports; no type of it is used there.
namespace SF.Tools.DependencyInjection.Tag
{
}
