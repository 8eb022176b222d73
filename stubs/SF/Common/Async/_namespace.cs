// Stand-in for the namespace SF.Common.Async, which 125/Auctions imports; no type of it is used there.
namespace SF.Common.Async
{
}
