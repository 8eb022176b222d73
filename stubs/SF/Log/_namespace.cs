// Stand-in for the namespace SF.Log, which 125/Auctions imports; no type of it is used there.
namespace SF.Log
{
}
