/*
 * Describes a mini-game wheel as an array of circles, each holding wedges, plus an asset id, and
 * answers lookups by circle and wedge index. GetWedgeType resolves the type shown for a wedge:
 * Bundle wedges defer to the wedge model's bundle-based WedgeType, and Jackpot wedges become
 * Minor, Major or Grand through their jackpot index. Every lookup indexes the arrays directly, so
 * an index out of range throws IndexOutOfRangeException.
 */
using System.Collections.Generic;
using Core.Utils;
using BRITEVEX.CommunalJackpot.API.Enum;


namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotMiniGameInfoModel
    {
        /// <summary>
        /// The wheel's main jackpot sits at wedge 0 of circle 3, so GetWheelJackpotType needs at
        /// least four circles.
        /// </summary>
        private const int WheelMainJackpotCircleIndex = 3;
        private const int WheelMainJackpotWedgeIndex = 0;

        public static readonly CommunalJackpotMiniGameInfoModel Empty
            = new CommunalJackpotMiniGameInfoModel(Array<CommunalJackpotWheelCircleModel>.Empty, string.Empty);

        /// <summary>
        /// Maps a Jackpot wedge's JackpotIndex to its tier. For example, index 1 gives
        /// MajorJackpot, and any index other than 0, 1 or 2 throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, CommunalJackpotWedgeType> JackpotTypesRegister
            = new Dictionary<int, CommunalJackpotWedgeType>
            {
                { 0, CommunalJackpotWedgeType.MinorJackpot },
                { 1, CommunalJackpotWedgeType.MajorJackpot },
                { 2, CommunalJackpotWedgeType.GrandJackpot },
            };

        public readonly CommunalJackpotWheelCircleModel[] Circles;
        public readonly string AssetId;

        public CommunalJackpotMiniGameInfoModel(
            CommunalJackpotWheelCircleModel[] circles,
            string assetId)
        {
            Circles = circles;
            AssetId = assetId;
        }

        public CommunalJackpotWedgeType GetWedgeType(int circleIndex, int wedgeIndex)
        {
            CommunalJackpotWedgeModel wedgeModel = Circles[circleIndex].Wedges[wedgeIndex];
            switch (wedgeModel.Type)
            {
                case CommunalJackpotWedgeType.Bundle:
                    return wedgeModel.WedgeType;
                case CommunalJackpotWedgeType.Jackpot:
                    return JackpotTypesRegister[wedgeModel.JackpotIndex];
                default:
                    return wedgeModel.Type;
            }
        }

        public CommunalJackpotWedgeType GetWheelJackpotType()
        {
            return GetWedgeType(WheelMainJackpotCircleIndex, WheelMainJackpotWedgeIndex);
        }

        public double GetRewardAmount(int circleIndex, int wedgeIndex)
        {
            return Circles[circleIndex].Wedges[wedgeIndex].RewardAmount;
        }

        /// <summary>
        /// Checks only the stored Type of the wedge that the result points at, so a Jackpot wedge
        /// of any tier counts and the Win flag is not read.
        /// </summary>
        public bool IsJackpotWin(CommunalJackpotWinCircleModel winCircleModel)
        {
            return Circles[winCircleModel.CircleId].Wedges[winCircleModel.WedgeId].Type == CommunalJackpotWedgeType.Jackpot;
        }
    }
}
