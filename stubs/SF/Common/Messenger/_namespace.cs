// Stand-in for the SF.Common.Messenger namespace, which 122's board controllers imports; no type of it is used there.
namespace SF.Common.Messenger
{
}
