using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Renderers;
using Monosyne.Scene.V3;

namespace BRITEVEX.Jackpot.View
{
    public partial class JackpotWheelSector
    {
        public ControlNode _sectorModes;
        public ControlNode _keyLight;
        public BitmapTextNode _superTxtLock;
        public BitmapTextNode _minorTxt;
        public BitmapTextNode _grandTxt;
        public BitmapTextNode _majorTxt;
        public BitmapTextNode _superTxt;

        protected override void InitializeComponents()
        {
            _sectorModes = _sceneObject.FindById<ControlNode>("SectorModes");
            _keyLight = _sectorModes.FindById<ControlNode>("KeyLight");
            _superTxtLock = _sectorModes.FindById<BitmapTextNode>("SuperTxtLock");
            _minorTxt = _sectorModes.FindById<BitmapTextNode>("MinorTxt");
            _grandTxt = _sectorModes.FindById<BitmapTextNode>("GrandTxt");
            _majorTxt = _sectorModes.FindById<BitmapTextNode>("MajorTxt");
            _superTxt = _sectorModes.FindById<BitmapTextNode>("SuperTxt");

            base.InitializeComponents();
        }

        public void SectorModes_PinkKey()
        {
            _sectorModes.PostStateMachineEvent("pink_key");
        }

        public void SectorModes_PinkKeyEmpty()
        {
            _sectorModes.PostStateMachineEvent("pink_key_empty");
        }

        public void SectorModes_BlueKey()
        {
            _sectorModes.PostStateMachineEvent("blue_key");
        }

        public void SectorModes_BlueKeyEmpty()
        {
            _sectorModes.PostStateMachineEvent("blue_key_empty");
        }

        public void SectorModes_MinorTxt()
        {
            _sectorModes.PostStateMachineEvent("minor_txt");
        }

        public void SectorModes_GrandTxt()
        {
            _sectorModes.PostStateMachineEvent("grand_txt");
        }

        public void SectorModes_MajorTxt()
        {
            _sectorModes.PostStateMachineEvent("major_txt");
        }

        public void SectorModes_SuperTxt()
        {
            _sectorModes.PostStateMachineEvent("super_txt");
        }

        public void SectorModes_SuperTxtLock()
        {
            _sectorModes.PostStateMachineEvent("super_txt_lock");
        }

        public void SectorModes_PinkKeyFinished()
        {
            _sectorModes.PostStateMachineEvent("pink_key_finished");
        }

        public void SectorModes_BlueKeyFinished()
        {
            _sectorModes.PostStateMachineEvent("blue_key_finished");
        }

        public void KeyLight_ShowElement()
        {
            _keyLight.PostStateMachineEvent("ShowElement");
        }

        public void KeyLight_HideElement()
        {
            _keyLight.PostStateMachineEvent("HideElement");
        }

    }
}
