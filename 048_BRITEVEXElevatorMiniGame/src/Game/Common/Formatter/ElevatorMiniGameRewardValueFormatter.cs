/*
 * Formats reward values as short numbers, building a new NumberShortFormatter with argument 1 on
 * every call.
 */
using BRITEVEX.ElevatorMiniGame.BonusGame.Contracts;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.ElevatorMiniGame.Game.Common.Formatter
{
    internal class ElevatorMiniGameRewardValueFormatter : IElevatorMiniGameRewardValueFormatter, IValueFormatter
    {
        public string Format(double value)
        {
            var formatter = new NumberShortFormatter(1);

            return formatter.Format(value);
        }
    }
}
