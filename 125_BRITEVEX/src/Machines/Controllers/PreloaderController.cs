/*
 * Generic controller that shows a preloader scene while a strategy loads, then reports a single
 * outcome through a task. OnInitialize builds the preloader. OnStart registers with the navigation
 * stack, adds the scene to the canvas, initializes Strategy and runs Strategy.Load, then asks
 * Strategy for a result and maps it to a complete, stop or cancel result. Strategy is a public
 * field and must be set before start. Cancel always cancels the token but marks the controller
 * cancelled only while _canCancel is set. OnStop and OnDispose remove and release the scene.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Src.Utils;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Navigation;
using BRITEVEX.MAAS.Core.Migration;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Controllers.PreloaderBuilder;
using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.UI.Controls;
using SF.Common.UI;
using Core.Utils;
using SF.Common.View;
using XLog;
using CancellationTokenSource = System.Threading.CancellationTokenSource;
using LogCategory = SF.Common.Logging.LogCategory;

namespace BRITEVEX.Machines.Controllers
{
    public class PreloaderController<TResult> : ControllerBase, ICancellable
        where TResult : class
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PreloaderController");

        private readonly Monosyne.Game _game;
        private readonly IGameApiProvider _gameApiProvider;
        private readonly INavigationStack _navigationStack;
        private readonly MachineScreenController _screenController;
        private readonly IPreloaderFactory _preloaderFactory;
        
        private PreloaderBase _preloader;

        /// <summary>
        /// Completed by Complete; TrySetResult ignores any later result, so the first outcome is
        /// final.
        /// </summary>
        private readonly TaskCompletionSource<ResultBase> _preloaderResult = new TaskCompletionSource<ResultBase>();

        private bool _isCancelled;
        /// <summary>
        /// True from the moment the scene is shown until Strategy.BuildResult returns; outside that
        /// window Cancel no longer marks the load as cancelled.
        /// </summary>
        private bool _canCancel;

        /// <summary>
        /// Cancelled by Cancel and linked with the stop and dispose tokens in LoadAsync.
        /// </summary>
        private readonly CancellationTokenSource _cancelationSource;

        public IPreloaderStrategy<TResult> Strategy;

        public PreloaderController(
            Monosyne.Game game,
            IGameApiProvider gameApiProvider,
            INavigationStack navigationStack,
            MachineScreenController screenController,
            IPreloaderFactory preloaderFactory)
        {
            _game = game;
            _gameApiProvider = gameApiProvider;
            _navigationStack = navigationStack;
            _screenController = screenController;
            _preloaderFactory = preloaderFactory;

            _cancelationSource = new CancellationTokenSource();
        }

        public ControllerBase GetControllerBaseBase => this;

        protected Monosyne.Game Game => _game;
        
        public Task<ResultBase> PreloaderResult => _preloaderResult.Task;

        protected override void OnInitialize()
        {
            _preloader = BuildPreloader();
            _screenController.FixSlotSceneForAspects(_preloader, _preloader.GetSize());
        }

        /// <summary>
        /// async void: callers get the outcome only through PreloaderResult, not from this method.
        /// </summary>
        protected override async void OnStart()
        {
            _navigationStack.Register(this);

            _canCancel = true;
            Canvas.AddChild(_preloader);
            Log.Info(LogCategory.Machine, "Preloader scene is added to hierarchy");

            Strategy.Init(ViewContext, StopToken);
            // Because of ConfigureAwait(false), the remaining steps may continue off the game's
            // context, which is why Done is marshalled back to _game below.
            await TaskUtils.RunLong(LoadAsync).ConfigureAwait(false);

            MachinesRequestResult<TResult> slotPreloaderResultResult;
            if (!_isCancelled)
            {
                _preloader.Report(95);
                var preloader = _preloader as Preloader;
                if(preloader != null) 
                   await preloader.Finalize();
                
                slotPreloaderResultResult = await Strategy.BuildResult(StopToken);

                // From here on, Cancel only cancels the token, and the result already built is
                // kept.
                _canCancel = false;

                ContextMarshaller.MarshalAsync(_game, () => { _preloader.Done(); });
            }
            else
                slotPreloaderResultResult = MachinesRequestResult<TResult>.CancelledResult;

            // Worked cases: a completed result that is not cancelled gives CompleteResult, an
            // invalid one gives StopResult, and a cancelled load or any other state gives
            // CancelResult.
            if (slotPreloaderResultResult.IsCompleted && !_isCancelled)
            {
                Complete(new CompleteResult(this, slotPreloaderResultResult.Result));
            }
            else if (slotPreloaderResultResult.IsInvalid)
            {
                Complete(new StopResult(this));
            }
            else
            {
                Complete(new CancelResult(this));
            }

        }

        private void LoadAsync()
        {
            Guard.EnsureThread(Guard.ThreadType.UI, "");

            // The linked source fires when Cancel, the stop token or the dispose token fires, and
            // it is disposed in finally.
            var token = CancellationTokenSource.CreateLinkedTokenSource(_cancelationSource.Token, StopToken, DisposeToken);
       
            try
            {
                Strategy.Load(_preloader, token.Token);
            }
            catch (Exception ex)
            {
                // A failure while cancellation is requested is logged at trace level and
                // swallowed; any other failure is logged as a warning and rethrown to the awaiting
                // OnStart.
                if (token.IsCancellationRequested)
                {
                    Log.Trace(LogCategory.Machine, "Cancelled loading preloader strategy");
                    return;
                }

                Log.Warn(LogCategory.Machine, "Failed to load preloader strategy", ex);
                throw;
            }
            finally
            {
                token.Dispose();
            }
        }

        protected override void OnStop()
        {
            Canvas.RemoveChild(_preloader);
            _navigationStack.Unregister(this);
        }

        protected override void OnDispose()
        {
            _preloader.Dispose();

            ViewContext.Dispose();
        }

        private void Complete(ResultBase result)
        {
            // Stop and cancel outcomes both count as cancelled for later checks.
            if (result is CancelResult || result is StopResult)
                _isCancelled = true;
            
            _preloaderResult.TrySetResult(result);
        }

        public void Cancel()
        {
            // Example: before OnStart sets _canCancel, or after BuildResult has returned, the flag
            // keeps its value; the token is cancelled in every case.
            _isCancelled |= _canCancel;

            _cancelationSource.Cancel();
        }

        /// <summary>
        /// MachineGamePreloaderController overrides this to choose a splash screen.
        /// </summary>
        protected virtual PreloaderBase BuildPreloader()
        {
            return _preloaderFactory.Build();
        }

        public class ResultBase : ControllerResultBase, IPreloaderResult
        {
            public ResultBase(PreloaderController<TResult> controller) : base(controller)
            {
            }
        }

        public class CancelResult : ResultBase
        {
            public CancelResult(PreloaderController<TResult> controller) : base(controller)
            {
            }
        }

        public class StopResult : ResultBase
        {
            public StopResult(PreloaderController<TResult> controller) : base(controller)
            {
            }
        }

        /// <summary>
        /// Only this result carries the strategy's payload; the cancel and stop results carry just
        /// the controller.
        /// </summary>
        public class CompleteResult : ResultBase
        {
            public TResult PreloaderResult { get; private set; }

            public CompleteResult(PreloaderController<TResult> controller, TResult result) : base(controller)
            {
                PreloaderResult = result;
            }

        }
    }
}
