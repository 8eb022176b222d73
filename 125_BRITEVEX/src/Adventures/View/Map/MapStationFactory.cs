/*
 * Picks a map station view class from a step's type and has the UI factory create it
 * asynchronously, returning the result as the shared AdventuresMapStation base type.
 */
namespace BRITEVEX.Adventures.View.Map
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using API.Dto;
    using Model.FullInfo;
    using SF.Common.View;

    public static class MapStationFactory
    {
        public static Task<AdventuresMapStation> GetStation(IUIFactory uiFactory, StepModel stepModel,
            CancellationToken token)
        {
            // Only the step's Type is read, and each of the five handled values maps to exactly
            // one view class.
            switch (stepModel.Type)
            {
                case AdventuresStepType.Game:
                {
                    return CreateStation<AdventuresMapGameStation>(token, uiFactory);
                }
                case AdventuresStepType.Pay:
                {
                    return CreateStation<AdventuresMapPayStation>(token, uiFactory);
                }
                case AdventuresStepType.Prize:
                {
                    return CreateStation<AdventuresMapPrizeStation>(token, uiFactory);
                }
                case AdventuresStepType.MiniGame:
                {
                    return CreateStation<AdventuresMapMiniGameStationView>(token, uiFactory);
                }
                case AdventuresStepType.Jackpot:
                {
                    return CreateStation<AdventuresJackpotWheelView>(token, uiFactory);
                }
                // Any other step type throws at once, because GetStation is not async and no task
                // exists yet.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        private static async Task<AdventuresMapStation> CreateStation<T>(CancellationToken token, IUIFactory uiFactory)
            where T : AdventuresMapStation
        {
            // The constraint on T lets the awaited result be returned as the base station type;
            // the token is only passed on to the factory.
            var action =
                await uiFactory.CreateAndInitializeAsync<T>(token);
            return action;
        }
    }
}
