/*
 * Extends the base Pachinko presenter with a flat set of private, parameterless methods, each of
 * which calls the popup view method of exactly the same name and does nothing else. The methods
 * fall into groups by name prefix: price sockets 4 to 10 with display states and text colours,
 * socket lights 0 to 10, and board, panel, reward, line, ball and background variants. No field is
 * declared here, and every call goes through m_PopupView, so that view must be assigned before any
 * of these methods runs. The presenter keeps no state of its own and imposes no order between
 * calls, leaving sequencing and any exclusivity between states to the view and to whatever invokes
 * these methods.
 */
using Autofac;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using SF.Common.JsonParsing;
using BRITEVEX.Machines.Pachinko.GameState;
using BRITEVEX.Machines.Pachinko.Model.Data;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Pachinko.Settings;
using EventStream;
using Monosyne.Scene.V3;
using SF.Services.EventStreaming;
using MinigameEngine.Contexts;
using SF.Common.UI;
using SM.Communal.Audio.Client;
using SM.Communal.Audio.Model;
using SM.Communal.Audio.Utils;
using SM.HeroGame.Manager;
using SM.HeroGame.View;
using BRITEVEX.Machines.Model;
using BRITEVEX.Machines.Pachinko.Managers;
using BRITEVEX.Machines.Pachinko.Managers.EventStreams.V2;
using BRITEVEX.Machines.Pachinko.Model.Data.Json.Settings.Payout;
using BRITEVEX.Machines.Pachinko.View;
using BRITEVEX.Machines.Pachinko.Model.ServerCommunication;
using BRITEVEX.Machines.Pachinko.Model.InPopup;
using BRITEVEX.Machines.Pachinko.Model.Data.Json;
using BRITEVEX.Machines.Pachinko.Model.Data.Types;
using BRITEVEX.Machines.Pachinko.Model.Events;
using BRITEVEX.Machines.Pachinko.Model.ServerCommunication.Responses;
using BRITEVEX.Pachinko.Model.Signals.Incoming;
using BRITEVEX.Pachinko.Model.Signals.Outcoming;
using BRITEVEX.Pachinko.View.Helper;
using BRITEVEX.Pachinko.View.MathEngine;
using BRITEVEX.Pachinko.View.Sound;
using SM.SeriesLogic.SwallowSystem;
using BRITEVEX.TimeMachine.BLogic.Manager;
using SM.Classic.Model.MachineLayout.Impl;
using BRITEVEX.Machines.GameLayout.Machines;
using BRITEVEX.Machines.Pachinko.Model.Data.Others;
using BRITEVEX.Pachinko.View.Country;
using SF.Common.Screens.ScreenLoadingProgress;

namespace BRITEVEX.Pachinko.View.Presenter
{
    /// <summary>
    /// The class is declared without the partial modifier, so m_PopupView, which every method below
    /// uses, must be a member inherited from PachinkoGameBasePresenter. If it is null when one of
    /// these methods runs, the call throws a NullReferenceException rather than doing nothing.
    /// </summary>
    class PachinkoGameSocketPresenter : PachinkoGameBasePresenter
    {

