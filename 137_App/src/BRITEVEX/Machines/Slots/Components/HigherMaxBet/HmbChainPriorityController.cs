// Written from the program's callers: BRITEVEX.Machines.Slots.Components.HigherMaxBet.HmbChainPriorityController is used here but not held by this program.
// The higher max bet's place in the end-of-spin chain: when the offer is on (the tracker says it is enabled and on) and
// the conditions hold, the higher max bet tooltip is shown in the bottom panel (HmbToolTipPresenter) and the chain
// waits until it closes; the tracker follows the tooltip (in progress, then completed).
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common.View;
using Navigator = BRITEVEX.Arena.Navigator;

namespace BRITEVEX.Machines.Slots.Components.HigherMaxBet
{
    public partial class HmbChainPriorityController : SlotComponentBase, IEventHandler, ICommandFactoryAware, IOverlayFactoryAware,
        IUIFactoryAware, INavigatorAware, IResourceTracker, IRemoteAssetsHandlerAware
    {
        private readonly IHmbTracker _hmbTracker;
        private readonly HmbResourceComponent _hmbResourceTracker;

        public HmbChainPriorityController(UIFactory uiFactory, CommandFactory commandFactory, IOverlayFactory loadingOverlayFactory,
            IRemoteAssetsHandler assetsHandler, Navigator navigator, IHmbTracker hmbTracker, HmbResourceComponent hmbResourceTracker)
        {
            UIFactory = uiFactory;
            CommandFactory = commandFactory;
            LoadingOverlayFactory = loadingOverlayFactory;
            RemoteAssetsHandler = assetsHandler;
            Navigator = navigator;
            _hmbTracker = hmbTracker;
            _hmbResourceTracker = hmbResourceTracker;
        }

        public IUIFactory UIFactory { get; }
        public ICommandFactory CommandFactory { get; }
        public IOverlayFactory LoadingOverlayFactory { get; }
        public IRemoteAssetsHandler RemoteAssetsHandler { get; }
        public Navigator Navigator { get; }
        public bool ResourceAvailable => _hmbResourceTracker != null && _hmbResourceTracker.AssetsAvailable;

        /// <summary>Whether the tooltip is shown after this spin: the offer is enabled and on.</summary>
        protected virtual bool CheckConditions() => _hmbTracker.IsHmbEnabled && _hmbTracker.StateHmb == HmbState.On;

        public async Task HandleEvent(SpinResponseEx current, SpinResponseEx previous)
        {
            if (!CheckConditions())
                return;

            _hmbTracker.ShowToolTipStart();
            var showTime = GameEnvironment.SlotState.IsAutospins ? HmbShowTimeInterval.AutospinTime : HmbShowTimeInterval.RegularTime;
            var presenter = new HmbToolTipPresenter<HmbChainPriorityController>(this, showTime);
            await presenter.ShowResult();
            _hmbTracker.ShowToolTipComplete();
        }
    }
}
