/*
 * Owns the two tutorial child controllers that run for the whole session: the machine tutorials
 * gate and the onboarding extra analytics controller. Each is built and added on start only if it
 * is missing. Stop removes both and clears the fields, so the next start builds fresh instances.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Helpers;
using BRITEVEX.Tutorial.Controller.OnBoarding;

namespace BRITEVEX.Tutorial.Controller
{
    public class TutorialRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        private MachineTutorialsController _machineTutorialController;
        private OnBoardingExtraAnalyticsController _onBoardingAnalyticsController;

        public TutorialRootController(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {

        }

        protected override void OnStart()
        {
            // The null check keeps a repeated OnStart without an OnStop from adding a second child
            // of the same kind.
            if (_machineTutorialController == null)
            {
                _machineTutorialController = _controllerFactory.CreateEx<MachineTutorialsController>().Build();
                AddController(_machineTutorialController);
            }

            if (_onBoardingAnalyticsController == null)
            {
                _onBoardingAnalyticsController = _controllerFactory.CreateEx<OnBoardingExtraAnalyticsController>().Build();
                AddController(_onBoardingAnalyticsController);
            }
        }

        protected override void OnStop()
        {
            RemoveController(_machineTutorialController);
            // Clearing the field lets the next OnStart create and add a new instance.
            _machineTutorialController = null;

            RemoveController(_onBoardingAnalyticsController);
            _onBoardingAnalyticsController = null;
        }

        protected override void OnDispose()
        {

        }
    }
}
