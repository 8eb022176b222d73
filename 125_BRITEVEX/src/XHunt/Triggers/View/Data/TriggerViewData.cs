/*
 * Holds the display data for one trigger cell, read by XHuntTriggersScrollItemView.SetData:
 * background and collected-icon sprite sheets, text, an optional description image URL, a step
 * count and an inner-circle flag. All values are set in the constructor and are read-only
 * afterwards.
 */
using Monosyne.Sprite;

namespace BRITEVEX.XHunt.Triggers.View.Data
{
    public class TriggerViewData
    {
        public string Name { get; }
        public string Description { get; }
        /// <summary>
        /// When non-empty, the item view shows a web image from this URL in place of the
        /// Description text.
        /// </summary>
        public string DescriptionUrl { get; }
        public SpriteFrameSheet TriggerBgImage { get; }
        public SpriteFrameSheet TriggerCollectedIconImage { get; }
        /// <summary>
        /// Shown as "+N" when positive, for example 3 shows "+3". At zero or below the label is
        /// empty.
        /// </summary>
        public int Steps { get; }
        public bool HasInnerCircle { get; }
        
        public TriggerViewData(SpriteFrameSheet triggerBgImage, SpriteFrameSheet triggerCollectedIconImage, string name, string description, string descriptionUrl, int steps, bool hasInnerCircle)
        {
            TriggerBgImage = triggerBgImage;
            TriggerCollectedIconImage = triggerCollectedIconImage;
            Name = name;
            Description = description;
            DescriptionUrl = descriptionUrl;
            Steps = steps;
            HasInnerCircle = hasInnerCircle;
        }
    }
}
