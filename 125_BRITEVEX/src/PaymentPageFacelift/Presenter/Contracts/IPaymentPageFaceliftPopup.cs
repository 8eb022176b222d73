/*
 * Two view contracts for the payment page popup. IPaymentBannerContainer exposes a banner
 * container and a visibility toggle. IPaymentPageFaceliftPopup extends it with scene nodes, event
 * filters, popup content and layout helpers.
 */
using SF.Common.UI;
using Monosyne.Events.Filters;
using BRITEVEX.Trs.API.Model.Loyalty;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.PaymentPageFacelift.Enum;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.PaymentPageFacelift.Presenter.Contracts
{
    public interface IPaymentBannerContainer : IPresenterView
    {
        ContainerNode BannerContainer { get; }

        void SetBannerVisible(bool visible);
    }

    /// <summary>
    /// Inherits the banner members, so any popup can also be used where an IPaymentBannerContainer
    /// is expected.
    /// </summary>
    public interface IPaymentPageFaceliftPopup : IPaymentBannerContainer
    {
        ButtonNode XButton { get; }
        ButtonNode InfoButton { get; }
        ControlNode LeftArrow { get; }
        ControlNode RightArrow { get; }
        AbstractNode TitleOffset { get; }
        RasterizerNode TitleImageContainer { get; }
        ContainerNode StampItContainer { get; }
        ControlNode PaymentPageMain { get; }
        ContainerNode ItemsContainer { get; }
        ContainerNode StoreBonusContainer { get; }
        BitmapTextNode TrsTextFirstLine { get; }
        ControlNode TrsIcon { get; }
        /// <summary>
        /// Exposes the entering-finished event as a string name, not as a C# event.
        /// </summary>
        string EnteringFinishedEvent { get; }
        IList<IEventFilter> ViewEventFilters { get; }
        IContentViewWithResult<Unit, AbstractNode> PopupContent { get; }
        Game GameProvider { get; }

        void ClosePopup();
        void StoreBonusCollected();
        void StoreBonusActive();
        void SetTrsFirstLineText(LoyaltyStatus loyaltyStatus);
        void SetUserLevelText(string text);

        float GetTitleOffset();

        void SetTitleImageSize(int width, float leftPos);

        /// <summary>
        /// Returns an int offset for the given StickyAreaOffsetType, while GetTitleOffset above
        /// returns a float.
        /// </summary>
        int GetStickyAreaOffset(StickyAreaOffsetType offsetType);
    }
}
