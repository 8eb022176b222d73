/*
 * Relays tile buy clicks: FireBuyClicked raises OnBuyClicked, which starts with a no-op handler,
 * so raising it needs no null check.
 */
using BRITEVEX.SlotoStore.ViewModel.Tiles;
using System;

namespace BRITEVEX.SlotoStore.Service
{
    public class SlotoStoreActionService
    {
        public event Action<SlotoStoreTileContent> OnBuyClicked = _ => { };

        public void FireBuyClicked(SlotoStoreTileContent tileContent)
        {
            OnBuyClicked(tileContent);
        }
    }
}
