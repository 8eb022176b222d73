// Stand-in written from the program's callers: namespace ArtEngine.Core.Contract.RecursiveEvaluation is used here but not held by this program.

namespace ArtEngine.Core.Contract.RecursiveEvaluation
{
}
