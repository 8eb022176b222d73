/*
 * Shows the two dice and their shadow for the snakes slot and plays one dice roll for each result
 * it is given. OnStart asks for the dice asset pack early. InitDicesView waits for that pack,
 * makes the dice view and the shadow view through the UI factory, and puts each one under a holder
 * node that it finds on the canvas by id. DicesUpdated stores a pending result. PlayDicesAnimation
 * uses that result once: it puts the dice view on the tickable object, waits for the roll and then
 * clears the result. InitDicesView must finish before PlayDicesAnimation, ShadowShow or ShadowHide
 * can do anything; until then they only log an error.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotSnakes.Contracts;
using BRITEVEX.SlotSnakes.Dice.Models;
using BRITEVEX.SlotSnakes.Dice.View;
using BRITEVEX.SlotSnakes.View;
using XLog;

namespace BRITEVEX.SlotSnakes.Dice.Controller
{

	public class SlotSnakeDicesController : UIControllerBase
	{
		private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(SlotSnakeDicesController));
		private const string HolderId = "holder_dice";
		private const string ShadowHolderId = "holder_diceShadow";
		private const string DicesPackId = "slot_snakes_dices";

		private readonly Game _game;
		private readonly IRemoteAssetsHandler _remoteAssetsHandler;
		
		private SlotSnakeDicesView _dicesView;
		private CancellationTokenSource _dicesViewTokenSource;
		private DicesData _dicesData;
		private SlotSnakeDicesShadowView _shadowView;
		
		private readonly SlotSnakeTickableObject _snakeTickableObject;
		private bool _shown = false;
		
		/// <summary>
		/// True from DicesUpdated until the animation finishes or RemoveDiceData runs.
		/// </summary>
		public bool DicesReady => _dicesData != null;
		public bool Shown => _shown;

		public SlotSnakeDicesController(
			Game game,
			IUIFactory uiFactory,
			IOverlayFactory overlayFactory,
			IRemoteAssetsHandler remoteAssetsHandler,
			SlotSnakeDicesControllerParameters parameters
			) : base(uiFactory, overlayFactory)
		{
			_game = game;
			_remoteAssetsHandler = remoteAssetsHandler;
			_snakeTickableObject = parameters.SnakeTickableObject;
		}
		
		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			// Starts the download without waiting; InitDicesView later waits on the same pack id.
			_remoteAssetsHandler.RequestResources(DicesPackId);
		}
		
		
		public void ShadowShow()
		{
			if (_shadowView == null)
			{
				Logger.Error("Shadow view is null");
				return;
			}
			// ShadowHide undoes these two steps in the reverse order.
			_snakeTickableObject.AddChild(_shadowView);
			_shadowView.Shadow(true);
		}

		public void ShadowHide()
		{
			if (_shadowView == null)
			{
				Logger.Error("Shadow view is null");
				return;
			}
			
			_shadowView.Shadow(false);
			_snakeTickableObject.RemoveChild(_shadowView);
		}

		public void DicesUpdated(SlotSnakeDicesData data)
		{
			// Each call replaces any pending result, so a result that was never animated is
			// dropped.
			_dicesData = new DicesData()
			{
				firstDiceResult = data.firstDiceResult,
				secondDiceResult = data.secondDiceResult,
				total = data.total
			};
		}

		public async Task PlayDicesAnimation()
		{
			// With no pending result there is nothing to play, so it returns quietly; a missing
			// view is logged instead.
			if (_dicesData == null)
			{
				return;
			}

			if (_dicesView == null)
			{
				Logger.Error("Dices view is null");
				return;
			}
			_snakeTickableObject.AddChild(_dicesView);
			// The view is removed and the result cleared only after the animation ends, so a
			// second call made during the wait plays the same result again.
			await _dicesView.DicesPlayAnimation(_dicesData.firstDiceResult, _dicesData.secondDiceResult, DisposeToken);
			_snakeTickableObject.RemoveChild(_dicesView);
			_dicesData = null;
		}
		
		
		public async Task InitDicesView()
		{
			// The previous source is disposed before it is replaced. Linking to StopToken means
			// that stopping the controller also cancels the wait for the asset pack.
			_dicesViewTokenSource?.Dispose();
			_dicesViewTokenSource = CancellationTokenSource.CreateLinkedTokenSource(StopToken);
			var isDicesResourceReady = await _remoteAssetsHandler.RequestAndWait(DicesPackId, _dicesViewTokenSource.Token);
			// The controller can stop while the wait is in progress, so views are only touched if
			// it is still alive.
			if (!IsControllerAlive)
			{
				Logger.Error(("Showing Dices view was interrupted"));
				return;
			}
			if (!isDicesResourceReady)
			{
				Logger.Error("Resources for Dices were not loaded");
				return;
			}
			
			var dicesShown = await CreateDicesView();
			if(!IsControllerAlive){return;}
			
			var shown = await CreateShadowView();
			if(!IsControllerAlive){return;}
			
			// Shown is true only when both views were attached; the shadow is still made even if
			// the dice could not be attached.
			_shown = dicesShown && shown;
		}

		private async Task<bool> CreateDicesView()
		{
			// The view is made once and reused on later calls, until SlotExiting sets the field to
			// null.
			if(_dicesView == null)
				_dicesView = await UIFactory.CreateAndInitializeAsync<SlotSnakeDicesView>(StopToken);
			if (!IsControllerAlive)
			{
				Logger.Info("Creating of dices was interrupted");
				return false;
			}
			if (_dicesView != null)
			{
				return AddDicesOnScene(_dicesView);
			}
			Logger.Error("Dices view is null");
			return false;
		}
		
		private async Task<bool> CreateShadowView()
		{
			if(_shadowView == null)
				_shadowView = await UIFactory.CreateAndInitializeAsync<SlotSnakeDicesShadowView>(StopToken);
			if (!IsControllerAlive)
			{
				Logger.Info("Creating of dices shadow was interrupted");
				return false;
			}
			
			if (_shadowView != null)
			{
				return AddShadowOnScene(_shadowView);
			}
			Logger.Error("Shadow view is null");
			return false;
		}

		private bool AddDicesOnScene(SlotSnakeDicesView dicesView)
		{
			// If the scene has no such holder, this returns false and the view stays created but
			// detached.
			var holder = Canvas.BfSearch<ContainerNode>(HolderId);
			if (holder != null)
			{
				holder.AddChild(dicesView);
				return true;
			}
			Logger.Error($"Holder for dices was not founded");
			return false;
		}
		
		private bool AddShadowOnScene(SlotSnakeDicesShadowView shadowView)
		{
			var holder = Canvas.BfSearch<ContainerNode>(ShadowHolderId);
			if (holder != null)
			{
				holder.AddChild(shadowView);
				return true;
			}
			Logger.Error($"Holder for Shadow was not founded");
			return false;
		}

		public void RemoveDiceData()
		{
			_dicesData = null;
		}

		protected override void OnStop()
		{
		}

		/// <summary>
		/// Views that still have a parent are detached; both views are disposed here.
		/// </summary>
		protected override void OnDispose()
		{
			if (_dicesView != null && _dicesView.Parent != null)
			{
				(_dicesView.Parent as ContainerNode)?.RemoveChild(_dicesView);
			}
			_dicesView.DisposeIfNotNull();
			
			if (_shadowView != null && _shadowView.Parent != null)
			{
				(_shadowView.Parent as ContainerNode)?.RemoveChild(_shadowView);
			}
			_shadowView.DisposeIfNotNull();
		}
		
		[Conditional("DEV_BUILD")]
		private static void StopInDebug()
		{
			if (Debugger.IsAttached)
			{
				Debugger.Break();
			}
		}

		public void SlotExiting()
		{
			// Only views that have a parent are disposed and cleared here; a view that was never
			// attached stays in its field and is reused.
			if (_dicesView != null && _dicesView.Parent != null)
			{
				(_dicesView.Parent as ContainerNode)?.RemoveChild(_dicesView);
				_dicesView.DisposeIfNotNull();
				_dicesView = null;
			}
			
			if (_shadowView != null && _shadowView.Parent != null)
			{
				(_shadowView.Parent as ContainerNode)?.RemoveChild(_shadowView);
				_shadowView.DisposeIfNotNull();
				_shadowView = null;
			}
		}
	}

	public class SlotSnakeDicesControllerParameters
	{
		/// <summary>
		/// The node that hosts the dice and the shadow while they are shown.
		/// </summary>
		public SlotSnakeTickableObject SnakeTickableObject;
	}
}
