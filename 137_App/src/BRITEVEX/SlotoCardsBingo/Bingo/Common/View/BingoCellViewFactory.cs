using SF.Common.View;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.View
{
    /// <summary>
    /// A board cell from the holder scene for the board's dimension (5, 4 or 3 cards a row).
    /// </summary>
    public class BingoCellViewFactory : IBingoCellViewFactory
    {
        private readonly UIFactory _uiFactory;

        public BingoCellViewFactory(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public BingoCellView CreateBingoCellView(int dimension) =>
            _uiFactory.CreateAndInitialize<BingoCellView>($"SlotoCardsBingo/MainGame/sceneCardHolder{dimension}.object");
    }
}
