/*
 * Picks one sound at random by weight and returns an action that plays it, which is this feature's
 * only animation set ("Play Set"). At initialization each configured scene id is resolved to its
 * first SoundPlayerNode and stored under the running total of the weights so far. At play time a
 * uniform number in [0,1) selects the first stored total that is greater than it.
 */
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Actions.Sounds;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System;
using System.Collections.Generic;
using System.Linq;
using FeatureAnimationMethods = System.Func<BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureBuilderViewInfo, BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IActionFeatureContext, Monosyne.Actions.Interval.AbstractIntervalAction>;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.ActionSources.SoundActions
{
    public class PlayRandomSoundActionSource:FeatureActionSourceBase
    {
        /// <summary>
        /// Keys are running totals of the weights: weights a=0.2 and b=0.5 give keys 0.2 and 0.7. A
        /// zero weight repeats the previous total and makes Add throw.
        /// </summary>
        private readonly Dictionary<double, SoundPlayerNode> _sounds = new Dictionary<double, SoundPlayerNode>();
        private Random _random;
        private readonly Dictionary<string, double> _soundsWeight;

        public PlayRandomSoundActionSource(Dictionary<string, double> soundsWeight)
        {
            _soundsWeight = soundsWeight;
        }

        protected override Dictionary<string, FeatureAnimationMethods> FillAnimationSets()
        {
            return new Dictionary<string, FeatureAnimationMethods>(){{"Play Set",PlaySetFunc}};
        }

        private AbstractIntervalAction PlaySetFunc(IFeatureBuilderViewInfo arg1, IActionFeatureContext arg2)
        {
            var sound = GetRandomSound();
            // If no total is greater than the drawn number, for example 0.8 when the totals end at
            // 0.7, no sound is found and an empty action is returned instead.
            return sound != null ? new PlaySoundAction(sound) : (AbstractIntervalAction)new EmptyIntervalAction();
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _random = featureInitializeContext.Random;
            LoadSounds(featureInitializeContext.SoundScene);
        }

        private SoundPlayerNode GetRandomSound()
        {
            // NextDouble is always below 1, so an entry whose running total already starts at 1 or
            // more is never picked. _random stays null until OnInitialize has run.
            var randomDouble = _random.NextDouble();
            foreach (var key in _sounds.Keys)
            {
                if (key > randomDouble)
                    return _sounds[key];
            }
            return null;
        }

        private void LoadSounds(ContainerNode soundScene)
        {
            var totalWeight = 0d;
            foreach (var id in _soundsWeight.Keys)
            {
                // First throws when the node found for the id contains no SoundPlayerNode.
                var sound = soundScene.FindById<AbstractNode>(id).FindByType<SoundPlayerNode>().First();
                totalWeight += _soundsWeight[id];
                _sounds.Add(totalWeight,sound);
            }
        }
    }
}
