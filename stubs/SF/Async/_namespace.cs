// Stand-in for the SF.Async namespace, which 084's news feed imports; no type of it is used there.
namespace SF.Async
{
}
