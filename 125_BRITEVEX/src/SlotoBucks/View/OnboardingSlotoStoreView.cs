/*
 * Runs a store onboarding popup that shows a formatted balance and dismisses itself. OnShow calls
 * ShowOnboarding without awaiting it. That method waits for the popup state machine to reach the
 * show state, then installs an exclusive touch-blocking filter on the navigator root. The popup
 * closes on any touch outside the filter's allowed areas, and it also closes once a five-second
 * delay ends. Unsubscribe removes the filter and its handler, both on close and on dispose. The
 * remaining public methods post fixed events to the popup, tooltip and sound nodes found by id in
 * InitializeComponents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Arena;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using BRITEVEX.TextValueFormatter.Model;
using static BRITEVEX.TextValueFormatter.RangeFormatterInfoPresets;

namespace BRITEVEX.SlotoBucks.View
{
    [SceneResource("SlotoBucks/Popups/OnboardingPayment/sceneOnboardingSlotoStore@.object")]
    public class OnboardingSlotoStoreView : PopupV3<Unit>, IOnboardingTutorialView
    {
        /// <summary>
        /// Shared by Popup_Show and the wait in ShowOnboarding, so the posted event and the awaited
        /// state have the same name.
        /// </summary>
        private const string ShowState = "show";
        /// <summary>
        /// Delay in milliseconds; it starts only after the filter is in place.
        /// </summary>
        private const int TimeToClose = 5000;

        private readonly RectangularTouchFilter.Factory _rectangularTouchFilterFactory;
        private readonly Navigator _navigator;
        /// <summary>
        /// Assigned inside ShowOnboarding; it stays null if the view is disposed before that method
        /// runs.
        /// </summary>
        private RectangularTouchFilter _rectangularTouchFilter;
        
        private readonly RangeFormatContainer _formatter;
        public ControlNode _popup;
        public ScreenAlignmentNode _slotoBucksBalance;
        public ControlNode _sound_show;
        public ControlNode _sound_btn;
        public ControlNode _tutorialTooltips;
        public BitmapTextNode _txt_balance;

        public OnboardingSlotoStoreView(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            RectangularTouchFilter.Factory rectangularTouchFilterFactory,
            Navigator navigator) : base(node, contentManager)
        {
            _rectangularTouchFilterFactory = rectangularTouchFilterFactory;
            _navigator = navigator;
            _formatter = new RangeFormatContainer(DoubleCommaSeparatedRangeFormatContainer.ToArray());
        }

        public override void OnShow()
        {
            base.OnShow();
            ShowOnboarding();
        }

        public void SetBalance(double balance)
        {
            // The balance text node must already have been looked up; the range formatter produces
            // the displayed string.
            _txt_balance.TextLineRenderer.Text = _formatter.Format(balance);
        }
        
        protected override void Dispose(bool disposing)
        {
            // Taking the filter off the root here prevents it from outliving the disposed view.
            Unsubscribe();
            base.Dispose(disposing);
        }

        private async Task ShowOnboarding()
        {
            // The filter is created for each show, blocks touches inside its areas and runs in
            // exclusive state.
            _rectangularTouchFilter = _rectangularTouchFilterFactory(
                RectangularTouchFilter.Mode.TouchInBlocking,
                "SlotoBucksOnboarding.TouchFilter",
                ExclusivityState.Exclusive);

            // The filter is installed and the countdown begins only after the popup state machine
            // has reached the show state.
            await _sceneObject.StartActionAsync(new WaitStateAction(ShowState, () => _popup.StateMachine));

            // The filter is attached at the navigator root, where it receives touches from the
            // whole tree, and the close handler is subscribed right after.
            _navigator.Root.EventFilters.Add(_rectangularTouchFilter);
            _rectangularTouchFilter.TouchOutsideAllowedAreas += CloseView;

            await Task.Delay(TimeToClose);
            
            // Runs when the delay ends, even if an outside touch has already closed the view.
            CloseView();
        }

        private void CloseView()
        {
            // Cleanup happens before DoClose so no filter is left behind when the popup closes.
            Unsubscribe();
            DoClose(Unit.Nothing);
        }
        
        private void Unsubscribe()
        {
            // This check covers disposal before the filter has been created.
            if (_rectangularTouchFilter != null)
                _rectangularTouchFilter.TouchOutsideAllowedAreas -= CloseView;
            
            _navigator.Root.EventFilters.Remove(_rectangularTouchFilter);
        }

        public void Popup_Default()
        {
            _popup.PostStateMachineEvent("default");
        }

        public void Popup_Show()
        {
            _popup.PostStateMachineEvent(ShowState);
        }

        public void Popup_Static()
        {
            _popup.PostStateMachineEvent("static");
        }

        public void TutorialTooltips_Hide()
        {
            _tutorialTooltips.PostStateMachineEvent("Hide");
        }

        public void TutorialTooltips_ShowTooltip()
        {
            _tutorialTooltips.PostStateMachineEvent("ShowTooltip");
        }

        public void TutorialTooltips_FadeoutTooltip()
        {
            _tutorialTooltips.PostStateMachineEvent("FadeoutTooltip");
        }

        public void Sound_show_Default()
        {
            _sound_show.PostStateMachineEvent("default");
        }

        public void Sound_show_Play()
        {
            _sound_show.PostStateMachineEvent("play");
        }

        public void Sound_btn_Default()
        {
            _sound_btn.PostStateMachineEvent("default");
        }

        public void Sound_btn_Play()
        {
            _sound_btn.PostStateMachineEvent("play");
        }

        protected override void InitializeComponents()
        {
            _popup = _sceneObject.FindById<ControlNode>("popup");
            // The lookups are nested: the balance node sits under the popup node, and the tooltip
            // and text nodes sit under the balance node, so this order is required.
            _slotoBucksBalance = _popup.FindById<ScreenAlignmentNode>("slotoBucksBalance");
            _sound_show = _popup.FindById<ControlNode>("sound_show");
            _sound_btn = _popup.FindById<ControlNode>("sound_btn");
            _tutorialTooltips = _slotoBucksBalance.FindById<ControlNode>("TutorialTooltips");
            _txt_balance = _slotoBucksBalance.FindById<BitmapTextNode>("txt_balance");
			
            base.InitializeComponents();
        }
    }
}
