/*
 * Drives the pachinko popup's board visuals. Each method here sends one event name through
 * PostStateMachineEvent to the state machine of one scene object held in a field. The objects are
 * one basket (its view, color button, number and win sound), eleven sockets numbered 0 to 10 that
 * each have a separate color object, and four price sockets numbered 0 to 3 that each have a
 * price-text color object. No method reads state, checks input, returns a value or calls another
 * method here, so the visible result depends only on the order in which callers invoke them.
 * Warnings 114 and 108, which concern members hiding inherited members, are turned off for the
 * whole partial file and turned back on after it.
 */
#pragma warning disable 114,108

#region Using Directives

using Cached.Unity;
using Monosyne;
using Monosyne.Components.AnimatedNumbers;
using Monosyne.EventStreaming;
using Monosyne.Ext;
using Monosyne.Scene;
using Monosyne.Unity;
using Newtonsoft.Json;
using SF.Audit.AuditTrailSocket;
using SF.Common.Socket;
using SF.Common.UI;
using SF.Communication.API;
using SF.Core;
using BRITEVEX.Components.Profile;
using BRITEVEX.FeatureInfo.API;
using Monosyne.Unity.Components;
using SM.Gameplay.Bilan;
using SM.Gameplay.CashbackGame;
using SM.Gameplay.FeatureIntro;
using SM.Gameplay.GemsDeals;
using SM.Gameplay.MultipliersArea;
using SM.Gameplay.Settings;
using SM.Gameplay.Socket.Requests;
using SM.Gameplay.Socket.Responses;
using SM.Gameplay.Taxes;
using SM.Gameplay.Uncategorized;
using SM.Gameplay.VisualSettings;
using BRITEVEX.HeroGameCore.Api;
using BRITEVEX.Pachinko.ViewModel;
using SM.MiniGames.Pachinko.Proto;
using BRITEVEX.PetBook.API;
using SM.Gameplay.MultiGames;
using BRITEVEX.Pachinko.View.Presenter.Interface;
using BRITEVEX.Pachinko.View.Presenter.Actions;
using BRITEVEX.Pachinko;

#endregion Using Directives


namespace BRITEVEX.Pachinko.View
{
	public partial class PachinkoGamePopup : PopupV3<Unit>, IPachinkoGameSocketView
	{
		#region Actions

		/// <summary>
		/// The basket view has three looks. This one posts a string literal, while the two deluxe
		/// looks below post class constants, so renaming a basket state can mean editing a literal
		/// in one method and a constant in another.
		/// </summary>
		public void Basket_0basketView_RegularBasket()
		{
			_basket_0basketView.PostStateMachineEvent("regularBasket");
		}

		/// <summary>
		/// The deluxe basket look posts DeluxeClassicSocketState. The socket color objects below
		/// are sent the literal "deluxeSocket" for their deluxe look instead, so basket and socket
		/// deluxe event names are kept in separate places and can be changed independently.
		/// </summary>
		public void Basket_0basketView_DeluxeBasket()
		{
			_basket_0basketView.PostStateMachineEvent(DeluxeClassicSocketState);
		}

		/// <summary>
		/// The V2 method posts DeluxeHeatSocketState. Callers that want that constant's state on
		/// the basket view must use this method, because the method name and the constant name do
		/// not match.
		/// </summary>
		public void Basket_0basketView_DeluxeBasketV2()
		{
			_basket_0basketView.PostStateMachineEvent(DeluxeHeatSocketState);
		}

		/// <summary>
		/// The color button is a separate state machine from the basket view, so changing the
		/// basket's look does not reset its color and a caller must post both when both should
		/// change.
		/// </summary>
		public void Basket_0basketViewcolorBasketBtn_EmptyColor()
		{
			_basket_0basketViewcolorBasketBtn.PostStateMachineEvent("emptyColor");
		}

