/*
 * Result of a finished tap game: coin, gem and jackpot totals, sphere models, premium round info,
 * whether the premium round is on us and which final popup to show. The builder fills it from live
 * or restored finish data. When premium info cannot be built, the builder returns the shared Empty
 * instance instead.
 */
using System;

namespace BRITEVEX.SilverLion.Data.Model
{
    public class SilverLionTapGameFinishModel
    {
        /// <summary>
        /// Sentinel for failed builds. It embeds PremiumRoundInfoModel.Empty and a Normal popup,
        /// and callers compare against this exact instance.
        /// </summary>
        public static readonly SilverLionTapGameFinishModel Empty = new SilverLionTapGameFinishModel(double.MinValue, double.MinValue, double.MinValue, 
            Array.Empty<SphereModel>(), Data.Model.PremiumRoundInfoModel.Empty, false, SilverLionTapGameFinalPopupType.Normal);

        public readonly double TotalCoinsWinValue;
        public readonly double TotalGemsWinValue;
        public readonly double TotalJackpotWinValue;

        public readonly SphereModel[] SphereModel;
        
        public readonly PremiumRoundInfoModel PremiumRoundInfoModel;
        
        public readonly bool IsPremiumRoundOnUs;
        
        public readonly SilverLionTapGameFinalPopupType FinalPopupType;

        public SilverLionTapGameFinishModel(double totalCoinsWinValue, double totalGemsWinValue,
            double totalJackpotWinValue, SphereModel[] sphereModel, PremiumRoundInfoModel premiumRoundInfoModel,
            bool isPremiumRoundOnUs, SilverLionTapGameFinalPopupType finalPopupType)
        {
            TotalJackpotWinValue = totalJackpotWinValue;
            TotalGemsWinValue = totalGemsWinValue;
            TotalCoinsWinValue = totalCoinsWinValue;
            SphereModel = sphereModel;
            PremiumRoundInfoModel = premiumRoundInfoModel;
            IsPremiumRoundOnUs = isPremiumRoundOnUs;
            FinalPopupType = finalPopupType;
        }
    }
}
