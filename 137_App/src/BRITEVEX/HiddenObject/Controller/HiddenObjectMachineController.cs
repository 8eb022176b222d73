/*
 * Builds a machine's left side panel once the feature model and the machine progress have both
 * loaded. It reports NotReady when the controller died, the progress is empty or the event has no
 * time left. When ready, the panel shows the event timer and the collected count, and follows
 * later progress messages through the messaging service's event. Start runs the game-screen
 * command, info opens the info controller as a child, and Unload undoes every subscription and
 * closes the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.HiddenObject.Command;
using BRITEVEX.HiddenObject.Common;
using BRITEVEX.HiddenObject.Model;
using BRITEVEX.HiddenObject.Service;
using BRITEVEX.HiddenObject.UI;
using BRITEVEX.LeftSideBar;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;

namespace BRITEVEX.HiddenObject.Controller
{
    /// <summary>
    /// The hidden-object panel at a machine's left side: the event's time and the machine's items collected (kept
    /// current by the progress messages); start opens the round once every item is collected, info the story's info.
    /// </summary>
    public class HiddenObjectMachineController : LeftPanelFeatureController
    {
        private readonly IHiddenObjectService _hiddenObjectService;
        private readonly HiddenObjectProgressMessagingService _progressMessagingService;
        private readonly ICommandFactory _commandFactory;
        private readonly IControllerFactory _controllerFactory;

        private HiddenObjectMachineSidePanelView _panel;

        public HiddenObjectMachineController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            IHiddenObjectService hiddenObjectService, HiddenObjectProgressMessagingService progressMessagingService,
            ICommandFactory commandFactory, IControllerFactory controllerFactory)
            : base(uiFactory, overlayFactory)
        {
            _hiddenObjectService = hiddenObjectService;
            _progressMessagingService = progressMessagingService;
            _commandFactory = commandFactory;
            _controllerFactory = controllerFactory;
        }

        public override ILeftSidePanel Panel => _panel;

        public override async void Load()
        {
            var feature = await _hiddenObjectService.GetFeatureModel();
            var progress = await _hiddenObjectService.GetMachineProgress();
            // The two loads run one after the other, and this one liveness check covers both
            // awaits.
            if (!IsControllerAlive || progress.IsEmpty || feature.TimeLeft <= TimeSpan.Zero)
            {
                NotReady();
                return;
            }

            // The cast selects the interface's CreateAndInitialize. _panel stays null until here,
            // and Unload and ShowProgress both rely on that.
            _panel = ((IUIFactory)UIFactory).CreateAndInitialize<HiddenObjectMachineSidePanelView>();
            _panel.SetTimer(feature.TimeLeft);
            ShowProgress(progress.ToCollectItems);
            _panel.StartClicked += OnStartClicked;
            _panel.InfoClicked += OnInfoClicked;
            // Subscribed after the first progress is shown, so messages are handled only once the
            // panel exists.
            _progressMessagingService.ProgressUpdated += ShowProgress;
            Ready(_panel);
        }

        public override void Unload()
        {
            // Returns early when Load never built the panel or Unload already ran, so calling
            // Unload again from OnStop does nothing.
            if (_panel == null)
                return;
            _progressMessagingService.ProgressUpdated -= ShowProgress;
            _panel.StartClicked -= OnStartClicked;
            _panel.InfoClicked -= OnInfoClicked;
            _panel.Close();
            _panel = null;
        }

        private async void ShowProgress(IReadOnlyCollection<HiddenObjectMachineItemModel> items)
        {
            // Play is enabled only when every item is collected, e.g. 3 of 5 disables it and 5 of
            // 5 enables it. An empty list gives 0 of 0 and enables it.
            var collected = items.Count(i => i.IsCollected);
            // _panel is null when a message arrives after Unload, and the update is then skipped.
            _panel?.TooglePlayButton(collected == items.Count);
            if (_panel != null)
                await _panel.SetProgress(collected, items.Count, true);
        }

        private async void OnStartClicked()
        {
            await _commandFactory.Get<HiddenObjectShowGameScreenCommand>().Execute(this);
        }

        private async void OnInfoClicked()
        {
            // The info controller is added as a child and awaited; its Unit result is not used.
            await this.CreateAndAddController<HiddenObjectInfoController, Unit>(_controllerFactory, OverlayFactory);
        }

        protected override void OnStop()
        {
            Unload();
        }
    }
}
