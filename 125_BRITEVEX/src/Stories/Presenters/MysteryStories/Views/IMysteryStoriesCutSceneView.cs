/*
 * Mystery cut-scene view that tracks characters by speakerId. By that id the presenter sets,
 * updates, changes or removes a character and its speech, and hides a previous speaker's bubble.
 * It also swaps backgrounds left or right, toggles a skip button and triggers device vibration.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Device;
using System.Threading;

namespace BRITEVEX.Stories.Presenters.MysteryStories.Views
{
    public interface IMysteryStoriesCutSceneView : IPresenterView
    {
        event Action SceneClicked;
        event Action SkipButtonClicked;

        AbstractNode Content { get; }

        Task SetCharacter(string text, string speakerId, AbstractNode character, AbstractNode characterName);
        /// <summary>
        /// Takes both the new and previous speaker ids plus isCharacterActive, so one call can move
        /// the scene from one speaker to the next.
        /// </summary>
        Task ChangeCharacterSpeakerId(string text, string speakerId, string previousSpeakerId, AbstractNode character, AbstractNode characterName, bool isCharacterActive);
        Task UpdateCharacter(string text, string speakerId, AbstractNode character, AbstractNode characterName);
        Task RemoveCharacter(string speakerId);
        Task ChangeCharacter(string text, string speakerId, AbstractNode character, AbstractNode characterName);
        Task HidePreviousSpeechBubble(string speakerId);

        /// <summary>
        /// The Change variants are awaitable and cancellable; the Set variants below are void.
        /// </summary>
        Task ChangeBgToLeft(AbstractNode background, CancellationToken token);
        Task ChangeBgToRight(AbstractNode background, CancellationToken token);
        void SetBgToLeft(AbstractNode background);
        void SetBgToRight(AbstractNode background);

        void ShowSkipButton(bool isActive);
        void Vibrate(VibrateType type);
    }
}
