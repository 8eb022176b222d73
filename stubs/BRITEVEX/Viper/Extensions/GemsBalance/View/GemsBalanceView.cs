// Stand-in for the framework's gems balance indicator (BRITEVEX.Viper.Extensions.GemsBalance.View): a small scene whose
// text (txt_balance) shows the player's gems, placed by a feature in its popup's gems placeholder.
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Viper.Extensions.GemsBalance.View
{
    public interface IGemsBalanceView
    {
        void SetBalance(string balance);
    }

    [SceneResource("Common/GemsBalance/sceneGemsBalance.object")]
    public class GemsBalanceView : UIControlV3, IGemsBalanceView
    {
        public BitmapTextNode _txt_balance;

        public GemsBalanceView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
        {
        }

        protected override void InitializeComponents()
        {
            _txt_balance = _sceneObject.FindById<BitmapTextNode>("txt_balance");
            base.InitializeComponents();
        }

        public void SetBalance(string balance) => _txt_balance.Text = balance;
    }
}
