/*
 * Reads a dictionary parsed from JSON into a
 * MultiEngineGameStateMachineWithFeatureManagerComponent. The default path picks the state machine
 * factory, sets the lock-control flag, copies matching fields with JsonUtils.SetFieldsFor and then
 * picks an icon replacer. The extra "replaceViewReels" handler reruns that whole default path and
 * then adds replacers for slot start and game-field switch. Replacers come either from a named
 * factory in SupportedIconReplacerMap or from a detectIcon/changeIcons pair.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.GameStateMachine.FeatureManager
{
    using global::ReelsEngine.BaseGame.Features.Builders;
    using SlotEngine.Builders;
    using CommonEngine.Builders;
    using System;
    using System.Collections.Generic;
    using global::ReelsEngine.BaseGame.Features.Dto;
    using global::ReelsEngine.BaseGame.Features.Source;
    using global::ReelsEngine.BaseGame.Features.Strategy;
    using global::ReelsEngine.BaseGame.Features.ValueProvider;
    using global::ReelsEngine.BaseGame.Sound.View;
    using global::ReelsEngine.BaseGame.StateMachine;
    using global::ReelsEngine.BaseGame.View;
    using SF.Common;
    using SF.Common.Assets;
    using SF.Common.Assets.Env;
    using SF.Common.Assets.Env.Asset;
    using SF.Common.Components;
    using SF.Common.Container.SceneObject;
    // using SF.Common.Event; (a namespace the program does not hold; nothing of it is used here)
    using SF.Common.Sound;
    using SF.Common.Store;
    using SF.Common.Tasks;
    using SF.Common.Ui.Common;
    using SF.Common.Ui.StateController;
    using SF.Common.Ui.ViewComponent.IdleComponent;
    using SF.Common.Utils;
    using SF.Common.Utils.Async;
    using SF.Common.Utils.Async.Action;
    using GameController;
    using GameController.Action;
    using GameController.Action.Builder;
    using GameController.Action.Source;
    using GameStateMachine;
    // using GameStateMachine.Event; (a namespace the program does not hold; nothing of it is used here)
    using LinqExtent;
    using Networking;
    using Networking.Model;
    // using Networking.Utils; (a namespace the program does not hold; nothing of it is used here)
    using ResponseIconReplacement;
    using ResponseIconReplacement.NudgingIcon;
    using static ArtEngine.Core.ArtEngine.SlotEngineExt;

    public class MultiEngineGameStateMachineWithFeatureManagerConfigBuilder :
        BaseConfigBuilder<MultiEngineGameStateMachineWithFeatureManagerComponent>
    {
        /// <summary>
        /// Maps an "iconReplacerId" value to a factory that receives the whole config dictionary.
        /// An id missing from the map is not an error: ChangeIcons simply moves on to its fallback
        /// branch.
        /// </summary>
        private readonly Dictionary<string, Func<Dictionary<string, object>, IIconReplacer>> SupportedIconReplacerMap = new Dictionary<string, Func<Dictionary<string, object>, IIconReplacer>>()
        {
            {"stickedWildByRestoredIndexesReplacer", CreateStickedWildByRestoredIndexesReplacer},
            {"dynamicIconReplacer", CreateDynamicIconReplacer},
            {"nudgingIconReplacer", CreateNudgingIconReplacer}
        };

        public MultiEngineGameStateMachineWithFeatureManagerConfigBuilder()
        {
            // Registers the handler in the base Builder table under the same key that the handler
            // reads.
            Builder["replaceViewReels"] = ReplaceViewReels;
        }


        protected override void DefaultConfigInit(Dictionary<string, object> data,
            MultiEngineGameStateMachineWithFeatureManagerComponent target)
        {
            InitStateMachine(data, target);
            InitLockControlManager(data, target);
            // ChangeIcons runs last, so its replacer assignments are made after the field copy.
            JsonUtils.SetFieldsFor(target, data);
            ChangeIcons(data, target);
        }

        private void ReplaceViewReels(Dictionary<string, object> data, MultiEngineGameStateMachineWithFeatureManagerComponent target)
        {   
            // Default init runs first, so a replacer set through useOnStartSlot in ChangeIcons is
            // overwritten by a later "replaceViewReelsOnStartSlot" entry.
            DefaultConfigInit(data, target);
            foreach (var item in data["replaceViewReels"].ParseJArray())
            {
                // Unknown ids are skipped; if an id repeats, the last entry wins.
                switch (item["id"].Str())
                {
                    case "replaceViewReelsOnStartSlot":
                        {
                            target.IconReplacerOnStartSlot = CreateNoWinReplacer(item);

                            break;
                        }
                    case "replaceViewReelsOnGameFieldsSwitch":
                        {
                            target.IconReplacerOnGameFieldsSwitch = CreateNoWinReplacer(item);
                            break;
                        }
                }
            }
        }

        private static IIconReplacer CreateNoWinReplacer(Dictionary<string, object> data)
        {
            // Both keys are required. The two replacers get the same arrays and are combined in
            // the order random view first, then no-win lines.
            var targetIcons = (int[]) data["targetIcons"].GetIntArr();
            var gameFields = (int[]) data["gameFields"].GetIntArr();

            return new ComplexIconReplacer(new IIconReplacer[]
            {
                new RandomViewReelsReplacer(targetIcons, gameFields),
                new NoWinLinesIconReplacer(targetIcons, gameFields)
            });
        }

        private void InitStateMachine(Dictionary<string, object> data,
            MultiEngineGameStateMachineWithFeatureManagerComponent target)
        {
            if (data.ContainsKey("stateMachineKey"))
            {
                // The cast requires a string value. Any other name falls back to the extended
                // state machine; without the key, CreateStateMachine keeps its current value.
                switch ((string) data["stateMachineKey"])
                {
                    case "RespinGameStateMachine":
                        target.CreateStateMachine = target.CreateExtendedRespinGameStateMachine;
                        break;
                    case "IdleToBeginFsGameStateMachine":
                        target.CreateStateMachine = target.CreateIdleToBeginFsGameStateMachine;
                        break;
                    case "SimpleGameStateMachine":
                        target.CreateStateMachine = target.CreateSimpleGameStateMachine;
                        break;
                    case "IdleToBeginFsSimpleGameStateMachine":
                        target.CreateStateMachine = target.CreateIdleToBeginFsSimpleGameStateMachine;
                        break;
                    default:
                        target.CreateStateMachine = target.CreateExtendedGameStateMachine;
                        break;
                }
            }
        }

        private void InitLockControlManager(Dictionary<string, object> data,
            MultiEngineGameStateMachineWithFeatureManagerComponent target)
        {
            if (data.ContainsKey("useLockControlManager"))
            {
                // Convert.ToBoolean accepts a bool or text such as "true" or "False"; without the
                // key, the flag is not touched.
                target.UseLockControlManager = Convert.ToBoolean(data["useLockControlManager"]);
            }
        }


        private void ChangeIcons(Dictionary<string, object> data,
            MultiEngineGameStateMachineWithFeatureManagerComponent target)
        {
            // A recognised id takes priority over changeIcons, and an unrecognised id falls
            // through. For example, iconReplacerId "x" with changeIcons present gives a
            // FromIconToRandomIconsReplacer.
            if (data.ContainsKey("iconReplacerId") &&
                SupportedIconReplacerMap.ContainsKey(Convert.ToString(data["iconReplacerId"])))
            {
                var iconReplacer = SupportedIconReplacerMap[Convert.ToString(data["iconReplacerId"])](data);

                target.IconReplacer =iconReplacer;

                // The same replacer instance serves both normal replacement and slot-start
                // replacement.
                if (data.ContainsKey("useOnStartSlot") &&
                    Convert.ToBoolean(data["useOnStartSlot"]))
                {
                    target.IconReplacerOnStartSlot = iconReplacer;
                }
            }
            else if (data.ContainsKey("changeIcons"))
            {
                // This branch also needs "detectIcon". The map gets one entry: detectIcon 5 with
                // changeIcons [1,2] gives {5: [1,2]}.
                var detectIcon = Convert.ToInt32(data["detectIcon"]);
                var changeIcons = (int[]) data["changeIcons"].GetIntArr();
                var MapTargetIconsForReplaceIconsInStripes = new Dictionary<int, int[]>
                {
                    {detectIcon, changeIcons}
                };

                target.IconReplacer =
                    new FromIconToRandomIconsReplacer(MapTargetIconsForReplaceIconsInStripes);
            }
        }

        private static IIconReplacer CreateStickedWildByRestoredIndexesReplacer(
            Dictionary<string, object> data)
        {
            // Reads "changeIcons" from the same dictionary, so that key is required whenever this
            // id is chosen.
            return new StickedWildByRestoredIndexesReplacer((int[]) data["changeIcons"].GetIntArr());
        }

        private static IIconReplacer CreateDynamicIconReplacer(
            Dictionary<string, object> data)
        {
            // The config dictionary is not used.
            return new DynamicIconReplacer();
        }

        private static IIconReplacer CreateNudgingIconReplacer(
            Dictionary<string, object> data)
        {
            // Receives the whole dictionary and leaves reading it to its constructor.
            return new NudgingIconReplacer(data);
        }
    }
}
