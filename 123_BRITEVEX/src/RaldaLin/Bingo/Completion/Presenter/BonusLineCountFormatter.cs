/*
 * Formats a line count as X plus the number, for example 3 gives X3; zero or negative gives empty.
 */
namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Presenter
{
    public class BonusLineCountFormatter : IBonusLineCountFormatter
    {
        public string Format(int value) =>
            value <= 0 ? string.Empty : $"X{value}";
    }
}
