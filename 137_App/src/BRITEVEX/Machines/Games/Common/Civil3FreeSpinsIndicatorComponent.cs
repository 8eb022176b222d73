// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Common.Civil3FreeSpinsIndicatorComponent is used here but not held by this program.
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

namespace BRITEVEX.Machines.Games.Common
{
    public partial class Civil3FreeSpinsIndicatorComponent : global::BRITEVEX.Machines.Slots.Components.FreeSpinsIndicatorComponent
    {
        public Civil3FreeSpinsIndicatorComponent(IEventBusService eventBus = null) : base(eventBus) { }
    }
}
