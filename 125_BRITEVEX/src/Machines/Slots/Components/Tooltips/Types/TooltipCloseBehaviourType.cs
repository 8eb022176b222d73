namespace BRITEVEX.Machines.Slots.Components.Tooltips.Types
{
    /// <summary>
    /// None means the tooltip is not closed by touch; the others set where a touch closes it.
    /// </summary>
    public enum TooltipCloseBehaviourType
    {
        None,
        OnTooltip,
        Anywhere,
        AfterAutoHideTimeout,
        AfterTimeoutWhenTriggerEventHappens,
        ByTimer,
        ByUpdate,
        DestroyWithAnimation,
        HideIfNotExpanded,
        // Added: named by machine 477's tooltips; the tree does not show their values.
        Timeout,
        Click
    }
}
