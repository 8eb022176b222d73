/*
 * One collision on a path: position, time, pin id and velocity components.
 */
namespace BRITEVEX.Pachinko.Model.Path
{
    public class PachinkoCollisionDto
    {
        public float x;
        public float y;
        public float time;
        public int pinId;
        public float speedX;
        public float speedY;
    }
}
