namespace BRITEVEX.PersonalJackpots.API.Data
{
    /// <summary>
    /// "PersonalJackpots.Error": which component key failed, and why.
    /// </summary>
    public class ErrorInfoDto
    {
        public string Key { get; set; }
        public StatusCodeDto StatusCode { get; set; }
    }
}
