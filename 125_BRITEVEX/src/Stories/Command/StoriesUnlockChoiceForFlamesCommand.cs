/*
 * Spends flames to unlock one story choice through the service, and only a Success result returns
 * true. A NotEnoughFlames result first shows a one-button sorry popup in a child view context tied
 * to the controller's stop token, awaits it and then returns false. Any other failure result
 * returns false without showing anything.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Stories.Model.Service;
using BRITEVEX.Stories.Service;
using BRITEVEX.TextResources;

namespace BRITEVEX.Stories.Command
{
    public class StoriesUnlockChoiceForFlamesCommand
    {
        private readonly StoriesService _storiesService;
        private readonly IUIFactory _uiFactory;
        private readonly IOverlayFactory _overlayFactory;

        public StoriesUnlockChoiceForFlamesCommand(StoriesService storiesService, IUIFactory uiFactory, IOverlayFactory overlayFactory)
        {
            _storiesService = storiesService;
            _uiFactory = uiFactory;
            _overlayFactory = overlayFactory;
        }

        public async Task<bool> Execute(IControllerBase controller, int machineId, string stepId, string choiceId)
        {
            var unlockResult = await _storiesService.Unlock(machineId, stepId, choiceId);
            if (unlockResult == StoryChoiceUnlockResult.NotEnoughFlames)
            {
                // The using block disposes the child context once the popup has been shown and
                // awaited.
                using (var childViewContext = controller.ViewContext.CreateChild(controller.StopToken))
                {
                    await controller.CreateAndShowPopup(
                        _overlayFactory,
                        () => _uiFactory.CreateAndInitialize<GenericPopup>()
                            .WithOneButton(AppResources.Popups_btnName_Ok, AppResources.Popups_title_SorryEMark)
                            .WithText(AppResources.SlotoStories_Out_Of_Great_Choice),
                        childViewContext);
                }
            }
            return unlockResult == StoryChoiceUnlockResult.Success;
        }
    }
}
