/*
 * Picks the bonus preloader strategy for a game. The mini-game factory reports the type for the
 * game id. XML-engine games and new-engine games each have one strategy that sends a start request
 * and one that does not, chosen by sendStartRequest. The chosen strategy is configured with the
 * bonus id, restore flag, spin response and game id, and new-engine strategies also get the
 * context, before it is returned.
 */
using System;
using System.Reflection;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    public class BonusPreloaderStrategy : IBonusPreloaderStrategyFactory
    {
        private readonly IMiniGameFactory _miniGameFactory;
        private readonly RequestBonusXmlPreloaderStrategy _requestXmlPreloaderStarategyFactory;
        private readonly NoRequestBonusXmlPreloaderStrategy _noRequestXmlPreloaderStarategyFactory;
        private readonly RequestNewEngineBonusPreloaderStrategy _requestNewBonuspreloaderStrategyFactory;
        private readonly NoRequestNewEngineBonusPreloaderStrategy _noRequestNewBonuspreloaderStrategyFactory;

        public BonusPreloaderStrategy(IMiniGameFactory miniGameFactory,
                                      RequestBonusXmlPreloaderStrategy requestXmlPreloaderStarategyFactory,
                                      NoRequestBonusXmlPreloaderStrategy noRequestXmlPreloaderStarategyFactory,
                                      RequestNewEngineBonusPreloaderStrategy requestNewBonuspreloaderStrategyFactory,
                                      NoRequestNewEngineBonusPreloaderStrategy noRequestNewBonuspreloaderStrategyFactory)
        {
            _miniGameFactory = miniGameFactory;
            _requestXmlPreloaderStarategyFactory = requestXmlPreloaderStarategyFactory;
            _noRequestXmlPreloaderStarategyFactory = noRequestXmlPreloaderStarategyFactory;
            _requestNewBonuspreloaderStrategyFactory = requestNewBonuspreloaderStrategyFactory;
            _noRequestNewBonuspreloaderStrategyFactory = noRequestNewBonuspreloaderStrategyFactory;
        }

        /// <summary>
        /// The strategy objects held in the fields are reconfigured and returned on each call. Two
        /// calls that choose the same kind therefore get back the same instance, holding the latest
        /// parameters.
        /// </summary>
        public IPreloaderStrategy<BonusPreloaderResultBase>
            CreateStrategy(int gameId, BonusPreloaderContext bonusPreloaderContext, bool sendStartRequest ,
                SpinResponseEx spinResponse)
        {
            var type = _miniGameFactory.GetMinigameType(gameId);

            // The XML-engine check comes first, so a type matching both checks takes the XML path.
            if (typeof(IMiniGameEngine).GetTypeInfo().IsAssignableFrom(type.GetTypeInfo()))
            {
                if (sendStartRequest)
                {
                    // XML strategies receive only the bonus id and restore flag from the context,
                    // not the context itself.
                    return _requestXmlPreloaderStarategyFactory.WithParam(bonusPreloaderContext.BonusId,
                            bonusPreloaderContext.IsRestore, spinResponse)
                        .WithGameId(gameId);
                }
                return _noRequestXmlPreloaderStarategyFactory.WithParam(bonusPreloaderContext.BonusId,
                          bonusPreloaderContext.IsRestore, spinResponse)
                      .WithGameId(gameId);
            }

            if (typeof(MiniGameBaseNewEngine).GetTypeInfo().IsAssignableFrom(type.GetTypeInfo()))
            {
                if (sendStartRequest)
                {
                    // New-engine strategies additionally receive the full context through
                    // WithContext.
                    return _requestNewBonuspreloaderStrategyFactory.WithParam(bonusPreloaderContext.BonusId,
                            bonusPreloaderContext.IsRestore, spinResponse)
                        .WithContext(bonusPreloaderContext)
                        .WithGameId(gameId);
                }
                return _noRequestNewBonuspreloaderStrategyFactory.WithParam(bonusPreloaderContext.BonusId,
                                           bonusPreloaderContext.IsRestore, spinResponse)
                                       .WithContext(bonusPreloaderContext)
                                       .WithGameId(gameId);
            }

            // Any other mini-game type is rejected, with the type name as the message.
            throw new NotSupportedException(type.Name);
        }
    }
}
