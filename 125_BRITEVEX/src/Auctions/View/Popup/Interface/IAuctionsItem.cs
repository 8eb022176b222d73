/*
 * Base auction item view: sets the name text, the background and image from streams, the rarity by
 * name, static int or color, and a VIP indication with an extra multiplier percentage, which can
 * also be hidden.
 */
using System.Collections.Generic;
using System.IO;
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup.Interface
{
    public interface IAuctionsItem : IPresenterView
    {
        Dictionary<int, System.Action> RarityStates { get; }

        void SetItemNameText(string name);

        void ChangeBackground(Stream bg);

        void SetItemImage(Stream image);

        void SetRarityName(string rarityName);

        void SetStaticRarityName(int rarity);

        void SetRarityColor(Color color);
        
        void SetVipIndication(float extraMultiplierPercentage);

        void HideVipIndication();
    }
}
