// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game434.Slot.BottomPanel.HeroOfOlympusFreeSpinsIndicatorComponent is used here but not held by this program.
using BRITEVEX;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using ArtEngine.Base.ArtEngine.Exec;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using EventBus;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine.States;
using System;

namespace BRITEVEX.Machines.Games.Game434.Slot.BottomPanel
{
    public partial class HeroOfOlympusFreeSpinsIndicatorComponent : global::BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent
    {
        /// <summary>
        /// Only forwards the optional event bus to FreeSpinsIndicatorComponent and adds no
        /// indicator logic. If the argument is omitted, the base receives null, and any null
        /// handling is the base's.
        /// </summary>
        public HeroOfOlympusFreeSpinsIndicatorComponent(IEventBusService eventBus = null) : base(eventBus) { }
    }
}
