// Stand-in for the SF.Common.FramePulse namespace, which 128's snakes feature imports; no type of it is used there.
namespace SF.Common.FramePulse
{
}
