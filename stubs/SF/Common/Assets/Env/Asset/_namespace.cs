// Stand-in written from the program's callers: namespace SF.Common.Assets.Env.Asset is used here but not held by this program.

namespace SF.Common.Assets.Env.Asset
{
}
