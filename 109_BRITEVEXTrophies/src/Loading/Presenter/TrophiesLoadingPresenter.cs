/*
 * Holds the static-asset tag and runs a presenter that starts loading those assets when it
 * initializes. The presenter completes with the boolean load result and logs an error on failure.
 */
using Core.Utils;
using Monosyne;
using Monosyne.Components;
using SF.Common;
using BRITEVEX.Trophies.Loading.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.Trophies.Loading.Presenter
{
	public class TrophiesLoadingData
	{
		/// <summary>
		/// This is the only way to set StaticAssetTag, because its setter is private.
		/// </summary>
		public static TrophiesLoadingData FromTag (string tag)
		{
			return new TrophiesLoadingData { StaticAssetTag = tag };
		}

		public string StaticAssetTag {
			get;
			private set;
		}
	}

	public class TrophiesLoadingPresenter : PresenterBase<bool>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("TrophiesLoadingPresenter");
		private readonly TrophiesLoadingData _loadingData;
		private readonly ITrophiesLoadingInteractor _loadingInteractor;

		public TrophiesLoadingPresenter (TrophiesLoadingData loadingData, ITrophiesLoadingInteractor loadingInteractor)
		{
			_loadingData = loadingData;
			_loadingInteractor = loadingInteractor;
		}

		protected override System.Threading.Tasks.Task OnInitialize ()
		{
			// The load is started but not awaited, so OnInitialize returns at once and
			// ResourceLoadFinished runs later; DisposeToken is passed to both the load and the
			// continuation.
			Observable.FromAsync (() => _loadingInteractor.LoadStaticAssets (_loadingData.StaticAssetTag, DisposeToken))
				.Then (ResourceLoadFinished, DisposeToken);
			return TaskUtils.CompletedTask;
		}

		protected override void OnDispose ()
		{
		}

		void ResourceLoadFinished (bool success)
		{
			if (!success) {
				Log.Error ("Assets was not loaded");
			}

			Complete (success);
		}
	}
}
