// Machine 395's bonus piece, held by no file, written from its caller (Game521's bonus scenario, built from 395's pieces): the
// bonus round's scene (bonus/round0/scene.object), whose animation series are played by name: a series is its state of the
// scene's root (the blank placeholder scene has none, so nothing is shown); the throw's result plays "result{index}".
using System.Threading.Tasks;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public partial class LooseCabooseView : BonusViewBase
    {
        public LooseCabooseView()
        {
            ScenePath = "bonus/round0/scene.object";
        }

        /// <summary>The series played last (none before the first).</summary>
        public string LastSeries { get; private set; }

        public virtual void PlaySeriesIn(string seriesName)
        {
            LastSeries = seriesName;
            Scene?.PostStateMachineEvent(seriesName);
        }

        /// <summary>Plays the throw's result (its zero-based index; none for no result).</summary>
        public virtual Task PlayThrowSpinResult(int? resultIndex)
        {
            if (resultIndex.HasValue)
                PlaySeriesIn("result" + resultIndex.Value);
            return Task.CompletedTask;
        }
    }
}
