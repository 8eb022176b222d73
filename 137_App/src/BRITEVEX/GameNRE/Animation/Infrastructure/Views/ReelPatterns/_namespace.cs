// Stand-in written from the program's callers: namespace BRITEVEX.GameNRE.Animation.Infrastructure.Views.ReelPatterns is used here but not held by this program.

namespace BRITEVEX.GameNRE.Animation.Infrastructure.Views.ReelPatterns
{
}
