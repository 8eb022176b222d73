// Stand-in for the SF.Common.Controllers.Eventually namespace, which 125/SlotoStore's loyalty controller imports; no type of it is used there.
namespace SF.Common.Controllers.Eventually
{
}
