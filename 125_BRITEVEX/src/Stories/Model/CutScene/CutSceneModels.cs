/*
 * Two immutable data holders for cut scenes: one describes how a character is drawn and which
 * resource it comes from, the other describes a single line with its text, background, sounds and
 * animation. Both constructors copy every argument straight into readonly fields, with no
 * validation or null checks.
 */
namespace BRITEVEX.Stories.Model.CutScene
{
    public class StoryCutSceneCharacterModel
    {
        public readonly string ImageUrl;
        public readonly string NamePlateImageUrl;
        public readonly string ResourceTag;
        public readonly string ResourceVersion;
        public readonly bool IsAnimated;
        /// <summary>
        /// Only the array reference is readonly; its elements can still be changed by anyone
        /// holding the same array.
        /// </summary>
        public readonly string[] Customizations;
        public readonly bool IsFlippable;

        public StoryCutSceneCharacterModel(
            string imageUrl,
            string namePlateImageUrl,
            string resourceTag,
            string resourceVersion,
            bool isAnimated,
            string[] customizations,
            bool isFlippable)
        {
            ImageUrl = imageUrl;
            NamePlateImageUrl = namePlateImageUrl;
            ResourceTag = resourceTag;
            ResourceVersion = resourceVersion;
            IsAnimated = isAnimated;
            Customizations = customizations;
            IsFlippable = isFlippable;
        }
    }

    public class StoryCutSceneLineModel
    {
        /// <summary>
        /// CharacterId and SpeakerId are stored separately, and nothing here requires them to
        /// match.
        /// </summary>
        public readonly string CharacterId;
        public readonly string SpeakerId;
        public readonly string Text;
        public readonly string BackgroundImageUrl;
        public readonly string SpeechSoundUrl;
        public readonly string EmotionSoundUrl;
        public readonly string CharacterAnimation;

        public StoryCutSceneLineModel(
            string characterId,
            string speakerId,
            string text,
            string backgroundImageUrl,
            string speechSoundUrl,
            string emotionSoundUrl,
            string characterAnimation)
        {
            CharacterId = characterId;
            SpeakerId = speakerId;
            Text = text;
            BackgroundImageUrl = backgroundImageUrl;
            SpeechSoundUrl = speechSoundUrl;
            EmotionSoundUrl = emotionSoundUrl;
            CharacterAnimation = characterAnimation;
        }
    }
}
