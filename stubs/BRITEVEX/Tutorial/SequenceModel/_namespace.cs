// Stand-in written from the program's callers: namespace BRITEVEX.Tutorial.SequenceModel is used here but not held by this program.

namespace BRITEVEX.Tutorial.SequenceModel
{
}
