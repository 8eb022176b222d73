// Stand-in written from the program's callers: namespace SlotoCards.API.Model is used here but not held by this program.

namespace SlotoCards.API.Model
{
}
