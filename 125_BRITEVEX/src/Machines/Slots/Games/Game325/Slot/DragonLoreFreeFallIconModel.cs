/*
 * Icon model that keeps one sound per icon plus four explode sounds chosen by icon category. The
 * constructor looks up the special, high and low sound nodes in the sound scene and stores them in
 * BangSounds under the DragonLoreConstants sound indexes. ProcessSound fills IconSounds per icon
 * through the name convention. GetExplodeSound maps an icon to a category and returns that
 * category's entry from BangSounds.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Game325.Slot
{
    internal class DragonLoreFreeFallIconModel : FreeFallIconModel
    {
        private readonly List<int> _scatterIcons;
        private readonly List<int> _wildIcons;

        public DragonLoreFreeFallIconModel(AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention, List<int> scatterIcons, List<int> wildIcons, params string[] animNames) : base(icons, soundsScene, nameConvention, animNames)
        {
            _scatterIcons = scatterIcons;
            _wildIcons = wildIcons;

            // Node ids for scatter and wild come from the pattern, while high and low icons use
            // fixed ids.
            AddSoundToDictionaryIfExists(BangSounds, soundsScene.FindById<ContainerNode>(string.Format(DragonLoreConstants.SpecialSoundPattern, DragonLoreConstants.ScatterSoundIndex)), DragonLoreConstants.ScatterSoundIndex);
            AddSoundToDictionaryIfExists(BangSounds, soundsScene.FindById<ContainerNode>(string.Format(DragonLoreConstants.SpecialSoundPattern, DragonLoreConstants.WildSoundIndex)), DragonLoreConstants.WildSoundIndex);
            AddSoundToDictionaryIfExists(BangSounds, soundsScene.FindById<ContainerNode>(DragonLoreConstants.HighIconSoundId), DragonLoreConstants.HighSoundIndex);
            AddSoundToDictionaryIfExists(BangSounds, soundsScene.FindById<ContainerNode>(DragonLoreConstants.LowIconSoundId), DragonLoreConstants.LowSoundIndex);
        }

        protected override void ProcessSound(int index, AbstractNode sounds, IIconNameConvention nameConvention)
        {
            AddSoundToDictionaryIfExists(IconSounds, sounds.FindById<ContainerNode>(nameConvention.GetSoundName(index)), index);
        }

        /// <summary>
        /// Looks up the sound stored by ProcessSound under the icon index, leaving the default
        /// value when none was stored.
        /// </summary>
        protected override SoundPlayerNode GetIconSoundInternal(int iconIndex)
        {
            SoundPlayerNode s;
            IconSounds.TryGetValue(iconIndex, out s);
            return s;
        }

        /// <summary>
        /// Checks run in order, so an icon in both the scatter and wild lists gets the scatter
        /// sound, and an icon in none of the three sets gets the low sound. TryGetValue leaves the
        /// result at its default when that key was not stored.
        /// </summary>
        public override SoundPlayerNode GetExplodeSound(int iconIndex)
        {
            var idx = _scatterIcons.Contains(iconIndex) ? DragonLoreConstants.ScatterSoundIndex :
                _wildIcons.Contains(iconIndex) ? DragonLoreConstants.WildSoundIndex :
                DragonLoreConstants.HighIcons.Contains(iconIndex) ? DragonLoreConstants.HighSoundIndex : DragonLoreConstants.LowSoundIndex;

            SoundPlayerNode s;
            BangSounds.TryGetValue(idx, out s);

            return s;
        }
    }
}
