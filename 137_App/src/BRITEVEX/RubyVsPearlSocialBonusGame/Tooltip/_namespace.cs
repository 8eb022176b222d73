// Stand-in written from the program's callers: namespace BRITEVEX.RubyVsPearlSocialBonusGame.Tooltip is used here but not held by this program.

namespace BRITEVEX.RubyVsPearlSocialBonusGame.Tooltip
{
}
