/*
 * Caps the number of shown lines at RealLineCount.
 */
using System;

namespace BRITEVEX.Machines.Slots.Components
{
    public class AnteBetShowLinesComponent : ShowLinesComponent
    {
        /// <summary>
        /// Defaults to 0, which caps the shown line count at 0 until set.
        /// </summary>
        public int RealLineCount;

        public AnteBetShowLinesComponent(BetManager betManager) : base(betManager)
        {
        }

        protected override int PrepareLineCount(int lines)
        {
            return Math.Min(lines, RealLineCount);
        }
    }
}
