// Stand-in for the SF.Common.Data namespace, which 128's snakes feature imports; no type of it is used there.
namespace SF.Common.Data
{
}
