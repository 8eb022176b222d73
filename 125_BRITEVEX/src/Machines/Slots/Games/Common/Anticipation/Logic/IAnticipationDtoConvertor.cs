/*
 * Turns one conversion context into an anticipator state through Convert.
 */
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    public interface IAnticipationDtoConvertor
    {
        AnticipatorState Convert(AnticipationDtoConvertorContext context);
    }
}
