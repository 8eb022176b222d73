/*
 * Icon model for the free-fall machine with 30 icon slots. It looks up static and animated icon
 * nodes by icon index and collects one explode sound per icon from the sounds scene. A lookup for
 * an index with no entry returns the dictionary's default value instead of throwing.
 */
namespace BRITEVEX.Machines.Slots.FreeFallSlot
{
    using System.Linq;
    using Monosyne.Scene.V3;
    using global::ReelsEngine;

    using System.Collections.Generic;

    internal class FreeFallIconModel : AbstractIconModel
    {
        #region Constructors

        public FreeFallIconModel(AbstractNode icons, AbstractNode soundsScene, IIconNameConvention nameConvention, params string[] animNames) 
		: base(icons, soundsScene, nameConvention, animNames, FreeFallIconModel.IconsCount, 0)
		{ }

        #endregion

        #region Methods

        public virtual SoundPlayerNode GetExplodeSound(int iconIndex)
        {
            this.BangSounds.TryGetValue(iconIndex, out var origin);
            return origin;
        }

        protected override void ProcessSound(int index, AbstractNode sounds, IIconNameConvention nameConvention)
            => this.AddSoundToDictionaryIfExists(this.BangSounds, sounds.FindById<ContainerNode>(nameConvention.GetSoundName(index) + "_1"), index);

        /// <summary>
        /// The reel index does not affect the lookup, so the same icon index gives the same node on
        /// every reel.
        /// </summary>
        protected override AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
        {
            AbstractNode node;
            if (animated)
            {
                this.AnimIcons.TryGetValue(iconIndex, out node);
            }
            else
            {
                this.StaticIcons.TryGetValue(iconIndex, out node);
            }

            return node;
        }

        protected override SoundPlayerNode GetIconSoundInternal(int iconIndex)
        {
            this.IconSounds.TryGetValue(iconIndex, out var origin);
            return origin;
        }

        /// <summary>
        /// Stores the first SoundPlayerNode found under soundParent; a null parent, or one without
        /// such a node, leaves the dictionary unchanged. Dictionary.Add throws ArgumentException
        /// when the index already has an entry, so each index may be processed at most once per
        /// dictionary.
        /// </summary>
        protected void AddSoundToDictionaryIfExists(Dictionary<int, SoundPlayerNode> dictionary, ContainerNode soundParent, int index)
        {
            if (soundParent != null)
            {
                var child = soundParent.FindByType<SoundPlayerNode>().FirstOrDefault();
                if (child != null)
                {
                    dictionary.Add(index, child);
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Icon count passed to the base constructor as the number of icons to handle.
        /// </summary>
        protected const int IconsCount = 30;
        protected readonly Dictionary<int, SoundPlayerNode> BangSounds = new();
        protected readonly Dictionary<int, SoundPlayerNode> IconSounds = new();

        #endregion
    }
}
