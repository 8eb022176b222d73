// Stand-in for the framework's LINQ helpers' namespace (SF.Common.Linq): 123's bingo reward files import it; nothing
// they call from it is needed.
namespace SF.Common.Linq
{
}
