/*
 * Mascot character view: exposes its scene node, shows or hides items by id, and plays mood
 * animations as awaitable tasks.
 */
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace BRITEVEX.ClansMascot.Common.View
{
    public interface IClansMascotCharacterView
    {
        AbstractNode GetView { get; }
        void ShowMascotItems(string itemId);
        void HideMascotItems(string itemId);
        /// <summary>
        /// One method for each MascotMoodType value other than Nothing.
        /// </summary>
        Task MoodIdleAnim();
        Task MoodWinHandUpAnim();
        Task MoodTwistingAnim();
        Task MoodDanceAnim();
        Task MoodWavingHandAnim();
        Task MoodsShowTShirtAnim();
        Task MoodBeatBreastAnim();
    }
}