		/// <summary>
		/// Green has separate show and hide events rather than one toggle. Nothing here records
		/// which color is showing, so switching from green to red takes a hide and a show from the
		/// caller.
		/// </summary>
		public void Basket_0basketViewcolorBasketBtn_ShowGreenColor()
		{
			_basket_0basketViewcolorBasketBtn.PostStateMachineEvent(ShowGreenBasketState);
		}

		/// <summary>
		/// Pairs with the green show above. This sends HideGreenBasketState whether or not green
		/// was shown, and the state machine alone decides what that event does in its current
		/// state.
		/// </summary>
		public void Basket_0basketViewcolorBasketBtn_HideGreenColor()
		{
			_basket_0basketViewcolorBasketBtn.PostStateMachineEvent(HideGreenBasketState);
		}

		/// <summary>
		/// Red uses its own constant pair, kept apart from the green pair, so showing red does not
		/// post any green event.
		/// </summary>
		public void Basket_0basketViewcolorBasketBtn_ShowRedColor()
		{
			_basket_0basketViewcolorBasketBtn.PostStateMachineEvent(ShowRedBasketState);
		}

		/// <summary>
		/// Counterpart to the red show. As with green, hiding and showing in one call sequence is
		/// the caller's job.
		/// </summary>
		public void Basket_0basketViewcolorBasketBtn_HideRedColor()
		{
			_basket_0basketViewcolorBasketBtn.PostStateMachineEvent(HideRedBasketState);
		}

		/// <summary>
		/// The basket number's state machine takes seven events in this file, all string literals:
		/// uprise, static, show, show-drop, hide-select-drop, hide-drop and empty. This one posts
		/// "upriseNumber" and nothing else.
		/// </summary>
		public void Basket_0basketNumber_UpriseNumber()
		{
			_basket_0basketNumber.PostStateMachineEvent("upriseNumber");
		}

		/// <summary>
		/// Posts "staticNumber" to the same number object as the uprise event above. Each call
		/// sends one event, so switching between these two states needs one call.
		/// </summary>
		public void Basket_0basketNumber_StaticNumber()
		{
			_basket_0basketNumber.PostStateMachineEvent("staticNumber");
		}

		/// <summary>
		/// Posts "showNumber". This and the drop events go to the single _basket_0basketNumber
		/// field, so number and drop visuals share one state machine and one current state.
		/// </summary>
		public void Basket_0basketNumber_ShowNumber()
		{
			_basket_0basketNumber.PostStateMachineEvent("showNumber");
		}

		/// <summary>
		/// The drop events share the number object, so posting this also moves that state machine
		/// out of whatever number state it was in.
		/// </summary>
		public void Basket_0basketNumber_ShowDrop()
		{
			_basket_0basketNumber.PostStateMachineEvent("showDrop");
		}

		/// <summary>
		/// "hideSelectDrop" and "hideDrop" are separate literals sent by separate methods. A caller
		/// picks the one it needs, and neither method posts the other.
		/// </summary>
		public void Basket_0basketNumber_HideSelectDrop()
		{
			_basket_0basketNumber.PostStateMachineEvent("hideSelectDrop");
		}

		/// <summary>
		/// Sends only "hideDrop". Nothing here sends a number event with it, so restoring a number
		/// state after hiding the drop is a separate call.
		/// </summary>
		public void Basket_0basketNumber_HideDrop()
		{
			_basket_0basketNumber.PostStateMachineEvent("hideDrop");
		}

		/// <summary>
		/// Posts "emptyNumber", the last of the number events defined here.
		/// </summary>
		public void Basket_0basketNumber_EmptyNumber()
		{
			_basket_0basketNumber.PostStateMachineEvent("emptyNumber");
		}

		/// <summary>
		/// Win sound is driven by its own state machine, with one event to turn it off and one to
		/// play, so it stays independent of the basket's view, color and number.
		/// </summary>
		public void Basket_0basketWinSound_OffBasketSound()
		{
			_basket_0basketWinSound.PostStateMachineEvent("offBasketSound");
		}

