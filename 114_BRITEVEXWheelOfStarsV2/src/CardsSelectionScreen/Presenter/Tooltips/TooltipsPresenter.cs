/*
 * Drives the tooltips and the alert of the cards selection screen. OnInitialize sets up the
 * tooltip views with the three wheel coin prizes from the interactor. It then subscribes to the
 * view's touch and button events and to the star and superstar change events of the
 * BottomPanelStateHolder, and OnDispose removes each of those seven subscriptions. Each handler
 * picks a TooltipType from the holder's or the interactor's state and asks the view to show it.
 * The alert stays shown while either the star delta or the superstar delta is above zero.
 */
using System.Threading.Tasks;
using BRITEVEX.Viper;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.BottomPanel;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Presenter.Tooltips
{
    internal class TooltipsPresenter : PresenterBase
    {
        private readonly ICardsSelectionScreenTooltipsView _view;
        private readonly ITooltipsInteractor _tooltipsInteractor;
        private readonly BottomPanelStateHolder _bottomPanelStateHolder;

        public TooltipsPresenter(ICardsSelectionScreenTooltipsView view, ITooltipsInteractor tooltipsInteractor, TooltipsPresenterParams presenterParams)
        {
            _view = view;
            _tooltipsInteractor = tooltipsInteractor;
            _bottomPanelStateHolder = presenterParams.StateHolder;
        }
        
        protected override Task OnInitialize()
        {
            _view.InitTooltips();
            _view.CreateSelectedAmountTooltipView();
            _view.InitFirstWheelTooltip(_tooltipsInteractor.GetFirstWheelCoinsPrize());
            _view.InitSecondWheelTooltip(_tooltipsInteractor.GetSecondWheelCoinsPrize());
            _view.InitThirdWheelTooltip(_tooltipsInteractor.GetThirdWheelCoinsPrize());
            _view.OnWheelSelected += OnWheelClicked;
            _view.OnSuperstarSelected += OnSuperstarClicked;
            _view.OnChoseForMeTouched += OnChoseForMeTouched;
            _view.OnTouch += OnScreenTouched;
            _view.OnContinueSelected += OnContinueClicked;
            _bottomPanelStateHolder.StarsChanged += OnStarsChanged;
            _bottomPanelStateHolder.SuperStarsChanged += OnSuperStarsChanged;
            
            return Task.CompletedTask;
        }
        
        /// <summary>
        /// The alert is re-evaluated before all tooltips are hidden, so a touch brings back an
        /// alert that OnContinueClicked hid if a delta is still positive.
        /// </summary>
        private void OnScreenTouched()
        {
            CheckAlert();
            _view.HideAllTooltips();
        }

        private void OnContinueClicked()
        {
            // The alert is hidden first. When both deltas are positive, only BothForced is shown
            // and the method returns, so at most one tooltip appears. For example, a superstar
            // delta of 2 with a star delta of 0 shows SuperStarForced with zeros in the unused
            // star fields, and with both deltas at zero nothing is shown.
            _view.HideAlert();
            var superStarsDelta = _bottomPanelStateHolder.GetSuperstarsDelta();
            var starsDelta = _bottomPanelStateHolder.GetStarsDelta();
            var currentMilestoneTargetStars = _bottomPanelStateHolder.GetCurrentMilestoneTargetStars();
            var targetSuperStars = _bottomPanelStateHolder.TargetSuperStars;
            if (superStarsDelta > 0 && starsDelta > 0)
            {
                _view.ShowTooltip(TooltipType.BothForced, new TooltipViewData(starsDelta, currentMilestoneTargetStars, superStarsDelta, targetSuperStars, false));
                return;
            }
            if (superStarsDelta > 0)
            {
                _view.ShowTooltip(TooltipType.SuperStarForced, new TooltipViewData(0, 0, superStarsDelta, targetSuperStars, false));
            }
            if (starsDelta > 0)
            {
                _view.ShowTooltip(TooltipType.StarsForced, new TooltipViewData(starsDelta, currentMilestoneTargetStars, 0, 0, false));
            }
        }

        private void OnChoseForMeTouched()
        {
            // The tooltip is shown only when the interactor reports having any cards; otherwise
            // the touch does nothing.
            if (_tooltipsInteractor.IsHaveAnyCards())
            {
                _view.ShowTooltip(TooltipType.ChooseForMeTouched, null);
            }
        }

        private void OnSuperstarClicked()
        {
            // SpecialWheelActive on the state holder decides between SuperStarActivated and
            // SuperStarDefault.
            if (_bottomPanelStateHolder.SpecialWheelActive)
            {
                _view.ShowTooltip(TooltipType.SuperStarActivated, null);
                return;
            }

            _view.ShowTooltip(TooltipType.SuperStarDefault, null);
        }
        
        /// <summary>
        /// Wheel ids 0, 1 and 2 map to the first, second and third wheel tooltips, each carrying
        /// the interactor's IsArchive flag; any other id shows nothing.
        /// </summary>
        private void OnWheelClicked(int wheelId)
        {
            var isArchive = _tooltipsInteractor.IsArchive;
            switch (wheelId)
            {
                case 0:
                    _view.ShowTooltip(TooltipType.FirstWheel, new TooltipViewData(0,0,0,0, isArchive));
                    break;
                case 1:
                    _view.ShowTooltip(TooltipType.SecondWheel, new TooltipViewData(0,0,0,0, isArchive));
                    break;
                case 2:
                    _view.ShowTooltip(TooltipType.ThirdWheel, new TooltipViewData(0,0,0,0, isArchive));
                    break;
            }
        }

        /// <summary>
        /// The new value is not used; CheckAlert reads both deltas from the state holder again.
        /// </summary>
        private void OnSuperStarsChanged(int obj)
        {
            CheckAlert();
        }

        private void OnStarsChanged(int obj)
        {
            CheckAlert();
        }

        private void CheckAlert()
        {
            var superStarsDelta = _bottomPanelStateHolder.GetSuperstarsDelta();
            var starsDelta = _bottomPanelStateHolder.GetStarsDelta();
            if (superStarsDelta > 0 || starsDelta > 0)
            {
                _view.ShowAlert();
            }
            else
            {
                _view.HideAlert();
            }
        }
        
        protected override void OnDispose()
        {
            _view.OnWheelSelected -= OnWheelClicked;
            _view.OnSuperstarSelected -= OnSuperstarClicked;
            _view.OnTouch -= OnScreenTouched;
            _view.OnContinueSelected -= OnContinueClicked;
            _view.OnChoseForMeTouched -= OnChoseForMeTouched;
            _bottomPanelStateHolder.StarsChanged -= OnStarsChanged;
            _bottomPanelStateHolder.SuperStarsChanged -= OnSuperStarsChanged;
        }

        /// <summary>
        /// Carries the BottomPanelStateHolder into the constructor. The presenter reads deltas,
        /// targets and the special-wheel state from it and listens to its change events.
        /// </summary>
        public class TooltipsPresenterParams
        {
            public BottomPanelStateHolder StateHolder { get; }

            public TooltipsPresenterParams(BottomPanelStateHolder stateHolder)
            {
                StateHolder = stateHolder;
            }
        }
    }
}
