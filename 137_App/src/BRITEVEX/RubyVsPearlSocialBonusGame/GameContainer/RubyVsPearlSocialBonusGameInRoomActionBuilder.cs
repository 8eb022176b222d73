// The program's own RubyVsPearlSocialBonusGameInRoomActionBuilder, held by no file: the social room configuration builds it
// with no arguments as the in-room set's action builder. Guessed: the room plays the game's own animations (the in-room
// id mapping names the same items, scene ids it lacks are made on demand by the scene), so it adds nothing to them.
namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer
{
    public class RubyVsPearlSocialBonusGameInRoomActionBuilder : RubyVsPearlSocialBonusGameActionBuilder
    {
    }
}
