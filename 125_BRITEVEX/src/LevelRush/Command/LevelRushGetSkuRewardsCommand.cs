/*
 * Picks the first requested SKU that has a Level Rush finish reward and turns that reward's raw
 * data into a Pachinko reward preview through the generic command proxy. The result is
 * PachinkoPossibleRewardModel.Empty when no requested SKU matches, when the token is cancelled
 * before a match is found, or when the Pachinko hero game segment is disabled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Extensions;
using SF.Common.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.Pachinko.API.Dto;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.Pachinko.API.Tooltip;

namespace BRITEVEX.LevelRush.Command
{
    public class LevelRushGetSkuRewardsCommand
    {
        private readonly global::BRITEVEX.Segmentation.API.IFeatureProvider _featureProvider;
        private readonly GenericCommandProxy _genericCommandProxy;

        public LevelRushGetSkuRewardsCommand(
            global::BRITEVEX.Segmentation.API.IFeatureProvider featureProvider,
            GenericCommandProxy genericCommandProxy)
        {
            _featureProvider = featureProvider;
            _genericCommandProxy = genericCommandProxy;
        }

        public async Task<PachinkoPossibleRewardModel> GetSkuRewards(
            Dictionary<SkuId, LevelRushRewardDataModel> getFinishRewards, 
            List<SkuId> requestedSkus,
            CancellationToken token,
            IPachinkoTextProvider texts)
        {
            // The order of requestedSkus sets priority, and only the first match is queried. For
            // example, with [HeroGame] and a dictionary holding HeroGame, exactly one command call
            // is made and the loop ends.
            foreach (var sku in requestedSkus)
            {
                if (getFinishRewards.ContainsKey(sku))
                {
                    return await GetPachinkoRewards(getFinishRewards[sku], token, texts);
                }

                // The token is checked only after a SKU that did not match. A matching SKU is
                // still queried on a cancelled token, but the token is passed on to the command.
                if (token.IsCancellationRequested)
                {
                    break;
                }
            }

            return PachinkoPossibleRewardModel.Empty;
        }

        private Task<PachinkoPossibleRewardModel> GetPachinkoRewards(
            LevelRushRewardDataModel skuData, 
            CancellationToken token, 
            IPachinkoTextProvider texts)
        {
            // Sends the SKU's raw data as a preview request through the
            // "PachinkoTopic"/"PachinkoGetMaxWin" command, together with the token and the text
            // provider. With the segment off, it returns a completed Empty task without calling
            // the proxy.
            return _featureProvider.IsSegmentIdEnabled(global::BRITEVEX.Segmentation.API.GameFeature.PachinkoHeroGame) 
                ? _genericCommandProxy.Execute<PachinkoPossibleRewardModel, GetPachinkoRewardsCommandParams>(
                    "PachinkoTopic",
                    "PachinkoGetMaxWin",
                    new GetPachinkoRewardsCommandParams(new PachinkoPreviewRequestDto
                    {
                        skuData = skuData.RawData
                    }, token, texts, false)) 
                : Task.FromResult(PachinkoPossibleRewardModel.Empty);
        }
    }
}
