namespace BonusGame.Api.Model.Dto
{
    /// <summary>
    /// One open bonus game: its guid, its type and the game's own extra info.
    /// </summary>
    public class BonusGameInfoDto
    {
        public string gameId;
        public string type;
        public object info;
    }
}
