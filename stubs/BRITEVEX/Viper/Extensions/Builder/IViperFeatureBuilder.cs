// Stand-in for the framework's feature builder contract (BRITEVEX.Viper.Extensions.Builder.IViperFeatureBuilder<TRoot,
// TContext>): builds a feature's presentation for a context (see ViperFeatureBuilder).
namespace BRITEVEX.Viper.Extensions.Builder
{
    public interface IViperFeatureBuilder<TRoot, TContext> where TRoot : PresenterBase
    {
        PresentationRoot BuildFeature(TContext context, bool ignoreAnalytics = false);
    }
}
