/*
 * Drives the arena popup. XHuntArenaPresenter adds the header, milestones, bottom panel and
 * unlocking children, then adds XHuntArenaTutorialPresenter and shows the view modally. Once the
 * tutorial presenter finishes, it adds XHuntFocusMilestoneRewardPresenter, which scrolls to the
 * player's current step. Both animating presenters lock the view and complete silently on error;
 * only the root shows an ErrorPresenter.
 */
using System.Linq;
using System.Threading.Tasks;
using Core;
using Monosyne;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Common;
using Monosyne.Ext.Utils;
using BRITEVEX.Tutorial.Api.Api;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.InteractorLocation;
using BRITEVEX.Viper.LifeCycle;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.Arena.Analytics;
using BRITEVEX.XHunt.Arena.Common;
using BRITEVEX.XHunt.Arena.Interactor;
using BRITEVEX.XHunt.Arena.View;
using BRITEVEX.XHunt.Common.Command;
using BRITEVEX.XHunt.Common.Model;
using BRITEVEX.XHunt.Common.Storage;

namespace BRITEVEX.XHunt.Arena.Presenter
{
	internal class XHuntArenaPresenter : PresenterBase
	{
		private readonly IViewContext _viewContext;
		private readonly IXHuntArenaView _view;

		private readonly IXHuntArenaEventAggregator _arenaEventAggregator;
		private XHuntArenaTutorialPresenter _tutorialPresenter;

		public XHuntArenaPresenter(
			IViewContext viewContext,
			IXHuntArenaView view,
			IXHuntArenaEventAggregator arenaEventAggregator
		)
		{
			_viewContext = viewContext;
			_view = view;
			_arenaEventAggregator = arenaEventAggregator;
		}

		#region Overrides of PresenterBase

		/// <summary>
		/// Each step in the chain Setup, ShowPopup, Complete starts only after the previous one
		/// succeeds, and a failure anywhere goes to OnException. The returned task is already
		/// complete, so initialization does not wait for the popup to close.
		/// </summary>
		protected override Task OnInitialize()
		{
			Observable.FromAsync(Setup)
				.Then(_ => ShowPopup(), DisposeToken)
				.Then(_ => Complete(), DisposeToken)
				.Catch(OnException, DisposeToken);

			return Task.CompletedTask;
		}

		protected override void OnDispose() { }

		#endregion

		private async Task<Unit> Setup()
		{
			var boundsParams = new XHuntArenaHeaderParameters(true);
			AddChild<XHuntArenaHeaderPresenter, IXHuntArenaHeaderView, XHuntArenaHeaderParameters>(_view.Header, boundsParams);

			var milestonesParams = new XHuntArenaMilestonesParameters(_view.CoinsNode);
			// The milestones child must finish initializing before the bottom panel and unlocking
			// presenters are added. If the arena completed meanwhile, those two are skipped.
			await AddChild<XHuntArenaMilestonesPresenter, IXHuntArenaMilestonesView, XHuntArenaMilestonesParameters>(_view.Milestones, milestonesParams).ObserveInitialize();

			if (Completed)
			{
				return Unit.Nothing;
			}

			AddChild<XHuntArenaBottomPanelPresenter, IXHuntArenaBottomPanelView>(_view.BottomPanel);
			AddChild<XHuntArenaMilestoneUnlockingPresenter, IXHuntArenaView>(_view);

			return Unit.Nothing;
		}

		private async Task<OperationResult<bool>> ShowPopup()
		{
			// The tutorial presenter is created before the modal so that OnArenaOpenedFlow has
			// something to await.
			BeforeArenaOpenedFlow();

			var task = _viewContext.ShowModal<bool, AbstractNode>(_view, DisposeToken);
			// ArenaShown is raised as soon as ShowModal starts, not when the modal closes.
			// ShowPopup itself returns only when the modal task ends, which lets the chain call
			// Complete.
			_arenaEventAggregator.ArenaShown.Raise();

			OnArenaOpenedFlow();

			return await task;
		}

		private void BeforeArenaOpenedFlow()
		{
			_tutorialPresenter = AddChild<XHuntArenaTutorialPresenter, IXHuntArenaView>(_view);
		}

		/// <summary>
		/// This method is async void and is not awaited, so it runs alongside the open modal. It
		/// waits for the tutorial presenter to finish before adding the focus presenter, so the two
		/// never drive the milestone scroll at once; a completed arena adds nothing.
		/// </summary>
		private async void OnArenaOpenedFlow()
		{
			await _tutorialPresenter.Observe();

			if (Completed)
			{
				return;
			}

			AddChild<XHuntFocusMilestoneRewardPresenter, IXHuntArenaView>(_view);
		}

		/// <summary>
		/// Shows the exception through an ErrorPresenter and completes the arena once that
		/// presenter finishes.
		/// </summary>
		private Task<Unit> OnException(System.Exception ex)
		{
			return AddChild<ErrorPresenter, System.Exception>(ex).Observe().Then(Complete, DisposeToken);
		}
	}

	public class XHuntArenaTutorialPresenter : PresenterBase
	{
		private const int AnimationSyncDelayMs = 1000;
		private const int AnimationLengthMs = 5000;

		private readonly IXHuntArenaView _view;
		private readonly IXHuntArenaTutorialInteractor _interactor;
		private readonly IDelayWrapper _delayWrapper;
		private readonly IXHuntTutorialStorage _tutorialStorage;

		public XHuntArenaTutorialPresenter(
			IXHuntArenaView view,
			IXHuntArenaTutorialInteractor interactor,
			IDelayWrapper delayWrapper,
			IXHuntTutorialStorage tutorialStorage)
		{
			_view = view;
			_interactor = interactor;
			_delayWrapper = delayWrapper;
			_tutorialStorage = tutorialStorage;
		}

