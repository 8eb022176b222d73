/*
 * Models passed between the emoji config, the scroll list and the presenter.
 * SocialLiftEmojiConfigModel holds the validated config. Each scroll item model pairs an asset id
 * with its image stream and raises ItemClicked with that id when its view reports a click.
 * SocialLiftEmojiViewModel tells the presenter which container to attach the panel to and which
 * owner it serves.
 */
using System;
using System.IO;
using Monosyne.Components;
using Monosyne.Scene.V3;


namespace BRITEVEX.SocialLift.Emoji.Model
{
    public class SocialLiftEmojiConfigModel
    {
        public readonly string[] AvailableEmojiAssetsId;
        public readonly int DisplayPeriodMs;

        public SocialLiftEmojiConfigModel(string[] availableEmojiAssetsId, int displayPeriodMs)
        {
            AvailableEmojiAssetsId = availableEmojiAssetsId;
            DisplayPeriodMs = displayPeriodMs;
        }
    }

    public class SocialLiftEmojiScrollItemViewModel
    {
        private readonly string _assetId;
        /// <summary>
        /// May be null; the item view then adds no image node for this item.
        /// </summary>
        public readonly Stream ImageStream;
        /// <summary>
        /// Starts with an empty handler, so Clicked can invoke it without a null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action<string> ItemClicked = _ => { };

        public SocialLiftEmojiScrollItemViewModel(string assetId, Stream imageStream)
        {
            _assetId = assetId;
            ImageStream = imageStream;
        }

        public void Clicked()
        {
            ItemClicked.Invoke(_assetId);
        }
    }

    public class SocialLiftEmojiViewModel
    {
        public readonly ContainerNode EmojiPanelHolder;
        public readonly SocialLiftEmojiPanelOwner EmojiPanelOwner;

        public SocialLiftEmojiViewModel(ContainerNode emojiPanelHolder, 
            SocialLiftEmojiPanelOwner emojiPanelOwner)
        {
            EmojiPanelHolder = emojiPanelHolder;
            EmojiPanelOwner = emojiPanelOwner;
        }
    }
}
