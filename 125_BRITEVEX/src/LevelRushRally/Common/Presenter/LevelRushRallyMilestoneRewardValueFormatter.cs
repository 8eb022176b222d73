/*
 * Formats milestone reward values by passing each number to one CommaSeparatedRangeFormatter,
 * which is built once in the constructor and reused for every call.
 */
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;
// ReSharper disable InconsistentNaming

namespace BRITEVEX.LevelRushRally.Common.Presenter
{
    public class LevelRushRallyMilestoneRewardValueFormatter : ILevelRushRallyMilestoneRewardValueFormatter
    {
        private readonly IValueFormatter _rangeFormatter;
        
        public LevelRushRallyMilestoneRewardValueFormatter()
        {
            // The formatter is created with string.Empty as its only argument.
            _rangeFormatter = new CommaSeparatedRangeFormatter(string.Empty);
        }

        public string Format(double value)
        {
            return _rangeFormatter.Format(value);
        }
    }
}
