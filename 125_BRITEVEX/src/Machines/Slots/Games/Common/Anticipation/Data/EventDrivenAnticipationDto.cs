/*
 * Engine index and reel for an event-driven reel-appear anticipation.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data
{
    public class EventDrivenAnticipationDto
    {
        public int Index;
        public int Reel;
    }
}
