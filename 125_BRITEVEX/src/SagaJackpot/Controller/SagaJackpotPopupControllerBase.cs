/*
 * Supplies the show step shared by saga-jackpot popup controllers. ShowUI casts the presenter's
 * view to the concrete popup type and shows it through the view context with the controller's stop
 * token, returning the popup's SagaJackpotViewResult.
 */
using System.Threading.Tasks;
using Core;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SagaJackpot.Enum;

namespace BRITEVEX.SagaJackpot.Controller
{
	public abstract class SagaJackpotPopupControllerBase <TPresenter, TPopup, TPopupInterface> : SagaJackpotUIControllerBase<TPresenter, TPopup, TPopupInterface> 
		where TPresenter: PresenterBase<TPopupInterface>
		where TPopup: PopupV3<SagaJackpotViewResult>, TPopupInterface
		where TPopupInterface: class, IPresenterView
    {
		protected SagaJackpotPopupControllerBase(IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler) : base(presenterFactory, assetsHandler)
		{
		}
		
		/// <summary>
		/// Subclasses may override this; the default creates a new snapshot-back showing behavior
		/// on each read.
		/// </summary>
		protected virtual IShowingBehavior<AbstractNode> ShowingBehaviour => SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior();

		protected override Task<OperationResult<SagaJackpotViewResult>> ShowUI()
		{
			// The cast succeeds only when the presenter's view really is a TPopup, because the
			// presenter is typed only by TPopupInterface.
			return ViewContext.Show<SagaJackpotViewResult, AbstractNode>((TPopup)Presenter.View, StopToken, ShowingBehaviour);
		}
	}
}
