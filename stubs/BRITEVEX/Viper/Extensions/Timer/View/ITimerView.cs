// Stand-in for the framework's timer view contract (BRITEVEX.Viper.Extensions.Timer.View.ITimerView): a view that shows
// a countdown's text.
namespace BRITEVEX.Viper.Extensions.Timer.View
{
    public interface ITimerView
    {
        void SetTimer(string timerStr);
    }
}
