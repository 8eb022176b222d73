/*
 * Holds a single game orientation value as its only data.
 */
using SF.Common.Screen;

namespace BRITEVEX.Machine.SSFF
{
    public class StartSlotDtoEvent
    {
        public GameOrientation Orientation;
    }
}
