// Stand-in written from the program's callers: API.Api.ContentType is used here but not held by this program.

namespace API.Api
{
    public partial class ContentType
    {
    }
}
