/*
 * Play data for a tap game round: a queue of taps consumed in order, starting tiles keyed 0 to 2
 * by position, duration, sphere models, and vibration, extra time, jackpot and promo settings. It
 * is built either from live play data or from restored round rewards. A restored model has an
 * empty queue and zero game and extra time.
 */
using System.Collections.Generic;

namespace BRITEVEX.SilverLion.Data.Model
{
    public class SilverLionTapGamePlayModel
    {
        /// <summary>
        /// Sentinel that the builder returns as this same instance whenever play data fails
        /// validation.
        /// </summary>
        public static readonly SilverLionTapGamePlayModel Empty = new SilverLionTapGamePlayModel(new Queue<SilverLionTapInfoModel>(), int.MinValue, new SphereModel[]{}, 
            new Dictionary<int, int[]>(), false, int.MinValue, 
            double.MinValue, false, int.MinValue);

        public readonly Queue<SilverLionTapInfoModel> Rewards;
        public readonly Dictionary<int, int[]> InitTiles;
        public readonly int GameTime;
        
        public readonly SphereModel[] SphereModel;
        
        public readonly int HighScore;
        
        public readonly bool WithVibration;
        
        public readonly int ExtraTime;
        public readonly double JackpotValue;
        
        public readonly bool IsPromo;
        public readonly int PromoExtraTime;

        /// <summary>
        /// highScore is optional and defaults to zero. Only the restore path passes it.
        /// </summary>
        public SilverLionTapGamePlayModel(Queue<SilverLionTapInfoModel> rewards, int gameTime, SphereModel[] sphereModel, 
            Dictionary<int, int[]> initTiles, bool withVibration, int extraTime, double jackpotValue, bool isPromo, int promoExtraTime, int highScore = default)
        {
            Rewards = rewards;
            GameTime = gameTime;
            SphereModel = sphereModel;
            InitTiles = initTiles;
            WithVibration = withVibration;
            ExtraTime = extraTime;
            JackpotValue = jackpotValue;
            IsPromo = isPromo;
            PromoExtraTime = promoExtraTime;
            HighScore = highScore;
        }
    }
}
