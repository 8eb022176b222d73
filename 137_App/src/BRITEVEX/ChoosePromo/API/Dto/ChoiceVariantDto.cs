namespace BRITEVEX.ChoosePromo.API.Dto
{
    /// <summary>
    /// One option of a poll with the image URLs used when the poll has no asset id.
    /// </summary>
    public class ChoiceVariantDto
    {
        public int id;
        public string type;
        public string thumbnailUrl;
        public string descriptionUrl;
        public string submittedUrl;
    }
}
