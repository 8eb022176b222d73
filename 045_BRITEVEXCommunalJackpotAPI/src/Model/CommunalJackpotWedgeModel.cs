/*
 * Describes one wheel wedge and derives what it pays. WedgeType resolves a Bundle wedge from the
 * first SKU unit in its bundle, while wedges of any other type keep their stored Type.
 * RewardAmount switches on that resolved type to choose between the stored win amount and the
 * amount in the bundle's SKU data.
 */
using System.Linq;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;


namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotWedgeModel
    {
        /// <summary>
        /// Board id that turns a bundle with SKU "146" into BallinkoHeat in DefineTypeByBundle.
        /// </summary>
        public const string BallinkoHeat = "pachinko-heat";

        public static readonly CommunalJackpotWedgeModel Empty
            = new CommunalJackpotWedgeModel(-1, CommunalJackpotWedgeType.Unknown, BundleModel.Empty, -1, 0);

        public readonly int Id;
        public readonly CommunalJackpotWedgeType Type;
        public readonly BundleModel BundleModel;
        public readonly int JackpotIndex;
        public readonly double WinAmount;

        public CommunalJackpotWedgeModel(int id, CommunalJackpotWedgeType type, BundleModel bundlesModel, int jackpotIndex,
            double winAmount)
        {
            Id = id;
            Type = type;
            BundleModel = bundlesModel;
            JackpotIndex = jackpotIndex;
            WinAmount = winAmount;
        }

        public CommunalJackpotWedgeType WedgeType
        {
            get
            {
                if (Type == CommunalJackpotWedgeType.Bundle)
                {
                    return DefineTypeByBundle();
                }

                return Type;
            }
        }

        public double RewardAmount
        {
            get
            {
                double rewardAmount = 0;
                // Coins wedges pay WinAmount and Gems wedges pay the Amount of the first SKU
                // unit's data. Every other type, jackpot tiers included, yields 0.
                switch (WedgeType)
                {
                    case CommunalJackpotWedgeType.Coins:
                    {
                        rewardAmount = WinAmount;
                        break;
                    }
                    case CommunalJackpotWedgeType.Gems:
                    {
                        BundleSkuUnitModel model = BundleModel.AllSkuUnits.FirstOrDefault();
                        if (model != null)
                        {
                            // This is a direct cast, so Gems data must be a SkuDataAmountModel or
                            // InvalidCastException is thrown. A bundle with no SKU units leaves
                            // the amount at 0.
                            SkuDataAmountModel skuDataModel = (SkuDataAmountModel) model.Data;
                            rewardAmount = skuDataModel.Amount;
                        }
                        break;
                    }
                }

                return rewardAmount;
            }
        }

        private CommunalJackpotWedgeType DefineTypeByBundle()
        {
            // This value matches no case below, so a bundle with no SKU units falls through and
            // returns Type, which here is Bundle.
            string skuId = "unknown";
            BundleSkuUnitModel model = BundleModel.AllSkuUnits.FirstOrDefault();
            if (model != null)
            {
                skuId = model.SkuId;
            }

            switch (skuId)
            {
                case "146":
                {
                    // Only a SkuDataPachinkoModel whose BoardId equals BallinkoHeat gives
                    // BallinkoHeat. Any other data, or none, gives BallinkoClassic.
                    SkuDataPachinkoModel skuData = model?.Data as SkuDataPachinkoModel;
                    if (skuData?.BoardId == BallinkoHeat)
                    {
                        return CommunalJackpotWedgeType.BallinkoHeat;
                    }

                    return CommunalJackpotWedgeType.BallinkoClassic;
                }
                case "37":
                {
                    return CommunalJackpotWedgeType.Gems;
                }
                case "43":
                {
                    return CommunalJackpotWedgeType.Cards;
                }
                case "200002":
                {
                    // HeroId 2 gives WolfMiniGame. Any other hero id, or data of another type,
                    // gives LionMiniGame.
                    SkuDataHeroMiniGameModel skuData = model?.Data as SkuDataHeroMiniGameModel;
                    if (skuData?.HeroId == 2)
                    {
                        return CommunalJackpotWedgeType.WolfMiniGame;
                    }

                    return CommunalJackpotWedgeType.LionMiniGame;
                }
            }

            // An unrecognised SKU id keeps the wedge as Bundle.
            return Type;
        }
    }
}
