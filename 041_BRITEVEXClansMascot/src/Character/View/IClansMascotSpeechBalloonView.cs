using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Character.View
{
    internal interface IClansMascotSpeechBalloonView
    {
        AbstractNode GetView { get; }
        /// <summary>
        /// The returned task completes when the balloon appearing animation finishes.
        /// </summary>
        Task ShowSpeechBalloon();

        /// <summary>
        /// Shows caller-provided text, unlike the tutorial variant below.
        /// </summary>
        void ShowSpeechBalloonText(string text);

        /// <summary>
        /// Shows speech balloon with text depending on tutorial state (last step of intro tutorial).
        /// </summary>
        void ShowSpeechBalloonWithTutorialText();

        /// <summary>
        /// Texts the balloon can show.
        /// </summary>
        string[] GetSpeechBalloonTexts { get; }
    }
}
