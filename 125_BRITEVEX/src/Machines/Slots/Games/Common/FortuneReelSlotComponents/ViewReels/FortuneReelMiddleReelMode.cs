namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels
{
    /// <summary>
    /// Selects how the middle reel area is drawn.
    /// </summary>
    public enum FortuneReelMiddleReelMode
    {
        /// <summary>
        /// Fortune middle reels is hidden by simple overlap background.
        /// </summary>
        Regular,
        
        /// <summary>
        /// Fortune middle reels is shown by displacing Platform And Roof layers.
        /// </summary>
        Fortune,

        /// <summary>
        /// Added (machine 516): the middle reel shows small (1x1) icons.
        /// </summary>
        Small
    }
}
