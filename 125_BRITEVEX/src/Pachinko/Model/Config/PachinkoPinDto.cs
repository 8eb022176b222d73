/*
 * One configured pin: its type, id, board position and rotation.
 */
namespace BRITEVEX.Pachinko.Model.Config
{
    public class PachinkoPinDto
    {
        public int type;
        public int id;
        public float x;
        public float y;
        public float rotation;
    }
}
