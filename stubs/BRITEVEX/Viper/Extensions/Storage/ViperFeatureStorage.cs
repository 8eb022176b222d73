// Stand-in for the framework's feature storage (BRITEVEX.Viper.Extensions.Storage.ViperFeatureStorage): holds the
// presentation of a feature now open.
namespace BRITEVEX.Viper.Extensions.Storage
{
    public class ViperFeatureStorage : IViperFeatureStorage
    {
        public PresentationRoot Feature { get; set; }
    }
}
