/*
 * Serves as the common base for saga jackpot popups, built on PopupV3 with SagaJackpotViewResult
 * as the result type. It adds a Disposing event that subscribers receive when the popup is
 * disposed explicitly.
 */
using System;
using Monosyne.Content;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;
using BRITEVEX.SagaJackpot.Enum;

namespace BRITEVEX.SagaJackpot.View.Popup
{
    public class SagaJackpotPopupBase : PopupV3<SagaJackpotViewResult>, IPresenterView
    {
        /// <summary>
        /// Starts with an empty handler, so Disposing() can be invoked without a null check.
        /// </summary>
        public event Action Disposing = () => { };

        protected SagaJackpotPopupBase(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Raised only on explicit disposal, and before base.Dispose runs.
            if (disposing)
                Disposing();

            base.Dispose(disposing);
        }
    }
}
