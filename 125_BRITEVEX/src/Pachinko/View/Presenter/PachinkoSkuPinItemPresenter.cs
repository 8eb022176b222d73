/*
 * Updates a reward pin view from its model. A reward with the add-balls SkuId is shown as a ball
 * count; any other reward set is turned into an icon by an asynchronous command. A cancellation or
 * a null icon leaves the view as it was, and the optional diff animation runs only after the view
 * has been updated.
 */
using System.Linq;
using SF.Common.UI;
using Monosyne.Scene.V3;
using SF.Common.UI.Presenter;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Pachinko.Command.Startup;
using BRITEVEX.Pachinko.View.Pins;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Pachinko.View.Presenter
{
	public class PachinkoSkuPinItemPresenter : PresenterBase<IPachinkoSkuPinView>, IPachinkoRewardPinPresenter
	{
		/// <summary>
		/// Any reward with this SkuId is shown as a ball count instead of an icon.
		/// </summary>
		private const int AddBallsSkuId = 968001;

		private readonly ICommandFactory _commandFactory;

		public PachinkoSkuPinItemPresenter(PresenterParameters parameters, ICommandFactory commandFactory) : base(parameters)
		{
			this._commandFactory = commandFactory;
		}

		public async Task UpdateRewards(PachinkoRewardPinModel pinModel, bool animate, CancellationToken stopToken, int additionalJackpotBalls = 0)
		{
			if (pinModel.Rewards.Any(r => r.SkuId == AddBallsSkuId))
			{
				// If several rewards share the SkuId, only the first one's amount is shown.
				var reward = pinModel.Rewards.First(r => r.SkuId == AddBallsSkuId);
				base.View.ResetRewardIcon();
				base.View.SetBallsAmount(GetBallsAmount(reward));
			}
			else
			{
				AbstractNode icon = await _commandFactory.Get<PachinkoPrepareMiniJPIconsCommand>().Execute(pinModel.Rewards, stopToken);

				// After the await, the pin may no longer want the icon; a non-null icon is
				// disposed so it is not left orphaned, and returning here skips the view update
				// and the animation.
				if (stopToken.IsCancellationRequested || icon == null)
				{
					icon.DisposeIfNotNull();
					return;
				}

				base.View.ResetRewardIcon();
				base.View.SetRewardIcon(icon);
				// Icon rewards show a zero ball count.
				base.View.SetBallsAmount(0);
			}

			if (animate)
			{
				base.View.AnimateDiff();
			}
		}

		public void HideRewards()
		{
			base.View.ResetRewardIcon();
			base.View.SetBallsAmount(0);
		}

		public void HidePin()
		{
			base.View.StartUpdateAnim();
		}

		public void ShowPin()
		{

		}

		private static int GetBallsAmount(PachinkoRewardModel reward)
		{
			return reward.GetReward<PachinkoAddBallsRewardModel>().Amount;
		}
	}
}
