using System.Collections.Generic;
using System.Linq;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.PlayerProfile.Trophies.Model.Scroll;
using BRITEVEX.PlayerProfile.Trophies.Services;

namespace BRITEVEX.PlayerProfile.Trophies.UI.View
{
    /// <summary>
    /// The trophies page's row of the machines that give trophies: one button a machine that may be opened (the filter
    /// leaves out unknown, locked, adventure and club machines), named "machine_{id}" in the row's machines container;
    /// a tap opens that machine.
    /// </summary>
    [SceneResource("PlayersProfile/Popup/Trophies/sceneTrophiesEligibleMachines.object")]
    public class TrophiesEligibleMachinesView : ScrollItemNode, IDataView<TrophiesEligibleMachinesModel>
    {
        private readonly ITrophiesEventsAggregator _eventsAggregator;
        private readonly ITrophiesMachineFilter _machineFilter;

        public ContainerNode _machinesContainer;

        public TrophiesEligibleMachinesView(AbstractNode node, IHierarchicContentManager contentManager,
            ITrophiesEventsAggregator eventsAggregator, ITrophiesMachineFilter machineFilter)
            : base(node, contentManager)
        {
            _eventsAggregator = eventsAggregator;
            _machineFilter = machineFilter;
        }

        /// <summary>The ids of the machines shown.</summary>
        public IReadOnlyList<int> ShownMachines { get; private set; } = new int[0];

        public void SetData(TrophiesEligibleMachinesModel model, int tag)
        {
            foreach (var old in _machinesContainer.Children.ToList())
                _machinesContainer.RemoveChild(old);
            ShownMachines = model.EligibleMachines.Where(_machineFilter.IsAvailable).ToList();
            foreach (var machineId in ShownMachines)
            {
                var icon = new ButtonNode(Game) { Id = "machine_" + machineId };
                var id = machineId;
                icon.Clicked += () => _eventsAggregator.OpenMachine.Fire(id);
                _machinesContainer.AddChild(icon);
            }
        }

        protected override void InitializeComponents()
        {
            _machinesContainer = _sceneObject.FindById<ContainerNode>("machinesContainer");
            base.InitializeComponents();
        }
    }
}
