/*
 * Icon model in which a set of icon indices shares one static node and one animated node per reel,
 * looked up by name pattern, while all other icons resolve through the default model.
 * MultiIconDividedModelComponent takes the index set, patterns and reel count from its properties
 * when it creates the model. Every shared icon takes its sound from the entry keyed 0.
 */
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Games.Game335.Slot
{
    public class MultiIconDividedModel : DefaultIconModel
    {
        private readonly int[] _iconIndexArr;
        private readonly AbstractNode[] _iconsStatic;
        private readonly AbstractNode[] _iconsAnimated;

        /// <summary>
        /// The base constructor receives a fixed 33 alongside the usual arguments.
        /// </summary>
        public MultiIconDividedModel(
            AbstractNode icons,
            AbstractNode soundsScene,
            IIconNameConvention nameConvention,
            string animationName,
            int[] iconIndexArr,
            string iconStaticPattern,
            string iconAnimPattern,
            int reelsCount) : base(icons, soundsScene, nameConvention, animationName, 33)
        {
            _iconIndexArr = iconIndexArr;
            // Both arrays are sized by reelsCount. A reel whose node is not found keeps a null
            // entry, and GetIconInternal then returns that null for the reel.
            _iconsStatic = new AbstractNode[reelsCount];
            _iconsAnimated = new AbstractNode[reelsCount];
            CreateIcons(icons, iconStaticPattern, reelsCount, _iconsStatic);
            CreateIcons(icons, iconAnimPattern, reelsCount, _iconsAnimated);

            for (var i = 0; i < reelsCount; i++)
            {
                // Animation actions are collected from each reel's animated node under the given
                // animation name.
                CollectActions((ControlNode) _iconsAnimated[i], animationName);
            }
        }

        private void CreateIcons(AbstractNode icons, string iconPattern, int reelsCount, AbstractNode[] iconArr)
        {
            for (var i = 0; i < reelsCount; i++)
            {
                // The pattern's {0} is filled with the reel index, so reel 2 looks up the pattern
                // with 2 in place of {0}.
                var icon = icons.FindById<AbstractNode>(string.Format(iconPattern, i));
                if (icon == null)
                {
                    continue;
                }
                iconArr[i] = WrapIcon((ContainerNode) icon);
            }
        }

        protected override AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated)
        {
            // reelIndex must be below reelsCount, otherwise the array access throws
            // IndexOutOfRangeException.
            if (FastCashCommon.DoArrayContainsSymbolWithIndex(_iconIndexArr, iconIndex))
            {
                return !animated ? _iconsStatic[reelIndex] : _iconsAnimated[reelIndex];
            }

            return base.GetIconInternal(reelIndex, iconIndex, animated);
        }

        protected override SoundPlayerNode GetIconSoundInternal(int iconIndex)
        {
            SoundPlayerNode sound;
            // Any index in the shared set reads the sound stored under key 0, and other indices
            // read their own key; a missing key yields no sound.
            Sounds.TryGetValue(FastCashCommon.DoArrayContainsSymbolWithIndex(_iconIndexArr, iconIndex) ? 0 : iconIndex, out sound);
            return sound;
        }
    }
    
    class MultiIconDividedModelComponent : DividedIconModelComponent
    {
        public int[] IconIndex { get; set; }
        public string IconStaticPattern { get; set;}
        public string IconAnimPattern { get; set; }
        public int ReelsCount { get; set; }

        /// <summary>
        /// The four properties must be set before this runs; the model gets an empty animation
        /// name.
        /// </summary>
        protected override IIconModel CreateIconModel(AbstractNode icons, AbstractNode sounds)
        {
            return new MultiIconDividedModel(icons, sounds, CreateIconNameConvention(), string.Empty, IconIndex, IconStaticPattern, IconAnimPattern, ReelsCount);
        }
    }
}
