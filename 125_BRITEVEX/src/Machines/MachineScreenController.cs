/*
 * Fits a slot scene node to the screen by scaling it about the screen's midpoint, with factors
 * read from ScreenScaleSettingsComponent. The factor is chosen by orientation and, in landscape,
 * by the slot's layout. Left and top paddings shift the node's position only when slot parameters
 * are given. The class also passes through the screen manager's coordinate system and the bonus
 * scale factor.
 */
using System.Diagnostics.CodeAnalysis;
using Monosyne.Scene.V3;
using SF.Common.Screen;
using BRITEVEX.Machines.Slots.Info;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Core;
using BRITEVEX.Machines.Slots.Components.ScaleSettings;

namespace BRITEVEX.Machines
{
    [SuppressMessage("ReSharper", "PublicConstructorInJavascriptClassWarning")]
    public class MachineScreenController
    {
        private readonly ScreenManager _screenManager;
        private readonly ScreenScaleSettingsComponent _settings;

        public MachineScreenController(ScreenManager screenManager, ScreenScaleSettingsComponent screenScaleSettingsComponent)
        {
            _screenManager = screenManager;
            _settings = screenScaleSettingsComponent;
        }

        /// <summary>
        /// Метод для получения множителя для бонусов
        /// </summary>
        public float GetBonusScaleFactor()
        {
            return _settings.GetScaleOrDefault(ScaleType.Bonus);
        }

        public void FixSlotSceneForAspects(AbstractNode node, Size screenSize, SlotParams slotParams = null, GameOrientation orientation = GameOrientation.Landscape)
        {
            // With no scale settings, the node's transform is left unchanged.
            if (_settings.SettingsExist)
            {
                float scaleFactor = GetScaleFactor(slotParams, orientation);
                Vector2D origin = screenSize.GetMidpoint();
                // Each padding multiplies a midpoint coordinate. With a midpoint X of 960 and a
                // left padding of 1.1, the node sits at X 1056. Without slotParams both paddings
                // are 1, so the position equals the origin.
                float leftPadding = slotParams == null ? 1 : _settings.GetScaleOrDefault(ScaleType.LeftPadding);
                float topPadding = slotParams == null ? 1 : _settings.GetScaleOrDefault(ScaleType.TopPadding);
                var position = new Vector2D(origin.X * leftPadding, origin.Y * topPadding);
                node.TransformModel.Origin = origin;
                node.TransformModel.Position = position;
                node.TransformModel.Scale = new Vector2D(scaleFactor, scaleFactor);
            }
        }

        public Rectangle GetGameCoordinateSystem()
        {
            return _screenManager.CoordinateSystem;
        }

        /// <summary>
        /// Orientations other than Landscape and Portrait get a fixed factor of 1.
        /// </summary>
        private float GetScaleFactor(SlotParams slotParams, GameOrientation orientation)
        {
            switch (orientation)
            {
                case GameOrientation.Landscape:
                    return GetScaleFactorLandscape(slotParams);
                case GameOrientation.Portrait:
                    return GetScaleFactorPortrait();
                default:
                    return 1f;
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins: no slotParams or a wide slot takes
        /// Wide, four rows take FourReels before any column count is checked, then 8 columns take
        /// EightReels, 10 columns take TenReels, and anything else takes DefaultLandscape. Example:
        /// a 4-row, 10-column slot gets FourReels.
        /// </summary>
        private float GetScaleFactorLandscape(SlotParams slotParams)
        {
            if(slotParams == null)
            {
                return _settings.GetScaleOrDefault(ScaleType.Wide);
            }

            if (slotParams.IsWide)
            {
                return _settings.GetScaleOrDefault(ScaleType.Wide);
            }

            if (slotParams.SlotRows == 4)
            {
                return _settings.GetScaleOrDefault(ScaleType.FourReels);
            }

            if (slotParams.SlotColumns == 8)
            {
                return _settings.GetScaleOrDefault(ScaleType.EightReels);
            }

            if (slotParams.SlotColumns == 10)
            {
                return _settings.GetScaleOrDefault(ScaleType.TenReels);
            }

            return _settings.GetScaleOrDefault(ScaleType.DefaultLandscape);
        }

        /// <summary>
        /// Portrait ignores the slot layout and uses DefaultPortrait.
        /// </summary>
        private float GetScaleFactorPortrait()
        {
            return _settings.GetScaleOrDefault(ScaleType.DefaultPortrait);
        }
    }
}
