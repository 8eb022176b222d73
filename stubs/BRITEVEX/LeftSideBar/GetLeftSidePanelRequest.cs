// Stand-in for the framework's request for a machine's left panels ("BRITEVEX.Machines:LeftSidePanel"/
// "GetLeftSidePanelPlaceHolderContent", BRITEVEX.LeftSideBar.GetLeftSidePanelRequest): the machine and its view; the
// features that answer register the kind of panel they are making and add it once it is made (or unregister it); the
// side bar shows the panels added.
using System.Collections.Generic;
using SF.Common.UI;

namespace BRITEVEX.LeftSideBar
{
    public class GetLeftSidePanelRequest
    {
        private readonly List<LeftPanelType> _registered = new List<LeftPanelType>();
        private readonly List<ILeftSidePanel> _panels = new List<ILeftSidePanel>();

        public GetLeftSidePanelRequest(IViewContext viewContext, int machineId)
        {
            ViewContext = viewContext;
            MachineId = machineId;
        }

        public IViewContext ViewContext { get; }

        public int MachineId { get; }

        /// <summary>The contest running on the machine (0 when none), as the machine that asks sets it.</summary>
        public long ContestId { get; set; }

        /// <summary>The kinds of panel being made for the machine.</summary>
        public IReadOnlyList<LeftPanelType> RegisteredPanels
        {
            get { lock (_registered) return _registered.ToArray(); }
        }

        /// <summary>The panels made, in the order they came.</summary>
        public IReadOnlyList<ILeftSidePanel> Panels
        {
            get { lock (_panels) return _panels.ToArray(); }
        }

        public void RegisterPanel(LeftPanelType type)
        {
            lock (_registered) _registered.Add(type);
        }

        public void UnregisterPanel(LeftPanelType type)
        {
            lock (_registered) _registered.Remove(type);
        }

        /// <summary>The panel is made: the side bar shows it, and brings it forward when its content asks.</summary>
        public void AddPanel(ILeftSidePanel panel)
        {
            lock (_panels) _panels.Add(panel);
            panel.ShowMeRequested += ShowMe(panel);
            panel.ShowPanel();
        }

        /// <summary>Shows the panel, scrolls to what asked, and runs its work while it is in front.</summary>
        private static System.Func<ShowMeModel, System.Threading.Tasks.Task> ShowMe(ILeftSidePanel panel) => async model =>
        {
            panel.ShowPanel();
            model.ScrollToFocused?.Invoke();
            if (model.FocusedTask != null)
                await model.FocusedTask();
        };
    }
}
