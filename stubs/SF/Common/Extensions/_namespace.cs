// Stand-in for the SF.Common.Extensions namespace, which 082's language commands imports; no type of it is used there.
namespace SF.Common.Extensions
{
}
