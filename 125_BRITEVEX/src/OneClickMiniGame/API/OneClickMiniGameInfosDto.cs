/*
 * Holds the featureId that the root controller parses from a game's info.
 */
namespace OneClickMiniGame.API
{
    public class OneClickMiniGameInfosDto
    {
        public string featureId;
    }
}
