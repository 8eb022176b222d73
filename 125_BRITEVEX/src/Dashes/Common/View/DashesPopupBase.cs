/*
 * Base popup for the feature, with a DashesPopupResult. It raises Disposing during managed
 * disposal, before the base class disposes, so listeners run while the popup is still intact. The
 * empty default handler lets the event be raised without a null check.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Common.View
{
    public abstract class DashesPopupBase : PopupV3<DashesPopupResult>, IPresenterView
    {
        public event Action Disposing = () => { };

        protected DashesPopupBase(
            ContainerNode node, 
            IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Disposing();
            }

            base.Dispose(disposing);
        }
    }
}
