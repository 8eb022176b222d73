namespace BonusGame.Api.Model.Dto
{
    /// <summary>
    /// A bonus game to start (as "BonusGame"/StartBonusGame takes it): the game's id (empty for a new one), its skin,
    /// its type and how it was launched.
    /// </summary>
    public class BonusGameData
    {
        public BonusGameData(string guid, int skinId, string type, BonusLaunchModes launchMode = default(BonusLaunchModes))
        {
            Guid = guid;
            SkinId = skinId;
            Type = type;
            LaunchMode = launchMode;
        }

        public string Guid { get; }
        public int SkinId { get; }
        public string Type { get; }
        public BonusLaunchModes LaunchMode { get; }
    }
}
