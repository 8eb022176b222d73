/*
 * Listens on the event bus for two requests, free and premium lotto play, while started, and
 * answers each by opening the matching lotto controller on the current view. OnStart puts both
 * subscriptions into one CompositeDisposable, and OnStop disposes it. Each handler checks the view
 * context and locks it. It then rechecks that this controller is still alive and creates the child
 * controller, giving it the view as canvas and the restore flag. Both handlers return
 * UnitSerializable.Nothing whether or not a controller was opened.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LottoBonus.Contracts;
using XLog;
using Monosyne;
using Core.Utils;

namespace BRITEVEX.LottoBonus.Controller
{
    public class LottoBonusRootController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("LottoBonusRootController");

        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        /// <summary>
        /// Created in OnStart and disposed in OnStop, so both subscriptions end together.
        /// </summary>
        private CompositeDisposable _eventBusSubscriptions;

        public LottoBonusRootController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IEventBusSubscriber eventBusSubscriber, IControllerFactory controllerFactory, IObservableViewContext observableViewContext)
            : base(uiFactory, overlayFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _controllerFactory = controllerFactory;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _eventBusSubscriptions = new CompositeDisposable(
                _eventBusSubscriber.SubscribeRequest<LottoBonusFreeData, UnitSerializable>("BRITEVEX.LottoBonus", "PlayLottoBonusFree", OnGetFreeLottoBonus),
                _eventBusSubscriber.SubscribeRequest<LottoBonusPremiumData, UnitSerializable>("BRITEVEX.LottoBonus", "PlayLottoBonusPremium", OnGetPremiumLottoBonus));
        }

        /// <summary>
        /// The lock is held until CreateAndAddController's task ends, so a second request waits
        /// instead of opening a controller alongside this one.
        /// </summary>
        private async Task<UnitSerializable> OnGetPremiumLottoBonus(LottoBonusPremiumData data, System.Threading.CancellationTokenSource token)
        {
            var vc = _observableViewContext.ViewContext;
            // With no live view there is no canvas to draw on, so the request is answered without
            // opening anything.
            if (vc == null || !vc.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                return UnitSerializable.Nothing;
            }

            //after lock, listener concurrency is impossible
            using (await vc.Lock())
            {
                // The controller may have stopped while this call waited for the lock, so liveness
                // is checked again after acquiring it.
                if (!IsControllerAlive)
                {
                    return UnitSerializable.Nothing;
                }

                await this.CreateAndAddController<LottoBonusPremiumController, LottoBonusResult>(_controllerFactory, OverlayFactory, lbc =>
                {
                    // The view is set before the controller is added, so the lotto controller
                    // already has its canvas when it starts.
                    lbc.SetCanvas(vc.View);
                    lbc.IsRestore = data.IsRestore;
                });
            }

            return UnitSerializable.Nothing;
        }

        private async Task<UnitSerializable> OnGetFreeLottoBonus(LottoBonusFreeData data, System.Threading.CancellationTokenSource token)
        {
            var vc = _observableViewContext.ViewContext;
            if (vc == null || !vc.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                return UnitSerializable.Nothing;
            }

            //after lock, listener concurrency is impossible
            using (await vc.Lock())
            {
                if (!IsControllerAlive)
                {
                    return UnitSerializable.Nothing;
                }
                
                // Same flow as the premium handler, but it opens LottoBonusController and passes
                // only the restore flag.
                await this.CreateAndAddController<LottoBonusController, Unit>(_controllerFactory, OverlayFactory, c =>
                {
                    c.SetCanvas(vc.View);
                    c.IsRestoreBonus = data.IsRestore;
                });
            }
            
            return UnitSerializable.Nothing;
        }
        
        protected override void OnStop()
        {
            _eventBusSubscriptions.Dispose();
        }

        protected override void OnDispose() {
        }
    }
}
