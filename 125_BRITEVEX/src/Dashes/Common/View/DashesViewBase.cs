/*
 * Base UI control for the feature that sets its Id to the runtime type name. It raises Disposing
 * during managed disposal, before the base class disposes. The empty default handler lets the
 * event be raised without a null check.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Common.View
{
    public abstract class DashesViewBase : UIControlV3, IPresenterView
    {
        public event Action Disposing = () => { };

        protected DashesViewBase(
            ContainerNode rootNode,
            IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            Id = GetType().Name;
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
