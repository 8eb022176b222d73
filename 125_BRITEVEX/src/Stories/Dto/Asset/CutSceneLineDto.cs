/*
 * IDto holder for one line: character and speaker ids, text, background, paired speech and emotion
 * sound fields, and animation.
 */
namespace BRITEVEX.Stories.Dto.Asset
{
    public class CutSceneLineDto : SF.Common.Dto.IDto
    {
        public string characterId;
        public string speakerId;
        public string text;
        public string backgroundImage;
        public string speechSoundMp3;
        public string speechSound;
        public string emotionSoundMp3;
        public string emotionSound;
        public string animation;
    }
}
