/*
 * Limited cards asset payload loaded by LimitedCardsService, holding integer cards.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto
{
    public class LimitedCardsDto
    {
        public List<int> cards;
    }
}
