/*
 * Resolves hero widget views from the Autofac component context; GetWidgetView selects the scene
 * by sceneIndex and passes null as GetView's first argument.
 */
using Autofac;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.PuzzleCardGame.HeroWidget.View;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Presenter
{
    public class HeroWidgetViewProvider : ViewProvider<IHeroWidgetView, HeroWidgetView>, IHeroWidgetViewProvider
    {
        public HeroWidgetViewProvider(IComponentContext context) : base(context)
        {
        }

        public IHeroWidgetView GetWidgetView(int heroId, int sceneIndex)
        {
            return GetView(null, sceneIndex);
        }
    }
}
