// Stand-in written from the program's callers: namespace SM.Xsolla.GameAssets.Result is used here but not held by this program.

namespace SM.Xsolla.GameAssets.Result
{
}
