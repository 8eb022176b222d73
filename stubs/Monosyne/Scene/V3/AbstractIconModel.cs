// Stand-in for the engine's base icon model (Monosyne.Scene.V3.AbstractIconModel): the icons of a machine's icon scene,
// static and animated, found by the name convention for each icon index below the icon count, and each icon's sound
// from the sound scene. The icon model the reels and line animations ask for an icon or its sound.
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;

namespace Monosyne.Scene.V3
{
    public partial class AbstractIconModel : IIconModel
    {
        /// <summary>Each icon's sound, by icon index.</summary>
        protected readonly Dictionary<int, SoundPlayerNode> Sounds = new Dictionary<int, SoundPlayerNode>();
        private readonly int _iconsCount;

        public AbstractIconModel() { }

        /// <param name="animNames">The animation names the machine's icons play (stored only: an icon's animated node is the one its name convention gives).</param>
        /// <param name="arg5">Stored only (its one caller passes 0).</param>
        public AbstractIconModel(AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention, string[] animNames, int iconsCount, int arg5)
        {
            _iconsCount = iconsCount;
            AnimNames = animNames ?? new string[0];
            for (var index = 0; index < iconsCount; index++)
            {
                var staticIcon = icons?.FindById<AbstractNode>(nameConvention.GetName(index));
                if (staticIcon != null)
                    StaticIcons[index] = staticIcon;
                var animIcon = icons?.FindById<AbstractNode>(nameConvention.GetName(index, true));
                if (animIcon != null)
                    AnimIcons[index] = animIcon;
                if (soundsScene != null)
                    ProcessSound(index, soundsScene, nameConvention);
            }
        }

        public string[] AnimNames { get; } = new string[0];

        public virtual Dictionary<int, AbstractNode> AnimIcons { get; set; } = new Dictionary<int, AbstractNode>();

        public virtual Dictionary<int, AbstractNode> StaticIcons { get; set; } = new Dictionary<int, AbstractNode>();

        /// <summary>Icon ids drawn (animated, static) or sounded with another id's icon or sound.</summary>
        public virtual Dictionary<int, int> AnimatedIconsMapping { get; set; } = new Dictionary<int, int>();

        public virtual Dictionary<int, int> SoundsMapping { get; set; } = new Dictionary<int, int>();

        public virtual Dictionary<int, int> StaticIconsMapping { get; set; } = new Dictionary<int, int>();

        public AbstractNode Icon(int reelIndex, int iconIndex, bool animated = false)
        {
            var mapping = animated ? AnimatedIconsMapping : StaticIconsMapping;
            return GetIconInternal(reelIndex, mapping != null && mapping.TryGetValue(iconIndex, out var mapped) ? mapped : iconIndex, animated);
        }

        public SoundPlayerNode GetIconSound(int iconIndex) =>
            GetIconSoundInternal(SoundsMapping != null && SoundsMapping.TryGetValue(iconIndex, out var mapped) ? mapped : iconIndex);

        public int IconCount(int reelIndex) => _iconsCount;

        protected virtual AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
        {
            AbstractNode node;
            if (animated && AnimIcons.TryGetValue(iconIndex, out node))
                return node;
            return StaticIcons.TryGetValue(iconIndex, out node) ? node : null;
        }

        protected virtual SoundPlayerNode GetIconSoundInternal(int iconIndex) =>
            Sounds.TryGetValue(iconIndex, out var sound) ? sound : null;

        /// <summary>Keeps the icon's sound: the first sound player under the sound scene's node named for the icon.</summary>
        protected virtual void ProcessSound(int index, AbstractNode sounds, IIconNameConvention nameConvention)
        {
            var sound = sounds.FindById<ContainerNode>(nameConvention.GetSoundName(index))?.FindByType<SoundPlayerNode>().FirstOrDefault();
            if (sound != null)
                Sounds[index] = sound;
        }
    }
}
