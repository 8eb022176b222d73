// Stand-in for the SF.Common.Controllers.Commands namespace, which 125/Stories' module imports; no type of it is used there.
namespace SF.Common.Controllers.Commands
{
}
