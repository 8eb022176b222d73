/*
 * Holds a machine's purple promo timing and limit flag, with a shared Empty instance meaning no
 * promo.
 */
using BRITEVEX.Trophies.Services.Dto;

namespace BRITEVEX.Trophies.Common.Model
{
    public class TrophiesPurpleInfoModel
    {
        public float TimeToEnd;
        public bool Limited;

        public bool IsEmpty;

        public TrophiesPurpleInfoModel()
        {
        }

        public TrophiesPurpleInfoModel(TrophiesPurpleInfoDto dto)
        {
            // TimeToEnd takes the DTO's ttl value.
            TimeToEnd = dto.ttl;
            Limited = dto.limited;
        }

        public static TrophiesPurpleInfoModel Empty = new TrophiesPurpleInfoModel
        {
            IsEmpty = true
        };
    }
}
