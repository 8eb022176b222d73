/*
 * Decides which of the game fields are active for the spin just shown and for the next spin.
 * Outside respins only field 0 is active. During respins the fields listed in ReSpinsGameFieldIds
 * are active. Field 1 is treated as a respin field only on the last respin, or on the first
 * upcoming respin.
 */
using System;
using System.Linq;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Detectors.Contracts;

namespace BRITEVEX.Machines.Games.Game444.Slot.MultiEngine
{
    public class MyDearPuppyActiveDetector : IActivityDetector
    {
        public bool WasActive(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            // Operator precedence makes this (WasRespin && field is not 1) || WasLastRespin. For
            // example, field 1 in a respin that is not the last falls through to the field-0 check
            // and reports inactive.
            bool ShouldProcessReSpin(SpinResponseEx spinResponseExx) => 
                spinResponseExx.Respin.WasRespin && gameFieldIndex != 1 || spinResponseExx.Respin.WasLastRespin;
            
            return ShouldProcessReSpin(spinResponseEx) 
                ? MyDearPuppyConstants.ReSpinsGameFieldIds.Contains(gameFieldIndex) 
                : gameFieldIndex == 0;
        }

        public bool WillBeActive(int gameFieldIndex, SpinResponseEx spinResponseEx)
        {
            // The check is true when restoring, or for fields other than 1 when the next spin is a
            // respin, or for any field when the next spin is the first respin.
            bool ShouldProcessReSpin(SpinResponseEx spinResponseExx) =>
                IsRestoring(spinResponseExx) ||
                spinResponseExx.Respin.NextSpinWillBeRespin && gameFieldIndex != 1 ||
                spinResponseExx.Respin.NextSpinWillBeFirstRespin; 
            
            return ShouldProcessReSpin(spinResponseEx)
                ? MyDearPuppyConstants.ReSpinsGameFieldIds.Contains(gameFieldIndex)
                : gameFieldIndex == 0;
        }

        /// <summary>
        /// Restoring means the response is a game start that is already followed by a respin.
        /// </summary>
        private bool IsRestoring(SpinResponseEx spinResponseEx) =>
            spinResponseEx.Spin.IsStartGame && spinResponseEx.Respin.NextSpinWillBeRespin;
    }
}
