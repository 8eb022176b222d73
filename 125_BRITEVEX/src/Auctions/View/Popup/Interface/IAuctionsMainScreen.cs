/*
 * View contract for the auctions main screen, joining IAuctionsAuctioneer with IPresenterView.
 * Callers pass coin values as doubles and image data as Streams, await Show, and can listen to
 * Opened; CurtainsContainer exposes a scene node for content.
 */
namespace BRITEVEX.Auctions.View.Popup.Interface
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using Monosyne.Scene.V3;
    using BRITEVEX.Presenters.Presenter;

    public interface IAuctionsMainScreen: IAuctionsAuctioneer, IPresenterView
    {
        event Action Opened;

        ContainerNode CurtainsContainer { get; }

        void SetEstimatedValue(double coins);

        void SetCurrentBidValue(double coins);

        void SetCustomBackground(Stream stream);

        void SetCustomPodium(Stream stream);

        void SetSkuImage(Stream stream);

        void EnableCrowd();

        Task Show();

        void AddSkuToPrize();

        void UpdateCurrentBid();

        void PlaceBidder(int place, AuctionsBidderView bidder);

        void ShowPromoted();
    }
}
