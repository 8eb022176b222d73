/*
 * Popup base that raises Disposing on explicit disposal only, and before the base popup disposes
 * itself.
 */
using System;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Saga.View
{
	public abstract class SagaPopupBase : PopupV3<SagaPopupResult>, IPresenterView
	{
		public event Action Disposing = delegate { };

		protected SagaPopupBase(Monosyne.Scene.V3.ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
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
