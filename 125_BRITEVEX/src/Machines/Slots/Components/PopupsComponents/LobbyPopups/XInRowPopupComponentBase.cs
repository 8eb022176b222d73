/*
 * Shows an N-in-a-row result and then offers sharing, with subclasses choosing the icon through
 * GetIconId. ShowViewAndShare uses the PopUpReworkableShareOption segment flag to pick either an
 * in-game notification queued through the repository or a sharing popup. ShowAndShareCommon
 * dispatches a share event only when that view reports a positive choice. The icon size is read
 * once in OnInitialize, so GetIconSize returns a default size before initialization. Choosing
 * BackToGame in a popup sets a flag that suppresses every later popup from this component.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Core;
using Core.Controllers.Infra.Events;
using Core.Utils;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using ReelsEngine;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameSharing.API.Model;
using BRITEVEX.InGameNotifications.API.Contracts.Repository;
using BRITEVEX.InGameNotifications.API.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.UI.Popups.NInRow;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using XLog;
using Size = Monosyne.Size;
using SF.Common.View;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
	public abstract class XInRowPopupComponentBase : SlotComponentBase, IEventHandler
	{
		protected const int NonSingleIconsIdOffset = 32;

		private static readonly Logger Log = LogManager.Default.GetLogger("XInRowPopupComponent");

		/// <summary>
		/// Both flags default to true in the constructor; HideDuringFreeSpins and HideDuringBigWins
		/// hide the view only when the matching flag is false.
		/// </summary>
		public bool ShowDuringFreeSpins;
		public bool ShowOnBigWins;
		/// <summary>
		/// Extra icon ids that IsIdCorrect rejects; when null, only wild icons are rejected.
		/// </summary>
		public int[] DontShowForIcons;

		private readonly UIFactory _uiFactory;
		private readonly IOverlayFactory _loadingOverlayFactory;
		private readonly CommandFactory _commandFactory;
		private readonly IFeatureProvider _featureProvider;
		private readonly IInGameNotificationsRepositoryProducer _inGameNotificationsRepository;
		private readonly GenericCommandProxy _commandProxy;
		private Size _iconSize;

		/// <summary>
		/// Set only in ShowPopup and never reset here, so one BackToGame choice lasts for the
		/// lifetime of the component.
		/// </summary>
		private bool _popupHasBeenCanceled;
		public bool PopupHasBeenCanceled => _popupHasBeenCanceled;

		public abstract PopupIconInfo GetIconId(SpinResponseEx response);

		/// <summary>
		/// Sprite and SpriteNode read and write one backing field; SpriteNode is the read-only view
		/// used when building the popup and the notification.
		/// </summary>
		public class PopupIconInfo
		{
			/// <summary>
			/// Index -1 marks that no icon was chosen.
			/// </summary>
			public static readonly PopupIconInfo Empty = new PopupIconInfo { Index = -1 };

			public int Index;
			public int Count;
			public Size Size;

			private IconsSceneObject _spriteNode;
			public IconsSceneObject Sprite
			{
				get { return _spriteNode; }
				set { _spriteNode = value; }
			}
			public IconsSceneObject SpriteNode
			{
				get { return _spriteNode; }
			}
		}

		protected XInRowPopupComponentBase(UIFactory uiFactory, IOverlayFactory loadingOverlayFactory, CommandFactory commandFactory, IFeatureProvider featureProvider, IInGameNotificationsRepositoryProducer inGameNotificationsRepository, GenericCommandProxy commandProxy)
		{
			_uiFactory = uiFactory;
			_loadingOverlayFactory = loadingOverlayFactory;
			_commandFactory = commandFactory;
			_featureProvider = featureProvider;
			_inGameNotificationsRepository = inGameNotificationsRepository;
			_commandProxy = commandProxy;

			ShowDuringFreeSpins = true;
			ShowOnBigWins = true;
		}

		public virtual Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
		{
			return TaskUtils.CompletedTask;
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			// Uses the bounding size of the first node named slot_start, found breadth-first in
			// the root scene, as the default icon size.
			_iconSize = GameEnvironment.RootScene.BfSearch("slot_start").BoundingRect.Size();
		}

		protected virtual void CollectAdditionalInfo(SpinResponseEx response)
		{
		}

		protected virtual async Task<bool> ShowViewAndShare(SpinResponseEx spinResponce, PopupIconInfo iconInfo)
		{
			var isInGameNotificationEnabled = _featureProvider.IsSegmentIdEnabled(GameFeature.PopUpReworkableShareOption);

			try
			{
				if (isInGameNotificationEnabled)
				{
					// This call is not awaited, so the method goes on without waiting for the
					// notification or for any share that follows it.
					ShowAndShareCommon(ShowNotification, spinResponce, iconInfo);
				}
				else
				{
					await ShowAndShareCommon(ShowPopup, spinResponce, iconInfo);
				}
			}
			catch (NullReferenceException ex)
			{
				Log.Error(
					string.Format(
						"XinRow show or share failed! Icon index: {0}, count: {1}",
						iconInfo.Index,
						iconInfo.Count), ex);
			}

			// Returns false on every path, whether the view was shown, shared or failed.
			return false;
		}

		protected virtual Task ShareResult(double winAmount, int index, int rows, ShareTokenProvider shareTokens)
		{
			// The share token is chosen from the event that NInRowSharing resolves for the row
			// count. The returned task finishes only when the handler of the dispatched
			// SlotShareEvent completes the TaskCompletionSource.
			var @event = new NInRowSharing(rows, shareTokens.GetShareTokenForEvent(NInRowSharing.ResolveEventDueToRows(rows)));
			var sharingTask = new TaskCompletionSource<ShareResult>();
			var slotShareEvent = new SlotShareEvent(sharingTask, @event, RegistrationReminderTriggers.Generic);
			GameEnvironment.SlotEventDispatcher.Dispatch(slotShareEvent);

			return sharingTask.Task;
		}

		protected virtual NInRowPopup CreatePopup(PopupIconInfo info)
		{
			return _uiFactory.CreateAndInitialize<NInRowPopup>().WithIcon(info.SpriteNode).WithCountInTitle(info.Count);
		}

		protected virtual Size GetIconSize()
		{
			return _iconSize;
		}

		protected virtual bool IsIdCorrect(int id, SlotParams slotParams, int[] drawIds)
		{
			// Wild icons are never accepted; the DontShowForIcons check runs only for non-wild
			// ids.
			var first = !slotParams.WildIcons.Contains(id);
			if (first && DontShowForIcons != null)
			{
				first &= Array.IndexOf(DontShowForIcons, id) == -1;
			}
			return first;
		}

		protected int ToIconDrawId(System.Collections.Generic.List<System.Collections.Generic.List<int>> viewReels, int index)
		{
			// Turns a flat position index into a reel (X) and row (Y) pair through the reel
			// config, then reads the icon id shown there.
			var reelLine = ReelsProbe.GetReelLine(index, GameEnvironment.ReelConfig);
			return viewReels[reelLine.X][reelLine.Y];
		}

		protected virtual IconsSceneObject GetIconSprite(int iconId, Size size)
		{
			// A missing icon gives null, and both show paths treat that as a reason to cancel.
			var icon = GameEnvironment.IconModel.Icon(0, iconId);
			if (icon == null) return null;

			var result = new IconsSceneObject(icon.Game)
			{
				BoundingRect = new Monosyne.Rectangle(size),
				DrawableIcons =
				{
					new ReelsEngine.IconsInfo { Icon = icon }
				}
			};

			return result;
		}

		protected virtual async Task ShowAndShareCommon(Func<PopupIconInfo, Task<bool>> showViewAction, SpinResponseEx spinResponce, PopupIconInfo iconInfo)
		{
			// Sharing starts only after the view finishes, and only when the view returned true.
			var isShareNeeded = await showViewAction(iconInfo);
			if (isShareNeeded)
			{
				await ShareResult(spinResponce.WinAmount, iconInfo.Index, iconInfo.Count, spinResponce.ShareTokens);
			}
		}

		private ContainerNode GetIconAsContainerNode(PopupIconInfo iconInfo)
		{
			// Size.Empty means no size was set, so the stored icon size fills it in.
			if (iconInfo.Size.Equals(Size.Empty))
			{
				iconInfo.Size = GetIconSize();
			}

			var icon = GetIconSprite(iconInfo.Index, iconInfo.Size);
			if (icon == null) return null;

			iconInfo.Sprite = icon;
			iconInfo.SpriteNode.BoundingRect = iconInfo.Sprite.BoundingRect;
			iconInfo.SpriteNode.Initialize();

			return iconInfo.SpriteNode;
		}

		private bool HideDuringFreeSpins()
		{
			return !ShowDuringFreeSpins && GameEnvironment.SlotState.IsFreespins;
		}

		private bool HideDuringBigWins(WinType currentWinType)
		{
			return !ShowOnBigWins && currentWinType != WinType.Normal;
		}

		private async Task<bool> ShowNotification(PopupIconInfo iconInfo)
		{
			var icon = GetIconAsContainerNode(iconInfo);
			if (icon == null)
			{
				Log.Error("Required reel icon doesn't exists. Notification showing has been canceled.");
				return false;
			}

			var inGameNote = new InGameNotificationModel
			{
				IconNode = icon,
				Type = InGameNotificationType.XInARow,
				ValueInTitle = iconInfo.Count
			};

			// Waits until the queued notification reports its result. Only Positive leads to
			// sharing, and the icon is disposed once the wait ends.
			var addToQueueTask = await _inGameNotificationsRepository.AddToQueueAndWait(inGameNote);
			DisposeIcon(iconInfo);
			return addToQueueTask == InGameNotificationResult.Positive;
		}

		private async Task<bool> ShowPopup(PopupIconInfo iconInfo)
		{
			// After a BackToGame choice, later popups are skipped and report no share.
			if (_popupHasBeenCanceled) return false;
			try
			{
				if (iconInfo.Size.Equals(Size.Empty))
				{
					iconInfo.Size = GetIconSize();
				}
				var icon = GetIconSprite(iconInfo.Index, iconInfo.Size);
				if (icon == null)
				{
					Log.Error("Required reel icon doesn't exists. Popup showing has been canceled.");
					return false;
				}

				iconInfo.Sprite = icon;
				var showPopupTask = await ShowPopupView(iconInfo);
				DisposeIcon(iconInfo);

				// An operation that did not complete gives no share and leaves the cancel flag
				// unchanged.
				if (!showPopupTask.IsCompleted) return false;

				// For example, BackToGame sets the flag and returns false, while Share leaves it
				// false and returns true.
				_popupHasBeenCanceled = showPopupTask.Result == SharingPopupResult.BackToGame;
				return !_popupHasBeenCanceled;
			}
			finally
			{
				// Runs the disposal again when showing throws, so the sprite is released on that
				// path too.
				DisposeIcon(iconInfo);
			}
		}

		private Task<OperationResult<SharingPopupResult>> ShowPopupView(PopupIconInfo iconInfo)
		{
			// The lambda defers creating the popup to CreateAndShowPopup, which also receives the
			// loading overlay factory.
			return this.CreateAndShowPopup<SharingPopupResult, AbstractNode>(_loadingOverlayFactory, () => CreatePopup(iconInfo));
		}

		private void DisposeIcon(PopupIconInfo iconInfo)
		{
			// There is nothing to release when no sprite has been created yet.
			if (iconInfo.Sprite == null)
				return;

			iconInfo.Sprite.DrawableIcons.Clear();
			iconInfo.SpriteNode.DisposeIfNotNull();
		}
	}
}
