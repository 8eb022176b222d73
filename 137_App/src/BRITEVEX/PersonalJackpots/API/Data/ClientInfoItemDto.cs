namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// A typed value the server attaches for the client (type "BONUS_GAME_RESTORED": the bonus game's id).
    /// </summary>
    public class ClientInfoItemDto
    {
        public string type;
        public object value;
    }
}
