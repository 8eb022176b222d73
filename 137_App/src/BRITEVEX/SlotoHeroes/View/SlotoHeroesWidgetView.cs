// The SlotoHeroes widget's view in a machine's widget panel: no file holds it; written from 125/SlotoHeroes's widget
// controller (the members it calls) and the widget model (the values and events it shows). Its scene and node names are
// guessed: the widget's button, the gems balance and average bet texts, the chance bar, the buy tooltip with its store
// button (shown when a box is affordable) and the first-time tooltip.
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotoHeroes.Data;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.SlotoHeroes.View
{
    [SceneResource("SlotoHeroes/Widget/sceneSlotoHeroesWidget@.object", ScreenConstructor.V3, SceneVersion.V3)]
    public class SlotoHeroesWidgetView : WidgetViewBase<SlotoHeroesWidgetModel>
    {
        public ButtonNode _widgetBtn;
        public BitmapTextNode _balance;
        public BitmapTextNode _averageBet;
        public ProgressBarNode _betIndicator;
        public WidgetNode _buyTooltip;
        public ButtonNode _storeBtn;
        public ControlNode _ftueTooltip;

        private string _secondCurrencyFormat = "{0}";

        public SlotoHeroesWidgetView(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _widgetBtn.Clicked += () => WidgetClicked();
            _storeBtn.Clicked += OnStoreClicked;
            _buyTooltip.Hidden = true;
            _ftueTooltip.Hidden = true;
        }

        protected override void InitializeComponents()
        {
            _widgetBtn = _sceneObject.FindById<ButtonNode>("widgetBtn");
            _balance = _sceneObject.FindById<BitmapTextNode>("balance");
            _averageBet = _sceneObject.FindById<BitmapTextNode>("averageBet");
            _betIndicator = _sceneObject.FindById<ProgressBarNode>("betIndicator");
            _buyTooltip = _sceneObject.FindById<WidgetNode>("buyTooltip");
            _storeBtn = _buyTooltip.FindById<ButtonNode>("storeBtn");
            _ftueTooltip = _sceneObject.FindById<ControlNode>("ftueTooltip");
        }

        public void SetSecondCurrencyFormat(string secondCurrencyFormat)
        {
            _secondCurrencyFormat = secondCurrencyFormat ?? "{0}";
        }

        protected override void UpdateView()
        {
            Model.OnBalanceChanged += ShowBalance;
            Model.OnBalanceUpdated += ShowBalance;
            Model.OnAverageBetChanged += ShowAverageBet;
            ShowBalance(Model.CurrencyBalance);
            ShowAverageBet(Model.AverageBet);
        }

        private void ShowBalance(double balance)
        {
            _balance.Text = string.Format(_secondCurrencyFormat, balance);
        }

        private void ShowAverageBet(double averageBet)
        {
            _averageBet.Text = averageBet.ToString();
        }

        /// <summary>The buy tooltip is for an affordable box only: it is closed once none is.</summary>
        public void HandleAvailablePrice()
        {
            if (!Model.IsAvailablePrice && !_buyTooltip.Hidden)
                CloseBuyTooltip();
        }

        public void TryShowBuyTooltip()
        {
            if (!Model.IsAvailablePrice || !_buyTooltip.Hidden)
                return;
            _buyTooltip.Hidden = false;
            Model.SetBuyTooltipOpened(_widgetBtn.TouchableArea.Width + _buyTooltip.TouchableArea.Width);
        }

        public void ShowBetIndicatorProgress(double probability, bool isFirstShow = false)
        {
            _betIndicator.Numeric.SetValues(0f, (float)probability, 1f);
        }

        public void TryShowFtueTooltip()
        {
            _ftueTooltip.Hidden = false;
        }

        public void TryHideFtueTooltip()
        {
            _ftueTooltip.Hidden = true;
        }

        private void OnStoreClicked()
        {
            CloseBuyTooltip();
            Model.SetOpenStoreBtnClicked();
        }

        private void CloseBuyTooltip()
        {
            _buyTooltip.Hidden = true;
            Model.SetBuyTooltipClosed();
        }
    }
}
