/*
 * Turns named visual changes on the pachinko popup into state-machine events on individual scene
 * nodes, with one public method per node and event. Each method makes exactly one
 * PostStateMachineEvent call on one field and returns nothing, so a caller picks the visual state
 * purely by which method it calls. Price sockets 4 to 10, their price text colours and socket
 * lights 0 to 10 repeat one pattern per index, while panels, boards, lines, rewards and ball
 * indicators have one node each or a left and right pair. Some events are string literals and
 * others come from shared constants such as DarkRewardState, WinRewardState and the Bucket* and
 * Shimmer* names. No method reads state or checks order, so sequencing is left to the caller and
 * to each node's state machine.
 */
using SF.Common.UI;
using Monosyne;
using Monosyne.Ext;
using Autofac;
using ContentSystem.Scenes;
using MinigameEngine.Contexts;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using Newtonsoft.Json;
using DynamicConfig.Impl.Model;
using BRITEVEX.Machines.Pachinko.Model;
using BRITEVEX.Machines.Pachinko.Model.Data;
using BRITEVEX.Machines.Pachinko.Managers;
using BRITEVEX.Pachinko.Settings;
using BRITEVEX.Pachinko.View.Canvas;
using BRITEVEX.Pachinko.View.Helper;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Pachinko.View.Presenter;
using BRITEVEX.Machines.Pachinko.Model.ServerCommunication;
using BRITEVEX.Machines.Pachinko.Model.InPopup;
using BRITEVEX.Pachinko.Model.Signals.Outcoming;
using BRITEVEX.Machines.Pachinko.Model.Data.Json;
using BRITEVEX.Machines.Pachinko.GameState;
using Monosyne.Content;
using SM.Communal.Audio;
using BRITEVEX.Pachinko.View.Sound;
using BRITEVEX.Machines.Pachinko.Managers.EventStreams.V2;
using BRITEVEX.Pachinko.View.Events;
using BRITEVEX.Pachinko.View.MathEngine;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.TimeMachine.BLogic.Manager;
using BRITEVEX.Machines.Pachinko.Model.ServerCommunication.Events;
using SM.Classic.Model.MachineLayout.Impl;
using BRITEVEX.Machines.Pachinko.Model.Data.Others;
using BRITEVEX.Pachinko.View.Country;


