// Stand-in for the Linq.Extras library's enumerable helpers (Linq.Extras.XEnumerable), imported statically.
namespace Linq.Extras
{
    public static class XEnumerable
    {
    }
}
