// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Builder.ViperFeatureBuilder is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.Builder
{
    public partial class ViperFeatureBuilder<T1, T2>
    {
        public ViperFeatureBuilder() { }
        protected virtual void Configuration(global::Autofac.ContainerBuilder builder) { }
        public ViperFeatureBuilder(global::Autofac.ILifetimeScope parentLifetimeScope, global::Monosyne.Threading.IThreadEnvironment threadEnvironment) { }
    }
}
