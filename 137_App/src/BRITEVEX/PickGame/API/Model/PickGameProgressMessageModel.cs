namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>A pushed pick game goal progress: the progress made, the goal's target and its lane. Empty is none.</summary>
    public class PickGameProgressMessageModel
    {
        public static readonly PickGameProgressMessageModel Empty = new PickGameProgressMessageModel(0, 0, string.Empty);

        public PickGameProgressMessageModel(double progress, double target, string laneId)
        {
            Progress = progress;
            Target = target;
            LaneId = laneId;
        }

        public double Progress { get; }

        public double Target { get; }

        public string LaneId { get; }
    }
}
