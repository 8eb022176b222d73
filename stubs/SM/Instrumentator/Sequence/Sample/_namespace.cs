// Stand-in written from the program's callers: namespace SM.Instrumentator.Sequence.Sample is used here but not held by this program.

namespace SM.Instrumentator.Sequence.Sample
{
}
