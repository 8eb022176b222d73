/*
 * Holds a machine's trophy info copied from its DTO, with a shared Empty instance standing for a
 * missing result.
 */
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Common.Model
{
    public class TrophiesMachineInfoModel
    {
        public TrophiesStatus Status;
        public string Group;
        public double MinBetAmount;
        public int Total;
        public int Earned;
        public TrophiesPurpleInfoModel PurplePromoInfo;

        public bool IsEmpty;

        public TrophiesMachineInfoModel()
        {
        }

        public TrophiesMachineInfoModel(TrophiesMachineInfoDto dto)
        {
            Group = dto.group;
            // Status strings it does not recognise parse to None.
            Status = TrophiesStatusUtils.Parse(dto.status);
            MinBetAmount = dto.minBetAmount;
            Earned = dto.earned;
            Total = dto.total;
            // A missing purple promo becomes the shared empty promo, so this constructor never
            // leaves PurplePromoInfo null.
            PurplePromoInfo = dto.purplePromo == null ? TrophiesPurpleInfoModel.Empty : new TrophiesPurpleInfoModel(dto.purplePromo);
        }

        /// <summary>
        /// The DTO constructor leaves IsEmpty false, so this shared instance is what marks the
        /// empty case.
        /// </summary>
        public static TrophiesMachineInfoModel Empty = new TrophiesMachineInfoModel
        {
            IsEmpty = true
        };
    }
}
