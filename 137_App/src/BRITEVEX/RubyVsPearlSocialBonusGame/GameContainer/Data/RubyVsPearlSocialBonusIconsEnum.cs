// The program's own RubyVsPearlSocialBonusIconsEnum, held by no file: the action builder compares a step item's type with
// these names.
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data
{
    public enum RubyVsPearlSocialBonusIconsEnum
    {
        EMPTY,
        MULTIPLIER,
        ATTACK,
        MEGAATTACK,
        UPGRADE
    }
}
