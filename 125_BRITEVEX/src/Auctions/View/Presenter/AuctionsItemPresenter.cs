/*
 * Applies an auction item's rarity and VIP data to an item view, and AuctionsItemPresenter is the
 * plain board version of the shared generic base. WithData stores the item and picks the rarity
 * state, color and static name. It shows the VIP mark only when the extra multiplier percentage is
 * positive. The base also exposes string-keyed handler tables for custom graphic assets and custom
 * text assets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using JetBrains.Annotations;
using Monosyne;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Auctions.View.Presenter
{
    /// <summary>
    /// Presenter for an item on board.
    /// </summary>
    public class AuctionsItemPresenter : AuctionsItemPresenterBase<IAuctionsItem>
    {
        public AuctionsItemPresenter(PresenterParameters parameters) : base(parameters)
        {
        }
    }

    [PublicAPI]
    public abstract partial class AuctionsItemPresenterBase<T> : PresenterBase<T>, ICustomizableViewItem
        where T : class, IAuctionsItem
    {
        const int DefaultRarity = 1;
        protected AuctionsItemModel Item;
        readonly Dictionary<int, Color> _rarityColors;

        /// <summary>
        /// Both properties return the protected dictionary instances themselves, so entries added
        /// by derived types are visible through the interface.
        /// </summary>
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
        protected readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;
        protected readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        protected AuctionsItemPresenterBase(PresenterParameters parameters) : base(parameters)
        {
            PrepareCustomAssetsHandlers();
            // These are the fixed colors for rarities 1 to 4.
            _rarityColors = new Dictionary<int, Color>
            {
                { 1, new Color(0.34f, 0.04f, 0.06f, 1f) },
                { 2, new Color(0.08f, 0.21f, 0.55f, 1f) },
                { 3, new Color(0.02f, 0.43f, 0.14f, 1f) },
                { 4, new Color(0.58f, 0.08f, 0.57f, 1f) },
            };
        }

        public virtual void WithData(AuctionsItemModel item)
        {
            Item = item;
            SetRarity();
            if (Item.ExtraMultiplierPercentage > 0)
            {
                View.SetVipIndication(Item.ExtraMultiplierPercentage);
            }
        }

        void ChangeRarityColor(string colorString)
        {
            View.SetRarityColor(colorString.ToColor());
        }

        void SetRarity()
        {
            // An unknown rarity falls back to 1. For example, a rarity of 7 that is missing from
            // the view's states uses state 1. The chosen value then indexes both the view's state
            // table and this color table.
            int rarity = View.RarityStates.ContainsKey(Item.Rarity) ? Item.Rarity : DefaultRarity;
            View.RarityStates[rarity]();
            View.SetRarityColor(_rarityColors[rarity]);
            View.SetStaticRarityName(rarity);
        }
    }
}
