/*
 * Gives Game500 Game421's SlotComponents421 unchanged. The constructor only forwards the component
 * factory and the optional slot context (null when omitted) to the base, so all behaviour is
 * inherited.
 */
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Games.Utils;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.Components.ManualBalance;
using BRITEVEX.Machines.Slots.Games.Common.JackPotPopup;
using BRITEVEX.Machines.Slots.Games.Common.Components.Featuring;

namespace BRITEVEX.Machines.Games.Game500
{
    internal class SlotComponents500 : Games.Game421.SlotComponents421
    {
        public SlotComponents500(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }
    }
}
