// Stand-in for the SF.Common.Models namespace, which 125's Calendar model imports; no type of it is used there.
namespace SF.Common.Models
{
}
