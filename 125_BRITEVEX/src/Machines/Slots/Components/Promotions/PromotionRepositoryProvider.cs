/*
 * Holds two internal types in separate namespaces: IProgressReader, which reads an array of
 * NreProgressiveState from a spin response, and ProgressivePromotionType, a flag set of three
 * tiers.
 */
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Promotions.BetSelector;
using BRITEVEX.Machines.Slots.Components.Promotions.FastCash;
using BRITEVEX.Machines.Slots.Components.Promotions.FreeSpinsPanel;
using BRITEVEX.Machines.Slots.Components.Promotions.Hmb;
using BRITEVEX.Machines.Slots.Components.Promotions.JackpotJonesGameMania;
using BRITEVEX.Machines.Slots.Components.Promotions.SuperBonus;
using BRITEVEX.Machines.Slots.Components.Promotions.StampedBonusDropRock;
using BRITEVEX.Machines.UI.Panels.Data;
using Monosyne;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Info;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.Config;
using ReelsEngine.BaseGame.Config.NetAPI;
using ReelsEngine.BaseGame.CustomFeatures.OversizedSymbol.Dto;
using ReelsEngine.BaseGame.Engine.Paytable;
using ReelsEngine.BaseGame.GameLogic.API;
using ReelsEngine.Common.Model.Data;
using XLog;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.Settings;
using NewMinigameEngine.EngineSimulator.Model.SpinResult;
using BRITEVEX.Localization.API;
using BRITEVEX.Machines.Slots.Components.Promotions.Progressive;
using BRITEVEX.Machines.Utils.Runtime;

namespace BRITEVEX.Machines.Slots.Components.Promotions
{
    internal interface IProgressReader
    {
        /// <summary>
        /// Returns an array, so one response can yield several progressive states.
        /// </summary>
        NreProgressiveState[] GetProgress(SpinResponseEx response);
    }
}

namespace BRITEVEX.Machines.Slots.Components.Promotions.Progressive
{
    /// <summary>
    /// Each tier is its own bit, so every combination has a unique value: Mini | Mega = 1 | 4 = 5,
    /// all three together are 7, and None is 0.
    /// </summary>
    [Flags]
    internal enum ProgressivePromotionType
    {
        None = 0,
        Mini = 1,
        Major = 2,
        Mega = 4
    }
}
