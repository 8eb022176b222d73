// Stand-in written from the program's callers: namespace BRITEVEX.TextValueFormatter.Api is used here but not held by this program
// (its file sits beside the API one: the build's file globbing keeps only one of two paths that differ in case).

namespace BRITEVEX.TextValueFormatter.Api
{
}
