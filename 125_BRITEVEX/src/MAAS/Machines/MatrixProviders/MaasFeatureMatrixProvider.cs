/*
 * Two-entry lookup table, in the same name-to-tuple shape as the other matrix providers, covering
 * the MAAS state machine and the external bonus game component.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.MAAS.Machines.Components;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.MAAS.Machines.MatrixProviders
{
    public static class MaasFeatureMatrixProvider
    {
        /// <summary>
        /// Both entries carry flag 1. Only the state machine entry adds a one-element array, which
        /// repeats GameStateMachineComponent.
        /// </summary>
        public static readonly Dictionary<string, Tuple<int, Type, Type, Type[]>> Matrix =
            new Dictionary<string, Tuple<int, Type, Type, Type[]>>
            {
                { "MaasMultiEngineGameStateMachineWithFeatureManagerComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(MaasMultiEngineGameStateMachineWithFeatureManagerComponent), typeof(GameStateMachineComponent), new Type[] { typeof(GameStateMachineComponent) }) },
                { "MaasStartExternalBonusGameComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(MaasStartExternalBonusGameComponent), typeof(StartExternalBonusGameComponent), null) }
            };
    }
}
