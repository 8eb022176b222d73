namespace BRITEVEX.Segmentation.Dto
{
    /// <summary>
    /// Json model for communication with server
    /// </summary>
    public class GameFeaturesDto
    {
        /// <summary>
        /// Field names match the server JSON exactly; renaming them breaks serialization.
        /// </summary>
        public string[] featureIds;
        public int[] segmentIds;
    }

    /// <summary>
    /// Json model for communication with server
    /// </summary>
    public class GameFeaturesRequestParams
    {
        public string[] featureIds;
        public int[] segmentIds;
        public string userId;
        public string sessionId;
    }
}
