/*
 * Builds a vertical column of section navigation buttons, tracks which section is active and
 * raises PageChanged when the user switches sections. InitButtons creates one button presenter per
 * model through CreateButton. Each button is stacked below the previous one by adding up their
 * heights. The presenter then marks the first section as active. Button clicks come back through
 * OnButtonClicked, which moves the highlight and updates _currentActiveTab before notifying
 * listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Linq.Extras;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SlotoStore.Presenter.Interfaces;
using BRITEVEX.SlotoStore.ViewModel;
using BRITEVEX.SlotoStore.ViewModel.NavigationBar;
using XLog;

namespace BRITEVEX.SlotoStore.Presenter
{
    [UsedImplicitly]
    public class SlotoStoreNavigationBarPresenter : PresenterBase<ISlotoStoreNavigationBar>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoStoreNavigationBarPresenter", null);

        private readonly IPresenterFactory _presenterFactory;
        /// <summary>
        /// The section whose button is highlighted; clicks on this section are ignored.
        /// </summary>
        private SlotoStoreSectionType _currentActiveTab;

        /// <summary>
        /// The empty default handler lets PageChanged be invoked without a null check.
        /// </summary>
        public event Action<SlotoStoreSectionType> PageChanged = a => { };

        /// <summary>
        /// Keyed by section, so each section holds at most one button; OnButtonClicked and
        /// OnViewDispose both work from this map.
        /// </summary>
        private readonly Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonPresenter> _buttons = new Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonPresenter>();

        public SlotoStoreNavigationBarPresenter(PresenterParameters parameters, IPresenterFactory presenterFactory) : base(parameters)
        {
            _presenterFactory = presenterFactory;
        }

        public void InitButtons(Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonModel> buttons)
        {
            if (buttons.IsNullOrEmpty())
            {
                Log.Warn("No button models");
                return;
            }

            // Running vertical offset: with button heights 80 and 90, the buttons are placed at
            // offsets 0, 80 and 170.
            var buttonYOffset = 0;

            foreach (var buttonModel in buttons)
            {
                var button = CreateButton(buttonYOffset, buttonModel.Key);

                if (button == null)
                {
                    Log.Warn("Button presenter is null");
                    // Stops the whole build, so buttons created before the failure stay in place
                    // and nothing is highlighted.
                    return;
                }

                button.SetData(buttonModel.Value);

                buttonYOffset += button.ViewContainer.BoundingRect.Height;
            }

            if (_buttons.IsNullOrEmpty())
            {
                Log.Warn("No buttons were created");
                return;
            }

            // The active section comes from the first input entry, and the highlighted button
            // comes from the first stored button; both are the first entry in their dictionary's
            // enumeration order.
            _currentActiveTab = buttons.FirstOrDefault().Key;

            var activeButtonPresenter = _buttons.FirstOrDefault().Value;

            activeButtonPresenter?.HighlightButton();
        }

        private SlotoStoreNavigationButtonPresenter CreateButton(int yPosition, SlotoStoreSectionType type)
        {
            var button = _presenterFactory.CreateWithView<SlotoStoreNavigationButtonPresenter, View.SlotoStoreNavigationButton>(true);
            if (button == null)
            {
                return null;
            }

            // Dictionary.Add throws if this section already has a button, for example when
            // InitButtons runs a second time.
            _buttons.Add(type, button);

            View.SideBarContainer.AddChild(button.ViewContainer);

            button.NavigationButtonClicked += OnButtonClicked;

            // The offset is added to whatever Y position the button view already has, not
            // assigned.
            button.ViewContainer.TransformModel.PositionY += yPosition;

            return button;
        }

        private void OnButtonClicked(SlotoStoreSectionType btnType)
        {
            if (_currentActiveTab == btnType)
            {
                return;
            }

            // Un-highlight the old button before highlighting the new one. The map lookup
            // tolerates a section that has no button.
            _buttons.FirstOrDefault(btn => btn.Key == _currentActiveTab).Value?.ResetButton();

            _buttons.FirstOrDefault(btn => btn.Key == btnType).Value?.HighlightButton();

            _currentActiveTab = btnType;

            // Listeners receive the new section only after _currentActiveTab has been updated.
            PageChanged(_currentActiveTab);
        }

        protected override void OnViewDispose()
        {
            // Detaches this presenter from every button it created, matching the subscriptions
            // made in CreateButton.
            _buttons.Each(x => x.Value.NavigationButtonClicked -= OnButtonClicked);

            base.OnViewDispose();
        }
    }
}
