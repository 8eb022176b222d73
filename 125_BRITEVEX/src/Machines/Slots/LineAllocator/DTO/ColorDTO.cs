/*
 * A colour as four byte channels: red, green, blue and alpha.
 */
namespace BRITEVEX.Machines.Slots.LineAllocator.DTO
{
	public class ColorDTO : AbstractDTO
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;
    }
}
