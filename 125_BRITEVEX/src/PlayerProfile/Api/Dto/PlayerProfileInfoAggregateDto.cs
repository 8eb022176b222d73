namespace BRITEVEX.PlayerProfile.Api.Dto
{
    /// <summary>
    /// One profile entry; imageIdx stays a string just as it arrives.
    /// </summary>
    public class PlayerProfileInfoAggregateDto
    {
        public string userId;
        public string userSnId;
        public string userName;
        public string imageIdx;
    }
}
