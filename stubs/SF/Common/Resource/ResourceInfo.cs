// Stand-in written from the program's callers: SF.Common.Resource.ResourceInfo is used here but not held by this program.

namespace SF.Common.Resource
{
    public partial class ResourceInfo
    {
    }
}
