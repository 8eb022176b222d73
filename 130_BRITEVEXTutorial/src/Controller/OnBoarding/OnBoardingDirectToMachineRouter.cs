/*
 * Post-login router that sends the player straight into a machine during the direct-to-machine
 * onboarding tutorial. When that tutorial is available and its active step carries "machine" data,
 * it calls Proceed on the tutorial and routes to the slot id taken from that data. Otherwise it
 * returns the default routing model.
 */
using System.Threading.Tasks;
using BRITEVEX.Contracts.Routing;
using BRITEVEX.Tutorial.Api.Dto.StepData;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Service;
using XLog;

namespace BRITEVEX.Tutorial.Controller.OnBoarding
{
    public class OnBoardingDirectToMachineRouter : IPostLoginRouter
    {
        private readonly ITutorialService _tutorialService;

        public OnBoardingDirectToMachineRouter(ITutorialService tutorialService)
        {
            _tutorialService = tutorialService;
        }

        public PostLoginRoutingPriority Priority => PostLoginRoutingPriority.Tutorial;

        public async Task<PostLoginRoutingModel> Execute()
        {
            if (_tutorialService.HasAvailable("OnBoardingDirectToMachine"))
            {
                var tutorialStep = await _tutorialService.GetActiveStep("OnBoardingDirectToMachine");
                // Only steps whose data type is "machine" route anywhere. Other types fall through
                // to the default route and log nothing.
                if (tutorialStep.StepData.DataType == "machine")
                {
                    var tutorial = tutorialStep.StepData.GetData<OnBoardingProgressStepData>();
                    if (tutorial != null)
                    {
                        // Proceed is called before the model is built, but the slot id comes from
                        // step data already read, so it is unaffected.
                        _tutorialService.Proceed("OnBoardingDirectToMachine");
                        
                        return new PostLoginRoutingModel
                        {
                            RoutingTarget = PostLoginRoutingTarget.Machine,
                            TargetSlotId = tutorial.machine_id,
                            ShowSlotPreloader = false
                        };
                    }
                    
                    // Reached only when the type matched but GetData returned null. Execution then
                    // falls through to the default route.
                    Log.Error("Enter to Machine tutorial has no data");
                }
            }

            return PostLoginRoutingModel.Default;
        }
        
        private static readonly Logger Log = LogManager.Default.GetLogger("OnBoardingDirectToMachineRouter");
    }
}
