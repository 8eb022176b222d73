/*
 * Declares the popup view for the pachinko game: public fields that hold scene nodes, plus private
 * constants that hold state and colour names as text. There are 263 fields in all. Thirty-eight
 * stand alone. Fifteen families have eleven slots each, numbered 0 to 10, for a total of 165.
 * Twelve families have five basket slots each, numbered 0 to 4, for a total of 60. No field has an
 * initializer, so each one reads null until something assigns it. The class also takes on the
 * presenter and view interfaces it lists, so it must provide every member they declare.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using ContentRendering.Common.Controls;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Localization.API;
using BRITEVEX.Pachinko.Api;
using BRITEVEX.Pachinko.Api.Messages;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.PlayerProfile.Dynamics;
using BRITEVEX.Presenters.Presenter;
using SM.RuntimeSceneDescription.Extensions;
using BRITEVEX.Segmentation.API.Constants;
using SM.Sounds;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.Tutorial.View;
using Element;

#endregion

namespace BRITEVEX.Pachinko.View
{
    [SceneResource("Pachinko/scenePachinkoGame@.object", ScreenConstructor.Infected, SceneVersion.V3)]
    public partial class PachinkoGamePopup : PopupV3<Unit>, IPachinkoGameSocketView, IPresenterView, IPachinkoBallIndicationView,
        IPachinkoHitBallIndicationView, IPachinkoGameBucketsView, IPachinkoGameRewardView, IPachinkoPinsView,
        IPachinkoGameTutorialContainerView, IPachinkoGameView, IPachinkoSideBoardView
    {
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _pachinko;

        /// <summary>
        /// _boundsSimulation is typed ContainerNode, not ControlNode. The declared type decides
        /// which members a caller can reach without a cast, so changing it changes which calls on
        /// this field compile.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _boundsSimulation;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _bgGame;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _logoBallinko;

        /// <summary>
        /// _gameObject is one of several ContainerNode fields in this stand-alone group. Like every
        /// field here it is public and mutable, so any code holding the popup can replace the
        /// reference. Whatever reads it afterwards sees the new node.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _gameObject;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _bottomPanel;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _topPanel;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _leftBoard;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _rightBoard;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _rewardGame;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _boardLines;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _ballsLeft;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _bgSounds;

        /// <summary>
        /// The name _sKUsIconsContainer is spelled exactly as declared, with a lower-case s
        /// followed by upper-case KU. Any code or lookup that uses the text of a field name must
        /// match this spelling.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _sKUsIconsContainer;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _placeTutorial;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _welcomeGameLogo;

        /// <summary>
        /// _pachinkowelcomeTxt holds a read-only collection of text nodes, not a single node, so
        /// each text must be reached by enumerating it. IReadOnlyCollection offers Count and
        /// enumeration but no indexer and no Add. A null field and an empty collection are
        /// different states.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<BitmapTextNode> _pachinkowelcomeTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _partsOfSockets;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basketsContainer;

        /// <summary>
        /// _pinsPlace and _sidesScene are the two fields typed ColorCorrectionNode. Every other
        /// field is a control, container, widget, text node or text-node collection.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ColorCorrectionNode _pinsPlace;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ColorCorrectionNode _sidesScene;

        /// <summary>
        /// _socketsContainer and _priceSocketsContainer are stand-alone containers. The numbered
        /// _socket_k and _priceSocket_k fields further down are separate fields, so nothing in
        /// these declarations ties a numbered socket to either container.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _socketsContainer;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _priceSocketsContainer;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsSections;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _boardsSocket;

        /// <summary>
        /// _ballPlace and _winLightSockets end the run of stand-alone containers. Each is a plain
        /// reference, so two fields may point at the same node or at different ones; nothing in the
        /// declarations decides which.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _ballPlace;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _winLightSockets;

        /// <summary>
        /// _txtReward spells its type fully as Monosyne.Scene.V3.BitmapTextNode, while
        /// _txtBallsLeft below uses the short name. The short name is resolved through the using
        /// directives. If two imported namespaces both defined a BitmapTextNode, only the short
        /// form would stop compiling.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public Monosyne.Scene.V3.BitmapTextNode _txtReward;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _coinReward;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _txtBallsLeft;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _sideBalls;

        /// <summary>
        /// _icon_10 down to _icon_0 form an eleven-slot family. The number in each name is the slot
        /// index. Declaration order, here descending, carries no meaning in C#, so _icon_0 is slot
        /// 0 even though it is declared last.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_10;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_9;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_8;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_7;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_6;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_5;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _icon_0;

        /// <summary>
        /// _partOfSocket_10 to _partOfSocket_0 is a second eleven-slot family, also declared in
        /// descending order. It matches the icon family only by the shared index in the names; the
        /// field types do not link them. For example, _partOfSocket_3 and _icon_3 share slot 3 by
        /// name alone.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_10;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_9;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_8;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_7;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_6;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_5;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_0;

        /// <summary>
        /// _shimmerColor_0 to _shimmerColor_10 is declared in ascending order, unlike the
        /// descending icon and socket-part families. The count is still eleven, so a loop over
        /// indices 0 through 10 inclusive covers any of these families.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_0;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_5;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_6;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_7;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_8;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_9;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmerColor_10;

        /// <summary>
        /// There are only five baskets, _basket_0 to _basket_4, typed WidgetNode, against eleven
        /// slots in each socket family. A socket index above 4 has no matching basket field:
        /// _socket_7 exists, but there is no _basket_7.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public WidgetNode _basket_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public WidgetNode _basket_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public WidgetNode _basket_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public WidgetNode _basket_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public WidgetNode _basket_0;

        /// <summary>
        /// _socket_10 down to _socket_0 is the eleven-slot socket family, declared in descending
        /// order. Each _socket_k also prefixes a _socket_ksocketColor field further down, so slot k
        /// is spread across two fields.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_10;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_9;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_8;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_7;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_6;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_5;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_0;

        /// <summary>
        /// _priceSocket_0 to _priceSocket_10 is declared in ascending order. Its indices cover the
        /// same range, 0 to 10, as _socket_k, but the two are separate fields, each assigned on its
        /// own.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_0;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_5;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_6;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_7;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_8;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_9;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _priceSocket_10;

        /// <summary>
        /// _socketsLight_10 down to _socketsLight_0 is declared in descending order. It is the
        /// third socket-related family, along with _socket_k and _priceSocket_k. Together with
        /// _partOfSocket_k, four fields share each index from 0 to 10.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_10;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_9;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_8;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_7;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_6;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_5;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socketsLight_0;

        /// <summary>
        /// _txtCoinReward begins the second run of stand-alone fields, seven in all: two text
        /// nodes, four ball backgrounds and the green and red number texts.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public Monosyne.Scene.V3.BitmapTextNode _txtCoinReward;

        /// <summary>
        /// The ball backgrounds come in left and right pairs: _rightBallBg and _leftBallBg, then
        /// _leftBallNumberBg and _rightBallNumberBg. Each side is a separate reference, so changing
        /// one side leaves the other as it was.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _rightBallBg;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _leftBallBg;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _leftBallNumberBg;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _rightBallNumberBg;

        /// <summary>
        /// _txtGreenNumber and _txtRedNumber are the two colour-named text fields. Green and red
        /// also appear in the state constants below (ShowGreenBasketState, ShimmerRed and others),
        /// but nothing in these declarations links a field to a constant.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public Monosyne.Scene.V3.BitmapTextNode _txtGreenNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public Monosyne.Scene.V3.BitmapTextNode _txtRedNumber;

        /// <summary>
        /// This is the first composite field. Its name is a base field's name followed by a suffix:
        /// _icon_10 plus placeForIcons. Every composite in this class follows the pattern, and
        /// every prefix is itself a field. For example, _basket_4basketNumbertxtBasketNumber is
        /// _basket_4, then _basket_4basketNumber, then txtBasketNumber.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_10placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_9placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_8placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_7placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_6placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_5placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_4placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_3placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_2placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_1placeForIcons;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_0placeForIcons;

        /// <summary>
        /// _icon_ktxtYouWin is an eleven-slot ContainerNode family. Each slot also serves as the
        /// prefix of two text fields further down, _icon_ktxtYouWinyouWinTxt and
        /// _icon_ktxtYouWinyouWinTxtMain, so each icon index reaches four fields in all, counting
        /// _icon_k and _icon_kplaceForIcons.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_10txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_9txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_8txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_7txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_6txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_5txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_4txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_3txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_2txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_1txtYouWin;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _icon_0txtYouWin;

        /// <summary>
        /// _shimmer_0 to _shimmer_10 is declared in ascending order, alongside _shimmerColor_k. The
        /// ShimmerAlphaState, ShimmerEmptyState and colour-light constants below are strings, not
        /// node references, so none of them is tied to a particular shimmer slot.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_0;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_5;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_6;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_7;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_8;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_9;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _shimmer_10;

        /// <summary>
        /// _txtPriceColor_k, from 0 to 10, is the base of the eleven _txtPriceColor_ktxtPriceSocket
        /// collections further down. A slot therefore has one control node plus any number of
        /// multiline text nodes.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_0;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_1;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_2;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_3;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_4;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_5;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_6;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_7;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_8;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_9;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _txtPriceColor_10;

        /// <summary>
        /// _partOfSocket_kpartOfSocketColor extends each _partOfSocket_k by one suffix. It is
        /// declared from 10 down to 0, the same order as its base family.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_10partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_9partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_8partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_7partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_6partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_5partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_4partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_3partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_2partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_1partOfSocketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _partOfSocket_0partOfSocketColor;

        /// <summary>
        /// _basket_kbasketView, from 4 down to 0, is the first of eleven basket sub-families.
        /// Counting _basket_k itself, each basket index owns twelve fields. For example, basket 2
        /// has _basket_2, _basket_2basketView, and so on up to
        /// _basket_2basketNumbertxtClickToclickToTxtMain.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_4basketView;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_3basketView;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_2basketView;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_1basketView;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_0basketView;

        /// <summary>
        /// _basket_kbasketNumber is the common prefix of six deeper fields per basket. These are
        /// the number text, the drop container, the click-to container, and the two texts inside
        /// each of those two containers.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_4basketNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_3basketNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_2basketNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_1basketNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_0basketNumber;

        /// <summary>
        /// _basket_kbasketWinSound is typed ControlNode, like the other basket sub-controls. The
        /// type alone shows no sound-specific member; it is a control node like its siblings.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_4basketWinSound;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_3basketWinSound;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_2basketWinSound;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_1basketWinSound;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_0basketWinSound;

        /// <summary>
        /// _socket_ksocketColor, from 10 down to 0, pairs with _socket_k through the shared name
        /// prefix. The two are separate references, and each one must be assigned.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_10socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_9socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_8socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_7socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_6socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_5socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_4socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_3socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_2socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_1socketColor;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _socket_0socketColor;

        /// <summary>
        /// _icon_ktxtYouWinyouWinTxt and the _icon_ktxtYouWinyouWinTxtMain family below give each
        /// icon slot two separate text nodes. Showing the same value in both takes two writes.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_10txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_9txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_8txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_7txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_6txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_5txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_4txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_3txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_2txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_1txtYouWinyouWinTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_0txtYouWinyouWinTxt;

        /// <summary>
        /// _icon_ktxtYouWinyouWinTxtMain, from 10 down to 0, is the second text node under each
        /// _icon_ktxtYouWin container, at the same depth as the one above.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_10txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_9txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_8txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_7txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_6txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_5txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_4txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_3txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_2txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_1txtYouWinyouWinTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _icon_0txtYouWinyouWinTxtMain;

        /// <summary>
        /// _basket_kbasketViewcolorBasketBtn goes one level below _basket_kbasketView. It is the
        /// only basket field built on the basketView prefix besides the view itself.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_4basketViewcolorBasketBtn;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_3basketViewcolorBasketBtn;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_2basketViewcolorBasketBtn;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_1basketViewcolorBasketBtn;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ControlNode _basket_0basketViewcolorBasketBtn;

        /// <summary>
        /// _basket_kbasketNumbertxtBasketNumber is typed BitmapTextNode. For basket 0 the full
        /// chain is _basket_0, then _basket_0basketNumber, then this field.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_4basketNumbertxtBasketNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_3basketNumbertxtBasketNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_2basketNumbertxtBasketNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_1basketNumbertxtBasketNumber;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_0basketNumbertxtBasketNumber;

        /// <summary>
        /// _basket_kbasketNumbertxtDrop is a ContainerNode, and a prefix in its own right. Two text
        /// fields hang off it: txtDroptxtDrop and txtDroptxtDropMain.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_4basketNumbertxtDrop;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_3basketNumbertxtDrop;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_2basketNumbertxtDrop;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_1basketNumbertxtDrop;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_0basketNumbertxtDrop;

        /// <summary>
        /// _basket_kbasketNumbertxtClickTo is also a ContainerNode. Two text fields extend its
        /// name: clickToTxt and clickToTxtMain.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_4basketNumbertxtClickTo;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_3basketNumbertxtClickTo;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_2basketNumbertxtClickTo;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_1basketNumbertxtClickTo;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public ContainerNode _basket_0basketNumbertxtClickTo;

        /// <summary>
        /// Each _txtPriceColor_ktxtPriceSocket holds a read-only collection of
        /// MultilineBitmapTextNode, so one price slot can carry several text nodes. The collection
        /// cannot be added to through this interface. Null and empty are distinct states, so code
        /// that enumerates it fails on null but does nothing on empty.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_0txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_1txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_2txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_3txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_4txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_5txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_6txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_7txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_8txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_9txtPriceSocket;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public IReadOnlyCollection<MultilineBitmapTextNode> _txtPriceColor_10txtPriceSocket;

        /// <summary>
        /// _basket_kbasketNumbertxtDroptxtDrop is the deepest basket name shape, with four segments
        /// after the base: basketNumber, txtDrop, then txtDrop again.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_4basketNumbertxtDroptxtDrop;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_3basketNumbertxtDroptxtDrop;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_2basketNumbertxtDroptxtDrop;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_1basketNumbertxtDroptxtDrop;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_0basketNumbertxtDroptxtDrop;

        /// <summary>
        /// _basket_kbasketNumbertxtDroptxtDropMain is the second text node inside each drop
        /// container. It has the same depth as the field above but is a separate reference.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_4basketNumbertxtDroptxtDropMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_3basketNumbertxtDroptxtDropMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_2basketNumbertxtDroptxtDropMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_1basketNumbertxtDroptxtDropMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_0basketNumbertxtDroptxtDropMain;

        /// <summary>
        /// _basket_kbasketNumbertxtClickToclickToTxt is the first of two text nodes under each
        /// _basket_kbasketNumbertxtClickTo container.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_4basketNumbertxtClickToclickToTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_3basketNumbertxtClickToclickToTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_2basketNumbertxtClickToclickToTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_1basketNumbertxtClickToclickToTxt;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_0basketNumbertxtClickToclickToTxt;

        /// <summary>
        /// _basket_kbasketNumbertxtClickToclickToTxtMain is the last five-slot family, declared
        /// from 4 down to 0 like the other basket families.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_4basketNumbertxtClickToclickToTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_3basketNumbertxtClickToclickToTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_2basketNumbertxtClickToclickToTxtMain;

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_1basketNumbertxtClickToclickToTxtMain;

        /// <summary>
        /// _basket_0basketNumbertxtClickToclickToTxtMain is the last of the 263 fields. It closes
        /// the twelfth five-slot family: 12 families × 5 baskets = 60 fields.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public BitmapTextNode _basket_0basketNumbertxtClickToclickToTxtMain;

        #region Constants

        /// <summary>
        /// Twenty private constants follow. String and string are the same type, so the mixed
        /// spelling has no effect. As const values, they are compiled into each place that uses
        /// them, and changing one changes the text that every such use passes.
        /// </summary>
        private const String ShowGreenBasketState = "showGreenColor";
        private const String ShowRedBasketState = "showRedColor";
        private const String HideGreenBasketState = "hideGreenColor";
        private const String HideRedBasketState = "hideRedColor";
        /// <summary>
        /// DownBasketState holds downColorBasket. Its neighbour DownJackpotBasketState holds
        /// downDefaultBasket, so the two differ in text even though their names run in parallel.
        /// </summary>
        private const String DownBasketState = "downColorBasket";
        private const String DownJackpotBasketState = "downDefaultBasket";

        /// <summary>
        /// The shimmer constants come in two groups: two plain states, alphaShimmer and
        /// emptyShimmer, then three light colours, red, green and yellow. A sixth and seventh
        /// string, for the win and dark reward states, follow them.
        /// </summary>
        private const String ShimmerAlphaState = "alphaShimmer";
        private const String ShimmerEmptyState = "emptyShimmer";
        private const String ShimmerRed = "redLight";
        private const String ShimmerGreen = "greenLight";
        private const String ShimmerYellow = "yellowLight";
        /// <summary>
        /// WinRewardState and DarkRewardState hold winPrice and darkPrice. They are the two
        /// reward-state strings in the class.
        /// </summary>
        private const String WinRewardState = "winPrice";
        private const String DarkRewardState = "darkPrice";


        /// <summary>
        /// The two deluxe socket states differ only by the V2 suffix: deluxeBasket for the classic
        /// state and deluxeBasketV2 for the heat state. Swapping them swaps which text each name
        /// supplies.
        /// </summary>
        private const string DeluxeClassicSocketState = "deluxeBasket";
        private const string DeluxeHeatSocketState = "deluxeBasketV2";

        /// <summary>
        /// There are five bucket colour names, the same count as the five basket slots. Nothing in
        /// these declarations maps a colour to a basket index.
        /// </summary>
        private const String BucketBlue = "blue";
        private const String BucketSilver = "silver";
        private const String BucketGolden = "golden";
        private const String BucketRed = "red";
        private const String BucketGreen = "green";

        #endregion
    }
}
