namespace BRITEVEX.PickGame.API.Model
{
    /// <summary>A pushed pick game goal progress: the progress made, the goal's target and its lane (Guid). Empty is none.</summary>
    public class PickGameProgressMessageModel
    {
        public static readonly PickGameProgressMessageModel Empty = new PickGameProgressMessageModel(0, 0, string.Empty);

        public PickGameProgressMessageModel(double progress, double target, string guid)
        {
            Progress = progress;
            Target = target;
            Guid = guid;
        }

        public double Progress { get; }

        public double Target { get; }

        /// <summary>The goal's lane: the guid of the achievement goal it moves.</summary>
        public string Guid { get; }
    }
}
