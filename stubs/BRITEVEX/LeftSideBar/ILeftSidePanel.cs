// Stand-in for the framework's machine left panel contract (BRITEVEX.LeftSideBar.ILeftSidePanel): a panel the machine's
// left side bar shows.
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.LeftSideBar
{
    public interface ILeftSidePanel
    {
        LeftPanelType PanelType { get; }

        /// <summary>How the panel shows now (as a widget, as buttons, ...).</summary>
        PanelShowingMode ShowingMode { get; }

        /// <summary>The panel's node, which the side bar holds.</summary>
        AbstractNode Content { get; }

        void ShowPanel();

        /// <summary>A request of the panel's content to be brought forward.</summary>
        event Func<ShowMeModel, Task> ShowMeRequested;
    }
}
