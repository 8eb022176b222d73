// Stand-in for the framework's countdown data (BRITEVEX.Viper.Extensions.Timer.Presenter.TimerData): the milliseconds
// the countdown starts from.
namespace BRITEVEX.Viper.Extensions.Timer.Presenter
{
    public class TimerData
    {
        public TimerData(float timeLeft)
        {
            TimeLeft = timeLeft;
        }

        /// <summary>Milliseconds left when the countdown starts.</summary>
        public float TimeLeft { get; }
    }
}
