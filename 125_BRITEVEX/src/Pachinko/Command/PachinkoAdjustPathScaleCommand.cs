/*
 * Multiplies the path's gravity and every checkpoint's position and speed by playbackScale and
 * returns the path. A scale of 2 doubles all three, and a scale of 1 leaves them unchanged.
 */
using Monosyne;
using BRITEVEX.Pachinko.Simulation.Model;

namespace BRITEVEX.Pachinko.Command
{
    public class PachinkoAdjustPathScaleCommand
    {
        public PachinkoPath Execute(PachinkoPath path, float playbackScale)
        {
            path.Gravity *= playbackScale;

            foreach (PachinkoPathCheckPoint checkPoint in path.Path)
            {
                checkPoint.Position = Vector2D.Multiply(checkPoint.Position, playbackScale);
                checkPoint.Speed = Vector2D.Multiply(checkPoint.Speed, playbackScale);
            }
            return path;
        }
    }
}
