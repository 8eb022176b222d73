// Stand-in for the framework's request to bring a left panel forward (BRITEVEX.LeftSideBar.ShowMeModel): what to scroll
// to once it is shown, the work to run while it is, the panel it must not cover, and whether to switch back afterwards
// (unless the token is cancelled).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.LeftSideBar
{
    public class ShowMeModel
    {
        public ShowMeModel(Action scrollToFocused, Func<Task> focusedTask, LeftPanelType blockedPanel, bool switchBack,
            CancellationToken switchBackToken)
        {
            ScrollToFocused = scrollToFocused;
            FocusedTask = focusedTask;
            BlockedPanel = blockedPanel;
            SwitchBack = switchBack;
            SwitchBackToken = switchBackToken;
        }

        public Action ScrollToFocused { get; }

        public Func<Task> FocusedTask { get; }

        public LeftPanelType BlockedPanel { get; }

        public bool SwitchBack { get; }

        public CancellationToken SwitchBackToken { get; }
    }
}
