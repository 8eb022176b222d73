/*
 * Plays a configured auction animation: SetConfig supplies the model, and Play drives an
 * auctioneer and bidders keyed by int under a cancellation token. BidIncreased reports an int and
 * a bool.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Auctions.Api.Model.Animation;
using BRITEVEX.Auctions.View.Popup.Interface;

namespace BRITEVEX.Auctions.View.Player
{
    public interface IAuctionsAnimationPlayer
    {
        event Action<int, bool> BidIncreased;

        void SetConfig(AuctionsAnimationConfigModel animationModel);

        Task<Monosyne.Unit> Play(IAuctionsAuctioneer auctioneer, Dictionary<int, IAuctionsBidder> bidders, 
            CancellationToken token);
    }
}
