/*
 * Lookup table of four Zeus Cash component types, in the same name-to-tuple shape as the other
 * matrix providers; only the intro cancellation entry has flag 0 with nulls.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.MAAS.Machines.Components;
using BRITEVEX.MAAS.Machines.Components.ZeusCash;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;

namespace BRITEVEX.MAAS.Machines.MatrixProviders
{
    public class MaasZeusCashMatrixProvider
    {
        /// <summary>
        /// This is an expression-bodied instance property, so each read builds a new dictionary.
        /// Callers need an instance, and a change made to a returned dictionary is not seen by the
        /// next read.
        /// </summary>
        public Dictionary<string, Tuple<int, Type, Type, Type[]>> Matrix =>
            new Dictionary<string, Tuple<int, Type, Type, Type[]>>
            {
                { "MaasMultiEngineGameStateMachineWithFeatureManagerComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(MaasMultiEngineGameStateMachineWithFeatureManagerComponent), typeof(GameStateMachineComponent), new Type[] { typeof(GameStateMachineComponent) }) },
                { "ZeusIntroCancellationComponent", new Tuple<int, Type, Type, Type[]>(0, typeof(ZeusIntroCancellationComponent), null, null) },
                { "ZeusCashScreenScaleComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(ZeusCashScreenScaleComponent), typeof(ScreenScaleSettingsComponent), null) },
                { "ZeusCashBottomLineComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(ZeusCashBottomLineComponent), typeof(MultiEngineBottomLineComponent), null) }
            };
    }
}
