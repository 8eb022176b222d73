/*
 * Declares three content views that share one base list: each yields a Unit result, has an
 * AbstractNode content type, and is cancellable and disposable. The celebration popup takes
 * choices and a Lucy flag, the background view loads a remote image and reports success, and the
 * main choose-promo view carries the selection, scrolling and button state.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.ChoosePromo.Model;

namespace BRITEVEX.ChoosePromo.View
{
    public interface ICelebrationPopupView : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        void SetChoices(ChoiceVariantModel[] choices, bool isLucyChoices);
    }

    public interface IChoosePromoBackgroundView : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        System.Threading.Tasks.Task<bool> SetBackground(RemoteImageInfo info);
    }

    public interface IChoosePromoView : IContentViewWithResult<Unit, AbstractNode>, IContentView<AbstractNode>, ICancellable, IDisposable
    {
        System.Collections.Generic.IEnumerable<ChoiceVariantModel> SelectedChoices { get; }

        event Action OnViewClosed;
        /// <summary>
        /// Reports a choice together with its new checked state.
        /// </summary>
        event Action<ChoiceVariantModel, bool> OnItemChecked;
        event Action LucyChoiceClicked;
        event Action OkClicked;
        event Action<ChoiceVariantModel> ShowInfoClicked;
        event Action LeftClicked;
        event Action RightClicked;
        /// <summary>
        /// Scrolled hands over a Vector2D, the same type that ScrollTo takes and ContentOffset
        /// returns.
        /// </summary>
        event Action<Vector2D> Scrolled;

        void SetChoices(System.Collections.Generic.IEnumerable<ChoiceVariantModel> choices, bool hasDefaultChoices);

        /// <summary>
        /// These Hidden flags are separate from the Enabled flags below, so an arrow can be shown
        /// yet disabled.
        /// </summary>
        bool MorePromotionsHidden { get; set; }
        bool LeftArrowHidden { get; set; }
        bool RightArrowHidden { get; set; }

        void ScrollTo(Vector2D offset);

        bool CloseButtonVisible { get; }
        Vector2D ContentOffset { get; }
        Size ContentSize { get; }
        Size ViewPortSize { get; }
        int DefaultColumnWidth { get; }
        void UpdateBoundingRect(Size contentSize);

        bool RightArrowEnabled { get; set; } 
        bool LeftArrowEnabled { get; set; } 
        bool MorePromotionsActive { get; set; }

        void ShowChoices(bool hasDefaultChoices);
        bool OkBtnEnabled { get; set; }
        bool LucyBtnEnabled{ get; set; } 
    }
}