        /// <summary>
        /// Each method in this class is private, and no code in the class calls it, so any caller
        /// can only reach it through reflection by name. Renaming a method here or its twin in the
        /// view would break such a caller without any compile error.
        /// </summary>
        void PriceSocket_4_ShowPrice ()
        {
            // The view method's name matches this method's name exactly, so
            // PriceSocket_4_ShowPrice always maps to the view's PriceSocket_4_ShowPrice and never
            // to another socket or state.
            m_PopupView.PriceSocket_4_ShowPrice();
        }
        void PriceSocket_4_DefaultPrice ()
        {
            m_PopupView.PriceSocket_4_DefaultPrice();
        }
        void PriceSocket_4_DarkPrice ()
        {
            m_PopupView.PriceSocket_4_DarkPrice();
        }
        void PriceSocket_4_WinPrice ()
        {
            m_PopupView.PriceSocket_4_WinPrice();
        }
        void PriceSocket_4_HighlightPrice ()
        {
            m_PopupView.PriceSocket_4_HighlightPrice();
        }
        void PriceSocket_4_HidePrice ()
        {
            // Show and hide are separate calls with no guard here. Calling ShowPrice and then
            // HidePrice on socket 4 passes both to the view in that order, and nothing at this
            // layer stops a repeated or out-of-order call.
            m_PopupView.PriceSocket_4_HidePrice();
        }
        /// <summary>
        /// The text colour methods are separate from the six display-state methods above, so at
        /// this layer setting a colour does not change a socket's display state, and setting a
        /// state does not change its colour.
        /// </summary>
        void TxtPriceColor_4_Silver ()
        {
            m_PopupView.TxtPriceColor_4_Silver();
        }
        void TxtPriceColor_4_Golden ()
        {
            m_PopupView.TxtPriceColor_4_Golden();
        }
        void TxtPriceColor_4_Blue ()
        {
            m_PopupView.TxtPriceColor_4_Blue();
        }
        void TxtPriceColor_4_Red ()
        {
            m_PopupView.TxtPriceColor_4_Red();
        }
        void TxtPriceColor_4_Green ()
        {
            m_PopupView.TxtPriceColor_4_Green();
        }
        /// <summary>
        /// Socket 5 repeats the socket 4 set one for one. Only the number in each name changes, and
        /// that number reaches the view only through the name of the method called, never as an
        /// argument.
        /// </summary>
        void PriceSocket_5_ShowPrice ()
        {
            m_PopupView.PriceSocket_5_ShowPrice();
        }
        void PriceSocket_5_DefaultPrice ()
        {
            m_PopupView.PriceSocket_5_DefaultPrice();
        }
        void PriceSocket_5_DarkPrice ()
        {
            m_PopupView.PriceSocket_5_DarkPrice();
        }
        void PriceSocket_5_WinPrice ()
        {
            m_PopupView.PriceSocket_5_WinPrice();
        }
        void PriceSocket_5_HighlightPrice ()
        {
            m_PopupView.PriceSocket_5_HighlightPrice();
        }
        void PriceSocket_5_HidePrice ()
        {
            m_PopupView.PriceSocket_5_HidePrice();
        }
        /// <summary>
        /// Every socket from 4 to 10 has the same five colours, which gives 35 colour methods in
        /// all. Adding a colour means adding one method per socket here and a matching one in the
        /// view.
        /// </summary>
        void TxtPriceColor_5_Silver ()
        {
            m_PopupView.TxtPriceColor_5_Silver();
        }
        void TxtPriceColor_5_Golden ()
        {
            m_PopupView.TxtPriceColor_5_Golden();
        }
        void TxtPriceColor_5_Blue ()
        {
            m_PopupView.TxtPriceColor_5_Blue();
        }
        void TxtPriceColor_5_Red ()
        {
            m_PopupView.TxtPriceColor_5_Red();
        }
        void TxtPriceColor_5_Green ()
        {
            m_PopupView.TxtPriceColor_5_Green();
        }
        /// <summary>
        /// Sockets 6 to 10 follow the same pattern. A signature change in the view for any one
        /// state has to be made once per socket, seven times, because the presenter has no shared
        /// helper that takes the socket number.
        /// </summary>
        void PriceSocket_6_ShowPrice ()
        {
            m_PopupView.PriceSocket_6_ShowPrice();
        }
        void PriceSocket_6_DefaultPrice ()
        {
            m_PopupView.PriceSocket_6_DefaultPrice();
        }
        void PriceSocket_6_DarkPrice ()
        {
            m_PopupView.PriceSocket_6_DarkPrice();
        }
        void PriceSocket_6_WinPrice ()
        {
            m_PopupView.PriceSocket_6_WinPrice();
        }
        void PriceSocket_6_HighlightPrice ()
        {
            m_PopupView.PriceSocket_6_HighlightPrice();
        }
        void PriceSocket_6_HidePrice ()
        {
            m_PopupView.PriceSocket_6_HidePrice();
        }
        void TxtPriceColor_6_Silver ()
        {
            m_PopupView.TxtPriceColor_6_Silver();
        }
        void TxtPriceColor_6_Golden ()
        {
            m_PopupView.TxtPriceColor_6_Golden();
        }
        void TxtPriceColor_6_Blue ()
        {
            m_PopupView.TxtPriceColor_6_Blue();
        }
        void TxtPriceColor_6_Red ()
        {
            m_PopupView.TxtPriceColor_6_Red();
        }
        void TxtPriceColor_6_Green ()
        {
            m_PopupView.TxtPriceColor_6_Green();
        }
        /// <summary>
        /// As a traced example, asking for the win state on socket 7 invokes
        /// PriceSocket_7_WinPrice. That method runs exactly one statement,
        /// m_PopupView.PriceSocket_7_WinPrice(), and then returns; it calls no method belonging to
        /// any other socket.
        /// </summary>
        void PriceSocket_7_ShowPrice ()
        {
            m_PopupView.PriceSocket_7_ShowPrice();
        }
        void PriceSocket_7_DefaultPrice ()
        {
            m_PopupView.PriceSocket_7_DefaultPrice();
        }
        void PriceSocket_7_DarkPrice ()
        {
            m_PopupView.PriceSocket_7_DarkPrice();
        }
        void PriceSocket_7_WinPrice ()
        {
            m_PopupView.PriceSocket_7_WinPrice();
        }
        void PriceSocket_7_HighlightPrice ()
        {
            m_PopupView.PriceSocket_7_HighlightPrice();
        }
        void PriceSocket_7_HidePrice ()
        {
            m_PopupView.PriceSocket_7_HidePrice();
        }
        void TxtPriceColor_7_Silver ()
        {
            m_PopupView.TxtPriceColor_7_Silver();
        }
        void TxtPriceColor_7_Golden ()
        {
            m_PopupView.TxtPriceColor_7_Golden();
        }
        void TxtPriceColor_7_Blue ()
        {
            m_PopupView.TxtPriceColor_7_Blue();
        }
        void TxtPriceColor_7_Red ()
        {
            m_PopupView.TxtPriceColor_7_Red();
        }
        void TxtPriceColor_7_Green ()
        {
            m_PopupView.TxtPriceColor_7_Green();
        }
        /// <summary>
        /// Six display states per socket across the seven sockets 4 to 10 give 42 state methods,
        /// alongside the 35 colour methods.
        /// </summary>
        void PriceSocket_8_ShowPrice ()
        {
            m_PopupView.PriceSocket_8_ShowPrice();
        }
        void PriceSocket_8_DefaultPrice ()
        {
            m_PopupView.PriceSocket_8_DefaultPrice();
        }
        void PriceSocket_8_DarkPrice ()
        {
            m_PopupView.PriceSocket_8_DarkPrice();
        }
        void PriceSocket_8_WinPrice ()
        {
            m_PopupView.PriceSocket_8_WinPrice();
        }
        void PriceSocket_8_HighlightPrice ()
        {
            m_PopupView.PriceSocket_8_HighlightPrice();
        }
        void PriceSocket_8_HidePrice ()
        {
            m_PopupView.PriceSocket_8_HidePrice();
        }
        void TxtPriceColor_8_Silver ()
        {
            m_PopupView.TxtPriceColor_8_Silver();
        }
        void TxtPriceColor_8_Golden ()
        {
            m_PopupView.TxtPriceColor_8_Golden();
        }
        void TxtPriceColor_8_Blue ()
        {
            m_PopupView.TxtPriceColor_8_Blue();
        }
        void TxtPriceColor_8_Red ()
        {
            m_PopupView.TxtPriceColor_8_Red();
        }
        void TxtPriceColor_8_Green ()
        {
            m_PopupView.TxtPriceColor_8_Green();
        }
        void PriceSocket_9_ShowPrice ()
        {
            m_PopupView.PriceSocket_9_ShowPrice();
        }
        void PriceSocket_9_DefaultPrice ()
        {
            m_PopupView.PriceSocket_9_DefaultPrice();
        }
        void PriceSocket_9_DarkPrice ()
        {
            m_PopupView.PriceSocket_9_DarkPrice();
        }
        void PriceSocket_9_WinPrice ()
        {
            m_PopupView.PriceSocket_9_WinPrice();
        }
        void PriceSocket_9_HighlightPrice ()
        {
            m_PopupView.PriceSocket_9_HighlightPrice();
        }
        void PriceSocket_9_HidePrice ()
        {
            m_PopupView.PriceSocket_9_HidePrice();
        }
        void TxtPriceColor_9_Silver ()
        {
            m_PopupView.TxtPriceColor_9_Silver();
        }
        void TxtPriceColor_9_Golden ()
        {
            m_PopupView.TxtPriceColor_9_Golden();
        }
        void TxtPriceColor_9_Blue ()
        {
            m_PopupView.TxtPriceColor_9_Blue();
        }
        void TxtPriceColor_9_Red ()
        {
            m_PopupView.TxtPriceColor_9_Red();
        }
        void TxtPriceColor_9_Green ()
        {
            m_PopupView.TxtPriceColor_9_Green();
        }
        /// <summary>
        /// Socket 10 is the highest price socket, and there are no price methods for sockets 0 to
        /// 3, even though the light methods further down cover sockets 0 to 10.
        /// </summary>
        void PriceSocket_10_ShowPrice ()
        {
            m_PopupView.PriceSocket_10_ShowPrice();
        }
        void PriceSocket_10_DefaultPrice ()
        {
            m_PopupView.PriceSocket_10_DefaultPrice();
        }
        void PriceSocket_10_DarkPrice ()
        {
            m_PopupView.PriceSocket_10_DarkPrice();
        }
        void PriceSocket_10_WinPrice ()
        {
            m_PopupView.PriceSocket_10_WinPrice();
        }
        void PriceSocket_10_HighlightPrice ()
        {
            m_PopupView.PriceSocket_10_HighlightPrice();
        }
        void PriceSocket_10_HidePrice ()
        {
            m_PopupView.PriceSocket_10_HidePrice();
        }
        void TxtPriceColor_10_Silver ()
        {
            m_PopupView.TxtPriceColor_10_Silver();
        }
        void TxtPriceColor_10_Golden ()
        {
            m_PopupView.TxtPriceColor_10_Golden();
        }
        void TxtPriceColor_10_Blue ()
        {
            m_PopupView.TxtPriceColor_10_Blue();
        }
        void TxtPriceColor_10_Red ()
        {
            m_PopupView.TxtPriceColor_10_Red();
        }
        void TxtPriceColor_10_Green ()
        {
            m_PopupView.TxtPriceColor_10_Green();
        }
        /// <summary>
        /// The section methods come in regular, deluxe and V2 deluxe forms, each mapped to a
        /// different view method. V2 is not an alias, so calling the non-V2 method never triggers
        /// the V2 one, and the reverse also holds.
        /// </summary>
        void SocketsSections_RegularSocketSections ()
        {
            m_PopupView.SocketsSections_RegularSocketSections();
        }
        void SocketsSections_DeluxeSocketSections ()
        {
            m_PopupView.SocketsSections_DeluxeSocketSections();
        }
        void SocketsSections_DeluxeSocketSectionsV2 ()
        {
            m_PopupView.SocketsSections_DeluxeSocketSectionsV2();
        }
        /// <summary>
        /// There are seven socket board methods, and like the rest each makes one forwarding call
        /// and returns void. Callers therefore get no result that tells them whether the view
        /// applied the change.
        /// </summary>
        void BoardsSocket_ShowSocketsBoards ()
        {
            m_PopupView.BoardsSocket_ShowSocketsBoards();
        }
        void BoardsSocket_StaticSocketsBoards ()
        {
            m_PopupView.BoardsSocket_StaticSocketsBoards();
        }
        void BoardsSocket_DeluxeSocketsBoards ()
        {
            m_PopupView.BoardsSocket_DeluxeSocketsBoards();
        }
        void BoardsSocket_ShowDeluxeSocketsBoards ()
        {
            m_PopupView.BoardsSocket_ShowDeluxeSocketsBoards();
        }
        void BoardsSocket_DeluxeSocketsBoardsV2 ()
        {
            m_PopupView.BoardsSocket_DeluxeSocketsBoardsV2();
        }
        void BoardsSocket_ShowDeluxeSocketsBoardsV2 ()
        {
            m_PopupView.BoardsSocket_ShowDeluxeSocketsBoardsV2();
        }
        /// <summary>
        /// The socket lights run from 10 down to 0, eleven sockets with four states each, for 44
        /// methods. The descending order in the file has no effect on behaviour, because nothing
        /// here iterates over these methods.
        /// </summary>
        void SocketsLight_10_EmptyLight ()
        {
            m_PopupView.SocketsLight_10_EmptyLight();
        }
        void SocketsLight_10_GreenLight ()
        {
            m_PopupView.SocketsLight_10_GreenLight();
        }
        void SocketsLight_10_RedLight ()
        {
            m_PopupView.SocketsLight_10_RedLight();
        }
        void SocketsLight_10_YellowLight ()
        {
            m_PopupView.SocketsLight_10_YellowLight();
        }
        void SocketsLight_9_EmptyLight ()
        {
            m_PopupView.SocketsLight_9_EmptyLight();
        }
        void SocketsLight_9_GreenLight ()
        {
            m_PopupView.SocketsLight_9_GreenLight();
        }
        void SocketsLight_9_RedLight ()
        {
            m_PopupView.SocketsLight_9_RedLight();
        }
        void SocketsLight_9_YellowLight ()
        {
            m_PopupView.SocketsLight_9_YellowLight();
        }
        void SocketsLight_8_EmptyLight ()
        {
            m_PopupView.SocketsLight_8_EmptyLight();
        }
        void SocketsLight_8_GreenLight ()
        {
            m_PopupView.SocketsLight_8_GreenLight();
        }
        void SocketsLight_8_RedLight ()
        {
            m_PopupView.SocketsLight_8_RedLight();
        }
        void SocketsLight_8_YellowLight ()
        {
            m_PopupView.SocketsLight_8_YellowLight();
        }
        void SocketsLight_7_EmptyLight ()
        {
            m_PopupView.SocketsLight_7_EmptyLight();
        }
        void SocketsLight_7_GreenLight ()
        {
            m_PopupView.SocketsLight_7_GreenLight();
        }
        void SocketsLight_7_RedLight ()
        {
            m_PopupView.SocketsLight_7_RedLight();
        }
        void SocketsLight_7_YellowLight ()
        {
            m_PopupView.SocketsLight_7_YellowLight();
        }
        /// <summary>
        /// Each light state is its own call with no argument, so switching socket 6 to red is the
        /// single call SocketsLight_6_RedLight. This layer does not clear the previous light first.
        /// </summary>
        void SocketsLight_6_EmptyLight ()
        {
            m_PopupView.SocketsLight_6_EmptyLight();
        }
        void SocketsLight_6_GreenLight ()
        {
            m_PopupView.SocketsLight_6_GreenLight();
        }
        void SocketsLight_6_RedLight ()
        {
            m_PopupView.SocketsLight_6_RedLight();
        }
        void SocketsLight_6_YellowLight ()
        {
            m_PopupView.SocketsLight_6_YellowLight();
        }
        void SocketsLight_5_EmptyLight ()
        {
            m_PopupView.SocketsLight_5_EmptyLight();
        }
        void SocketsLight_5_GreenLight ()
        {
            m_PopupView.SocketsLight_5_GreenLight();
        }
        void SocketsLight_5_RedLight ()
        {
            m_PopupView.SocketsLight_5_RedLight();
        }
        void SocketsLight_5_YellowLight ()
        {
            m_PopupView.SocketsLight_5_YellowLight();
        }
        void SocketsLight_4_EmptyLight ()
        {
            m_PopupView.SocketsLight_4_EmptyLight();
        }
        void SocketsLight_4_GreenLight ()
        {
            m_PopupView.SocketsLight_4_GreenLight();
        }
        void SocketsLight_4_RedLight ()
        {
            m_PopupView.SocketsLight_4_RedLight();
        }
        void SocketsLight_4_YellowLight ()
        {
            m_PopupView.SocketsLight_4_YellowLight();
        }
        void SocketsLight_3_EmptyLight ()
        {
            m_PopupView.SocketsLight_3_EmptyLight();
        }
        void SocketsLight_3_GreenLight ()
        {
            m_PopupView.SocketsLight_3_GreenLight();
        }
        void SocketsLight_3_RedLight ()
        {
            m_PopupView.SocketsLight_3_RedLight();
        }
        void SocketsLight_3_YellowLight ()
        {
            m_PopupView.SocketsLight_3_YellowLight();
        }
        void SocketsLight_2_EmptyLight ()
        {
            m_PopupView.SocketsLight_2_EmptyLight();
        }
        void SocketsLight_2_GreenLight ()
        {
            m_PopupView.SocketsLight_2_GreenLight();
        }
        void SocketsLight_2_RedLight ()
        {
            m_PopupView.SocketsLight_2_RedLight();
        }
        void SocketsLight_2_YellowLight ()
        {
            m_PopupView.SocketsLight_2_YellowLight();
        }
        void SocketsLight_1_EmptyLight ()
        {
            m_PopupView.SocketsLight_1_EmptyLight();
        }
        void SocketsLight_1_GreenLight ()
        {
            m_PopupView.SocketsLight_1_GreenLight();
        }
        void SocketsLight_1_RedLight ()
        {
            m_PopupView.SocketsLight_1_RedLight();
        }
        void SocketsLight_1_YellowLight ()
        {
            m_PopupView.SocketsLight_1_YellowLight();
        }
        /// <summary>
        /// Socket 0 appears only in the light group, where it has the same four states as sockets 1
        /// to 10.
        /// </summary>
        void SocketsLight_0_EmptyLight ()
        {
            m_PopupView.SocketsLight_0_EmptyLight();
        }
        void SocketsLight_0_GreenLight ()
        {
            m_PopupView.SocketsLight_0_GreenLight();
        }
        void SocketsLight_0_RedLight ()
        {
            m_PopupView.SocketsLight_0_RedLight();
        }
        void SocketsLight_0_YellowLight ()
        {
            m_PopupView.SocketsLight_0_YellowLight();
        }
        /// <summary>
        /// The bottom and top panels each come as a regular and deluxe pair with no V2 form, unlike
        /// the left and right boards below.
        /// </summary>
        void BottomPanel_RegularPanel ()
        {
            m_PopupView.BottomPanel_RegularPanel();
        }
        void BottomPanel_DeluxePanel ()
        {
            m_PopupView.BottomPanel_DeluxePanel();
        }
        void TopPanel_RegularPanel ()
        {
            m_PopupView.TopPanel_RegularPanel();
        }
        void TopPanel_DeluxePanel ()
        {
            m_PopupView.TopPanel_DeluxePanel();
        }
        /// <summary>
        /// The left and right boards each have four variants, regular and deluxe in plain and V2
        /// forms, for eight methods in all. The presenter does not link a left call to a right
        /// call, so each side must be requested separately.
        /// </summary>
        void LeftBoard_RegularBoard ()
        {
            m_PopupView.LeftBoard_RegularBoard();
        }
        void LeftBoard_DeluxeBoard ()
        {
            m_PopupView.LeftBoard_DeluxeBoard();
        }
        void LeftBoard_RegularBoardV2 ()
        {
            m_PopupView.LeftBoard_RegularBoardV2();
        }
        void LeftBoard_DeluxeBoardV2 ()
        {
            m_PopupView.LeftBoard_DeluxeBoardV2();
        }
        /// <summary>
        /// RightBoard mirrors LeftBoard name for name. A variant added to one side needs its twin
        /// here and in the view if both sides are to stay selectable.
        /// </summary>
        void RightBoard_RegularBoard ()
        {
            m_PopupView.RightBoard_RegularBoard();
        }
        void RightBoard_DeluxeBoard ()
        {
            m_PopupView.RightBoard_DeluxeBoard();
        }
        void RightBoard_RegularBoardV2 ()
        {
            m_PopupView.RightBoard_RegularBoardV2();
        }
        void RightBoard_DeluxeBoardV2 ()
        {
            m_PopupView.RightBoard_DeluxeBoardV2();
        }
        /// <summary>
        /// The four reward methods each map to the view method of the same name, including the V2
        /// hide form. The presenter offers no combined show-and-hide call and no toggle, so the
        /// caller chooses each step.
        /// </summary>
        void RewardGame_ShowRegularReward ()
        {
            m_PopupView.RewardGame_ShowRegularReward();
        }
        void RewardGame_HideRegularReward ()
        {
            m_PopupView.RewardGame_HideRegularReward();
        }
        void RewardGame_ShowDeluxeReward ()
        {
            m_PopupView.RewardGame_ShowDeluxeReward();
        }
        void RewardGame_HideRegularRewardV2 ()
        {
            m_PopupView.RewardGame_HideRegularRewardV2();
        }
        /// <summary>
        /// The three coin reward states are plain forwarders with no separate show or hide calls in
        /// this class.
        /// </summary>
        void CoinReward_StaticReward ()
        {
            m_PopupView.CoinReward_StaticReward();
        }
        void CoinReward_GreenReward ()
        {
            m_PopupView.CoinReward_GreenReward();
        }
        void CoinReward_RedReward ()
        {
            m_PopupView.CoinReward_RedReward();
        }
        /// <summary>
        /// The board line methods cover green, red, deluxe, yellow V2, deluxe V2 and empty forms.
        /// Show and win are distinct calls, so a win state is reached only by calling a win method,
        /// never as a side effect of a show method.
        /// </summary>
        void BoardLines_ShowGreenLines ()
        {
            m_PopupView.BoardLines_ShowGreenLines();
        }
        void BoardLines_ShowRedLines ()
        {
            m_PopupView.BoardLines_ShowRedLines();
        }
        void BoardLines_WinGreenLines ()
        {
            m_PopupView.BoardLines_WinGreenLines();
        }
        void BoardLines_WinRedLines ()
        {
            m_PopupView.BoardLines_WinRedLines();
        }
        void BoardLines_ShowDeluxeLines ()
        {
            m_PopupView.BoardLines_ShowDeluxeLines();
        }
        void BoardLines_EmptyLines ()
        {
            m_PopupView.BoardLines_EmptyLines();
        }
        void BoardLines_ShowYellowLinesV2 ()
        {
            m_PopupView.BoardLines_ShowYellowLinesV2();
        }
        void BoardLines_WinYellowLinesV2 ()
        {
            m_PopupView.BoardLines_WinYellowLinesV2();
        }
        void BoardLines_ShowDeluxeLinesV2 ()
        {
            m_PopupView.BoardLines_ShowDeluxeLinesV2();
        }
        /// <summary>
        /// The balls-left methods follow the reward group's shape exactly: regular show and hide, a
        /// deluxe show, and a V2 hide, each forwarded unchanged.
        /// </summary>
        void BallsLeft_ShowRegularBallsLeft ()
        {
            m_PopupView.BallsLeft_ShowRegularBallsLeft();
        }
        void BallsLeft_HideRegularBallsLeft ()
        {
            m_PopupView.BallsLeft_HideRegularBallsLeft();
        }
        void BallsLeft_ShowDeluxeBallsLeft ()
        {
            m_PopupView.BallsLeft_ShowDeluxeBallsLeft();
        }
        void BallsLeft_HideRegularBallsLeftV2 ()
        {
            m_PopupView.BallsLeft_HideRegularBallsLeftV2();
        }
        /// <summary>
        /// ChangeGreenToRed and ChangeRedToGreen are single forwarding calls like the rest. They
        /// are not built here from a hide followed by a show, so how the transition looks is
        /// decided entirely by the view.
        /// </summary>
        void SideBalls_ShowGreenBalls ()
        {
            m_PopupView.SideBalls_ShowGreenBalls();
        }
        void SideBalls_ShowRedBalls ()
        {
            m_PopupView.SideBalls_ShowRedBalls();
        }
        void SideBalls_ChangeGreenToRed ()
        {
            m_PopupView.SideBalls_ChangeGreenToRed();
        }
        void SideBalls_ChangeRedToGreen ()
        {
            m_PopupView.SideBalls_ChangeRedToGreen();
        }
        void SideBalls_HideGreenBalls ()
        {
            m_PopupView.SideBalls_HideGreenBalls();
        }
        void SideBalls_HideRedBalls ()
        {
            m_PopupView.SideBalls_HideRedBalls();
        }
        /// <summary>
        /// The yellow side balls have their own show, win, static and hide calls, and none of the
        /// green or red methods above reaches them.
        /// </summary>
        void SideBalls_ShowYellowBalls ()
        {
            m_PopupView.SideBalls_ShowYellowBalls();
        }
        void SideBalls_WinYellowBalls ()
        {
            m_PopupView.SideBalls_WinYellowBalls();
        }
        void SideBalls_StaticYellowBalls ()
        {
            m_PopupView.SideBalls_StaticYellowBalls();
        }
        void SideBalls_HideYellowBalls ()
        {
            m_PopupView.SideBalls_HideYellowBalls();
        }
        /// <summary>
        /// The right and left ball backgrounds each come in default and deluxe forms, and the two
        /// sides are set by separate calls, so nothing here keeps them in step.
        /// </summary>
        void RightBallBg_DefaultBallBg ()
        {
            m_PopupView.RightBallBg_DefaultBallBg();
        }
        void RightBallBg_DeluxeBallBg ()
        {
            m_PopupView.RightBallBg_DeluxeBallBg();
        }
        void LeftBallBg_DefaultBallBg ()
        {
            m_PopupView.LeftBallBg_DefaultBallBg();
        }
        void LeftBallBg_DeluxeBallBg ()
        {
            m_PopupView.LeftBallBg_DeluxeBallBg();
        }
        /// <summary>
        /// The left ball number background has default and deluxe forms. This is the last
        /// forwarder, and like every method in the class it makes one view call and then returns.
        /// </summary>
        void LeftBallNumberBg_DefaultBallNumberBg ()
        {
            m_PopupView.LeftBallNumberBg_DefaultBallNumberBg();
        }
        void LeftBallNumberBg_DeluxeBallNumberBg ()
        {
            m_PopupView.LeftBallNumberBg_DeluxeBallNumberBg();
        }
    }
}
