// The puppy map's tickets, one for each location that has one.
using System.Collections.Generic;

namespace BRITEVEX.MyDearPuppyMap.UI.Models
{
    public class MyDearPuppyMapTicketsModel
    {
        public MyDearPuppyMapTicketsModel(List<MyDearPuppyTicketDto> ticketsDto)
        {
            TicketsDto = ticketsDto;
        }

        public List<MyDearPuppyTicketDto> TicketsDto { get; }
    }
}
