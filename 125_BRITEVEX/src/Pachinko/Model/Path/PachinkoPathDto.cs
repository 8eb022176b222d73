/*
 * One ball path: its total duration and the collisions along it.
 */
namespace BRITEVEX.Pachinko.Model.Path
{
    public class PachinkoPathDto
    {
        public float totalTime;
        public PachinkoCollisionDto[] collisions;
    }
}
