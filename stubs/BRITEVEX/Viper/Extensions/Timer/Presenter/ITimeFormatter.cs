// Stand-in for the framework's timer text formatter contract (BRITEVEX.Viper.Extensions.Timer.Presenter.ITimeFormatter):
// the text a countdown shows for the milliseconds left.
namespace BRITEVEX.Viper.Extensions.Timer.Presenter
{
    public interface ITimeFormatter
    {
        string FormatTime(long timeValue);
    }
}
