// Stand-in written from the program's callers: namespace Core.Models.Response.Accessory is used here but not held by this program.

namespace Core.Models.Response.Accessory
{
}
