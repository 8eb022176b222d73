// Stand-in for the framework's tournament panel controller (SF.Common.API.TournamaniaGameController), written from its
// caller (125's TournamaniaPanelActivationController): the tournament panel at a machine's left side; once the contest's
// state (InfoRequestTask) has come, the panel is made, shows the running contest and is ready; no state (no contest
// running), no panel.
using System.Threading.Tasks;
using BRITEVEX.Games.API.Model;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Machines.Tournamania.View;
using BRITEVEX.Tournamania.API.Contest.Dto;
using SF.Common.UI;
using SF.Common.View;

namespace SF.Common.API
{
    public class TournamaniaGameController : LeftPanelFeatureController
    {
        private TournamaniaGamePanel _panel;

        public TournamaniaGameController(IUIFactory uiFactory, IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
        {
        }

        public int GameId { get; set; }

        public GameModel GameInfo { get; set; }

        public Task<ContestInfoResponse> InfoRequestTask { get; set; }

        public override ILeftSidePanel Panel => _panel;

        protected override async void OnStart()
        {
            var info = InfoRequestTask == null ? null : await InfoRequestTask;
            if (info == null || !IsControllerAlive)
            {
                NotReady();
                return;
            }

            _panel = UIFactory.CreateAndInitialize<TournamaniaGamePanel>();
            _panel.ShowRunningContest(info.Contest);
            Ready(_panel);
        }

        public override void Load()
        {
        }

        public override void Unload()
        {
        }

        protected override void OnDispose()
        {
            _panel?.Dispose();
            _panel = null;
        }
    }
}
