using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PuzzleCardGame.HeroGame.Bootstrap.Configuration;
using BRITEVEX.PuzzleCardGame.HeroWidget.Bootstrap;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PuzzleCardGame.Bootstrap
{
    /// <summary>
    /// The puzzle card game's feature root, which no file holds (094's only starter builds the recovery controller):
    /// registers the hero games with the hero games hub (IHeroGameRegistrator, "during bootstrap"), as 048's
    /// ElevatorMiniGameController does for its heroes, and runs the hero widget's controller, which no class created.
    /// </summary>
    public class PuzzleCardGameFeatureController : ControllerBase
    {
        private readonly IHeroGameRegistrator _heroRegistrator;
        private readonly IControllerFactory _controllerFactory;

        public PuzzleCardGameFeatureController(IHeroGameRegistrator heroRegistrator, IControllerFactory controllerFactory)
        {
            _heroRegistrator = heroRegistrator;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
            _heroRegistrator.RegisterHeroGames();
            AddController(_controllerFactory.CreateEx<HeroWidgetController>().Build());
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
