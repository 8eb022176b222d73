namespace BRITEVEX.FeaturesManagement.API.Model
{
    /// <summary>One active feature, by its id.</summary>
    public class GameFeatureModel
    {
        public GameFeatureModel(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
