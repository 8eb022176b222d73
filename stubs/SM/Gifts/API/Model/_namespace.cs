// Stand-in written from the program's callers: namespace SM.Gifts.API.Model is used here but not held by this program.

namespace SM.Gifts.API.Model
{
}
