// Stand-in for the framework's presentation registration helpers (BRITEVEX.Viper.Extensions.AutofacExtensions), which
// 125/FeatureInfo's skin imports statically; the view creation it calls is ViewUtilities.CreateView.
namespace BRITEVEX.Viper.Extensions
{
    public static class AutofacExtensions
    {
    }
}
