using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.InGameStore.Model;

namespace BRITEVEX.InGameStore.View
{
    /// <summary>
    /// Base of the in-game store popups. The store controller fills it with the store model
    /// (InitWithData), redraws it on balance and state changes and runs a purchase when a
    /// purchase button raises PurchaseButtonClicked; Back asks the controller to close the store.
    /// </summary>
    public abstract class StorePopupBase : PopupV3<Unit>, IAnimationPlayerLogger
    {
        protected StorePopupBase(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        /// <summary>Raised when the player leaves the store (back button or its close animation).</summary>
        public event Action Back;

        /// <summary>Raised with the purchase type of the button the player pressed.</summary>
        public event Action<int> PurchaseButtonClicked;

        public abstract void Log(string logText);

        public abstract void LogChannel(string logText, string channelId);

        public abstract StorePopupBase InitWithData(IStoreModel storeModel, StoreModelBuilderBase storeModelBuilderBase);

        public abstract void UpdateState(IStoreModel storeModel, bool onlyButtonsState = false);

        public abstract void UpdateBalanceChange(IStoreModel storeModel);

        public abstract void FinishBuying(int purchaseType);

        /// <summary>Closes the popup with no result.</summary>
        public void DoClose()
        {
            DoClose(Unit.Nothing);
        }

        protected virtual void OnPurchaseButtonClicked(int purchaseType)
        {
            PurchaseButtonClicked?.Invoke(purchaseType);
        }

        protected void OnBack()
        {
            Back?.Invoke();
        }

        protected override void OnBackButton()
        {
            OnBack();
        }
    }
}
