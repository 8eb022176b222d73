// Stand-in written from the program's callers: namespace SF.FeatureBehavior is used here but not held by this program.

namespace SF.FeatureBehavior
{
}
