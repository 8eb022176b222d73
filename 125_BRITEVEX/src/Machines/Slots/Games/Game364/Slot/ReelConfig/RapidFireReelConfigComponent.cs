/*
 * After base initialization, assigns the same custom stop easing to each reel index from 0 to
 * ReelCount - 1. The cast requires GameEnvironment.ReelConfig to be a DefaultReelsConfig, and
 * otherwise it throws InvalidCastException.
 */
using System;
using BRITEVEX.Machines.Slots.Components;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.ReelConfig
{
    /// <summary>
    /// Sets the easing of reels stopping
    /// </summary>
    public class RapidFireReelConfigComponent : ReelConfigComponent
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();

            SetEasings();
        }

        private void SetEasings()
        {
            var config = ((DefaultReelsConfig)GameEnvironment.ReelConfig);
            for (int i = 0; i < config.ReelCount; i++)
            {
                config.SetStopEasing(i, GetElasticEaseInOut);
            }
        }

        /// <summary>
        /// endValue is used as the distance added to startValue. Time 0 returns startValue and time
        /// 1 returns startValue + endValue. At time 0.5 the second branch gives s = -1 and about
        /// startValue + 0.58 * endValue.
        /// </summary>
        private static float GetElasticEaseInOut(float time, float startValue, float endValue)
        {
            float s = time * 2;
            if (s < 1)
            {
                return endValue / 2 * (float)(s * s * System.Math.Sin(9 * s - 8)) + startValue;
            }

            s -= 2;
            return endValue / 2 * (float)(s * s * System.Math.Sin(9 * s + 8) + 2) + startValue;
        }
    }
}
