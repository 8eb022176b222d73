namespace BRITEVEX.SkuHandler.API.Dto
{
    /// <summary>
    /// The mini-game a mini-game item grants.
    /// </summary>
    public class SkuDataGameDto
    {
        public string templateId;
        public string gameType;
    }
}
