namespace BRITEVEX.ProgressiveJackpot.API.Model
{
    /// <summary>
    /// The progress of one progressive jackpot: its jackpots, in the order the builder gives them. Empty, the one
    /// instance with no jackpots, stands for progress that could not be had; callers compare with it.
    /// </summary>
    public class ProgressiveJackpotProgressModel
    {
        public static readonly ProgressiveJackpotProgressModel Empty = new ProgressiveJackpotProgressModel(new ProgressiveJackpotModel[0], string.Empty);

        public ProgressiveJackpotProgressModel(ProgressiveJackpotModel[] jackpots, string jackpotId)
        {
            Jackpots = jackpots;
            JackpotId = jackpotId;
        }

        public ProgressiveJackpotModel[] Jackpots { get; }

        public string JackpotId { get; }
    }
}
