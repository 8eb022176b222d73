/*
 * Resolves the popup's named scene nodes into fields by looking each one up by string id, starting
 * from one root node and walking down through nested containers. Control runs top to bottom
 * through a single override: the root is found on the scene object, and every later lookup starts
 * from a field that an earlier line has already filled. The same child ids recur under sibling
 * parents, such as the eleven indexed sockets and the five baskets, so each search is scoped to
 * its own parent, and the field name records the path. The base initialization runs only after all
 * fields are set.
 */
namespace BRITEVEX.Pachinko.View
{
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Scene.V3;
    using BRITEVEX.Pachinko;
    using BRITEVEX.Pachinko.View.Presenter.Interface;
    using SF.Common.UI;
    using System.Runtime.CompilerServices;

    public partial class PachinkoGamePopup : PopupV3<Unit>, IPachinkoGameSocketView, BRITEVEX.Presenters.Presenter.IPresenterView, IPachinkoBallIndicationView, IPachinkoHitBallIndicationView, IPachinkoGameBucketsView, IPachinkoGameRewardView, IPachinkoPinsView, IPachinkoGameTutorialContainerView, IPachinkoGameView, IPachinkoSideBoardView
    {
        /// <summary>
        /// Fills the fields in dependency order, so a node is always resolved before any line that
        /// searches beneath it. To move a line, its parent's assignment must stay above it.
        /// Reordering lines within one level is harmless because siblings never read each other.
        /// Each field name is the chain of ids from the nearest named ancestor down to the node,
        /// for example _basket_4basketNumbertxtClickToclickToTxt.
        /// </summary>
        protected override void InitializeComponents()
        {
            // This is the only search made from _sceneObject. Every other node is found beneath
            // "Pachinko", so renaming or moving that root node in the scene affects every line
            // that follows.
            this._pachinko = this._sceneObject.FindById<ControlNode>("Pachinko");
            this._boundsSimulation = this._pachinko.FindById<ContainerNode>("boundsSimulation");
            this._bgGame = this._pachinko.FindById<ControlNode>("bgGame");
            this._logoBallinko = this._pachinko.FindById<ControlNode>("logoBallinko");
            this._gameObject = this._pachinko.FindById<ContainerNode>("gameObject");
            this._bottomPanel = this._pachinko.FindById<ControlNode>("bottomPanel");
            this._topPanel = this._pachinko.FindById<ControlNode>("topPanel");
            this._leftBoard = this._pachinko.FindById<ControlNode>("leftBoard");
            this._rightBoard = this._pachinko.FindById<ControlNode>("rightBoard");
            this._rewardGame = this._pachinko.FindById<ControlNode>("rewardGame");
            this._boardLines = this._pachinko.FindById<ControlNode>("boardLines");
            this._ballsLeft = this._pachinko.FindById<ControlNode>("ballsLeft");
            this._bgSounds = this._pachinko.FindById<ControlNode>("bgSounds");
            this._sKUsIconsContainer = this._pachinko.FindById<ContainerNode>("SKUsIconsContainer");
            this._placeTutorial = this._pachinko.FindById<ContainerNode>("placeTutorial");
            this._welcomeGameLogo = this._pachinko.FindById<ControlNode>("welcomeGameLogo");
            // FindAllById is used here instead of FindById, so the field holds the result for
            // every node with the id "welcomeTxt" under the root, not a single node. That lets
            // several nodes sharing one id be handled together.
            this._pachinkowelcomeTxt = this._pachinko.FindAllById<BitmapTextNode>("welcomeTxt");
            this._partsOfSockets = this._gameObject.FindById<ContainerNode>("partsOfSockets");
            this._basketsContainer = this._gameObject.FindById<ContainerNode>("basketsContainer");
            // These two nodes are typed as ColorCorrectionNode rather than ControlNode, so the
            // type argument must match that node kind in the scene.
            this._pinsPlace = this._gameObject.FindById<ColorCorrectionNode>("pinsPlace");
            this._sidesScene = this._gameObject.FindById<ColorCorrectionNode>("sidesScene");
            this._socketsContainer = this._gameObject.FindById<ContainerNode>("socketsContainer");
            this._priceSocketsContainer = this._gameObject.FindById<ContainerNode>("priceSocketsContainer");
            this._socketsSections = this._gameObject.FindById<ControlNode>("socketsSections");
            this._boardsSocket = this._gameObject.FindById<ControlNode>("boardsSocket");
            this._ballPlace = this._gameObject.FindById<ContainerNode>("ballPlace");
            this._winLightSockets = this._gameObject.FindById<ContainerNode>("winLightSockets");
            this._txtReward = this._rewardGame.FindById<BitmapTextNode>("txtReward");
            this._coinReward = this._rewardGame.FindById<ControlNode>("coinReward");
            this._txtBallsLeft = this._ballsLeft.FindById<BitmapTextNode>("txtBallsLeft");
            this._sideBalls = this._ballsLeft.FindById<ControlNode>("sideBalls");
            this._icon_10 = this._sKUsIconsContainer.FindById<ControlNode>("icon_10");
            this._icon_9 = this._sKUsIconsContainer.FindById<ControlNode>("icon_9");
            this._icon_8 = this._sKUsIconsContainer.FindById<ControlNode>("icon_8");
            this._icon_7 = this._sKUsIconsContainer.FindById<ControlNode>("icon_7");
            this._icon_6 = this._sKUsIconsContainer.FindById<ControlNode>("icon_6");
            this._icon_5 = this._sKUsIconsContainer.FindById<ControlNode>("icon_5");
            this._icon_4 = this._sKUsIconsContainer.FindById<ControlNode>("icon_4");
            this._icon_3 = this._sKUsIconsContainer.FindById<ControlNode>("icon_3");
            this._icon_2 = this._sKUsIconsContainer.FindById<ControlNode>("icon_2");
            this._icon_1 = this._sKUsIconsContainer.FindById<ControlNode>("icon_1");
            this._icon_0 = this._sKUsIconsContainer.FindById<ControlNode>("icon_0");
            this._partOfSocket_10 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_10");
            this._partOfSocket_9 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_9");
            this._partOfSocket_8 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_8");
            this._partOfSocket_7 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_7");
            this._partOfSocket_6 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_6");
            this._partOfSocket_5 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_5");
            this._partOfSocket_4 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_4");
            this._partOfSocket_3 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_3");
            this._partOfSocket_2 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_2");
            this._partOfSocket_1 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_1");
            this._partOfSocket_0 = this._partsOfSockets.FindById<ControlNode>("partOfSocket_0");
            this._shimmerColor_0 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_0");
            this._shimmerColor_1 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_1");
            this._shimmerColor_2 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_2");
            this._shimmerColor_3 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_3");
            this._shimmerColor_4 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_4");
            this._shimmerColor_5 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_5");
            this._shimmerColor_6 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_6");
            this._shimmerColor_7 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_7");
            this._shimmerColor_8 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_8");
            this._shimmerColor_9 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_9");
            this._shimmerColor_10 = this._partsOfSockets.FindById<ControlNode>("shimmerColor_10");
            // The five baskets, indices 0 to 4, are typed as WidgetNode. Each is later searched
            // for three children: "basketView", "basketNumber" and "basketWinSound".
            this._basket_4 = this._basketsContainer.FindById<Monosyne.Scene.V3.Widgets.WidgetNode>("basket_4");
            this._basket_3 = this._basketsContainer.FindById<Monosyne.Scene.V3.Widgets.WidgetNode>("basket_3");
            this._basket_2 = this._basketsContainer.FindById<Monosyne.Scene.V3.Widgets.WidgetNode>("basket_2");
            this._basket_1 = this._basketsContainer.FindById<Monosyne.Scene.V3.Widgets.WidgetNode>("basket_1");
            this._basket_0 = this._basketsContainer.FindById<Monosyne.Scene.V3.Widgets.WidgetNode>("basket_0");
            this._socket_10 = this._socketsContainer.FindById<ControlNode>("socket_10");
            this._socket_9 = this._socketsContainer.FindById<ControlNode>("socket_9");
            this._socket_8 = this._socketsContainer.FindById<ControlNode>("socket_8");
            this._socket_7 = this._socketsContainer.FindById<ControlNode>("socket_7");
            this._socket_6 = this._socketsContainer.FindById<ControlNode>("socket_6");
            this._socket_5 = this._socketsContainer.FindById<ControlNode>("socket_5");
            this._socket_4 = this._socketsContainer.FindById<ControlNode>("socket_4");
            this._socket_3 = this._socketsContainer.FindById<ControlNode>("socket_3");
            this._socket_2 = this._socketsContainer.FindById<ControlNode>("socket_2");
            this._socket_1 = this._socketsContainer.FindById<ControlNode>("socket_1");
            this._socket_0 = this._socketsContainer.FindById<ControlNode>("socket_0");
            this._priceSocket_0 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_0");
            this._priceSocket_1 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_1");
            this._priceSocket_2 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_2");
            this._priceSocket_3 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_3");
            this._priceSocket_4 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_4");
            this._priceSocket_5 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_5");
            this._priceSocket_6 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_6");
            this._priceSocket_7 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_7");
            this._priceSocket_8 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_8");
            this._priceSocket_9 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_9");
            this._priceSocket_10 = this._priceSocketsContainer.FindById<ControlNode>("priceSocket_10");
            this._socketsLight_10 = this._winLightSockets.FindById<ControlNode>("socketsLight_10");
            this._socketsLight_9 = this._winLightSockets.FindById<ControlNode>("socketsLight_9");
            this._socketsLight_8 = this._winLightSockets.FindById<ControlNode>("socketsLight_8");
            this._socketsLight_7 = this._winLightSockets.FindById<ControlNode>("socketsLight_7");
            this._socketsLight_6 = this._winLightSockets.FindById<ControlNode>("socketsLight_6");
            this._socketsLight_5 = this._winLightSockets.FindById<ControlNode>("socketsLight_5");
            this._socketsLight_4 = this._winLightSockets.FindById<ControlNode>("socketsLight_4");
            this._socketsLight_3 = this._winLightSockets.FindById<ControlNode>("socketsLight_3");
            this._socketsLight_2 = this._winLightSockets.FindById<ControlNode>("socketsLight_2");
            this._socketsLight_1 = this._winLightSockets.FindById<ControlNode>("socketsLight_1");
            this._socketsLight_0 = this._winLightSockets.FindById<ControlNode>("socketsLight_0");
            this._txtCoinReward = this._coinReward.FindById<BitmapTextNode>("txtCoinReward");
            // The four background nodes and the two number texts share the parent _sideBalls. Of
            // these, only the two number texts are typed as BitmapTextNode.
            this._rightBallBg = this._sideBalls.FindById<ControlNode>("rightBallBg");
            this._leftBallBg = this._sideBalls.FindById<ControlNode>("leftBallBg");
            this._leftBallNumberBg = this._sideBalls.FindById<ControlNode>("leftBallNumberBg");
            this._rightBallNumberBg = this._sideBalls.FindById<ControlNode>("rightBallNumberBg");
            this._txtGreenNumber = this._sideBalls.FindById<BitmapTextNode>("txtGreenNumber");
            this._txtRedNumber = this._sideBalls.FindById<BitmapTextNode>("txtRedNumber");
            this._icon_10placeForIcons = this._icon_10.FindById<ContainerNode>("placeForIcons");
            this._icon_9placeForIcons = this._icon_9.FindById<ContainerNode>("placeForIcons");
            this._icon_8placeForIcons = this._icon_8.FindById<ContainerNode>("placeForIcons");
            this._icon_7placeForIcons = this._icon_7.FindById<ContainerNode>("placeForIcons");
            this._icon_6placeForIcons = this._icon_6.FindById<ContainerNode>("placeForIcons");
            this._icon_5placeForIcons = this._icon_5.FindById<ContainerNode>("placeForIcons");
            this._icon_4placeForIcons = this._icon_4.FindById<ContainerNode>("placeForIcons");
            this._icon_3placeForIcons = this._icon_3.FindById<ContainerNode>("placeForIcons");
            this._icon_2placeForIcons = this._icon_2.FindById<ContainerNode>("placeForIcons");
            this._icon_1placeForIcons = this._icon_1.FindById<ContainerNode>("placeForIcons");
            this._icon_0placeForIcons = this._icon_0.FindById<ContainerNode>("placeForIcons");
            this._icon_10txtYouWin = this._icon_10.FindById<ContainerNode>("txtYouWin");
            this._icon_9txtYouWin = this._icon_9.FindById<ContainerNode>("txtYouWin");
            this._icon_8txtYouWin = this._icon_8.FindById<ContainerNode>("txtYouWin");
            this._icon_7txtYouWin = this._icon_7.FindById<ContainerNode>("txtYouWin");
            this._icon_6txtYouWin = this._icon_6.FindById<ContainerNode>("txtYouWin");
            this._icon_5txtYouWin = this._icon_5.FindById<ContainerNode>("txtYouWin");
            this._icon_4txtYouWin = this._icon_4.FindById<ContainerNode>("txtYouWin");
            this._icon_3txtYouWin = this._icon_3.FindById<ContainerNode>("txtYouWin");
            this._icon_2txtYouWin = this._icon_2.FindById<ContainerNode>("txtYouWin");
            this._icon_1txtYouWin = this._icon_1.FindById<ContainerNode>("txtYouWin");
            this._icon_0txtYouWin = this._icon_0.FindById<ContainerNode>("txtYouWin");
            // The shimmer ids already carry their index, yet each lookup still starts from the
            // shimmer color node with the same index. The lookup therefore depends on shimmer_N
            // staying nested inside shimmerColor_N.
            this._shimmer_0 = this._shimmerColor_0.FindById<ControlNode>("shimmer_0");
            this._shimmer_1 = this._shimmerColor_1.FindById<ControlNode>("shimmer_1");
            this._shimmer_2 = this._shimmerColor_2.FindById<ControlNode>("shimmer_2");
            this._shimmer_3 = this._shimmerColor_3.FindById<ControlNode>("shimmer_3");
            this._shimmer_4 = this._shimmerColor_4.FindById<ControlNode>("shimmer_4");
            this._shimmer_5 = this._shimmerColor_5.FindById<ControlNode>("shimmer_5");
            this._shimmer_6 = this._shimmerColor_6.FindById<ControlNode>("shimmer_6");
            this._shimmer_7 = this._shimmerColor_7.FindById<ControlNode>("shimmer_7");
            this._shimmer_8 = this._shimmerColor_8.FindById<ControlNode>("shimmer_8");
            this._shimmer_9 = this._shimmerColor_9.FindById<ControlNode>("shimmer_9");
            this._shimmer_10 = this._shimmerColor_10.FindById<ControlNode>("shimmer_10");
            this._txtPriceColor_0 = this._priceSocket_0.FindById<ControlNode>("txtPriceColor_0");
            this._txtPriceColor_1 = this._priceSocket_1.FindById<ControlNode>("txtPriceColor_1");
            this._txtPriceColor_2 = this._priceSocket_2.FindById<ControlNode>("txtPriceColor_2");
            this._txtPriceColor_3 = this._priceSocket_3.FindById<ControlNode>("txtPriceColor_3");
            this._txtPriceColor_4 = this._priceSocket_4.FindById<ControlNode>("txtPriceColor_4");
            this._txtPriceColor_5 = this._priceSocket_5.FindById<ControlNode>("txtPriceColor_5");
            this._txtPriceColor_6 = this._priceSocket_6.FindById<ControlNode>("txtPriceColor_6");
            this._txtPriceColor_7 = this._priceSocket_7.FindById<ControlNode>("txtPriceColor_7");
            this._txtPriceColor_8 = this._priceSocket_8.FindById<ControlNode>("txtPriceColor_8");
            this._txtPriceColor_9 = this._priceSocket_9.FindById<ControlNode>("txtPriceColor_9");
            this._txtPriceColor_10 = this._priceSocket_10.FindById<ControlNode>("txtPriceColor_10");
            // All eleven socket parts contain a child with the same id, "partOfSocketColor". The
            // field name joins the parent id and the child id so the eleven results stay distinct.
            this._partOfSocket_10partOfSocketColor = this._partOfSocket_10.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_9partOfSocketColor = this._partOfSocket_9.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_8partOfSocketColor = this._partOfSocket_8.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_7partOfSocketColor = this._partOfSocket_7.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_6partOfSocketColor = this._partOfSocket_6.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_5partOfSocketColor = this._partOfSocket_5.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_4partOfSocketColor = this._partOfSocket_4.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_3partOfSocketColor = this._partOfSocket_3.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_2partOfSocketColor = this._partOfSocket_2.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_1partOfSocketColor = this._partOfSocket_1.FindById<ControlNode>("partOfSocketColor");
            this._partOfSocket_0partOfSocketColor = this._partOfSocket_0.FindById<ControlNode>("partOfSocketColor");
            this._basket_4basketView = this._basket_4.FindById<ControlNode>("basketView");
            this._basket_3basketView = this._basket_3.FindById<ControlNode>("basketView");
            this._basket_2basketView = this._basket_2.FindById<ControlNode>("basketView");
            this._basket_1basketView = this._basket_1.FindById<ControlNode>("basketView");
            this._basket_0basketView = this._basket_0.FindById<ControlNode>("basketView");
            this._basket_4basketNumber = this._basket_4.FindById<ControlNode>("basketNumber");
            this._basket_3basketNumber = this._basket_3.FindById<ControlNode>("basketNumber");
            this._basket_2basketNumber = this._basket_2.FindById<ControlNode>("basketNumber");
            this._basket_1basketNumber = this._basket_1.FindById<ControlNode>("basketNumber");
            this._basket_0basketNumber = this._basket_0.FindById<ControlNode>("basketNumber");
            // The win-sound nodes are ControlNodes found under each basket. Nothing later in the
            // method searches inside them.
            this._basket_4basketWinSound = this._basket_4.FindById<ControlNode>("basketWinSound");
            this._basket_3basketWinSound = this._basket_3.FindById<ControlNode>("basketWinSound");
            this._basket_2basketWinSound = this._basket_2.FindById<ControlNode>("basketWinSound");
            this._basket_1basketWinSound = this._basket_1.FindById<ControlNode>("basketWinSound");
            this._basket_0basketWinSound = this._basket_0.FindById<ControlNode>("basketWinSound");
            this._socket_10socketColor = this._socket_10.FindById<ControlNode>("socketColor");
            this._socket_9socketColor = this._socket_9.FindById<ControlNode>("socketColor");
            this._socket_8socketColor = this._socket_8.FindById<ControlNode>("socketColor");
            this._socket_7socketColor = this._socket_7.FindById<ControlNode>("socketColor");
            this._socket_6socketColor = this._socket_6.FindById<ControlNode>("socketColor");
            this._socket_5socketColor = this._socket_5.FindById<ControlNode>("socketColor");
            this._socket_4socketColor = this._socket_4.FindById<ControlNode>("socketColor");
            this._socket_3socketColor = this._socket_3.FindById<ControlNode>("socketColor");
            this._socket_2socketColor = this._socket_2.FindById<ControlNode>("socketColor");
            this._socket_1socketColor = this._socket_1.FindById<ControlNode>("socketColor");
            this._socket_0socketColor = this._socket_0.FindById<ControlNode>("socketColor");
            this._icon_10txtYouWinyouWinTxt = this._icon_10txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_9txtYouWinyouWinTxt = this._icon_9txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_8txtYouWinyouWinTxt = this._icon_8txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_7txtYouWinyouWinTxt = this._icon_7txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_6txtYouWinyouWinTxt = this._icon_6txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_5txtYouWinyouWinTxt = this._icon_5txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_4txtYouWinyouWinTxt = this._icon_4txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_3txtYouWinyouWinTxt = this._icon_3txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_2txtYouWinyouWinTxt = this._icon_2txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_1txtYouWinyouWinTxt = this._icon_1txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            this._icon_0txtYouWinyouWinTxt = this._icon_0txtYouWin.FindById<BitmapTextNode>("youWinTxt");
            // The second text of each pair is searched from the same container as the first, so
            // the two nodes for one index always share one parent.
            this._icon_10txtYouWinyouWinTxtMain = this._icon_10txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_9txtYouWinyouWinTxtMain = this._icon_9txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_8txtYouWinyouWinTxtMain = this._icon_8txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_7txtYouWinyouWinTxtMain = this._icon_7txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_6txtYouWinyouWinTxtMain = this._icon_6txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_5txtYouWinyouWinTxtMain = this._icon_5txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_4txtYouWinyouWinTxtMain = this._icon_4txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_3txtYouWinyouWinTxtMain = this._icon_3txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_2txtYouWinyouWinTxtMain = this._icon_2txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_1txtYouWinyouWinTxtMain = this._icon_1txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            this._icon_0txtYouWinyouWinTxtMain = this._icon_0txtYouWin.FindById<BitmapTextNode>("youWinTxtMain");
            // These lookups go four levels below the root group: gameObject, then
            // basketsContainer, then basket_N, then basketView, and finally colorBasketBtn.
            this._basket_4basketViewcolorBasketBtn = this._basket_4basketView.FindById<ControlNode>("colorBasketBtn");
            this._basket_3basketViewcolorBasketBtn = this._basket_3basketView.FindById<ControlNode>("colorBasketBtn");
            this._basket_2basketViewcolorBasketBtn = this._basket_2basketView.FindById<ControlNode>("colorBasketBtn");
            this._basket_1basketViewcolorBasketBtn = this._basket_1basketView.FindById<ControlNode>("colorBasketBtn");
            this._basket_0basketViewcolorBasketBtn = this._basket_0basketView.FindById<ControlNode>("colorBasketBtn");
            // Each basket's number node is searched three times: for the "txtBasketNumber" text,
            // the "txtDrop" container and the "txtClickTo" container.
            this._basket_4basketNumbertxtBasketNumber = this._basket_4basketNumber.FindById<BitmapTextNode>("txtBasketNumber");
            this._basket_3basketNumbertxtBasketNumber = this._basket_3basketNumber.FindById<BitmapTextNode>("txtBasketNumber");
            this._basket_2basketNumbertxtBasketNumber = this._basket_2basketNumber.FindById<BitmapTextNode>("txtBasketNumber");
            this._basket_1basketNumbertxtBasketNumber = this._basket_1basketNumber.FindById<BitmapTextNode>("txtBasketNumber");
            this._basket_0basketNumbertxtBasketNumber = this._basket_0basketNumber.FindById<BitmapTextNode>("txtBasketNumber");
            this._basket_4basketNumbertxtDrop = this._basket_4basketNumber.FindById<ContainerNode>("txtDrop");
            this._basket_3basketNumbertxtDrop = this._basket_3basketNumber.FindById<ContainerNode>("txtDrop");
            this._basket_2basketNumbertxtDrop = this._basket_2basketNumber.FindById<ContainerNode>("txtDrop");
            this._basket_1basketNumbertxtDrop = this._basket_1basketNumber.FindById<ContainerNode>("txtDrop");
            this._basket_0basketNumbertxtDrop = this._basket_0basketNumber.FindById<ContainerNode>("txtDrop");
            this._basket_4basketNumbertxtClickTo = this._basket_4basketNumber.FindById<ContainerNode>("txtClickTo");
            this._basket_3basketNumbertxtClickTo = this._basket_3basketNumber.FindById<ContainerNode>("txtClickTo");
            this._basket_2basketNumbertxtClickTo = this._basket_2basketNumber.FindById<ContainerNode>("txtClickTo");
            this._basket_1basketNumbertxtClickTo = this._basket_1basketNumber.FindById<ContainerNode>("txtClickTo");
            this._basket_0basketNumbertxtClickTo = this._basket_0basketNumber.FindById<ContainerNode>("txtClickTo");
            this._txtPriceColor_0txtPriceSocket = this._txtPriceColor_0.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_1txtPriceSocket = this._txtPriceColor_1.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_2txtPriceSocket = this._txtPriceColor_2.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_3txtPriceSocket = this._txtPriceColor_3.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_4txtPriceSocket = this._txtPriceColor_4.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_5txtPriceSocket = this._txtPriceColor_5.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_6txtPriceSocket = this._txtPriceColor_6.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_7txtPriceSocket = this._txtPriceColor_7.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_8txtPriceSocket = this._txtPriceColor_8.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_9txtPriceSocket = this._txtPriceColor_9.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._txtPriceColor_10txtPriceSocket = this._txtPriceColor_10.FindAllById<MultilineBitmapTextNode>("txtPriceSocket");
            this._basket_4basketNumbertxtDroptxtDrop = this._basket_4basketNumbertxtDrop.FindById<BitmapTextNode>("txtDrop");
            this._basket_3basketNumbertxtDroptxtDrop = this._basket_3basketNumbertxtDrop.FindById<BitmapTextNode>("txtDrop");
            this._basket_2basketNumbertxtDroptxtDrop = this._basket_2basketNumbertxtDrop.FindById<BitmapTextNode>("txtDrop");
            this._basket_1basketNumbertxtDroptxtDrop = this._basket_1basketNumbertxtDrop.FindById<BitmapTextNode>("txtDrop");
            this._basket_0basketNumbertxtDroptxtDrop = this._basket_0basketNumbertxtDrop.FindById<BitmapTextNode>("txtDrop");
            this._basket_4basketNumbertxtDroptxtDropMain = this._basket_4basketNumbertxtDrop.FindById<BitmapTextNode>("txtDropMain");
            this._basket_3basketNumbertxtDroptxtDropMain = this._basket_3basketNumbertxtDrop.FindById<BitmapTextNode>("txtDropMain");
            this._basket_2basketNumbertxtDroptxtDropMain = this._basket_2basketNumbertxtDrop.FindById<BitmapTextNode>("txtDropMain");
            this._basket_1basketNumbertxtDroptxtDropMain = this._basket_1basketNumbertxtDrop.FindById<BitmapTextNode>("txtDropMain");
            this._basket_0basketNumbertxtDroptxtDropMain = this._basket_0basketNumbertxtDrop.FindById<BitmapTextNode>("txtDropMain");
            this._basket_4basketNumbertxtClickToclickToTxt = this._basket_4basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxt");
            this._basket_3basketNumbertxtClickToclickToTxt = this._basket_3basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxt");
            this._basket_2basketNumbertxtClickToclickToTxt = this._basket_2basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxt");
            this._basket_1basketNumbertxtClickToclickToTxt = this._basket_1basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxt");
            this._basket_0basketNumbertxtClickToclickToTxt = this._basket_0basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxt");
            this._basket_4basketNumbertxtClickToclickToTxtMain = this._basket_4basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxtMain");
            this._basket_3basketNumbertxtClickToclickToTxtMain = this._basket_3basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxtMain");
            this._basket_2basketNumbertxtClickToclickToTxtMain = this._basket_2basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxtMain");
            this._basket_1basketNumbertxtClickToclickToTxtMain = this._basket_1basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxtMain");
            this._basket_0basketNumbertxtClickToclickToTxtMain = this._basket_0basketNumbertxtClickTo.FindById<BitmapTextNode>("clickToTxtMain");
            // The base call comes after every assignment, so all the fields above are already
            // filled when the base implementation runs.
            base.InitializeComponents();
        }
    }
}