namespace BRITEVEX.Pachinko.View {
    public partial class PachinkoGamePopup : PopupV3<Unit>
        , IPachinkoGameSocketView
        , IPresenterView
        , IPachinkoBallIndicationView
        , IPachinkoHitBallIndicationView
        , IPachinkoGameBucketsView
        , IPachinkoGameRewardView
        , IPachinkoPinsView
        , IPachinkoGameTutorialContainerView
        , IPachinkoGameView
        , IPachinkoSideBoardView
    {


        /// <summary>
        /// Each method here posts one named event to the state machine of a single scene node. The
        /// string must match the event name defined on that node's state machine exactly, including
        /// case, so renaming either side alone breaks the transition.
        /// </summary>
        public void PriceSocket_4_ShowPrice()
        {
                    // Literal event name. The same "showPrice" string is repeated for every socket
                    // from 4 to 10, so a rename has to touch each copy.
                    _priceSocket_4.PostStateMachineEvent("showPrice");
        }
        /// <summary>
        /// Default is one of six events each price socket accepts: show, default, dark, win,
        /// highlight and hide. Four of them, including this one, are literals written out again in
        /// every socket's copy, so a typo in one copy affects only that socket.
        /// </summary>
        public void PriceSocket_4_DefaultPrice()
        {
                    _priceSocket_4.PostStateMachineEvent("defaultPrice");
        }
        /// <summary>
        /// Uses the shared DarkRewardState constant instead of a literal. Changing that constant
        /// changes the event sent by every price socket at once.
        /// </summary>
        public void PriceSocket_4_DarkPrice()
        {
                    // Sockets 4 to 10 are darkened one at a time. For example, darkening sockets 4
                    // and 5 while socket 6 wins takes three separate posts:
                    // PriceSocket_4_DarkPrice, PriceSocket_5_DarkPrice and PriceSocket_6_WinPrice.
                    _priceSocket_4.PostStateMachineEvent(DarkRewardState);
        }
        /// <summary>
        /// WinRewardState is shared by all price sockets, just like the dark state, so one edit to
        /// it affects sockets 4 through 10 together.
        /// </summary>
        public void PriceSocket_4_WinPrice()
        {
                    // Win posts only to the socket node. The text colour node for the same index
                    // receives nothing here and needs its own TxtPriceColor_4_* call.
                    _priceSocket_4.PostStateMachineEvent(WinRewardState);
        }
        /// <summary>
        /// Highlight is a literal, so unlike dark and win it is tied to no shared name, and editing
        /// it here changes socket 4 alone.
        /// </summary>
        public void PriceSocket_4_HighlightPrice()
        {
                    _priceSocket_4.PostStateMachineEvent("highlightPrice");
        }
        public void PriceSocket_4_HidePrice()
        {
                    // Hide posts only to _priceSocket_4, and _txtPriceColor_4 is not posted to by
                    // this call.
                    _priceSocket_4.PostStateMachineEvent("hidePrice");
        }
        /// <summary>
        /// The text colour events reuse the Bucket* constants. The colour names therefore have to
        /// match the bucket event names on the text node's state machine.
        /// </summary>
        public void TxtPriceColor_4_Silver()
        {
                    _txtPriceColor_4.PostStateMachineEvent(BucketSilver);
        }
        /// <summary>
        /// Silver, golden, blue, red and green make up the full set of colour events for each text
        /// node, and the same five exist for sockets 4 through 10.
        /// </summary>
        public void TxtPriceColor_4_Golden()
        {
                    _txtPriceColor_4.PostStateMachineEvent(BucketGolden);
        }
        public void TxtPriceColor_4_Blue()
        {
                    // Blue has no literal form. Editing BucketBlue changes this event for all
                    // seven text nodes, 4 through 10, at once.
                    _txtPriceColor_4.PostStateMachineEvent(BucketBlue);
        }
        public void TxtPriceColor_4_Red()
        {
                    // Each colour method is tied only by its body to its colour. If BucketGreen
                    // were passed here, socket 4's text would take the green event while the
                    // method name still said red.
                    _txtPriceColor_4.PostStateMachineEvent(BucketRed);
        }
        public void TxtPriceColor_4_Green()
        {
                    // BucketGreen is a different constant from the ShimmerGreen used by the socket
                    // lights, so the text colour names and the light colour names can change
                    // independently.
                    _txtPriceColor_4.PostStateMachineEvent(BucketGreen);
        }
        /// <summary>
        /// Socket 5 repeats socket 4's pattern with its own node. Only the field differs, and the
        /// event names are identical.
        /// </summary>
        public void PriceSocket_5_ShowPrice()
        {
                    _priceSocket_5.PostStateMachineEvent("showPrice");
        }
        public void PriceSocket_5_DefaultPrice()
        {
                    _priceSocket_5.PostStateMachineEvent("defaultPrice");
        }
        public void PriceSocket_5_DarkPrice()
        {
                    // Socket 5's dark event is the same DarkRewardState as socket 4's, so both
                    // nodes' state machines need an event of that exact name.
                    _priceSocket_5.PostStateMachineEvent(DarkRewardState);
        }
        public void PriceSocket_5_WinPrice()
        {
                    _priceSocket_5.PostStateMachineEvent(WinRewardState);
        }
        public void PriceSocket_5_HighlightPrice()
        {
                    _priceSocket_5.PostStateMachineEvent("highlightPrice");
        }
        public void PriceSocket_5_HidePrice()
        {
                    _priceSocket_5.PostStateMachineEvent("hidePrice");
        }
        /// <summary>
        /// Text colour and socket state use separate fields per index. A socket 5 win that also
        /// recolours its text takes two calls, PriceSocket_5_WinPrice and one TxtPriceColor_5_*
        /// method.
        /// </summary>
        public void TxtPriceColor_5_Silver()
        {
                    _txtPriceColor_5.PostStateMachineEvent(BucketSilver);
        }
        public void TxtPriceColor_5_Golden()
        {
                    _txtPriceColor_5.PostStateMachineEvent(BucketGolden);
        }
        public void TxtPriceColor_5_Blue()
        {
                    _txtPriceColor_5.PostStateMachineEvent(BucketBlue);
        }
        public void TxtPriceColor_5_Red()
        {
                    _txtPriceColor_5.PostStateMachineEvent(BucketRed);
        }
        public void TxtPriceColor_5_Green()
        {
                    _txtPriceColor_5.PostStateMachineEvent(BucketGreen);
        }
        public void PriceSocket_6_ShowPrice()
        {
                    // From socket 6 onward, each index repeats socket 4's eleven methods: six
                    // socket events and five colour events.
                    _priceSocket_6.PostStateMachineEvent("showPrice");
        }
        public void PriceSocket_6_DefaultPrice()
        {
                    _priceSocket_6.PostStateMachineEvent("defaultPrice");
        }
        public void PriceSocket_6_DarkPrice()
        {
                    // The index in the method name must match the field's index. If this body
                    // posted to _priceSocket_5, callers asking for socket 6 dark would change
                    // socket 5 instead.
                    _priceSocket_6.PostStateMachineEvent(DarkRewardState);
        }
        public void PriceSocket_6_WinPrice()
        {
                    _priceSocket_6.PostStateMachineEvent(WinRewardState);
        }
        public void PriceSocket_6_HighlightPrice()
        {
                    _priceSocket_6.PostStateMachineEvent("highlightPrice");
        }
        public void PriceSocket_6_HidePrice()
        {
                    _priceSocket_6.PostStateMachineEvent("hidePrice");
        }
        public void TxtPriceColor_6_Silver()
        {
                    _txtPriceColor_6.PostStateMachineEvent(BucketSilver);
        }
        public void TxtPriceColor_6_Golden()
        {
                    _txtPriceColor_6.PostStateMachineEvent(BucketGolden);
        }
        public void TxtPriceColor_6_Blue()
        {
                    _txtPriceColor_6.PostStateMachineEvent(BucketBlue);
        }
        public void TxtPriceColor_6_Red()
        {
                    _txtPriceColor_6.PostStateMachineEvent(BucketRed);
        }
        public void TxtPriceColor_6_Green()
        {
                    _txtPriceColor_6.PostStateMachineEvent(BucketGreen);
        }
        public void PriceSocket_7_ShowPrice()
        {
                    // Socket 7 follows the same eleven methods. Nothing here maps a number to a
                    // field, so callers choose a socket by choosing the method name.
                    _priceSocket_7.PostStateMachineEvent("showPrice");
        }
        public void PriceSocket_7_DefaultPrice()
        {
                    _priceSocket_7.PostStateMachineEvent("defaultPrice");
        }
        public void PriceSocket_7_DarkPrice()
        {
                    _priceSocket_7.PostStateMachineEvent(DarkRewardState);
        }
        public void PriceSocket_7_WinPrice()
        {
                    _priceSocket_7.PostStateMachineEvent(WinRewardState);
        }
        public void PriceSocket_7_HighlightPrice()
        {
                    _priceSocket_7.PostStateMachineEvent("highlightPrice");
        }
        public void PriceSocket_7_HidePrice()
        {
                    _priceSocket_7.PostStateMachineEvent("hidePrice");
        }
        public void TxtPriceColor_7_Silver()
        {
                    // For example, silver text on socket 7 and golden text on socket 8 take two
                    // calls, TxtPriceColor_7_Silver and TxtPriceColor_8_Golden, each on its own
                    // node.
                    _txtPriceColor_7.PostStateMachineEvent(BucketSilver);
        }
        public void TxtPriceColor_7_Golden()
        {
                    _txtPriceColor_7.PostStateMachineEvent(BucketGolden);
        }
        public void TxtPriceColor_7_Blue()
        {
                    _txtPriceColor_7.PostStateMachineEvent(BucketBlue);
        }
        public void TxtPriceColor_7_Red()
        {
                    _txtPriceColor_7.PostStateMachineEvent(BucketRed);
        }
        public void TxtPriceColor_7_Green()
        {
                    _txtPriceColor_7.PostStateMachineEvent(BucketGreen);
        }
        public void PriceSocket_8_ShowPrice()
        {
                    // Seven sockets times six events gives 42 PriceSocket_* methods, and seven
                    // times five gives 35 TxtPriceColor_* methods. Adding a socket index means
                    // writing all eleven methods for it.
                    _priceSocket_8.PostStateMachineEvent("showPrice");
        }
        public void PriceSocket_8_DefaultPrice()
        {
                    _priceSocket_8.PostStateMachineEvent("defaultPrice");
        }
        public void PriceSocket_8_DarkPrice()
        {
                    _priceSocket_8.PostStateMachineEvent(DarkRewardState);
        }
        public void PriceSocket_8_WinPrice()
        {
                    _priceSocket_8.PostStateMachineEvent(WinRewardState);
        }
        public void PriceSocket_8_HighlightPrice()
        {
                    _priceSocket_8.PostStateMachineEvent("highlightPrice");
        }
        public void PriceSocket_8_HidePrice()
        {
                    _priceSocket_8.PostStateMachineEvent("hidePrice");
        }
        public void TxtPriceColor_8_Silver()
        {
                    _txtPriceColor_8.PostStateMachineEvent(BucketSilver);
        }
        public void TxtPriceColor_8_Golden()
        {
                    _txtPriceColor_8.PostStateMachineEvent(BucketGolden);
        }
        public void TxtPriceColor_8_Blue()
        {
                    _txtPriceColor_8.PostStateMachineEvent(BucketBlue);
        }
        public void TxtPriceColor_8_Red()
        {
                    _txtPriceColor_8.PostStateMachineEvent(BucketRed);
        }
        public void TxtPriceColor_8_Green()
        {
                    _txtPriceColor_8.PostStateMachineEvent(BucketGreen);
        }
        public void PriceSocket_9_ShowPrice()
        {
                    // Socket 9's methods reach its nodes only through _priceSocket_9 and
                    // _txtPriceColor_9, so both fields must refer to socket 9's nodes.
                    _priceSocket_9.PostStateMachineEvent("showPrice");
        }
        public void PriceSocket_9_DefaultPrice()
        {
                    _priceSocket_9.PostStateMachineEvent("defaultPrice");
        }
        public void PriceSocket_9_DarkPrice()
        {
                    _priceSocket_9.PostStateMachineEvent(DarkRewardState);
        }
        public void PriceSocket_9_WinPrice()
        {
                    _priceSocket_9.PostStateMachineEvent(WinRewardState);
        }
        public void PriceSocket_9_HighlightPrice()
        {
                    _priceSocket_9.PostStateMachineEvent("highlightPrice");
        }
        public void PriceSocket_9_HidePrice()
        {
                    _priceSocket_9.PostStateMachineEvent("hidePrice");
        }
        public void TxtPriceColor_9_Silver()
        {
                    _txtPriceColor_9.PostStateMachineEvent(BucketSilver);
        }
        public void TxtPriceColor_9_Golden()
        {
                    _txtPriceColor_9.PostStateMachineEvent(BucketGolden);
        }
        public void TxtPriceColor_9_Blue()
        {
                    _txtPriceColor_9.PostStateMachineEvent(BucketBlue);
        }
        public void TxtPriceColor_9_Red()
        {
                    _txtPriceColor_9.PostStateMachineEvent(BucketRed);
        }
        public void TxtPriceColor_9_Green()
        {
                    _txtPriceColor_9.PostStateMachineEvent(BucketGreen);
        }
        public void PriceSocket_10_ShowPrice()
        {
                    // Socket 10 is the highest price socket index here, with the same six events
                    // as socket 4.
                    _priceSocket_10.PostStateMachineEvent("showPrice");
        }
        public void PriceSocket_10_DefaultPrice()
        {
                    _priceSocket_10.PostStateMachineEvent("defaultPrice");
        }
        public void PriceSocket_10_DarkPrice()
        {
                    _priceSocket_10.PostStateMachineEvent(DarkRewardState);
        }
        public void PriceSocket_10_WinPrice()
        {
                    _priceSocket_10.PostStateMachineEvent(WinRewardState);
        }
        public void PriceSocket_10_HighlightPrice()
        {
                    _priceSocket_10.PostStateMachineEvent("highlightPrice");
        }
        public void PriceSocket_10_HidePrice()
        {
                    // Hiding socket 10 leaves _socketsLight_10 alone, because the light for the
                    // same index is a separate node with its own four events.
                    _priceSocket_10.PostStateMachineEvent("hidePrice");
        }
        public void TxtPriceColor_10_Silver()
        {
                    _txtPriceColor_10.PostStateMachineEvent(BucketSilver);
        }
        public void TxtPriceColor_10_Golden()
        {
                    _txtPriceColor_10.PostStateMachineEvent(BucketGolden);
        }
        public void TxtPriceColor_10_Blue()
        {
                    _txtPriceColor_10.PostStateMachineEvent(BucketBlue);
        }
        public void TxtPriceColor_10_Red()
        {
                    _txtPriceColor_10.PostStateMachineEvent(BucketRed);
        }
        public void TxtPriceColor_10_Green()
        {
                    // This is the last use of a Bucket* constant. The methods that follow post
                    // literals or Shimmer* constants only.
                    _txtPriceColor_10.PostStateMachineEvent(BucketGreen);
        }
        /// <summary>
        /// The sections node takes one of three layout events: regular, deluxe or deluxe V2. Each
        /// call posts exactly one of them and does not clear the others.
        /// </summary>
        public void SocketsSections_RegularSocketSections()
        {
                    _socketsSections.PostStateMachineEvent("regularSocketSections");
        }
        public void SocketsSections_DeluxeSocketSections()
        {
                    // The V2 suffix is part of the string, so DeluxeSocketSections and
                    // DeluxeSocketSectionsV2 post two different events to the same node.
                    _socketsSections.PostStateMachineEvent("deluxeSocketSections");
        }
        public void SocketsSections_DeluxeSocketSectionsV2()
        {
                    _socketsSections.PostStateMachineEvent("deluxeSocketSectionsV2");
        }
        /// <summary>
        /// The boards socket node accepts show and static events and their deluxe and deluxe V2
        /// counterparts, all on the same state machine.
        /// </summary>
        public void BoardsSocket_ShowSocketsBoards()
        {
                    _boardsSocket.PostStateMachineEvent("showSocketsBoards");
        }
        public void BoardsSocket_StaticSocketsBoards()
        {
                    // Each layout has a show form and a plain form. Regular pairs
                    // showSocketsBoards with staticSocketsBoards, deluxe pairs
                    // showDeluxeSocketsBoards with deluxeSocketsBoards, and V2 follows deluxe, for
                    // six events in all.
                    _boardsSocket.PostStateMachineEvent("staticSocketsBoards");
        }
        public void BoardsSocket_DeluxeSocketsBoards()
        {
                    _boardsSocket.PostStateMachineEvent("deluxeSocketsBoards");
        }
        public void BoardsSocket_ShowDeluxeSocketsBoards()
        {
                    _boardsSocket.PostStateMachineEvent("showDeluxeSocketsBoards");
        }
        public void BoardsSocket_DeluxeSocketsBoardsV2()
        {
                    // The V2 pair mirrors the deluxe pair with a V2 suffix. This method posts the
                    // plain form, and the next one posts the show form.
                    _boardsSocket.PostStateMachineEvent("deluxeSocketsBoardsV2");
        }
        public void BoardsSocket_ShowDeluxeSocketsBoardsV2()
        {
                    _boardsSocket.PostStateMachineEvent("showDeluxeSocketsBoardsV2");
        }
        /// <summary>
        /// The lights are declared from index 10 down to 0. Empty uses a literal, while the
        /// coloured lights use the shared Shimmer* constants.
        /// </summary>
        public void SocketsLight_10_EmptyLight()
        {
                    _socketsLight_10.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_10_GreenLight()
        {
                    // ShimmerGreen is shared by every socket light, so changing it retargets
                    // lights 0 to 10 together.
                    _socketsLight_10.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_10_RedLight()
        {
                    // Red and yellow follow green through their Shimmer* constants. Only
                    // emptyLight is a literal, so it is the one light event that a constant edit
                    // does not reach.
                    _socketsLight_10.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_10_YellowLight()
        {
                    _socketsLight_10.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_9_EmptyLight()
        {
                    // Light 9 has the same four events as light 10. Eleven lights times four
                    // events gives 44 light methods.
                    _socketsLight_9.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_9_GreenLight()
        {
                    _socketsLight_9.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_9_RedLight()
        {
                    _socketsLight_9.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_9_YellowLight()
        {
                    _socketsLight_9.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_8_EmptyLight()
        {
                    _socketsLight_8.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_8_GreenLight()
        {
                    // Turning every light green takes eleven calls, from
                    // SocketsLight_10_GreenLight to SocketsLight_0_GreenLight, because no method
                    // here loops over the lights.
                    _socketsLight_8.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_8_RedLight()
        {
                    _socketsLight_8.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_8_YellowLight()
        {
                    _socketsLight_8.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_7_EmptyLight()
        {
                    _socketsLight_7.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_7_GreenLight()
        {
                    _socketsLight_7.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_7_RedLight()
        {
                    _socketsLight_7.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_7_YellowLight()
        {
                    _socketsLight_7.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_6_EmptyLight()
        {
                    // SocketsLight_6_* and PriceSocket_6_* share the number 6 but post to two
                    // different fields, _socketsLight_6 and _priceSocket_6.
                    _socketsLight_6.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_6_GreenLight()
        {
                    _socketsLight_6.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_6_RedLight()
        {
                    _socketsLight_6.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_6_YellowLight()
        {
                    _socketsLight_6.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_5_EmptyLight()
        {
                    _socketsLight_5.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_5_GreenLight()
        {
                    _socketsLight_5.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_5_RedLight()
        {
                    _socketsLight_5.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_5_YellowLight()
        {
                    _socketsLight_5.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_4_EmptyLight()
        {
                    _socketsLight_4.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_4_GreenLight()
        {
                    _socketsLight_4.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_4_RedLight()
        {
                    _socketsLight_4.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_4_YellowLight()
        {
                    _socketsLight_4.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_3_EmptyLight()
        {
                    // Lights 3 down to 0 exist only as lights here, with no PriceSocket or
                    // TxtPriceColor methods for those indices.
                    _socketsLight_3.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_3_GreenLight()
        {
                    _socketsLight_3.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_3_RedLight()
        {
                    _socketsLight_3.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_3_YellowLight()
        {
                    _socketsLight_3.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_2_EmptyLight()
        {
                    _socketsLight_2.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_2_GreenLight()
        {
                    _socketsLight_2.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_2_RedLight()
        {
                    _socketsLight_2.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_2_YellowLight()
        {
                    _socketsLight_2.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_1_EmptyLight()
        {
                    _socketsLight_1.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_1_GreenLight()
        {
                    _socketsLight_1.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_1_RedLight()
        {
                    _socketsLight_1.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_1_YellowLight()
        {
                    _socketsLight_1.PostStateMachineEvent(ShimmerYellow);
        }
        public void SocketsLight_0_EmptyLight()
        {
                    // Light 0 is the last of the eleven, and its empty event is posted
                    // independently of lights 1 to 10.
                    _socketsLight_0.PostStateMachineEvent("emptyLight");
        }
        public void SocketsLight_0_GreenLight()
        {
                    _socketsLight_0.PostStateMachineEvent(ShimmerGreen);
        }
        public void SocketsLight_0_RedLight()
        {
                    _socketsLight_0.PostStateMachineEvent(ShimmerRed);
        }
        public void SocketsLight_0_YellowLight()
        {
                    _socketsLight_0.PostStateMachineEvent(ShimmerYellow);
        }
        /// <summary>
        /// The top and bottom panels are separate nodes that use the same event names. Each one has
        /// to be switched on its own.
        /// </summary>
        public void BottomPanel_RegularPanel()
        {
                    _bottomPanel.PostStateMachineEvent("regularPanel");
        }
        public void BottomPanel_DeluxePanel()
        {
                    // Panels have only regular and deluxe events, with no V2 forms, unlike the
                    // sections, boards socket, side boards and lines.
                    _bottomPanel.PostStateMachineEvent("deluxePanel");
        }
        public void TopPanel_RegularPanel()
        {
                    _topPanel.PostStateMachineEvent("regularPanel");
        }
        public void TopPanel_DeluxePanel()
        {
                    _topPanel.PostStateMachineEvent("deluxePanel");
        }
        /// <summary>
        /// The left and right boards share the regularBoard and deluxeBoard event names along with
        /// their V2 forms, but each posts only to its own node.
        /// </summary>
        public void LeftBoard_RegularBoard()
        {
                    _leftBoard.PostStateMachineEvent("regularBoard");
        }
        public void LeftBoard_DeluxeBoard()
        {
                    _leftBoard.PostStateMachineEvent("deluxeBoard");
        }
        public void LeftBoard_RegularBoardV2()
        {
                    // The V2 suffix makes regularBoardV2 a separate event from regularBoard, so
                    // each side board accepts four events in total.
                    _leftBoard.PostStateMachineEvent("regularBoardV2");
        }
        public void LeftBoard_DeluxeBoardV2()
        {
                    _leftBoard.PostStateMachineEvent("deluxeBoardV2");
        }
        public void RightBoard_RegularBoard()
        {
                    _rightBoard.PostStateMachineEvent("regularBoard");
        }
        public void RightBoard_DeluxeBoard()
        {
                    _rightBoard.PostStateMachineEvent("deluxeBoard");
        }
        public void RightBoard_RegularBoardV2()
        {
                    // The right board repeats the left board's four strings. Calling only
                    // RightBoard_RegularBoardV2 posts nothing to _leftBoard.
                    _rightBoard.PostStateMachineEvent("regularBoardV2");
        }
        public void RightBoard_DeluxeBoardV2()
        {
                    _rightBoard.PostStateMachineEvent("deluxeBoardV2");
        }
        public void RewardGame_ShowRegularReward()
        {
                    // The regular reward has a show and a hide event, the deluxe reward has only a
                    // show event here, and the V2 event is a hide of the regular reward.
                    _rewardGame.PostStateMachineEvent("showRegularReward");
        }
        public void RewardGame_HideRegularReward()
        {
                    _rewardGame.PostStateMachineEvent("hideRegularReward");
        }
        /// <summary>
        /// This literal starts with a capital letter, unlike its sibling events. It is sent exactly
        /// as written and must match the state machine's event name exactly.
        /// </summary>
        public void RewardGame_ShowDeluxeReward()
        {
                    _rewardGame.PostStateMachineEvent("ShowDeluxeReward");
        }
        public void RewardGame_HideRegularRewardV2()
        {
                    _rewardGame.PostStateMachineEvent("hideRegularRewardV2");
        }
        /// <summary>
        /// The coin reward node takes static, green or red events, one per call.
        /// </summary>
        public void CoinReward_StaticReward()
        {
                    _coinReward.PostStateMachineEvent("staticReward");
        }
        public void CoinReward_GreenReward()
        {
                    // Green and red here are literals for _coinReward alone, separate from the
                    // green and red events of the lines and side balls.
                    _coinReward.PostStateMachineEvent("greenReward");
        }
        public void CoinReward_RedReward()
        {
                    _coinReward.PostStateMachineEvent("redReward");
        }
        /// <summary>
        /// All line states (green, red, yellow V2, deluxe and empty) are events on one node.
        /// Posting one replaces the previous line state only as far as the node's state machine
        /// defines.
        /// </summary>
        public void BoardLines_ShowGreenLines()
        {
                    _boardLines.PostStateMachineEvent("showGreenLines");
        }
        public void BoardLines_ShowRedLines()
        {
                    _boardLines.PostStateMachineEvent("showRedLines");
        }
        public void BoardLines_WinGreenLines()
        {
                    // Each line colour has a show event and a win event: showGreenLines and
                    // winGreenLines, the same for red, and the same for yellow in V2 form. Deluxe
                    // has only show events, in plain and V2 form.
                    _boardLines.PostStateMachineEvent("winGreenLines");
        }
        public void BoardLines_WinRedLines()
        {
                    _boardLines.PostStateMachineEvent("winRedLines");
        }
        public void BoardLines_ShowDeluxeLines()
        {
                    _boardLines.PostStateMachineEvent("showDeluxeLines");
        }
        public void BoardLines_EmptyLines()
        {
                    // Empty is the one line event without a colour, and it goes to the same node
                    // as the coloured ones.
                    _boardLines.PostStateMachineEvent("emptyLines");
        }
        public void BoardLines_ShowYellowLinesV2()
        {
                    // Yellow exists only in V2 form for the lines. The side balls have yellow
                    // events without a V2 suffix.
                    _boardLines.PostStateMachineEvent("showYellowLinesV2");
        }
        public void BoardLines_WinYellowLinesV2()
        {
                    _boardLines.PostStateMachineEvent("winYellowLinesV2");
        }
        public void BoardLines_ShowDeluxeLinesV2()
        {
                    _boardLines.PostStateMachineEvent("showDeluxeLinesV2");
        }
        /// <summary>
        /// The balls-left node pairs a regular show with a hide, a deluxe show, and a V2 hide
        /// event.
        /// </summary>
        public void BallsLeft_ShowRegularBallsLeft()
        {
                    _ballsLeft.PostStateMachineEvent("showRegularBallsLeft");
        }
        public void BallsLeft_HideRegularBallsLeft()
        {
                    _ballsLeft.PostStateMachineEvent("hideRegularBallsLeft");
        }
        public void BallsLeft_ShowDeluxeBallsLeft()
        {
                    // The deluxe form has a show event but no hide of its own. The only hides are
                    // hideRegularBallsLeft and its V2 form.
                    _ballsLeft.PostStateMachineEvent("showDeluxeBallsLeft");
        }
        public void BallsLeft_HideRegularBallsLeftV2()
        {
                    _ballsLeft.PostStateMachineEvent("hideRegularBallsLeftV2");
        }
        public void SideBalls_ShowGreenBalls()
        {
                    // Green and red each have a show and a hide event, plus a change event between
                    // them. Yellow has show, win, static and hide, and no change event leads to or
                    // from yellow.
                    _sideBalls.PostStateMachineEvent("showGreenBalls");
        }
        public void SideBalls_ShowRedBalls()
        {
                    _sideBalls.PostStateMachineEvent("showRedBalls");
        }
        /// <summary>
        /// Colour changes are their own events rather than a hide followed by a show. This lets the
        /// node's state machine play a transition between the two colours.
        /// </summary>
        public void SideBalls_ChangeGreenToRed()
        {
                    _sideBalls.PostStateMachineEvent("changeGreenToRed");
        }
        public void SideBalls_ChangeRedToGreen()
        {
                    _sideBalls.PostStateMachineEvent("changeRedToGreen");
        }
        public void SideBalls_HideGreenBalls()
        {
                    _sideBalls.PostStateMachineEvent("hideGreenBalls");
        }
        public void SideBalls_HideRedBalls()
        {
                    _sideBalls.PostStateMachineEvent("hideRedBalls");
        }
        public void SideBalls_ShowYellowBalls()
        {
                    _sideBalls.PostStateMachineEvent("showYellowBalls");
        }
        public void SideBalls_WinYellowBalls()
        {
                    // Yellow's win event goes to _sideBalls only, and winYellowLinesV2 goes to
                    // _boardLines, so a yellow win on both nodes takes two calls.
                    _sideBalls.PostStateMachineEvent("winYellowBalls");
        }
        public void SideBalls_StaticYellowBalls()
        {
                    // staticYellowBalls is a separate event from showYellowBalls, and green and
                    // red have no static form here.
                    _sideBalls.PostStateMachineEvent("staticYellowBalls");
        }
        public void SideBalls_HideYellowBalls()
        {
                    _sideBalls.PostStateMachineEvent("hideYellowBalls");
        }
        /// <summary>
        /// The right and left ball backgrounds use identical event names on separate nodes.
        /// </summary>
        public void RightBallBg_DefaultBallBg()
        {
                    _rightBallBg.PostStateMachineEvent("defaultBallBg");
        }
        public void RightBallBg_DeluxeBallBg()
        {
                    // The plain state of the ball background is named default rather than regular,
                    // so its two events are defaultBallBg and deluxeBallBg.
                    _rightBallBg.PostStateMachineEvent("deluxeBallBg");
        }
        public void LeftBallBg_DefaultBallBg()
        {
                    _leftBallBg.PostStateMachineEvent("defaultBallBg");
        }
        public void LeftBallBg_DeluxeBallBg()
        {
                    // Switching both sides to deluxe takes LeftBallBg_DeluxeBallBg and
                    // RightBallBg_DeluxeBallBg, which are two posts to two fields.
                    _leftBallBg.PostStateMachineEvent("deluxeBallBg");
        }
        /// <summary>
        /// The number background exists only on the left side, with default and deluxe states.
        /// </summary>
        public void LeftBallNumberBg_DefaultBallNumberBg()
        {
                    _leftBallNumberBg.PostStateMachineEvent("defaultBallNumberBg");
        }
        public void LeftBallNumberBg_DeluxeBallNumberBg()
        {
                    // The number background has no right-side counterpart, so its deluxe styling
                    // is this single call on _leftBallNumberBg.
                    _leftBallNumberBg.PostStateMachineEvent("deluxeBallNumberBg");
        }
    }
}
