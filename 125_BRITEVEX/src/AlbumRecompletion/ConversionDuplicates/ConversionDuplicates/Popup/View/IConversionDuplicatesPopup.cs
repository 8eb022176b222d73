/*
 * Conversion popup view: raises convert, later and info click events, exposes the node where
 * reward visuals start, and takes the prize text, a content URL or default content, and a
 * claim-enabled flag.
 */
using System;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.View
{
    public interface IConversionDuplicatesPopup : IContentViewWithResult<Monosyne.Unit, AbstractNode>, ICancellable
    {
        [UsedImplicitly]
        ContainerNode RewardStartNode { get; }

        [UsedImplicitly]
        event Action ConvertClicked;

        [UsedImplicitly]
        event Action LaterClicked;

        [UsedImplicitly]
        event Action InfoClicked;

        /// <summary>
        /// The prize is marked CanBeNull, so implementations must accept null.
        /// </summary>
        void SetTotalPrizeTxt([CanBeNull] string prize);
        
        void SetContentUrl(string contentUrl);
        
        void SetDefaultContent();

        void SetClaimEnabled(bool enabled);
    }
}
