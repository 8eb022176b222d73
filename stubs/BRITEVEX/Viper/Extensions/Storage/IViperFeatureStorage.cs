// Stand-in for the framework's feature storage (BRITEVEX.Viper.Extensions.Storage.IViperFeatureStorage): the one
// presentation of a feature now open, kept so the next open can end it first.
namespace BRITEVEX.Viper.Extensions.Storage
{
    public interface IViperFeatureStorage
    {
        PresentationRoot Feature { get; set; }
    }
}
