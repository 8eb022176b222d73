/*
 * Paytable-open event subtype with no members, raised by the game mania meter click.
 */
using BRITEVEX.Machines.Slots.Components.PayTable;
using BRITEVEX.Machines.Slots.Games.Common.PayTable;
using Core.Controllers.Infra.Events;

namespace BRITEVEX.Machines.Games.Game489.GameMania.Paytable
{
    public class OpenGameManiaPayTableEvent : OpenPayTableEvent
	{
	}
}
