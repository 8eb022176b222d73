// Stand-in for the framework's "are you sure" popup of a paid offer (BRITEVEX.Shared.Payments.View.AreYouSurePopup):
// shown when a player leaves the offer, with what it could win and its price; its buy button (BuyBtn) completes it, its
// close button (CloseBtn) cancels it.
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Shared.Payments.View
{
    /// <summary>Which look the lobby popup takes (the loyalty variant shows the loyalty share).</summary>
    public enum LobbyPopupViewType
    {
        Regular,
        Trs
    }

    [SceneResource("Payments/Popups/sceneAreYouSurePopup.object")]
    public class AreYouSurePopup : PopupV3<Unit>
    {
        public AreYouSurePopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
        }

        public double Value { get; private set; }
        public string FormattedCost { get; private set; }
        public LobbyPopupViewType ViewType { get; private set; }
        public int RequiredNumberOfDays { get; private set; }

        public ButtonNode BuyBtn { get; private set; }
        public ButtonNode CloseBtn { get; private set; }

        public AreYouSurePopup With(double value, string formattedCost, LobbyPopupViewType viewType)
        {
            Value = value;
            FormattedCost = formattedCost;
            ViewType = viewType;
            return this;
        }

        /// <summary>The lotto premium offer's texts: its price, whether the loyalty share shows, the days it asks for.</summary>
        public AreYouSurePopup ForLottoPremium(string formattedCost, bool withTrs, int requiredNumberOfDays)
        {
            FormattedCost = formattedCost;
            RequiredNumberOfDays = requiredNumberOfDays;
            return this;
        }

        protected override void InitializeComponents()
        {
            BuyBtn = _sceneObject.FindById<ButtonNode>("BuyBtn");
            CloseBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            BuyBtn.Clicked += () => DoClose(Unit.Nothing);
            CloseBtn.Clicked += Cancel;
            base.InitializeComponents();
        }
    }
}
