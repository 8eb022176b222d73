/*
 * Control base that raises Disposing during explicit disposal only, and before the base control
 * disposes. The finalizer path (disposing false) skips the event.
 */
using System;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View
{
	public abstract class SagaViewBase : UIControlV3, IPresenterView
	{
		public event Action Disposing = delegate { };

		protected SagaViewBase(Monosyne.Scene.V3.ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				Disposing();
			}
			base.Dispose(disposing);
		}
	}
}
