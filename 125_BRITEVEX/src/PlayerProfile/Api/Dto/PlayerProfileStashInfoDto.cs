namespace BRITEVEX.PlayerProfile.Api.Dto
{
    /// <summary>
    /// Inherits the source and service fields, so it also carries the source converter attribute.
    /// </summary>
    public class PlayerProfileStashInfoDto : PlayerProfileDetailsSourceDto
    {
        public long stashId;
        public int count;
    }
}
