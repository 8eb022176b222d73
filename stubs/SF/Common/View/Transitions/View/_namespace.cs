// Stand-in for the SF.Common.View.Transitions.View namespace, which 125/Stories' flow controller imports; no type of it is used there.
namespace SF.Common.View.Transitions.View
{
}
