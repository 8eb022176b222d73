/*
 * Plays a configured auction scene in three step sequences: auctioneer animation, auctioneer
 * sounds and bidding. SetConfig must run before Play, which reads its step lists. Play starts the
 * two auctioneer loops without awaiting them and awaits only the bidding loop, so it can return
 * while they still run. Each loop waits out a step's duration before checking the token, so
 * cancellation takes effect only after the current step.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.Auctions.Api.Model.Animation;
using BRITEVEX.Auctions.View.Popup.Interface;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Input;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Player
{
    public class AuctionsAnimationPlayer : IAuctionsAnimationPlayer
    {
        /// <summary>
        /// A no-op handler is set up front so the event can be invoked with no subscribers without
        /// a null check.
        /// </summary>
        public event Action<int, bool> BidIncreased = (a, b) => { };

        private readonly IDelayWrapper _delayWrapper;
        private readonly IRandomProvider _randomProvider;
        private AuctionsAnimationConfigModel _animationModel;

        public AuctionsAnimationPlayer(IDelayWrapper delayWrapper, IRandomProvider randomProvider)
        {
            _delayWrapper = delayWrapper;
            _randomProvider = randomProvider;
        }

        public void SetConfig(AuctionsAnimationConfigModel animationModel)
        {
            _animationModel = animationModel;
        }

        public async Task<Unit> Play(IAuctionsAuctioneer auctioneer, Dictionary<int, IAuctionsBidder> bidders, CancellationToken token)
        {
            // Not awaited, so exceptions from these two loops never reach Play's caller.
            RunAuctioneerAnimation(auctioneer, token);
            RunAuctioneerSounds(auctioneer, token);
            await RunBiddingAnimation(bidders, token);
            return Unit.Nothing;
        }

        #region Internals
        
        private async Task RunBiddingAnimation(Dictionary<int, IAuctionsBidder> bidders, CancellationToken token)
        {
            foreach(var step in _animationModel.BiddingSteps)
            {
                // A step whose bidder number is not a key falls back to a random number from 1 to
                // bidders.Count, which is then used as the key.
                var turn = bidders.ContainsKey(step.BidderNumber) ? step.BidderNumber : _randomProvider.GetInt(1, bidders.Count);
                bidders[turn].Bid(step.HasSound);
                // Raised after each bid with the step's bid percent and sku flag, before the
                // step's delay.
                BidIncreased(step.BidPercent, step.ShouldAddSku);
                await _delayWrapper.Delay(step.Duration);
                if(token.IsCancellationRequested)
                    return;
            }
        }

        private async Task RunAuctioneerAnimation(IAuctionsAuctioneer auctioneer, CancellationToken token)
        {
            foreach(var step in _animationModel.AuctioneerAnimationSteps)
            {
                auctioneer.PlayAuctioneerAnimation(step.StateName);
                await _delayWrapper.Delay(step.Duration);
                if(token.IsCancellationRequested)
                    return;
            }
        }

        private async Task RunAuctioneerSounds(IAuctionsAuctioneer auctioneer, CancellationToken token)
        {
            foreach(var step in _animationModel.AuctioneerSoundsSteps)
            {
                auctioneer.PlayAuctioneerSound(step.StateName);
                await _delayWrapper.Delay(step.Duration);
                // Each sound is stopped after its own duration, even on the step where
                // cancellation is then seen.
                auctioneer.StopAuctioneerSound(step.StateName);
                if(token.IsCancellationRequested)
                    return;
            }
        }
        #endregion
    }
}
