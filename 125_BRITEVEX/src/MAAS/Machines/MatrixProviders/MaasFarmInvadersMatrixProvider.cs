/*
 * Holds a fixed lookup table of Farm Invaders component types keyed by name, read through the
 * static Matrix field. Each value is a four-part tuple of an int flag, the component type, a
 * second type and an optional type array.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.MAAS.Machines.Components;
using BRITEVEX.MAAS.Machines.Components.FarmInvaders;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;
using BRITEVEX.Machines.Slots.Components.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.CustomBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;

namespace BRITEVEX.MAAS.Machines.MatrixProviders
{
    /// <summary>
    /// The class is not static, but its only member is, so Matrix is read through the class name
    /// without creating an instance.
    /// </summary>
    public class MaasFarmInvadersMatrixProvider
    {
        /// <summary>
        /// Each key equals the name of its tuple's component type. In the only flag-0 entry,
        /// UfoFeatureComponent, the second type and the array are null. Each flag-1 entry names a
        /// second type, and its array is either null or a one-element array repeating that second
        /// type. The dictionary is built once, when the type is initialized, and a duplicate key
        /// would make that initialization throw.
        /// </summary>
        public static readonly Dictionary<string, Tuple<int, Type, Type, Type[]>> Matrix =
            new Dictionary<string, Tuple<int, Type, Type, Type[]>>()
            {
                { "MaasMultiEngineGameStateMachineWithFeatureManagerComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(MaasMultiEngineGameStateMachineWithFeatureManagerComponent), typeof(GameStateMachineComponent), new Type[] { typeof(GameStateMachineComponent) }) },
                { "UfoFeatureComponent", new Tuple<int, Type, Type, Type[]>(0, typeof(UfoFeatureComponent), null, null) },
                { "FarmInvadersPostponedConditionComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(FarmInvadersPostponedConditionComponent), typeof(PostponedConditionComponent), new Type[] { typeof(PostponedConditionComponent) }) },
                { "FarmInvadersMultiEngineFeatureBuilderComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(FarmInvadersMultiEngineFeatureBuilderComponent), typeof(IAnalyzeResponse), new Type[] { typeof(IAnalyzeResponse) }) },
                { "FarmInvadersFaceliftDisabledPanelSkipFeatureBottomPanelComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(FarmInvadersFaceliftDisabledPanelSkipFeatureBottomPanelComponent), typeof(DefaultBottomPanelComponent), new Type[] { typeof(DefaultBottomPanelComponent) }) },
                { "ChangePayLinesComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(ChangePayLinesComponent), typeof(IChangePayLinesComponent), null) },
                { "FarmInvadersScreenScaleComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(FarmInvadersScreenScaleComponent), typeof(ScreenScaleSettingsComponent), null) },
                { "NoAccelerationSoundReelsActionSourceComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(NoAccelerationSoundReelsActionSourceComponent), typeof(ReelsActionSourceComponent), null) },
                { "FarmInvadersFreeSpinsBackgroundSoundComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(FarmInvadersFreeSpinsBackgroundSoundComponent), typeof(OnlyFreeSpinsBackgroundSoundWithStatesComponent), null) },
                { "FarmInvadersAutoSpinsBackgroundSoundWithStatesComponent", new Tuple<int, Type, Type, Type[]>(1, typeof(FarmInvadersAutoSpinsBackgroundSoundWithStatesComponent), typeof(AutoSpinsBackgroundSoundWithStatesComponent), null) }
            };
    }
}
