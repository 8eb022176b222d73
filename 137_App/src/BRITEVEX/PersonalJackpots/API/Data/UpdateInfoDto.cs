namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// The jackpots of one component key after a bet change, a server update or a prize-pool push.
    /// </summary>
    public class UpdateInfoDto
    {
        public string Key { get; set; }
        public PersonalJackpotItemDto[] JackpotsData { get; set; }
    }
}
