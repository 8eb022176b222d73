namespace BRITEVEX.PlayerProfile.Api.Dto
{
    /// <summary>
    /// Status of one source; the converter reads data only when code is 0.
    /// </summary>
    public class PlayerProfileServiceDto
    {
        public int code;
    }
}
