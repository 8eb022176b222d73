namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.ResponseIconReplacement
{
    /// <summary>
    /// Returns false when the context needed no replacement.
    /// </summary>
    public interface IIconReplacer
    {
        /// <summary>
        /// Принимает на вход context для замены текущей патерн в случае необходимости.
        /// </summary>
        bool TryReplaceIcons(IconReplaceContext iconReplaceContext);
    }
}
