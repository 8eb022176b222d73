// Stand-in written from the program's callers: namespace ChooseFeatureBonus.BonusGameContainer is used here but not held by this program.

namespace ChooseFeatureBonus.BonusGameContainer
{
}