		#region Overrides of PresenterBase

		protected override Task OnInitialize()
		{
			// With a tutorial pending, the strip is first placed at its end (ScrollProgress 1).
			// Otherwise the presenter completes at once, letting the awaiting OnArenaOpenedFlow
			// continue.
			if (_tutorialStorage.IsTutorialAvailable)
			{
				_view.Milestones.ScrollProgress = 1f;

				Observable.FromAsync(Animate)
					.Catch(OnException, DisposeToken);
			}
			else
			{
				Complete();
			}

			return CompletedTask;
		}
		protected override void OnDispose() { }

		#endregion

		private async Task<Unit> Animate()
		{
			try
			{
				_view.SetLocked(true);
				// After the 1000 ms wait the presenter may already be completed, in which case no
				// animation starts.
				await _delayWrapper.Delay(AnimationSyncDelayMs, DisposeToken);

				if (Completed)
				{
					return Unit.Nothing;
				}

				// The animator runs progress values from 0 to 1 over 5000 ms into ScrollTo, and is
				// given OnEnd as its finishing callback.
				var animator = new ProgressAnimator(
					_view.FramePulse,
					0d,
					ScrollTo,
					null,
					OnEnd,
					false
				);
				animator.Animate(0d, 1d, AnimationLengthMs);

				return Unit.Nothing;
			}
			finally
			{
				// A completed presenter leaves the lock as it is.
				if (!Completed)
				{
					_view.SetLocked(false);
				}
			}

		}

		/// <summary>
		/// Errors end the tutorial silently: nothing is shown and CompleteTutorial is not called.
		/// </summary>
		private Task<Unit> OnException(System.Exception ex)
		{
			Complete();
			return Task.FromResult(Unit.Nothing);
		}

		private async void OnEnd()
		{
			if (Completed)
			{
				return;
			}

			// CompleteTutorial is awaited first so the storage flag is cleared before this
			// presenter completes.
			await _interactor.CompleteTutorial();
			Complete();
		}

		private void ScrollTo(double value)
		{
			if (Completed)
			{
				return;
			}

			// Inverts progress so the strip scrolls from its end back to its start: value 0.25
			// gives ScrollProgress 0.75, and value 1 gives 0.
			_view.Milestones.ScrollProgress = System.Convert.ToSingle(1d - value);
		}
	}

	internal class XHuntFocusMilestoneRewardPresenter : PresenterBase
	{
		private const int AnimationSyncDelay = 500;

		private readonly IXHuntArenaView _arenaView;
		private readonly IDelayWrapper _delayWrapper;
		private readonly IXHuntContext _context;
		private readonly IXHuntLoadChaseStateCommand _loadChaseStateCommand;

		public XHuntFocusMilestoneRewardPresenter(
			IXHuntArenaView arenaView,
			IDelayWrapper delayWrapper,
			IXHuntContext context,
			IXHuntLoadChaseStateCommand loadChaseStateCommand)
		{
			_arenaView = arenaView;
			_delayWrapper = delayWrapper;
			_context = context;
			_loadChaseStateCommand = loadChaseStateCommand;
		}

		#region Overrides of PresenterBase

		protected override Task OnInitialize()
		{
			// Completes once Animate returns, and also completes on any error without showing it.
			Observable.FromAsync(Animate)
				.Then(Complete, DisposeToken)
				.Catch(OnException, DisposeToken);

			return CompletedTask;
		}
		protected override void OnDispose() { }

		#endregion

		private async Task<Unit> Animate()
		{
			// The view stays locked through the delay, the state reload and the scroll. The
			// finally block unlocks it even when DoAnimation throws, unless the presenter has
			// completed.
			_arenaView.SetLocked(true);

			try
			{
				await DoAnimation();
			}
			finally
			{
				if (!Completed)
				{
					_arenaView.SetLocked(false);
				}
			}

			return Unit.Nothing;
		}

		private async Task<Unit> DoAnimation()
		{
			await _delayWrapper.Delay(AnimationSyncDelay, DisposeToken);

			if (Completed)
			{
				return Unit.Nothing;
			}

			var chase = await _loadChaseStateCommand.Execute(_context.ChaseId, false, DisposeToken);
			var view = GetMilestoneView(chase.Steps, chase);
			var currentOffset = _arenaView.Milestones.ContentOffset;
			var viewWorldPosition = view.TransformModel.WorldTransform.Position;

			// The target offset is the world position minus 0.6 of the viewport size, plus the
			// current offset. World X 800, width 1000 and offset X 200 give cx = 800 - 600 + 200 =
			// 400.
			var halfWidth = (float)_arenaView.Milestones.ViewportSize.Width * 0.6f;
			var halfHeight = (float)_arenaView.Milestones.ViewportSize.Height * 0.6f;

			var cx = viewWorldPosition.X - halfWidth + currentOffset.X;
			var cy = viewWorldPosition.Y - halfHeight + currentOffset.Y;

			_arenaView.Milestones.MoveTo(new Vector2D(cx, cy));
			return Unit.Nothing;
		}

		private Task<Unit> OnException(System.Exception ex)
		{
			Complete();
			return Task.FromResult(Unit.Nothing);
		}

		/// <summary>
		/// Uses the milestone view when a milestone requires exactly the given steps, and the plain
		/// step view otherwise. For example, 12 steps with milestones at 10 and 15 picks the step
		/// view.
		/// </summary>
		private AbstractNode GetMilestoneView(int steps, XHuntChaseState chase)
		{
			if (!chase.Milestones.Any(p => p.Config.StepsRequired == steps))
			{
				return _arenaView.Milestones.GetStepView(steps).Node;
			}

			return _arenaView.Milestones.GetMilestoneViewProvider(steps).Node;
		}
	}
}
