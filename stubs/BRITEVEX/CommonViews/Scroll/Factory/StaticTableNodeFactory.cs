// Stand-in for the framework's table factory (BRITEVEX.CommonViews.Scroll.Factory.StaticTableNodeFactory): a table of
// the game over the binding, with the cell size and columns given.
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.CommonViews.Scroll.Factory
{
    public class StaticTableNodeFactory : ITableNodeFactory
    {
        private readonly Game _game;

        public StaticTableNodeFactory(Game game)
        {
            _game = game;
        }

        public TableNode Create(IDataViewBinding binding, Size itemSize, int columnsCount) => Create((DataViewBinding)binding, itemSize, columnsCount);

        public TableNode Create(IDataViewBinding binding, Size viewportSize) =>
            new ScrollAreaNode(_game, (DataViewBinding)binding)
            {
                ViewportSize = viewportSize,
                DefaultColumnWidth = viewportSize.Width,
                TouchableArea = new Rectangle(0, 0, (int)viewportSize.Width, (int)viewportSize.Height)
            };

        public TableNode Create(IDataViewBinding binding, Size viewportSize, float scale) => Create(binding, viewportSize);

        public TableNode Create(DataViewBinding binding, Size itemSize, int columnsCount) =>
            new ScrollAreaNode(_game, binding)
            {
                DefaultColumnWidth = itemSize.Width,
                DefaultRowHeight = itemSize.Height
            };
    }

    public class StaticTableNodeFactoryModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StaticTableNodeFactory>().AsSelf().As<ITableNodeFactory>();
        }
    }
}
