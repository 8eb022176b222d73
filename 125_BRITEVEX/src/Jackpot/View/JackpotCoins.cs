/*
 * Plays the jackpot coins animation. ShowCoins returns the task from posting "ShowAnimation" so
 * callers can await it.
 */
using System.Linq.Expressions;
using Microsoft.Xna.Framework.GamerServices;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Utils;
using SF.Common;
using SF.Common.UI;
using Core.Utils;
using BRITEVEX.Jackpot;
using System.Threading.Tasks;

namespace BRITEVEX.Jackpot.View
{
    [SceneResource("Jackpot/Winner/Coins/sceneCoinsAnimation.object", ScreenConstructor.Type2)]
    public class JackpotCoins : UIControlV3
    {
        private readonly ControlNode _coinsAnimation;

        public JackpotCoins(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
            // Looked up in the constructor body, which relies on _sceneObject already being loaded
            // by the base constructor.
            _coinsAnimation = _sceneObject.FindById<ControlNode>("CoinsAnimation");
        }

        public Task ShowCoins()
        {
            return _coinsAnimation.PostStateMachineEventAsync("ShowAnimation");
        }
    }
}
