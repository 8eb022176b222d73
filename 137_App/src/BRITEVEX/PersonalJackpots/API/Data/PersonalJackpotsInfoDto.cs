namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// The server's state of one jackpot type: its jackpots and client info entries (a restored bonus game). Key is the
    /// component key the controller writes on it before publishing.
    /// </summary>
    public class PersonalJackpotsInfoDto
    {
        public PersonalJackpotItemDto[] jackpots;
        public ClientInfoItemDto[] clientInfo;

        public string Key { get; set; }
    }
}
