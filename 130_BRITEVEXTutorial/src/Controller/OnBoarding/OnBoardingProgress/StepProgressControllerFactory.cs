/*
 * Picks a step progress controller from the step data's DataType string. "spin", "reachlevel" and
 * "levelup" map to their own controllers, each built synchronously with the given parameters. Any
 * other value, including null, logs a warning and yields the empty controller, which completes the
 * step at once.
 */
using Autofac;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using XLog;

namespace BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress
{
    public class StepProgressControllerFactory
    {
        private static readonly Logger Log = XLog.LogManager.Default.GetLogger("StepProgressControllerFactory");

        private readonly ControllerFactory _controllerFactory;

        public StepProgressControllerFactory(ControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        public StepProgressBaseController GetStepProgressController(StepProgressParameters parameters)
        {
            var type = parameters.Step.StepData.DataType;

            if (type != null)
            {
                // Matching is exact and case-sensitive, so a value like "Spin" falls through to
                // the warning.
                switch (type)
                {
                    case "spin":
                        return _controllerFactory.CreateEx<StepSpinProgressController>(parameters).Build();
                    case "reachlevel":
                        return _controllerFactory.CreateEx<StepReachLevelProgressController>(parameters).Build();
                    case "levelup":
                        return _controllerFactory.CreateEx<StepLevelUpProgressController>(parameters).Build();
                }
            }

            Log.Warn(LogCategory.Feature, $"Tutorial: step type {type}  handler is unknown", null);

            return _controllerFactory.CreateEx<StepProgressEmptyController>(parameters).Build();
        }
    }
}
