/*
 * Converts a ball DTO into a ball model. The type string maps to an enum, the bucket index is kept
 * only for dropped balls, and pin hits are copied one by one into hit models.
 */
using System.Linq;
using Linq.Extras;
using BRITEVEX.Pachinko.Service.Dto;

namespace BRITEVEX.Pachinko.Service.Model.Builder
{
    public static class PachinkoBallModelBuilder
    {
        public static PachinkoBallModel BuildBallModel(PachinkoBallDto ballDto)
        {
            // An undropped ball always gets bucket index -1, whatever the DTO holds.
            return new PachinkoBallModel(ballDto.dropped, ConvertBallType(ballDto.type), ballDto.dropped ? ballDto.bucketIndex : -1, BuildPinHitsModel(ballDto.pins));
        }

        private static BallType ConvertBallType(string ballType)
        {
            // Any other string, null included, becomes Green.
            if (ballType == "red")
            {
                return BallType.Red;
            }
            return BallType.Green;
        }

        private static PachinkoRewardPinHitModel[] BuildPinHitsModel(PachinkoRewardPinHitDto[] pins)
        {
            // A null or empty pin list yields the shared empty array, not null.
            if (!pins.IsNullOrEmpty())
            {
                return pins.Select(p => new PachinkoRewardPinHitModel(p.id, p.hits)).ToArray();
            }

            return Core.Utils.Array<PachinkoRewardPinHitModel>.Empty;
        }
    }
}
