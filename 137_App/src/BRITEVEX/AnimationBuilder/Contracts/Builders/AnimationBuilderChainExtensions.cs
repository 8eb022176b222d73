namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    /// <summary>
    /// The group and event steps written straight on the builder, as the bonus games chain them (builder.Group.Parallel()
    /// .Series(), builder.Event.DispatchEvent(...).DispatchEvent(...)): the same steps as through Group and Event.
    /// </summary>
    public static class AnimationBuilderChainExtensions
    {
        /// <summary>Opens a group that runs its steps one after another (Group.Series).</summary>
        public static IAnimationBuilder Series(this IAnimationBuilder builder) => builder.Group.Series();

        /// <summary>Dispatches the event (Event.DispatchEvent).</summary>
        public static IAnimationBuilder DispatchEvent(this IAnimationBuilder builder, string eventName, object eventData = null) =>
            builder.Event.DispatchEvent(eventName, eventData);
    }
}
