// Stand-in for the SF.Common.Logging.Extensions namespace, which 125/PiggyBank imports; no type of it is used there.
namespace SF.Common.Logging.Extensions
{
}
