/*
 * Maps an album reward DTO to an AlbumReward. Each set reward receives the album-wide
 * albumSetBenefitPercent, and every bundle reward, at album and set level, is copied as a skuId
 * and value pair.
 */
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class AlbumRewardBuilder : IAlbumRewardBuilder
    {
        public AlbumReward Build(AlbumRewardDto dto)
        {
            // Every set gets the same benefit percentage, taken from the album DTO and not from
            // the set DTO.
            var setRewards = dto.sets.Select(s => CreateSetReward(s, dto.albumSetBenefitPercent)).ToArray();
            var bundleRewards = dto.bundleRewards.Select(rd => CreateRewardBundle(rd)).ToArray();
            
            return new AlbumReward(dto.id, dto.reward, dto.externalBundleId, setRewards, bundleRewards);
        }

        private SetReward CreateSetReward(SetRewardDto setDto, int benefitPercentage)
        {
            var bundleRewards = setDto.bundleRewards.Select(r => new BundleReward(r.skuId, r.value)).ToArray();
            return new SetReward(setDto.id, setDto.reward, bundleRewards, benefitPercentage, setDto.externalBundleId);
        }

        private BundleReward CreateRewardBundle(SlotoCardsBundleRewardDto bundleDto)
        {
            return new BundleReward(bundleDto.skuId, bundleDto.value);
        }
    }
}
