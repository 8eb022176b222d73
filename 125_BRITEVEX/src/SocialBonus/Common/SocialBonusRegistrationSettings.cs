/*
 * Read-only registration values for one social bonus game: game id, assets tag, scene path, holder
 * id and whether it runs in a room.
 */
namespace BRITEVEX.SocialBonus.Common
{
    public class SocialBonusRegistrationSettings
    {
        public readonly string GameId;

        public readonly string AssetsTag;

        public readonly string ScenePath;

        public readonly string HolderId;

        public readonly bool InRoom;

        public SocialBonusRegistrationSettings(string gameId, string assetsTag, string scenePath, string holderId, bool inRoom)
        {
            GameId = gameId;
            AssetsTag = assetsTag;
            ScenePath = scenePath;
            HolderId = holderId;
            InRoom = inRoom;
        }
    }
}
