/*
 * Holds the list of card sets for the screen. Dispose disposes each set, and each set in turn
 * disposes each of its cards.
 */
using System;
using System.Collections.Generic;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.ViewData
{
    public class WOSCardsViewData : IDisposable
    {
        public IReadOnlyList<CardSetViewData> SetsViewData { get; }

        public WOSCardsViewData(IReadOnlyList<CardSetViewData> setsViewData)
        {
            SetsViewData = setsViewData;
        }

        public void Dispose()
        {
            foreach (var item in SetsViewData) item.Dispose();
        }
    }
}
