/*
 * Runs the history flow as a chain of child presenters. A loading presenter reports whether assets
 * loaded, and then either an error presenter is shown or the history popup opens in a child view
 * context. The root completes once that chain finishes, while OnInitialize returns at once without
 * awaiting it.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Root.Presenter
{
	using System.Threading.Tasks;

	using Autofac;

	using SF.Common;
	using SF.Common.UI;

	using BRITEVEX.SlotoCardsV2.Album.History.Loading.Presenter;
	using BRITEVEX.SlotoCardsV2.Album.History.Popup.Presenter;
	using BRITEVEX.Viper;
	using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

	internal class CardsHistoryRootPresenter : PresentationRoot
	{
		private readonly IViewContext _viewContext;

		public CardsHistoryRootPresenter(IViewContext viewContext)
		{
			this._viewContext = viewContext;
		}

		protected override Task OnInitialize()
		{
			var historyOpeningActivity = this.LoadAssets().Then(this.ShowHistoryPopup, this.DisposeToken);
			historyOpeningActivity.Then(this.Complete, this.DisposeToken);
			return Task.CompletedTask;
		}

		protected override void OnDispose()
		{
		}

		private Task<bool> LoadAssets()
		{
			var descendant = this.AddChild<CardsHistoryLoadingPresenter>();
			return descendant.ObserveWithResult();
		}

		private async Task<Monosyne.Unit> ShowHistoryPopup(bool assetsLoaded)
		{
			if (!assetsLoaded)
			{
				await this.AddChild<ErrorPresenter>().Observe();
				return Monosyne.Unit.Nothing;
			}

			// The child context is registered as the popup's IViewContext and disposed once the
			// popup presenter's observation ends.
			using (var childViewContext = this._viewContext.CreateChild(this.DisposeToken))
			{
				await this.AddChild<CardsHistoryPopupPresenter>(c =>
				{
					c.RegisterInstance(childViewContext).As<IViewContext>();
				}).Observe();
			}

			return Monosyne.Unit.Nothing;
		}
	}
}
