// Stand-in for the SF.Common.Logging.Levels namespace, which 132's clan wall imports; no type of it is used there.
namespace SF.Common.Logging.Levels
{
}
