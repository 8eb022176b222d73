// The program's own RubyVsPearlSocialBonusTeamType, held by no file: the action builder compares a step item's team with
// these names (the server's team ids "RED" and "BLUE", as the game's constants hold them).
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data
{
    public enum RubyVsPearlSocialBonusTeamType
    {
        RED,
        BLUE
    }
}
