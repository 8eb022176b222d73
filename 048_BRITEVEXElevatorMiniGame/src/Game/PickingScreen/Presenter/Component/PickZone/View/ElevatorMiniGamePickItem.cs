/*
 * Drives one pickable item on the picking screen. Initialize creates the item view, picking one of
 * two scene variants by the parity of the slot number, and attaches three image-cache nodes for
 * the cover, reward and lose images. Clicks are re-raised as ItemClick with the assigned ItemId.
 * The Show methods, Idle and Anticipate post visual states to the view, but do nothing while the
 * item is marked unavailable, which forces the empty state. Idle can wait before it starts, and
 * any other state call cancels a pending wait. Initialize must run before any other member, and
 * Deinitialize detaches everything it attached.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.ElevatorMiniGame.Common.Cache;
using XLog;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.PickZone.View
{
	internal class ElevatorMiniGamePickItem
	{
		/// <summary>
		/// The empty default handler lets ItemClick be raised without a null check when nothing is
		/// subscribed.
		/// </summary>
		public event Action<int> ItemClick = a => { };

		public ElevatorMiniGamePickItem(IImageCache imageCache, IDelayWrapper delayWrapper, IUIFactory uiFactory)
		{
			_imageCache = imageCache;
			_delayWrapper = delayWrapper;
			_uiFactory = uiFactory;
		}

		public int ItemId { get; private set; }

		// defines item index of view id (ObjectItem0, ObjectItem1,.., ObjectItemN) 
		public void Initialize(Monosyne.Game game, ContainerNode itemHolder, int viewItemNumber)
		{
			_itemHolder = itemHolder;

			// Slot 4 gives 0 and slot 5 gives 1. The result is passed to the factory with
			// MultiSceneResourceAttribute, which lists two scene objects.
			int viewItemNumberMod = viewItemNumber % 2; // taking even or odd
			_itemView = _uiFactory.Create<ElevatorMiniGamePickItemView, MultiSceneResourceAttribute>(true,viewItemNumberMod);
			_itemHolder.AddChild(_itemView);

			_coverImageNode = new ImageCacheNode(game, _imageCache);
			// Each node Id includes the slot number, so the nodes of different items get distinct
			// Ids.
			_coverImageNode.Id = $"pickItem{viewItemNumber}Cover";
			_itemView.CoverNode.AddChild(_coverImageNode);

			_rewardImageNode = new ImageCacheNode(game, _imageCache);
			_rewardImageNode.Id = $"pickItem{viewItemNumber}Reward";
			_itemView.RewardNode.AddChild(_rewardImageNode);

			_loseItemNode = new ImageCacheNode(game, _imageCache);
			_loseItemNode.Id = $"pickItem{viewItemNumber}Lose";
			_itemView.LoseNode.AddChild(_loseItemNode);

			_itemView.TouchZone.Clicked += OnItemClicked;
		}

		public void Deinitialize()
		{
			// Setting the token to null makes a delayed Idle that is still waiting return without
			// changing the view after teardown.
			_idleStartToken?.Cancel();
			_idleStartToken?.Dispose();
			_idleStartToken = null;
			_itemView.TouchZone.Clicked -= OnItemClicked;
			
			_itemView.CoverNode.RemoveChild(_coverImageNode);
			_itemView.RewardNode.RemoveChild(_rewardImageNode);
			_itemView.LoseNode.RemoveChild(_loseItemNode);
			_itemHolder.RemoveChild(_itemView);

			_itemHolder = null;
		}

		public void SetItemId(int itemId)
		{
			ItemId = itemId;
		}

		public void SetReward(string rewardUrl)
		{
			// Clearing the lose image first means the reward and lose images are not both loaded.
			// SetLoseImage does the reverse.
			_loseItemNode.ClearImage();
			_rewardImageNode.LoadImage(rewardUrl);
		}
		
		public void SetRewardValue(string rewardValue)
		{
			_itemView.SetRewardValue(rewardValue);
		}

		public void SetLoseImage(string loseUrl)
		{
			_rewardImageNode.ClearImage();
			_loseItemNode.LoadImage(loseUrl);
		}

		public void SetCover(string itemCoverUrl)
		{
			_coverImageNode.LoadImage(itemCoverUrl);
		}

		public void ShowCover()
		{
			// An unavailable item keeps its empty state until Available(true) is called.
			if (_unavailable)
			{
				return;
			}

			// Cancelling stops a delayed Idle from overriding this state once its wait ends.
			_idleStartToken?.Cancel();
			_itemView.Default();
		}

		public void ShowWin()
		{
			if (_unavailable)
			{
				return;
			}

			_idleStartToken?.Cancel();
			_itemView.Win();
		}

		public void ShowBomb()
		{
			if (_unavailable)
			{
				return;
			}

			_idleStartToken?.Cancel();
			_itemView.Lose();
		}

		public void ShowDimmed()
		{
			if (_unavailable)
			{
				return;
			}

			_idleStartToken?.Cancel();
			_itemView.Dimmed();
		}

		public void Available(bool available)
		{
			// Logs only when the value really changes: if the item is currently unavailable and
			// true is passed, the two flags are equal. Making an item available does not redraw
			// it, so a later Show call is needed.
			if (_unavailable == available)
			{
				Log.Info($"Item {ItemId} availability has been swithed to {available}");
			}
			
			_unavailable = !available;
			
			if (_unavailable)
			{
				_idleStartToken?.Cancel();
				_itemView.Empty();
			}
		}

		/// <summary>
		/// async void means callers cannot await or observe the delay. The delay itself gets no
		/// token, so cancellation is checked only after it completes.
		/// </summary>
		public async void Idle(int idleStartDelay)
		{
			if (_unavailable)
			{
				return;
			}

			if (_idleStartTask != null && !_idleStartTask.IsCompleted)
			{
				// It is imposible to schedule second idle animation on same item
				return;
			}

			// A delay of zero or less shows the idle state at once, with no token.
			if (idleStartDelay > 0)
			{
				_idleStartToken = new CancellationTokenSource();
				try
				{
					_idleStartTask = _delayWrapper.Delay(idleStartDelay);
					await _idleStartTask;
				}
				finally
				{
					// Clearing the task in finally keeps a failed delay from blocking every later
					// Idle call.
					_idleStartTask = null;
				}

				// The token is null if Deinitialize ran during the wait, and cancelled if another
				// state call came in.
				if (_idleStartToken == null || _idleStartToken.IsCancellationRequested)
				{
					return;
				}
				_idleStartToken = null;
			}

			_itemView.Idle();
		}

		public void Anticipate()
		{
			if (_unavailable)
			{
				return;
			}

			_idleStartToken?.Cancel();
			_itemView.Anticipation();
		}

		private void OnItemClicked()
		{
			if (_unavailable)
			{
				return;
			}
			ItemClick(ItemId);
		}

		private ContainerNode _itemHolder;
		private ElevatorMiniGamePickItemView _itemView;

		private ImageCacheNode _coverImageNode;
		private ImageCacheNode _rewardImageNode;
		private ImageCacheNode _loseItemNode;

		private readonly IImageCache _imageCache;
		private readonly IDelayWrapper _delayWrapper;
		private readonly IUIFactory _uiFactory;
		
		/// <summary>
		/// Only checked to detect a delay that is still pending.
		/// </summary>
		private Task _idleStartTask;
		private CancellationTokenSource _idleStartToken;
		private bool _unavailable;

		private static readonly XLog.Logger Log = LogManager.Default.GetLogger("ElevatorMiniGamePickItem");
	}
}
