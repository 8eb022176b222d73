// Stand-in for the namespace SF.Common.Dal.Core.RequestExecution, which 125/Auctions imports; no type of it is used there.
namespace SF.Common.Dal.Core.RequestExecution
{
}