		/// <summary>
		/// Posts "playBasketSound". A caller that also wants the number to rise sends that event
		/// through its own method, and the two can be called in either order.
		/// </summary>
		public void Basket_0basketWinSound_PlayBasketSound()
		{
			_basket_0basketWinSound.PostStateMachineEvent("playBasketSound");
		}

		/// <summary>
		/// Sockets are written from 10 down to 0, each with the same eleven methods. The main
		/// socket object takes the literals default, highlight and fade.
		/// </summary>
		public void Socket_10_Default()
		{
			_socket_10.PostStateMachineEvent("default");
		}

		/// <summary>
		/// Example: Socket_10_Highlight followed by Socket_10socketColor_Golden posts "highlight"
		/// to _socket_10 and BucketGolden to _socket_10socketColor, two events on two different
		/// objects.
		/// </summary>
		public void Socket_10_Highlight()
		{
			_socket_10.PostStateMachineEvent("highlight");
		}

		/// <summary>
		/// Posts "fade" to the main socket object only. The color object gets no event from this
		/// call, so the socket's color state is left where it was.
		/// </summary>
		public void Socket_10_Fade()
		{
			_socket_10.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket color objects take three tier looks as string literals, then five bucket colors
		/// through the shared Bucket constants.
		/// </summary>
		public void Socket_10socketColor_RegularSocket()
		{
			_socket_10socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_10socketColor_DeluxeSocket()
		{
			_socket_10socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_10socketColor_DeluxeV2Socket()
		{
			_socket_10socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		/// <summary>
		/// The five Bucket constants are the same ones posted to the TxtPriceColor objects below,
		/// so a socket color and a price-text color can be matched by calling the same-named color
		/// method on each.
		/// </summary>
		public void Socket_10socketColor_Blue()
		{
			_socket_10socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_10socketColor_Silver()
		{
			_socket_10socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_10socketColor_Red()
		{
			_socket_10socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_10socketColor_Golden()
		{
			_socket_10socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_10socketColor_Green()
		{
			_socket_10socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 9 has the same eleven methods as socket 10, aimed at _socket_9 and
		/// _socket_9socketColor. A change to one socket's event names has to be repeated in every
		/// socket's methods.
		/// </summary>
		public void Socket_9_Default()
		{
			_socket_9.PostStateMachineEvent("default");
		}

		public void Socket_9_Highlight()
		{
			_socket_9.PostStateMachineEvent("highlight");
		}

		public void Socket_9_Fade()
		{
			_socket_9.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Tier looks for socket 9. These post the same literals as every other socket's tier
		/// methods.
		/// </summary>
		public void Socket_9socketColor_RegularSocket()
		{
			_socket_9socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_9socketColor_DeluxeSocket()
		{
			_socket_9socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_9socketColor_DeluxeV2Socket()
		{
			_socket_9socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_9socketColor_Blue()
		{
			_socket_9socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_9socketColor_Silver()
		{
			_socket_9socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_9socketColor_Red()
		{
			_socket_9socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_9socketColor_Golden()
		{
			_socket_9socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_9socketColor_Green()
		{
			_socket_9socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 8, same pattern. Each socket number has its own pair of fields, so calling a
		/// method for one socket never touches another socket's state machines.
		/// </summary>
		public void Socket_8_Default()
		{
			_socket_8.PostStateMachineEvent("default");
		}

		public void Socket_8_Highlight()
		{
			_socket_8.PostStateMachineEvent("highlight");
		}

		public void Socket_8_Fade()
		{
			_socket_8.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 8 tier and color events. Only the field differs from the other sockets.
		/// </summary>
		public void Socket_8socketColor_RegularSocket()
		{
			_socket_8socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_8socketColor_DeluxeSocket()
		{
			_socket_8socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_8socketColor_DeluxeV2Socket()
		{
			_socket_8socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_8socketColor_Blue()
		{
			_socket_8socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_8socketColor_Silver()
		{
			_socket_8socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_8socketColor_Red()
		{
			_socket_8socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_8socketColor_Golden()
		{
			_socket_8socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_8socketColor_Green()
		{
			_socket_8socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 7: default, highlight and fade on the main object, then tier and color on the
		/// color object.
		/// </summary>
		public void Socket_7_Default()
		{
			_socket_7.PostStateMachineEvent("default");
		}

		public void Socket_7_Highlight()
		{
			_socket_7.PostStateMachineEvent("highlight");
		}

		public void Socket_7_Fade()
		{
			_socket_7.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 7 color object. Tier looks use literals and colors use the Bucket constants.
		/// </summary>
		public void Socket_7socketColor_RegularSocket()
		{
			_socket_7socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_7socketColor_DeluxeSocket()
		{
			_socket_7socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_7socketColor_DeluxeV2Socket()
		{
			_socket_7socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_7socketColor_Blue()
		{
			_socket_7socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_7socketColor_Silver()
		{
			_socket_7socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_7socketColor_Red()
		{
			_socket_7socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_7socketColor_Golden()
		{
			_socket_7socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_7socketColor_Green()
		{
			_socket_7socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 6 follows the same layout. Resetting a whole board means calling a method for
		/// each socket in turn.
		/// </summary>
		public void Socket_6_Default()
		{
			_socket_6.PostStateMachineEvent("default");
		}

		public void Socket_6_Highlight()
		{
			_socket_6.PostStateMachineEvent("highlight");
		}

		public void Socket_6_Fade()
		{
			_socket_6.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 6 color object. A tier look and a bucket color are separate events posted by
		/// separate methods, so setting both takes two calls.
		/// </summary>
		public void Socket_6socketColor_RegularSocket()
		{
			_socket_6socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_6socketColor_DeluxeSocket()
		{
			_socket_6socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_6socketColor_DeluxeV2Socket()
		{
			_socket_6socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_6socketColor_Blue()
		{
			_socket_6socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_6socketColor_Silver()
		{
			_socket_6socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_6socketColor_Red()
		{
			_socket_6socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_6socketColor_Golden()
		{
			_socket_6socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_6socketColor_Green()
		{
			_socket_6socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 5, main object events.
		/// </summary>
		public void Socket_5_Default()
		{
			_socket_5.PostStateMachineEvent("default");
		}

		public void Socket_5_Highlight()
		{
			_socket_5.PostStateMachineEvent("highlight");
		}

		public void Socket_5_Fade()
		{
			_socket_5.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 5 color object.
		/// </summary>
		public void Socket_5socketColor_RegularSocket()
		{
			_socket_5socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_5socketColor_DeluxeSocket()
		{
			_socket_5socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_5socketColor_DeluxeV2Socket()
		{
			_socket_5socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_5socketColor_Blue()
		{
			_socket_5socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_5socketColor_Silver()
		{
			_socket_5socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_5socketColor_Red()
		{
			_socket_5socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_5socketColor_Golden()
		{
			_socket_5socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_5socketColor_Green()
		{
			_socket_5socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 4, main object events.
		/// </summary>
		public void Socket_4_Default()
		{
			_socket_4.PostStateMachineEvent("default");
		}

		public void Socket_4_Highlight()
		{
			_socket_4.PostStateMachineEvent("highlight");
		}

		public void Socket_4_Fade()
		{
			_socket_4.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 4 color object.
		/// </summary>
		public void Socket_4socketColor_RegularSocket()
		{
			_socket_4socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_4socketColor_DeluxeSocket()
		{
			_socket_4socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_4socketColor_DeluxeV2Socket()
		{
			_socket_4socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_4socketColor_Blue()
		{
			_socket_4socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_4socketColor_Silver()
		{
			_socket_4socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_4socketColor_Red()
		{
			_socket_4socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_4socketColor_Golden()
		{
			_socket_4socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_4socketColor_Green()
		{
			_socket_4socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 3, main object events.
		/// </summary>
		public void Socket_3_Default()
		{
			_socket_3.PostStateMachineEvent("default");
		}

		public void Socket_3_Highlight()
		{
			_socket_3.PostStateMachineEvent("highlight");
		}

		public void Socket_3_Fade()
		{
			_socket_3.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 3 color object.
		/// </summary>
		public void Socket_3socketColor_RegularSocket()
		{
			_socket_3socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_3socketColor_DeluxeSocket()
		{
			_socket_3socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_3socketColor_DeluxeV2Socket()
		{
			_socket_3socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_3socketColor_Blue()
		{
			_socket_3socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_3socketColor_Silver()
		{
			_socket_3socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_3socketColor_Red()
		{
			_socket_3socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_3socketColor_Golden()
		{
			_socket_3socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_3socketColor_Green()
		{
			_socket_3socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 2, main object events.
		/// </summary>
		public void Socket_2_Default()
		{
			_socket_2.PostStateMachineEvent("default");
		}

		public void Socket_2_Highlight()
		{
			_socket_2.PostStateMachineEvent("highlight");
		}

		public void Socket_2_Fade()
		{
			_socket_2.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 2 color object.
		/// </summary>
		public void Socket_2socketColor_RegularSocket()
		{
			_socket_2socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_2socketColor_DeluxeSocket()
		{
			_socket_2socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_2socketColor_DeluxeV2Socket()
		{
			_socket_2socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_2socketColor_Blue()
		{
			_socket_2socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_2socketColor_Silver()
		{
			_socket_2socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_2socketColor_Red()
		{
			_socket_2socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_2socketColor_Golden()
		{
			_socket_2socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_2socketColor_Green()
		{
			_socket_2socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 1, main object events.
		/// </summary>
		public void Socket_1_Default()
		{
			_socket_1.PostStateMachineEvent("default");
		}

		public void Socket_1_Highlight()
		{
			_socket_1.PostStateMachineEvent("highlight");
		}

		public void Socket_1_Fade()
		{
			_socket_1.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 1 color object.
		/// </summary>
		public void Socket_1socketColor_RegularSocket()
		{
			_socket_1socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_1socketColor_DeluxeSocket()
		{
			_socket_1socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_1socketColor_DeluxeV2Socket()
		{
			_socket_1socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_1socketColor_Blue()
		{
			_socket_1socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_1socketColor_Silver()
		{
			_socket_1socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_1socketColor_Red()
		{
			_socket_1socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_1socketColor_Golden()
		{
			_socket_1socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_1socketColor_Green()
		{
			_socket_1socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Socket 0 is the last socket. Its methods post the same events to _socket_0 and
		/// _socket_0socketColor.
		/// </summary>
		public void Socket_0_Default()
		{
			_socket_0.PostStateMachineEvent("default");
		}

		public void Socket_0_Highlight()
		{
			_socket_0.PostStateMachineEvent("highlight");
		}

		public void Socket_0_Fade()
		{
			_socket_0.PostStateMachineEvent("fade");
		}

		/// <summary>
		/// Socket 0 color object, same tier literals and Bucket constants as the others.
		/// </summary>
		public void Socket_0socketColor_RegularSocket()
		{
			_socket_0socketColor.PostStateMachineEvent("regularSocket");
		}

		public void Socket_0socketColor_DeluxeSocket()
		{
			_socket_0socketColor.PostStateMachineEvent("deluxeSocket");
		}

		public void Socket_0socketColor_DeluxeV2Socket()
		{
			_socket_0socketColor.PostStateMachineEvent("deluxeV2Socket");
		}

		public void Socket_0socketColor_Blue()
		{
			_socket_0socketColor.PostStateMachineEvent(BucketBlue);
		}

		public void Socket_0socketColor_Silver()
		{
			_socket_0socketColor.PostStateMachineEvent(BucketSilver);
		}

		public void Socket_0socketColor_Red()
		{
			_socket_0socketColor.PostStateMachineEvent(BucketRed);
		}

		public void Socket_0socketColor_Golden()
		{
			_socket_0socketColor.PostStateMachineEvent(BucketGolden);
		}

		public void Socket_0socketColor_Green()
		{
			_socket_0socketColor.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Price sockets 0 to 3 each take six events. Show, default, highlight and hide are
		/// literals, while dark and win come from DarkRewardState and WinRewardState.
		/// </summary>
		public void PriceSocket_0_ShowPrice()
		{
			_priceSocket_0.PostStateMachineEvent("showPrice");
		}

		public void PriceSocket_0_DefaultPrice()
		{
			_priceSocket_0.PostStateMachineEvent("defaultPrice");
		}

		/// <summary>
		/// Dark and win use class constants, so all four price sockets switch together if those
		/// constants change, while the literal events must be edited in each method.
		/// </summary>
		public void PriceSocket_0_DarkPrice()
		{
			_priceSocket_0.PostStateMachineEvent(DarkRewardState);
		}

		/// <summary>
		/// Posts WinRewardState to this price socket only. Its price-text color object is a
		/// separate field and is left unchanged by this call.
		/// </summary>
		public void PriceSocket_0_WinPrice()
		{
			_priceSocket_0.PostStateMachineEvent(WinRewardState);
		}

		/// <summary>
		/// Highlight is a literal here, separate from the sockets' "highlight" event and sent to a
		/// different object, so highlighting a socket does not highlight any price.
		/// </summary>
		public void PriceSocket_0_HighlightPrice()
		{
			_priceSocket_0.PostStateMachineEvent("highlightPrice");
		}

		/// <summary>
		/// Posts "hidePrice". Showing it again takes a separate call to the show-price method, and
		/// nothing here tracks whether the price is visible.
		/// </summary>
		public void PriceSocket_0_HidePrice()
		{
			_priceSocket_0.PostStateMachineEvent("hidePrice");
		}

		/// <summary>
		/// The price-text color object takes only the five Bucket colors and no tier looks. Its
		/// methods are written in a different order from the socket color methods but post the same
		/// constants.
		/// </summary>
		public void TxtPriceColor_0_Silver()
		{
			_txtPriceColor_0.PostStateMachineEvent(BucketSilver);
		}

		public void TxtPriceColor_0_Golden()
		{
			_txtPriceColor_0.PostStateMachineEvent(BucketGolden);
		}

		public void TxtPriceColor_0_Blue()
		{
			_txtPriceColor_0.PostStateMachineEvent(BucketBlue);
		}

		public void TxtPriceColor_0_Red()
		{
			_txtPriceColor_0.PostStateMachineEvent(BucketRed);
		}

		public void TxtPriceColor_0_Green()
		{
			_txtPriceColor_0.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Price socket 1, same six events as price socket 0.
		/// </summary>
		public void PriceSocket_1_ShowPrice()
		{
			_priceSocket_1.PostStateMachineEvent("showPrice");
		}

		public void PriceSocket_1_DefaultPrice()
		{
			_priceSocket_1.PostStateMachineEvent("defaultPrice");
		}

		public void PriceSocket_1_DarkPrice()
		{
			_priceSocket_1.PostStateMachineEvent(DarkRewardState);
		}

		public void PriceSocket_1_WinPrice()
		{
			_priceSocket_1.PostStateMachineEvent(WinRewardState);
		}

		public void PriceSocket_1_HighlightPrice()
		{
			_priceSocket_1.PostStateMachineEvent("highlightPrice");
		}

		public void PriceSocket_1_HidePrice()
		{
			_priceSocket_1.PostStateMachineEvent("hidePrice");
		}

		/// <summary>
		/// Price-text color for index 1, the same five Bucket constants.
		/// </summary>
		public void TxtPriceColor_1_Silver()
		{
			_txtPriceColor_1.PostStateMachineEvent(BucketSilver);
		}

		public void TxtPriceColor_1_Golden()
		{
			_txtPriceColor_1.PostStateMachineEvent(BucketGolden);
		}

		public void TxtPriceColor_1_Blue()
		{
			_txtPriceColor_1.PostStateMachineEvent(BucketBlue);
		}

		public void TxtPriceColor_1_Red()
		{
			_txtPriceColor_1.PostStateMachineEvent(BucketRed);
		}

		public void TxtPriceColor_1_Green()
		{
			_txtPriceColor_1.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Price socket 2, same six events.
		/// </summary>
		public void PriceSocket_2_ShowPrice()
		{
			_priceSocket_2.PostStateMachineEvent("showPrice");
		}

		public void PriceSocket_2_DefaultPrice()
		{
			_priceSocket_2.PostStateMachineEvent("defaultPrice");
		}

		public void PriceSocket_2_DarkPrice()
		{
			_priceSocket_2.PostStateMachineEvent(DarkRewardState);
		}

		public void PriceSocket_2_WinPrice()
		{
			_priceSocket_2.PostStateMachineEvent(WinRewardState);
		}

		public void PriceSocket_2_HighlightPrice()
		{
			_priceSocket_2.PostStateMachineEvent("highlightPrice");
		}

		public void PriceSocket_2_HidePrice()
		{
			_priceSocket_2.PostStateMachineEvent("hidePrice");
		}

		/// <summary>
		/// Price-text color for index 2.
		/// </summary>
		public void TxtPriceColor_2_Silver()
		{
			_txtPriceColor_2.PostStateMachineEvent(BucketSilver);
		}

		public void TxtPriceColor_2_Golden()
		{
			_txtPriceColor_2.PostStateMachineEvent(BucketGolden);
		}

		public void TxtPriceColor_2_Blue()
		{
			_txtPriceColor_2.PostStateMachineEvent(BucketBlue);
		}

		public void TxtPriceColor_2_Red()
		{
			_txtPriceColor_2.PostStateMachineEvent(BucketRed);
		}

		public void TxtPriceColor_2_Green()
		{
			_txtPriceColor_2.PostStateMachineEvent(BucketGreen);
		}

		/// <summary>
		/// Price socket 3, the last price socket here, with the same six events.
		/// </summary>
		public void PriceSocket_3_ShowPrice()
		{
			_priceSocket_3.PostStateMachineEvent("showPrice");
		}

		public void PriceSocket_3_DefaultPrice()
		{
			_priceSocket_3.PostStateMachineEvent("defaultPrice");
		}

		public void PriceSocket_3_DarkPrice()
		{
			_priceSocket_3.PostStateMachineEvent(DarkRewardState);
		}

		public void PriceSocket_3_WinPrice()
		{
			_priceSocket_3.PostStateMachineEvent(WinRewardState);
		}

		public void PriceSocket_3_HighlightPrice()
		{
			_priceSocket_3.PostStateMachineEvent("highlightPrice");
		}

		public void PriceSocket_3_HidePrice()
		{
			_priceSocket_3.PostStateMachineEvent("hidePrice");
		}

		/// <summary>
		/// Price-text color for index 3. As with indexes 0 to 2, changing this color is independent
		/// of changing its price socket's state.
		/// </summary>
		public void TxtPriceColor_3_Silver()
		{
			_txtPriceColor_3.PostStateMachineEvent(BucketSilver);
		}

		public void TxtPriceColor_3_Golden()
		{
			_txtPriceColor_3.PostStateMachineEvent(BucketGolden);
		}

		public void TxtPriceColor_3_Blue()
		{
			_txtPriceColor_3.PostStateMachineEvent(BucketBlue);
		}

		public void TxtPriceColor_3_Red()
		{
			_txtPriceColor_3.PostStateMachineEvent(BucketRed);
		}

		public void TxtPriceColor_3_Green()
		{
			_txtPriceColor_3.PostStateMachineEvent(BucketGreen);
		}

		#endregion Actions
	}
}
#pragma warning restore 114,108
