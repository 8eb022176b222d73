/*
 * Bundles the blast game feature model with three callbacks into one object whose readonly fields
 * are set once in the constructor. One callback receives an int index and a JackpotHolderView. One
 * receives an int and a string to prepare a jackpot symbol. One receives the Vector2D point that
 * jackpot symbols fly to.
 */
using System;
using Monosyne;
using BRITEVEX.BlastGame.Model;
using BRITEVEX.BlastGame.UI.ProgressiveJackpot;

namespace BRITEVEX.BlastGame
{
    public class BlastGameJackpotControllerParameters
    {
        public readonly BlastGameFeatureModel BlastGameFeatureModel;

        public readonly Action<int, JackpotHolderView> SetJackpotAction;
        public readonly Action<int, string> PrepareJackpotSymbolAction;
        public readonly Action<Vector2D> SetJackpotSymbolFlyDestination;
        
        public BlastGameJackpotControllerParameters(
            BlastGameFeatureModel blastGameFeatureModel, 
            Action<int, JackpotHolderView> setJackpotAction,
            Action<int, string> prepareJackpotSymbolAction, 
            Action<Vector2D> setJackpotSymbolFlyDestination)
        {
            BlastGameFeatureModel = blastGameFeatureModel;
            SetJackpotAction = setJackpotAction;
            PrepareJackpotSymbolAction = prepareJackpotSymbolAction;
            SetJackpotSymbolFlyDestination = setJackpotSymbolFlyDestination;
        }
    }
}
