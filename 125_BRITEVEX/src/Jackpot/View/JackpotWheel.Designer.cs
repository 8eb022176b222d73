using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace BRITEVEX.Jackpot.View
{
    public partial class JackpotWheel
    {
        public ControlNode _border;
        public ControlNode _wheelModes;
        public ControlNode _select;
        public ControlNode _compensationWinAnimation;
        public ControlNode _ticker;
        public ControlNode _borderLights;
        public BitmapTextNode _sectorTxt_0;
        public BitmapTextNode _sectorTxt_1;
        public BitmapTextNode _sectorTxt_2;
        public BitmapTextNode _sectorTxt_3;
        public BitmapTextNode _sectorTxt_4;
        public BitmapTextNode _sectorTxt_5;
        public BitmapTextNode _sectorTxt_6;
        public BitmapTextNode _sectorTxt_7;
        public BitmapTextNode _sectorTxt_8;
        public BitmapTextNode _sectorTxt_9;
        public BitmapTextNode _sectorTxt_10;
        public BitmapTextNode _sectorTxt_11;
        public BitmapTextNode _sectorTxt_12;
        public BitmapTextNode _sectorTxt_13;
        public BitmapTextNode _sectorTxt_14;
        public BitmapTextNode _sectorTxt_15;
        public BitmapTextNode _sectorTxt_16;
        public BitmapTextNode _sectorTxt_17;
        public BitmapTextNode _sectorTxt_18;
        public BitmapTextNode _sectorTxt_19;
        public BitmapTextNode _sectorTxt_20;
        public BitmapTextNode _sectorTxt_21;
        public BitmapTextNode _sectorTxt_22;
        public BitmapTextNode _sectorTxt_23;
        public BitmapTextNode _sectorTxt_24;
        public BitmapTextNode _sectorTxt_25;
        public BitmapTextNode _sectorTxt_26;
        public BitmapTextNode _sectorTxt_27;
        public BitmapTextNode _sectorTxt_28;
        public BitmapTextNode _sectorTxt_29;
        public ControlNode _sectorModes;
        public ControlNode _size_select;
        public IReadOnlyCollection<SpriteNode> _wheelModesDelimiterSector;

        protected override void InitializeComponents()
        {
            _border = _sceneObject.FindById<ControlNode>("Border");
            _wheelModes = _sceneObject.FindById<ControlNode>("WheelModes");
            _select = _sceneObject.FindById<ControlNode>("Select");
            _compensationWinAnimation = _sceneObject.FindById<ControlNode>("CompensationWinAnimation");
            _ticker = _sceneObject.FindById<ControlNode>("Ticker");
            _borderLights = _border.FindById<ControlNode>("BorderLights");
            _sectorTxt_0 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_0");
            _sectorTxt_1 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_1");
            _sectorTxt_2 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_2");
            _sectorTxt_3 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_3");
            _sectorTxt_4 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_4");
            _sectorTxt_5 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_5");
            _sectorTxt_6 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_6");
            _sectorTxt_7 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_7");
            _sectorTxt_8 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_8");
            _sectorTxt_9 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_9");
            _sectorTxt_10 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_10");
            _sectorTxt_11 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_11");
            _sectorTxt_12 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_12");
            _sectorTxt_13 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_13");
            _sectorTxt_14 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_14");
            _sectorTxt_15 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_15");
            _sectorTxt_16 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_16");
            _sectorTxt_17 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_17");
            _sectorTxt_18 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_18");
            _sectorTxt_19 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_19");
            _sectorTxt_20 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_20");
            _sectorTxt_21 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_21");
            _sectorTxt_22 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_22");
            _sectorTxt_23 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_23");
            _sectorTxt_24 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_24");
            _sectorTxt_25 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_25");
            _sectorTxt_26 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_26");
            _sectorTxt_27 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_27");
            _sectorTxt_28 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_28");
            _sectorTxt_29 = _wheelModes.FindById<BitmapTextNode>("SectorTxt_29");
            _sectorModes = _wheelModes.FindById<ControlNode>("SectorModes");
            _size_select = _select.FindById<ControlNode>("size_select");
            _wheelModesDelimiterSector = _wheelModes.FindAllById<SpriteNode>("DelimiterSector");

            base.InitializeComponents();
        }

        public void BorderLights_Empty()
        {
            _borderLights.PostStateMachineEvent("empty");
        }

        public void BorderLights_ShowSimpleFlashing()
        {
            _borderLights.PostStateMachineEvent("ShowSimpleFlashing");
        }

        public void BorderLights_ShowSpinFlashing()
        {
            _borderLights.PostStateMachineEvent("ShowSpinFlashing");
        }

        public void WheelModes_ShowFirstMode()
        {
            _wheelModes.PostStateMachineEvent("ShowFirstMode");
        }

        public void WheelModes_ShowSecondMode()
        {
            _wheelModes.PostStateMachineEvent("ShowSecondMode");
        }

        public void WheelModes_ShowThirdMode()
        {
            _wheelModes.PostStateMachineEvent("ShowThirdMode");
        }

        public void Select_Empty()
        {
            _select.PostStateMachineEvent("empty");
        }

        public void Select_Static()
        {
            _select.PostStateMachineEvent("static");
        }

        public void Select_Fly()
        {
            _select.PostStateMachineEvent("fly");
        }

        public void Size_select_ShowFirstMode()
        {
            _size_select.PostStateMachineEvent("ShowFirstMode");
        }

        public void Size_select_ShowSecondMode()
        {
            _size_select.PostStateMachineEvent("ShowSecondMode");
        }

        public void Size_select_ShowThirdMode()
        {
            _size_select.PostStateMachineEvent("ShowThirdMode");
        }

        public void CompensationWinAnimation_Empty()
        {
            _compensationWinAnimation.PostStateMachineEvent("empty");
        }

        public void CompensationWinAnimation_CompensationFirstWheel1()
        {
            _compensationWinAnimation.PostStateMachineEvent("compensationFirstWheel1");
        }

        public void CompensationWinAnimation_CompensationFirstWheel2()
        {
            _compensationWinAnimation.PostStateMachineEvent("compensationFirstWheel2");
        }

        public void CompensationWinAnimation_CompensationFirstWheel3()
        {
            _compensationWinAnimation.PostStateMachineEvent("compensationFirstWheel3");
        }
    }
}
