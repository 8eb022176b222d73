/*
 * Immutable snapshot of a bonus game: items, combinations, parsed info and the current step chosen
 * by the step builder.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameState
    {
        public BonusGameState(BonusGameItem[] items, BonusGameCombination[] combinations, BonusGameInfo info,
            BonusGameStep gameStep)
        {
            Items = items;
            Combinations = combinations;
            Info = info;
            GameStep = gameStep;
        }

        public BonusGameItem[] Items { get; }
        public BonusGameCombination[] Combinations { get; }
        public BonusGameInfo Info { get; }
        public BonusGameStep GameStep { get; }
        /// <summary>
        /// Shortcut to Info.Level; it throws if the state was built with null info.
        /// </summary>
        public int Level => Info.Level;
    }
}
