/*
 * Extends the per-reel icon model with a table of two sounds per icon index, a regular one and an
 * explode one. The constructor looks up each row's sound containers by id in the sounds scene and
 * keeps the first sound player child of each. GetIconSoundInternal and GetExplodeSound then read
 * column 0 or column 1 of that cache. They return null for indices outside the table and for rows
 * that were not resolved.
 */
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.Components.IconNameConventions;
using BRITEVEX.Machine.Slots;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game352.Slot
{
    class PearlIslandFreeFallPerReelIconModel : PerReelIconModel
    {
        /// <summary>
        /// Rows are icon indices 0 to 11 and columns are the regular and explode sound ids; indices
        /// 3 and 4 share the hi pair, 5 to 10 share the low pair, and row 11 uses the scatter twink
        /// id in both columns.
        /// </summary>
        private static readonly string[,] SoundStrings =
        {
            {string.Empty, string.Empty},                                           // 0
            {PearlISlandConstants.ScatterIconSoundId, PearlISlandConstants.ScatterIconExplodeSoundId},          // 1
            {PearlISlandConstants.WildIconSoundId, PearlISlandConstants.WildIconExplodeSoundId},                // 2
            {PearlISlandConstants.HiIconSoundId, PearlISlandConstants.HiIconExplodeSoundId},                    // 3
            {PearlISlandConstants.HiIconSoundId, PearlISlandConstants.HiIconExplodeSoundId},                    // 4
            {PearlISlandConstants.LowIconSoundId, PearlISlandConstants.LowIconExplodeSoundId},                  // 5
            {PearlISlandConstants.LowIconSoundId, PearlISlandConstants.LowIconExplodeSoundId},                  // 6
            {PearlISlandConstants.LowIconSoundId, PearlISlandConstants.LowIconExplodeSoundId},                  // 7
            {PearlISlandConstants.LowIconSoundId, PearlISlandConstants.LowIconExplodeSoundId},                  // 8
            {PearlISlandConstants.LowIconSoundId, PearlISlandConstants.LowIconExplodeSoundId},                  // 9
            {PearlISlandConstants.LowIconSoundId, PearlISlandConstants.LowIconExplodeSoundId},                  // 10
            {PearlISlandConstants.ScatterTwinkSoundId, PearlISlandConstants.ScatterTwinkSoundId}                // 11
        };

        /// <summary>
        /// Same 12 by 2 shape as SoundStrings; field initializers run before the base constructor,
        /// so the array exists before CreateIconSounds fills it.
        /// </summary>
        private readonly SoundPlayerNode[,] _sounds = new SoundPlayerNode[SoundStrings.GetLength(0), SoundStrings.GetLength(1)];

        public PearlIslandFreeFallPerReelIconModel(AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention, string[] animationNames, PerReelIconParam[] perReelIcons)
            : base(
                icons,
                soundsScene,
                nameConvention,
                animationNames,
                perReelIcons)
        {
            CreateIconSounds(soundsScene, nameConvention);
        }

        protected void CreateIconSounds(AbstractNode soundsScene, IIconNameConvention nameConvention)
        {
            for (int iconIndex = 0; iconIndex < SoundStrings.GetLength(0); ++iconIndex)
            {
                var iconSound = GetSoundSceneObject(soundsScene.FindById<ContainerNode>(SoundStrings[iconIndex, 0]));
                var explodeSound = GetSoundSceneObject(soundsScene.FindById<ContainerNode>(SoundStrings[iconIndex, 1]));
                // A row is cached only when both sounds resolve; if just one is found, both slots
                // of that row stay null.
                if (!iconSound.IsNull() && !explodeSound.IsNull())
                {
                    _sounds[iconIndex, 0] = iconSound;
                    _sounds[iconIndex, 1] = explodeSound;
                }
            }
        }

        private SoundPlayerNode GetSoundSceneObject(ContainerNode soundParent)
        {
            SoundPlayerNode soundObject = null;

            if (!soundParent.IsNull())
            {
                soundObject = soundParent.GetFirstChild<SoundPlayerNode>();
            }
            return soundObject;
        }

        protected override SoundPlayerNode GetIconSoundInternal(int iconIndex)
        {
            return GetSoundByType(iconIndex, false);
        }

        public SoundPlayerNode GetExplodeSound(int iconIndex)
        {
            return GetSoundByType(iconIndex, true);
        }

        private SoundPlayerNode GetSoundByType(int iconIndex, bool isExplodeSound)
        {
            SoundPlayerNode resultSound = null;

            // Out-of-range indices such as -1 or 12 return null instead of throwing; inside the
            // range the column is picked by the IconModel sound type constants.
            if (iconIndex >= 0 && iconIndex < _sounds.GetLength(0))
            {
                resultSound = isExplodeSound ? _sounds[iconIndex, PearlISlandConstants.IconModelExplodeSoundType] : _sounds[iconIndex, PearlISlandConstants.IconModelRegularSoundType];
            }

            return resultSound;
        }
    }
}
