// Stand-in written from the program's callers: Games.API.Api is used here but not held by this program.

namespace Games.API
{
    public partial class Api
    {
    }
}
