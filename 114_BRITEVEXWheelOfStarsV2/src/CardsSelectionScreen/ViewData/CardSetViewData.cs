/*
 * Wraps a read-only list of card view data. Disposing the set disposes every card in it, so the
 * set owns those cards.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public class CardSetViewData : IDisposable
    {
        public IReadOnlyList<CardViewData> ItemsData { get; }

        public CardSetViewData(IReadOnlyList<CardViewData> itemsData)
        {
            ItemsData = itemsData;
        }

        public void Dispose()
        {
            foreach (var item in ItemsData) item.Dispose();
        }
    }
}
