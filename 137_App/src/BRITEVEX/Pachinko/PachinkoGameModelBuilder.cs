/*
 * Static converters turn the server's DTOs into models. Three methods map whole answers: start,
 * preview and jackpot. The update, AddBalls and deplete methods change an existing model in place.
 * Every DTO array that is null is treated as empty, so the arrays these builders return are never
 * null. Each reward's payload goes through BuildReward, which tries the RewardBuilders table
 * first, then the payload's runtime type, then the SKU id. CoinsOf sums the coin-SKU rewards, both
 * for a model's totals and for each bucket.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Pachinko.Service.Dto;
using BRITEVEX.Pachinko.Service.Dto.Rewards;
using BRITEVEX.Pachinko.Service.Model.Builder.Rewards;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.Service.Model.Builder
{
    /// <summary>
    /// Builds the pachinko game models from the server's answers and applies later answers to them (written from its
    /// callers: PachinkoService, PachinkoDataStorage, PachinkoJackpotPlayerController). A bucket's coins are the sum of
    /// its coin rewards and its other rewards are its additional SKUs; the board type is the answer's board id
    /// ("pachinko-classic" when it has none) and the mode "deluxe" is the deluxe round (both guessed from the callers).
    /// </summary>
    public static class PachinkoGameModelBuilder
    {
        /// <summary>
        /// Order matters: the first builder whose CanBuild accepts the SKU wins, ahead of both
        /// switches in BuildReward.
        /// </summary>
        private static readonly IPachinkoRewardBuilder[] RewardBuilders =
        {
            new PachinkoMiniGameRewardBuilder(), new PachinkoSicBoRewardBuilder(), new PachinkoPiggyRewardBuilder(),
            new PachinkoPiggyPinataRewardBuilder()
        };

        public static PachinkoGameModel BuildStartGameModel(PachinkoStartDto dto)
        {
            var diff = dto.gameDiff;
            // hasDiff is true only if the diff adds jackpot balls or lists any bucket or pin. For
            // example, 0 balls, an empty bucket list and null pins give false.
            var hasDiff = diff != null && (diff.additionalJackpotBalls > 0 || (diff.bucketIndexes?.Length ?? 0) > 0 || (diff.pins?.Length ?? 0) > 0);
            var totalRewards = BuildRewards(dto.totalRewards);
            // A missing gameId becomes an empty string; a missing diff gives 0 balls, no bucket
            // indexes and no pins.
            return new PachinkoGameModel(BuildBalls(dto.balls), BuildBuckets(dto.buckets), BuildPins(dto.pins), totalRewards,
                dto.mode == "deluxe" ? PachinkoGameMode.Deluxe : PachinkoGameMode.Regular, BuildBoardType(dto.boardId),
                CoinsOf(totalRewards), dto.gameId ?? string.Empty, diff?.additionalJackpotBalls ?? 0,
                diff?.bucketIndexes ?? new int[0], BuildPins(diff?.pins), hasDiff);
        }

        public static PachinkoGameModel BuildPreviewGameModel(PachinkoPreviewDto dto)
        {
            var possibleRewards = BuildRewards(dto.possibleRewards);
            // A preview is always Deluxe, with no game id and no diff; its possible rewards fill
            // the rewards slot and their coin sum the coins.
            return new PachinkoGameModel(BuildBalls(dto.balls), BuildBuckets(dto.buckets), BuildPins(dto.pins), possibleRewards,
                PachinkoGameMode.Deluxe, BuildBoardType(dto.boardId), CoinsOf(possibleRewards), string.Empty, 0, new int[0], new PachinkoRewardPinModel[0]);
        }

        public static PachinkoJackpotResultModel BuildJackpotModel(PachinkoJackpotResultDto dto)
        {
            return new PachinkoJackpotResultModel(BuildRewards(dto.totalRewards), BuildRewards(dto.jackpotRewards), BuildPins(dto.pinsToReInit),
                BuildBalls(dto.dropResults));
        }

        /// <summary>The balls become those dropped before, the dropped one and the remaining ones; the rewards and the coins the drop's totals.</summary>
        public static void UpdateGameModelWithDroppedBall(PachinkoGameModel model, PachinkoDropBallModel dropModel)
        {
            // Undropped local balls are replaced by the server's remaining list. For example, [A
            // dropped, B, C] with dropped B' and remaining [C'] becomes [A, B', C'].
            model.Balls = model.Balls.Where(b => b.Dropped).Concat(new[] { dropModel.DroppedBall }).Concat(dropModel.RemainingBalls).ToArray();
            model.LastDropBucketRewards = dropModel.BucketRewards;
            model.LastDropPinRewards = dropModel.PinRewards;
            UpdateGameModelWithTotalResults(model, dropModel.TotalRewards);
        }

        public static void UpdateGameModelWithTotalResults(PachinkoGameModel model, PachinkoRewardModel[] totalRewards)
        {
            model.WonRewards = totalRewards;
            // The coins are recomputed from the given totals, not added to the previous value.
            model.TotalCoinsReward = CoinsOf(totalRewards);
        }

        public static void AddBalls(PachinkoGameModel model, PachinkoBallModel[] balls)
        {
            // New balls go after the existing ones, so the drop loop's FirstOrDefault reaches them
            // after any earlier undropped balls.
            model.Balls = model.Balls.Concat(balls).ToArray();
        }

        public static void DepleteBucketRewards(PachinkoGameModel model, int bucketIndex)
        {
            var bucket = model.Buckets.FirstOrDefault(b => b.BucketIndex == bucketIndex);
            // An unknown bucket index changes nothing.
            if (bucket == null)
                return;
            foreach (var reward in bucket.Rewards)
                reward.Depleted = true;
        }

        /// <summary>
        /// It is internal so that PachinkoDropBallModelBuilder can reuse it.
        /// </summary>
        internal static PachinkoBallModel[] BuildBalls(PachinkoBallDto[] balls) =>
            (balls ?? new PachinkoBallDto[0]).Select(PachinkoBallModelBuilder.BuildBallModel).ToArray();

        internal static PachinkoRewardModel[] BuildRewards(PachinkoRewardsDto[] rewards) =>
            (rewards ?? new PachinkoRewardsDto[0]).Select(r => new PachinkoRewardModel(r.skuId, BuildReward(r.skuId, r.data), r.depleted)).ToArray();

        /// <summary>
        /// A null or empty id gives BoardType.Regular; any other id is used as the board type
        /// itself.
        /// </summary>
        private static string BuildBoardType(string boardId) => string.IsNullOrEmpty(boardId) ? BoardType.Regular : boardId;

        /// <summary>
        /// Non-coin SKUs are skipped, and a coin reward whose model is not a coins model counts as
        /// 0. For example, coins 100, gems 5 and coins 50 give 150.
        /// </summary>
        private static double CoinsOf(IEnumerable<PachinkoRewardModel> rewards) =>
            rewards.Where(r => r.SkuId.IsCoinsSku()).Sum(r => r.GetReward<PachinkoCoinsRewardModel>()?.Amount ?? 0);

        private static PachinkoBucketModel[] BuildBuckets(PachinkoBucketDto[] buckets) =>
            (buckets ?? new PachinkoBucketDto[0]).Select(b =>
            {
                var rewards = BuildRewards(b.rewards);
                // A bucket keeps its coins only as a number; its reward list holds just the
                // additional-SKU rewards.
                return new PachinkoBucketModel(b.index, CoinsOf(rewards), rewards.Where(r => r.SkuId.IsAdditionalSku()).ToArray());
            }).ToArray();

        private static PachinkoRewardPinModel[] BuildPins(PachinkoRewardPinDto[] pins) =>
            (pins ?? new PachinkoRewardPinDto[0]).Select(p => new PachinkoRewardPinModel(p.id,
                p.type == "jackpot" ? SpecialPinType.Jackpot : SpecialPinType.Sku, p.hits, p.requiredHits, BuildRewards(p.rewards))).ToArray();

        private static PachinkoRewardModelBase BuildReward(int skuId, PachinkoRewardDataDto data)
        {
            var builder = RewardBuilders.FirstOrDefault(b => b.CanBuild(skuId));
            if (builder != null)
                return builder.Build(data);
            // The match is on the payload's runtime type; null matches no case.
            switch (data)
            {
                case PachinkoCardsRewardDataDto cards: return new PachinkoCardRewardModel(cards.cardRareness, cards.cardTypeName);
                case PachinkoDiceRewardDataDto dice: return new PachinkoDiceRewardModel(dice.duration);
                case PachinkoGameManiaRewardDto mania: return new PachinkoGameManiaRewardModel(mania.machine, mania.duration);
                case PachinkoLevelBoomRewardDataDto levelBoom: return new PachinkoLevelBoomRewardModel(levelBoom.duration);
                case PachinkoLionMiniGameRewardDto lion: return new PachinkoLionMiniGameRewardModel(lion.heroId, lion.heroLevel);
                case PachinkoMegaBonanzaRewardDataDto megaBonanza: return new PachinkoMegaBonanzaRewardModel(megaBonanza.duration);
                case PachinkoMfeRewardDataDto mfe: return new PachinkoMfeRewardModel(mfe.sourceType, mfe.sourceId, mfe.gameType, mfe.gameUid);
                case PachinkoGemsRewardDataDto gems: return new PachinkoGemsRewardModel(gems.amount);
            }
            // A null payload that no builder claimed gives Empty.
            if (data == null)
                return PachinkoRewardModelBase.Empty;
            // A plain payload falls back on its SKU. The ball counts take the amount cast to int,
            // and an unknown SKU gets a bare base model, which is distinct from Empty.
            switch (skuId)
            {
                case PachinkoSkuId.Coins: return new PachinkoCoinsRewardModel(data.amount);
                case PachinkoSkuId.Gems: return new PachinkoGemsRewardModel(data.amount);
                case PachinkoSkuId.MiniJackpotBalls: return new PachinkoAddBallsRewardModel((int)data.amount);
                case PachinkoSkuId.JackpotBalls: return new PachinkoAddJackpotBallsRewardModel((int)data.amount);
                default: return new PachinkoRewardModelBase();
            }
        }
    }

    /// <summary>Builds a drop's model from the server's answer (written from its caller, PachinkoService).</summary>
    public static class PachinkoDropBallModelBuilder
    {
        public static PachinkoDropBallModel BuildDropBallModel(PachinkoDropBallDto dto)
        {
            // Each array part may be null in the DTO; BuildBalls and BuildRewards turn null into
            // empty.
            return new PachinkoDropBallModel(PachinkoBallModelBuilder.BuildBallModel(dto.dropResult),
                PachinkoGameModelBuilder.BuildBalls(dto.remainingBalls), PachinkoGameModelBuilder.BuildRewards(dto.totalRewards),
                PachinkoGameModelBuilder.BuildRewards(dto.bucketRewards), PachinkoGameModelBuilder.BuildRewards(dto.pinRewards));
        }
    }
}
