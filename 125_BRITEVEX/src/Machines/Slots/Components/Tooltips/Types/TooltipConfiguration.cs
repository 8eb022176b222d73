/*
 * Holds the fixed settings for one Tooltip: the timeout before it hides on its own and how clicks
 * close it. It also holds whether it loops an idle animation and the names of the content states
 * used for default, show, static, idle and hide.
 */
namespace BRITEVEX.Machines.Slots.Components.Tooltips.Types
{
    public class TooltipConfiguration
    {
        public readonly int TimeOut;
        public readonly TooltipCloseBehaviourType CloseBehaviourType;

        public readonly bool HasIdleState;

        public readonly string DefaultState;
        public readonly string ShowState;
        public readonly string StaticState;
        public readonly string IdleState;
        public readonly string HideState;

        public TooltipConfiguration(uint timeOut = 0,
            TooltipCloseBehaviourType closeBehaviourType = TooltipCloseBehaviourType.None,
            bool hasIdleState = false,
            string defaultState = "default",
            string showState = "show",
            string staticState = "static",
            string idleState = "idle",
            string hideState = "hide")
        {
            CloseBehaviourType = closeBehaviourType;
            // The unsigned timeout is stored as an int, which Tooltip compares against zero, and
            // zero turns off automatic hiding.
            TimeOut = (int)timeOut;
            HasIdleState = hasIdleState;
            DefaultState = defaultState;
            ShowState = showState;
            StaticState = staticState;
            IdleState = idleState;
            HideState = hideState;
        }
    }
}
