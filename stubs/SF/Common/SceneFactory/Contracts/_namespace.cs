// Stand-in written from the program's callers: namespace SF.Common.SceneFactory.Contracts is used here but not held by this program.

namespace SF.Common.SceneFactory.Contracts
{
}
