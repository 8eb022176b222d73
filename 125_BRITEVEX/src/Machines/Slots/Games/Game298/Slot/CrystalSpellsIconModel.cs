/*
 * Extends the free-fall icon model with per-column still nodes for the bonus icon and a two-suffix
 * sound lookup. The constructor resolves one bonus node per slot column. GetIconInternal returns
 * that node for non-animated bonus requests and otherwise defers to the base model.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.Info;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game298.Slot
{
    internal class CrystalSpellsIconModel : FreeFallIconModel
    {
        /// <summary>
        /// Indexed by reel, so a reelIndex passed to GetIconInternal for the bonus icon must be
        /// below SlotColumns.
        /// </summary>
        private readonly AbstractNode[] _bonusIcons;
        private readonly int _bonusId;

        public CrystalSpellsIconModel(AbstractNode icons, AbstractNode soundsScene, SlotParams parameters, IIconNameConvention nameConvention, params string[] animNames) 
            : base(icons, soundsScene, nameConvention, animNames)
        {
            _bonusIcons = new AbstractNode[parameters.SlotColumns];
            // Only the first configured bonus icon gets per-column nodes, each named after it plus
            // '_' and the column index.
            _bonusId = parameters.BonusIcons[0];
            for (var i = 0; i < _bonusIcons.Length; i++)
            {
                _bonusIcons[i] = icons.FindById<AbstractNode>(nameConvention.GetName(_bonusId, false) + '_' + i);
            }
        }

        /// <summary>
        /// The sound node ending in _0 goes to IconSounds and the one ending in _1 to BangSounds,
        /// each only if found.
        /// </summary>
        protected override void ProcessSound(int index, AbstractNode sounds, IIconNameConvention nameConvention)
        {
            AddSoundToDictionaryIfExists(IconSounds, sounds.FindById<ContainerNode>(nameConvention.GetSoundName(index) + "_0"), index);
            AddSoundToDictionaryIfExists(BangSounds, sounds.FindById<ContainerNode>(nameConvention.GetSoundName(index) + "_1"), index);
        }

        protected override AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
        {
            if (iconIndex == _bonusId && !animated)
            {
                return _bonusIcons[reelIndex];
            }
            return base.GetIconInternal(reelIndex, iconIndex, animated);
        }

        /// <summary>
        /// Yields null when the icon has no entry in IconSounds.
        /// </summary>
        protected override SoundPlayerNode GetIconSoundInternal(int iconIndex)
        {
            IconSounds.TryGetValue(iconIndex, out var node);
            return node;
        }
    }
}
