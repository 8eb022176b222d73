/*
 * Presents one island on the saga world map as a scroll-list element. The constructor creates
 * three reward views once and keeps them in the rewards container; each SetData fills the island
 * id, number, icon, locked state, rewards and points text from the preview model, reusing those
 * reward views. Clicks raise IslandClicked with the last model set. A flag set at the end of the
 * first SetData changes whether a zero-point points label may be hidden.
 */
using System;
using BRITEVEX.SkuHandler.API.Factory;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.UI.ContentScroll;
using SF.Common.UI.Controls.V3;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.Enum;
using BRITEVEX.Saga.Model;
using BRITEVEX.Saga.Rewards;
using BRITEVEX.Saga.View.Interface;
using BRITEVEX.Saga.View.World;

namespace BRITEVEX.Saga.View.Presenter
{
	public class SagaWorldIslandPresenter : PresenterBase<ISagaWorldIslandView>, IContentScrollView<SagaIslandPreviewModel>,
		IContentScrollElement
	{
		public class SagaIslandParameters
		{
			public readonly SagaRewardsProvider RewardsProvider;
			public readonly IScrollSkuIconFactory SkuIconFactory;
			public readonly SagaDynamicAssetsProvider AssetsProvider;

			public SagaIslandParameters(SagaRewardsProvider rewardsProvider, IScrollSkuIconFactory skuIconFactory, SagaDynamicAssetsProvider assetsProvider)
			{
				RewardsProvider = rewardsProvider;
				SkuIconFactory = skuIconFactory;
				AssetsProvider = assetsProvider;
			}
		}

		private const int MaximumSupportedRewardsCount = 3;
		private const int RewardsAlignAngle = 90;
		private const string IslandIdTemplate = "island_{0}";
		private const string IslandIconTemplate = "island_icon_{0}";
		private const string PointsInfoTemplate = "{0}/{1}";

		public event Action<SagaIslandPreviewModel> IslandClicked = a => { };

		private readonly SagaIslandParameters _islandParameters;

		private SagaIslandPreviewModel _data;
		/// <summary>
		/// False only until the first SetData has finished, because it is set after SetPoints.
		/// </summary>
		private bool _isLoaded;

		/// <summary>
		/// Fixed slots for at most three reward icons, filled in the constructor and shown or
		/// hidden per SetData.
		/// </summary>
		private readonly ISagaSkuReward[] _rewardIcons = new ISagaSkuReward[MaximumSupportedRewardsCount];

		public SagaWorldIslandPresenter(PresenterParameters parameters,
			SagaIslandParameters islandParameters) : base(parameters)
		{
			_islandParameters = islandParameters;
			View.IslandClicked += OnIslandClicked;

			PrepareRewards();
		}

		private void PrepareRewards()
		{
			for (var i = 0; i < MaximumSupportedRewardsCount; i++)
			{
				var rewardItem = _islandParameters.SkuIconFactory.Create<SagaWorldRewardView>();
				_rewardIcons[i] = rewardItem;
				View.RewardsContainer.AddChild(rewardItem);
			}

			// Slot 1 is drawn above the others.
			_rewardIcons[1].SetDrawOrder(int.MaxValue);
		}

		private void OnIslandClicked()
		{
			IslandClicked.Invoke(_data);
		}

		public AbstractNode ViewItem => ViewContainer;

		public void SetData(SagaIslandPreviewModel data)
		{
			_data = data;
			View.SetId(string.Format(IslandIdTemplate, data.IslandId));
			// Index 0 hides the number, though its text is still set.
			View.SetNumberVisibility(data.Index > 0);
			View.SetNumber(data.Index.ToString());

			SetIcon();

			SetStatus(data);

			SetRewards(data);

			SetPoints();

			_isLoaded = true;
		}

		private void SetIcon()
		{
			var result =
				_islandParameters.AssetsProvider.TryGet(string.Format(IslandIconTemplate, _data.IslandId), out ImageStreamNode icon);
			View.SetDefaultIconHidden(result);
			View.SetDynamicIconHidden(!result);
			if (result)
			{
				View.SetIcon(icon);
			}
		}

		private void SetStatus(SagaIslandPreviewModel data)
		{
			if (data.Status == SagaIslandStatus.Unlocked)
			{
				View.SetUnlockedState();
			}
			else
			{
				View.SetLockedState();
			}
		}

		private void SetRewards(SagaIslandPreviewModel data)
		{
			// The provider is asked for at most three rewards; any beyond three would not be
			// shown, as the loop below stops at three slots.
			var rewards = _islandParameters.RewardsProvider.Provide(data.AvailableBundles, MaximumSupportedRewardsCount);
			// With exactly three rewards the first two swap, so the first provided reward sits in
			// slot 1, the one drawn on top.
			if (rewards.Length == 3)
			{
				var temp = rewards[0];
				rewards[0] = rewards[1];
				rewards[1] = temp;
			}

			// Positions are computed for rewards.Length items, and slot i reads positions[i] only
			// when a reward exists for it.
			var positions = SagaRewardsAligner.GetPositions(RewardsAlignAngle, rewards.Length,
				View.RewardsContainer.BoundingRect.Size().Width,
				View.RewardsContainer.BoundingRect.Size().Height, View.RewardsContainer.BoundingRect.Size().Width);

			for (var i = 0; i < MaximumSupportedRewardsCount; i++)
			{
				var rewardView = _rewardIcons[i];
				// Slots past the reward count are hidden, e.g. one reward leaves slots 1 and 2
				// hidden.
				if (rewards.Length < i + 1)
				{
					rewardView.Hide();
					continue;
				}

				var position = positions[i];
				rewardView.SetPosition(position.Position);
				rewardView.SetAngle(position.Angle);

				rewardView.UpdateIcon(rewards[i]);

				rewardView.Show();
			}
		}

		private void SetPoints()
		{
			// Text and colour change only for unlocked islands: blue when Amount equals Goal,
			// yellow otherwise.
			if (_data.Status == SagaIslandStatus.Unlocked)
			{
				View.SetPointsInfoText(GetPointsInfoText(_data.PointsInfo));

				if (_data.PointsInfo.Amount == _data.PointsInfo.Goal)
				{
					View.SetBluePointsState();
				}
				else
				{
					View.SetYellowPointsState();
				}
			}
			// Example: an unlocked island with index 1 at 0/5 is hidden on the first SetData, but
			// on any later SetData _isLoaded is true and the label shows.
			var isHidden = _data.Status != SagaIslandStatus.Unlocked ||
						   (_data.PointsInfo.Amount == 0
						    && _data.Index <= 1
						    && !_isLoaded);

			View.SetPointsInfoHidden(isHidden);
		}

		private string GetPointsInfoText(SagaPointsModel pointsInfo)
		{
			return string.Format(PointsInfoTemplate, pointsInfo.Amount, pointsInfo.Goal);
		}

		protected override void OnViewDispose()
		{
			View.IslandClicked -= OnIslandClicked;
			base.OnViewDispose();
		}
	}
}
