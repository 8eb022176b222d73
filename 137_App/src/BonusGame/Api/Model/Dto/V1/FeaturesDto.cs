namespace BonusGame.Api.Model.Dto.V1
{
    /// <summary>
    /// A feature of a combination, matched by the items that carry it.
    /// </summary>
    public class FeaturesDto
    {
        public int id;
        public bool matched;
    }
}
