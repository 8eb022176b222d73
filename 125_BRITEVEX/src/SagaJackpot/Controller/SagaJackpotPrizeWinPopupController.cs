/*
 * Shows the popup for a wheel prize that is not a jackpot. The caller supplies the play result,
 * asset id, image key and wedge type through WithData before the controller runs. TrySetData then
 * gives the reward and image key to the presenter and, when an asset id is present, applies
 * dynamic media customization for that single key.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SagaJackpot.Enum;
using BRITEVEX.SagaJackpot.View.Interface;
using BRITEVEX.SagaJackpot.View.Popup;
using BRITEVEX.SagaJackpot.View.Presenter;
using XLog;

namespace BRITEVEX.SagaJackpot.Controller
{
	[UsedImplicitly]
	public class SagaJackpotPrizeWinPopupController : SagaJackpotPopupControllerBase<SagaJackpotPrizeWinPresenter, SagaJackpotPrizeWinPopup, ISagaJackpotPrizeWinPopup>
	{
		private readonly Logger _log = LogManager.Default.GetLogger(nameof(SagaJackpotPrizeWinPopupController));
		private readonly ICommandFactory _commandFactory;
		private CommunalJackpotMiniGameResultModel _model;
		private string _assetId;
		private string _assetKey;
		private CommunalJackpotWedgeType _wedgeType;

		public SagaJackpotPrizeWinPopupController(
			IPresenterFactory presenterFactory,
			ICommandFactory commandFactory,
			IRemoteAssetsHandler assetsHandler)
			: base(presenterFactory, assetsHandler)
		{
			_commandFactory = commandFactory;
		}

		protected override Logger Log => _log;
		protected override string AssetsTag => "saga_jackpot_reward_popup";

		/// <summary>
		/// This must be called before TrySetData, because that step reads every field set here.
		/// </summary>
		public void WithData(
			CommunalJackpotMiniGameResultModel model,
			string assetId,
			string assetKey,
			CommunalJackpotWedgeType wedgeType)
		{
			_model = model;
			_assetId = assetId;
			_assetKey = assetKey;
			_wedgeType = wedgeType;
		}

		protected override Task<bool> TrySetData()
		{
			Presenter.SetReward(_model, _wedgeType);
			Presenter.SetData(_assetKey);
			return CustomizePopup();
		}
		
		/// <summary>
		/// A null or empty asset id skips customization and reports success; otherwise the one
		/// asset key is customized with the Optional strategy.
		/// </summary>
		private Task<bool> CustomizePopup()
		{
			if (string.IsNullOrEmpty(_assetId))
			{
				return Task.FromResult(true);
			}
			return _commandFactory.Get<IDynamicAssetsCustomizationCommand>().CustomizeAsMedia(_assetId, new []{_assetKey},
				Presenter.View, DynamicAssetsCustomizationStrategy.Optional, StopToken);
		}
	}
}
