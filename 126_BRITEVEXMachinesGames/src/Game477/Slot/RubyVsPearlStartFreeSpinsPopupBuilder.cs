/*
 * Builds the start-free-spins popup: it creates the popup scene from the configured path, derives
 * a title from the response's free-spin mode id, writes the title into the info text node, sets
 * the awarded spin count and shows the popup. The mode id is split into a mode index, the
 * remainder by 16, and a count, the quotient by 16. The index selects a fake wild reel list, and
 * the length of that list decides the wild-reel part of the title.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot
{
    using SF.Common.View;
    using BRITEVEX.Machines.Networking.Model;
    using Slots.Games.Common.FreeSpinsPopups;
    using TextResources;
    using ContentSystem.Scenes;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Resources;

    internal class RubyVsPearlStartFreeSpinsPopupBuilder : IFreeSpinPopupBuilder
    {
        private const string PopupInfoTxtId = "popups_info_txt";
        private readonly string _path;
        private const int FsModeDivider = 16;

        /// <inheritdoc />
        public RubyVsPearlStartFreeSpinsPopupBuilder(string path)
        {
            this._path = path;
        }

        /// <inheritdoc />
        public FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            // The factory is cast to the concrete UI factory base, so any other MachinesUIFactory
            // throws InvalidCastException here.
            var popup =
                ((global::BRITEVEX.Machines.UI.SlotomaniaUIFactoryBase)factory).CreateAndInitialize<StartFreeSpinsPopup>(
                    this._path,
                    SceneVersion.Version2);

            var startFsMode = currentResponse.FreeSpinModeId % FsModeDivider;
            // Example: mode id 35 gives mode index 3 and count 2.
            var fsModeCount = currentResponse.FreeSpinModeId / FsModeDivider;
            var wildReelsCount = RubyVsPearlConstants.FakeWildReelsMapping[startFsMode].Length;

            var wildReelsText = wildReelsCount > 1
                ? string.Format(AppResources.Ruby_Vs_Pearl_Start_Fs_Wild_Reels_Text, wildReelsCount)
                : string.Format(AppResources.Ruby_Vs_Pearl_Start_Fs_Wild_Reel_Text, wildReelsCount);

            var fsModeCountText = fsModeCount > 1
                ? string.Format(AppResources.Ruby_Vs_Pearl_Start_Fs_Reel_Arrays_Text, fsModeCount)
                : string.Format(AppResources.Ruby_Vs_Pearl_Start_Fs_Reel_Array_Text, fsModeCount);

            // With no wild reels the title names only the reel-array count; otherwise it joins the
            // wild-reel text and the count text.
            var title = wildReelsCount > 0
                ? string.Format(AppResources.Ruby_Vs_Pearl_Start_Fs_With_Text, wildReelsText) +
                  string.Format(AppResources.Ruby_Vs_Pearl_Start_Fs_And_Text, fsModeCountText)
                : string.Format(AppResources.Ruby_Vs_Pearl_Start_Fs_With_Text, fsModeCountText);

            TextHelpers.ChangeText(popup.BfSearch<AbstractTextRendererNode>(PopupInfoTxtId), title);

            popup.WithSpinsWin(currentResponse.Spin.TotalFreeSpins.ToString());
            popup.ShowPopup();
            return popup;
        }
    }
}
