using Autofac;

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Bootstrap
{
    /// <summary>
    /// Registers the multiple-items presentation in a presentation's scope.
    /// </summary>
    public static class MultipleItemsPresentationScopeConfiguration
    {
        public static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MultipleItemsPresentation>().As<IMultipleItemsPresentation>();
        }
    }
}
