/*
 * Drives the auction main screen of a loaded V3 scene by binding its named nodes to fields and
 * turning presenter calls into state machine events on those nodes. InitializeComponents looks up
 * each node by id, and each child is found under a parent found earlier. The event methods post to
 * those fields, so the lookups must be done before any of them runs. A bid update goes through
 * UpdateCurrentBid: it hides any open chat bubble, picks the SKU or coin animation from _hasSku,
 * and shifts the bid value once. Sounds are played by node id, and three of those ids also move
 * the chat bubble from once to twice to sold.
 */
#region Using Directives

using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.View.Customization;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;
using XLog;

#endregion

namespace BRITEVEX.Auctions.View.Popup
{
	/// <summary>
	/// Binds the view to its scene resource, which is built as a node plus its own content manager
	/// in the V3 scene format. The class serves both as the main screen and as the auctioneer view.
	/// </summary>
	[SceneResource("Auction/MainScreen/sceneAuctionMainScreen@.object", ScreenConstructor.NodeAndContentManager, SceneVersion.V3)]
	public class AuctionsMainScreen : AuctionsPopupBase, IAuctionsMainScreen, IAuctionsAuctioneer, IPresenterView
	{
		/// <summary>
		/// Text length at which the bid-value scaling in UpdateCurrentBid switches from the
		/// length/12 factor to the 0.08-per-character factor. The formula there writes this value
		/// as the literal 12.
		/// </summary>
		private const float MaximumTextLengthBeforeScale = 12f;

		/// <summary>
		/// Text length above which the bid-value factor in UpdateCurrentBid stops growing and is
		/// held at 1.2. The formula writes this value as the literal 15.
		/// </summary>
		private const float MaximumTextLengthLimitedScale = 15f;

		private const float DefaultTextScale = 1f;

		/// <summary>
		/// Highest factor the bid-value width formula reaches. A text of 15 characters gives 0.08 ×
		/// 15 = 1.2, and any longer text uses 1.2 directly.
		/// </summary>
		private const float LimitedTextScale = 1.2f;

		/// <summary>
		/// The three sound names below are the sound node ids checked in
		/// TriggerAuctioneerStateIfNeeded. Playing any other id plays only the sound and leaves the
		/// chat bubble as it is.
		/// </summary>
		private const string GoingOnceSoundName = "goingOnceSound";

		private const string GoingTwiceSoundName = "goingTwiceSound";

		private const string SoldSoundName = "soldSound";

		private static readonly Logger Log = LogManager.Default.GetLogger("AuctionsMainScreen", null);

		/// <summary>
		/// Holds content added from outside through CurtainsContainer. It is created in the
		/// constructor as a child of the scene object, and this screen destroys its children when
		/// it is disposed.
		/// </summary>
		private readonly ContainerNode _curtainsContainer;

		/// <summary>
		/// Set only by AddSkuToPrize, and nothing here sets it back to false. When true,
		/// UpdateCurrentBid uses the setValue animation and realigns the bid value instead of using
		/// the coin animation.
		/// </summary>
		private bool _hasSku;

		/// <summary>
		/// Stays true once the bid value has been shifted, so the offset in UpdateCurrentBid is
		/// applied only once. A second shift would move the bid value again from an already
		/// adjusted position.
		/// </summary>
		private bool _positionFixed;

		/// <summary>
		/// Scene nodes looked up by id in InitializeComponents. A field whose name joins two ids,
		/// such as _scaleshoe_r, holds the node with the second id found under the node with the
		/// first. That keeps it apart from an auctioneer mesh with the same id, such as _shoe_r.
		/// </summary>
		public ControlNode _auctionMainScreen;
		public ControlNode _backgroundSoundMusic;
		public ControlNode _backgroundSoundCrowd;
		public ContainerNode _backgroundHolder;
		public SpriteNode _backgroundHolderDefault;
		public ControlNode _auctioneer;
		public ControlNode _containerPromoted;
		public ContainerNode _podiumDynamic;
		public SpriteNode _podiumDefault;
		public ContainerNode _crowdContainer;
		public ControlNode _chatBubbleContainer;
		public ContainerNode _estValueTitle;
		public ContainerNode _estValue;
		public ControlNode _bidValue;
		public ControlNode _title;
		public ControlNode _yellowRaysContainer;
		public ControlNode _coinsExplosions;
		public ControlNode _coinsIncreaseSound;
		public ControlNode _bidThemOnSound;
		public ControlNode _auctioneerMumblingSound;
		public ControlNode _goingOnceSound;
		public ControlNode _goingTwiceSound;
		public ControlNode _iHearABidSound;
		public ControlNode _lastBidSound;
		public ControlNode _fourFourSound;
		public ControlNode _soldSound;
		public ControlNode _wouldYouGiveMoreSound;
		public ContainerNode _root;
		public TexturedMeshNode _wrist_r1;
		public TexturedMeshNode _wrist_r2;
		public TexturedMeshNode _wrist_r3;
		public TexturedMeshNode _shoulder_r;
		public TexturedMeshNode _forearm_r;
		public TexturedMeshNode _hammer_up;
		public TexturedMeshNode _hammer_down;
		public TexturedMeshNode _hammer_blur;
		public TexturedMeshNode _shoe_l;
		public TexturedMeshNode _shoe_r;
		public TexturedMeshNode _jacket_r1;
		public TexturedSkinnerNode _body;
		public TexturedMeshNode _chain_1;
		public TexturedMeshNode _chain_3;
		public TexturedMeshNode _chain_2;
		public TexturedSkinnerNode _jacket_r;
		public TexturedSkinnerNode _jacket_l;
		public TexturedMeshNode _hat_back;
		public TexturedMeshNode _eye_white;
		public TexturedMeshNode _eye_l;
		public TexturedMeshNode _eye_r;
		public TexturedSkinnerNode _face;
		public TexturedMeshNode _eye_close;
		public TexturedMeshNode _chin;
		public TexturedMeshNode _mouth;
		public TexturedMeshNode _mustache_shadow;
		public TexturedSkinnerNode _mustache;
		public TexturedMeshNode _brown_r;
		public TexturedMeshNode _brown_l;
		public TexturedMeshNode _monokle;
		public TexturedSkinnerNode _hat_front;
		public TexturedSkinnerNode _shoulder_l;
		public TexturedMeshNode _shoulder_l3;
		public TexturedMeshNode _shoulder_l2;
		public TexturedSkinnerNode _wrist_l;
		public TexturedMeshNode _wrist_l2;
		public TexturedMeshNode _fingers_l;
		public TexturedMeshNode _wrist_l3;
		public TexturedSkinnerNode _forearm_l;
		public TexturedMeshNode _forearm_l2;
		public TexturedMeshNode _forearm_l21;
		public TexturedMeshNode _wrist_l4;
		public TexturedMeshNode _forearm_l3;
		public TexturedMeshNode _fingers_r1;
		public TexturedMeshNode _sweep;
		public TexturedMeshNode _star_7;
		public BitmapTextNode _promotedTxt;
		/// <summary>
		/// Twenty crowd slots, person_1 to person_20, found under _crowdContainer. PlaceBidder
		/// finds the same slots again by building the id from a place number.
		/// </summary>
		public ContainerNode _person_20;
		public ContainerNode _person_19;
		public ContainerNode _person_18;
		public ContainerNode _person_16;
		public ContainerNode _person_15;
		public ContainerNode _person_14;
		public ContainerNode _person_12;
		public ContainerNode _person_11;
		public ContainerNode _person_10;
		public ContainerNode _person_17;
		public ContainerNode _person_9;
		public ContainerNode _person_8;
		public ContainerNode _person_7;
		public ContainerNode _person_13;
		public ContainerNode _person_1;
		public ContainerNode _person_2;
		public ContainerNode _person_3;
		public ContainerNode _person_4;
		public ContainerNode _person_5;
		public ContainerNode _person_6;
		public ContainerNode _chatBubbleStates;
		public ColorCorrectionNode _estValueTitleStyle;
		public ColorCorrectionNode _estValueTitleColor;
		public BitmapTextNode _est_valueTxt;
		public BitmapTextNode _prizeTxt;
		public ContainerNode _rewardsIcon;
		public BitmapTextNode _titleTxt;
		public ContainerNode _coinsExplosion;
		/// <summary>
		/// Every mesh with id hat_front3 under the auctioneer, returned as a collection by
		/// FindAllById. It is separate from _hat_front3, which is the single container with that id
		/// under the body's face node.
		/// </summary>
		public IReadOnlyCollection<TexturedMeshNode> _auctioneerhat_front3;
		public ContainerNode _scale;
		public ContainerNode _chatTextContainer;
		public BitmapTextNode _estValueTitleStyleTxt;
		public BitmapTextNode _estValueTitleTxt;
		public ControlNode _rewardIconContainer;
		public ContainerNode _scaleshoe_r;
		public ContainerNode _scaleshoe_l;
		public ContainerNode _scalehammer_blur;
		public ContainerNode _chatBubbleTextOnce;
		public ContainerNode _chatBubbleTextTwice;
		public ContainerNode _chatBubbleTextSold;
		public ContainerNode _rewardsIconPlaceholder;
		public ContainerNode _shoe_rbody;
		public ContainerNode _chatBubbleTextOncechatBubbleStyle;
		public ContainerNode _chatBubbleTextTwicechatBubbleStyle;
		public ContainerNode _chatBubbleTextSoldchatBubbleStyle;
		public ColorCorrectionNode _chatBubbleTextOncechatBubbleColor;
		public ColorCorrectionNode _chatBubbleTextTwicechatBubbleColor;
		public ColorCorrectionNode _chatBubbleTextSoldchatBubbleColor;
		public ContainerNode _bodyjacket_l;
		public ContainerNode _bodyshoulder_l;
		public ContainerNode _jacket_r2;
		public ContainerNode _bodyshoulder_r;
		public ContainerNode _bodyface;
		public ContainerNode _3d_stomach;
		public ContainerNode _chain_4;
		public ContainerNode _bodyforearm_l2;
		public ContainerNode _bodywrist_l2;
		public ContainerNode _bodyshoulder_l2;
		public ContainerNode _bodyshoulder_l3;
		public ContainerNode _bodyforearm_l3;
		public BitmapTextNode _chatBubbleStyleTxtOnce;
		public BitmapTextNode _chatBubbleBaseTxtOnce;
		public BitmapTextNode _chatBubbleStyleTxtTwice;
		public BitmapTextNode _chatBubbleBaseTxtTwice;
		public BitmapTextNode _chatBubbleStyleTxtSold;
		public BitmapTextNode _chatBubbleBaseTxtSold;
		public ContainerNode _3d_jacket_l;
		public ContainerNode _shoulder_lforearm_l;
		public ContainerNode _3d_shoulderl;
		public ContainerNode _shoulder_lwrist_l4;
		public ContainerNode _shoulder_lforearm_l21;
		public ContainerNode _3d_jacket_r;
		public ContainerNode _shoulder_rforearm_r;
		public ContainerNode _facehat_front;
		public ContainerNode _3d_face;
		public ContainerNode _hat_front3;
		public ContainerNode _3d_stomachchain_1;
		public ContainerNode _forearm_l3wrist_l3;
		public ContainerNode _forearm_lwrist_l;
		public ContainerNode _3d_forearml;
		public ContainerNode _wrist_r;
		public ContainerNode _3d_hatfront;
		public ContainerNode _hat_fronthat_back;
		public ContainerNode _3d_facechin;
		public ContainerNode _eyes;
		public ContainerNode _3d_facemustache;
		public ContainerNode _3d_facemonokle;
		public ContainerNode _3d_facebrown_r;
		public ContainerNode _3d_facebrown_l;
		public ContainerNode _chain_1chain_3;
		public ContainerNode _hat_move;
		public ContainerNode _wrist_l3fingers_l;
		public ContainerNode _3d_wristl;
		public ContainerNode _wrist_rhammer_up;
		public ContainerNode _mustache2;
		public ContainerNode _mustache8;
		public ContainerNode _mustachemustache_shadow;
		public ContainerNode _star;
		public ContainerNode _mustache3;
		public ContainerNode _mustache9;
		public ContainerNode _mustache4;
		public ContainerNode _mustache10;
		public ContainerNode _mustache5;
		public ContainerNode _mustache11;
		public ContainerNode _mustache6;
		public ContainerNode _mustache12;
		public ContainerNode _mustache7;
		public ContainerNode _mustache13;

		/// <summary>
		/// Exposes the screen-owned container so other code can add curtain content on top of the
		/// scene. Whatever is added there is destroyed when this screen is disposed.
		/// </summary>
		public ContainerNode CurtainsContainer
		{
			get
			{
				return _curtainsContainer;
			}
		}

		/// <summary>
		/// Calls the base with a trailing 0, then adds the curtain container to the scene object.
		/// The curtain container is added after the scene content, so it sits last among the scene
		/// object's children.
		/// </summary>
		public AuctionsMainScreen(ContainerNode node, IHierarchicContentManager contentManager)
			: base(node, contentManager, 0)
		{
			_curtainsContainer = new ContainerNode(Game, 0);
			_sceneObject.AddChild(_curtainsContainer);
			// Starts the reward icon in its default state. This needs _rewardIconContainer to be
			// assigned already when the constructor body runs. SetSkuImage later switches it to
			// the dynamic state.
			RewardIconContainer_RewardDefault();
		}

		/// <summary>
		/// Formats the estimate with comma grouping via ToCommaSeparatedString and writes it
		/// straight into the estimate text node, with no animation and no state event.
		/// </summary>
		public void SetEstimatedValue(double coins)
		{
			_est_valueTxt.TextRenderer.Text = coins.ToCommaSeparatedString();
		}

		/// <summary>
		/// Writes the formatted bid into prizeTxt. UpdateCurrentBid measures the length of this
		/// same text, so this method should run before UpdateCurrentBid for the width formula to
		/// use the new value.
		/// </summary>
		public void SetCurrentBidValue(double coins)
		{
			_prizeTxt.TextRenderer.Text = coins.ToCommaSeparatedString();
		}

		/// <summary>
		/// Only sets a flag. It shows nothing by itself; the flag changes how later calls to
		/// UpdateCurrentBid animate and lay out the bid value.
		/// </summary>
		public void AddSkuToPrize()
		{
			_hasSku = true;
		}

		/// <summary>
		/// Attaches a bidder view to the crowd slot whose id is "person_" followed by place. For
		/// example, place 7 looks up person_7. The scene defines slots 1 to 20.
		/// </summary>
		public void PlaceBidder(int place, AuctionsBidderView bidder)
		{
			ContainerNode containerNode = _crowdContainer.FindById<ContainerNode>(string.Format("person_{0}", place));
			if (containerNode != null)
			{
				containerNode.AddChild(bidder);
				return;
			}
			// When no slot with that id exists, such as place 0 or 21, the bidder is not added to
			// the scene and only an error is logged.
			Log.Error(string.Format("Character place {0} not supported", place), null);
		}

		/// <summary>
		/// Runs on every bid: hides any open bubble, plays the bid-value animation, then restarts
		/// the title animation.
		/// </summary>
		public void UpdateCurrentBid()
		{
			HideBubble();
			// With a SKU, the prize text shares its row with the reward icon, so the row is
			// re-centred. Without a SKU, only the coin-value animation is played.
			if (_hasSku)
			{
				BidValue_SetValueAnimated();
				// Waits until the reward icon has a positive width, that is, once it has content.
				// Until then, each call re-checks the condition, and the shift happens on the
				// first call where it holds.
				if (_rewardsIcon.BoundingRect.Width > 0 && !_positionFixed)
				{
					_positionFixed = true;
					// Estimates the visible width of text plus icon. The factor is length/12 for
					// fewer than 12 characters, 0.08 × length for 12 to 15, and 1.2 above 15. It
					// scales prizeTxt's box width, and the icon width is added. Example:
					// "1,234,567" has 9 characters, so 0.75 × 200 + 40 = 190.
					float num = (((_prizeTxt.TextRenderer.Text.Length >= 12) ? ((_prizeTxt.TextRenderer.Text.Length <= 15) ? (0.080000006f * _prizeTxt.TextRenderer.Text.Length) : 1.2f) : (0.083333336f * _prizeTxt.TextRenderer.Text.Length)) * (float)_prizeTxt.BoundingRect.Width + (float)_rewardsIcon.BoundingRect.Width);
					// Moves bidValue so its right edge lands where the estimated content ends,
					// then centres that content against the title. Example: PositionX 0, bidValue
					// width 250, num 190, title width 300 gives 0 − 250 + 190 − (190 − 300)/2 =
					// −5.
					_bidValue.TransformModel.PositionX = _bidValue.TransformModel.PositionX - (float)_bidValue.BoundingRect.Width + num - (num - (float)_title.BoundingRect.Width) / 2f;
				}
			}
			else
			{
				BidValue_CoinsValueAnimated();
			}
			AnimateTitle();
		}

		/// <summary>
		/// Closes whichever chat bubble is showing before a new bid is shown. Once and Twice share
		/// the single hideBubbleTwice event, and Sold has its own.
		/// </summary>
		private void HideBubble()
		{
			// Either the Once or the Twice text being visible is enough to send the shared hide
			// event. A bubble that is already hidden gets no event.
			if (!_chatBubbleTextOnce.Hidden || !_chatBubbleTextTwice.Hidden)
			{
				ChatBubbleContainer_HideBubbleTwice();
			}
			if (!_chatBubbleTextSold.Hidden)
			{
				ChatBubbleContainer_HideBubbleSold();
			}
		}

		private void AnimateTitle()
		{
			Title_AnimatedTitle();
		}

		/// <summary>
		/// Only starts the crowd background sound. The crowd's visuals are set up through
		/// PlaceBidder.
		/// </summary>
		public void EnableCrowd()
		{
			BackgroundSoundCrowd_Play();
		}

		/// <summary>
		/// Puts the auctioneer into idle and hides all three bubble texts before the show
		/// transition starts. A bubble left visible from an earlier round is therefore not carried
		/// into the intro.
		/// </summary>
		public Task Show()
		{
			Auctioneer_Idle();
			_chatBubbleTextOnce.Hidden = (_chatBubbleTextTwice.Hidden = (_chatBubbleTextSold.Hidden = true));
			// The returned task follows the showMainScreen event, so a caller can await the intro.
			// It cannot be cancelled, because a default token is passed.
			return _auctionMainScreen.PostStateMachineEventAsync("showMainScreen", default(CancellationToken));
		}

		/// <summary>
		/// Passes the image stream together with the default background sprite and the dynamic
		/// holder to HandleCustomImage, which decides between them. The same pattern is used for
		/// the podium below.
		/// </summary>
		public void SetCustomBackground(Stream stream)
		{
			stream.HandleCustomImage(_backgroundHolderDefault, _backgroundHolder);
		}

		public void SetCustomPodium(Stream stream)
		{
			stream.HandleCustomImage(_podiumDefault, _podiumDynamic);
		}

		/// <summary>
		/// Switches the reward icon to its dynamic state first, then adds the streamed image into
		/// the placeholder. This gives _rewardsIcon the non-zero width that UpdateCurrentBid waits
		/// for before aligning the bid value.
		/// </summary>
		public void SetSkuImage(Stream stream)
		{
			RewardIconContainer_RewardDynamic();
			stream.AddCustomImage(_rewardsIconPlaceholder);
		}

		/// <summary>
		/// Sends static first, so the auctioneer leaves its current animation, then posts the
		/// requested event name unchanged. The returned task follows that second event. An event
		/// name the auctioneer state machine lacks is passed on unchecked.
		/// </summary>
		public Task PlayAuctioneerAnimation(string animation)
		{
			Auctioneer_Static();
			return _auctioneer.PostStateMachineEventAsync(animation, CancellationToken.None);
		}

		/// <summary>
		/// Looks up the sound anywhere under the main screen by its node id. An unknown id returns
		/// quietly, without a bubble change or a log entry.
		/// </summary>
		public void PlayAuctioneerSound(string sound)
		{
			ControlNode controlNode = _auctionMainScreen.FindById<ControlNode>(sound);
			if (controlNode == null)
			{
				return;
			}
			// The bubble and related effects are triggered only after the sound node has been
			// found. A missing sound node therefore also skips the going or sold transition.
			TriggerAuctioneerStateIfNeeded(sound);
			// Posting off before play sends the node through its off state first, so a repeat
			// request does not arrive while the node is still in its playing state.
			controlNode.PostStateMachineEvent("off");
			controlNode.PostStateMachineEvent("play");
		}

		/// <summary>
		/// Same lookup as PlayAuctioneerSound, but it only sends off. It never changes the chat
		/// bubble.
		/// </summary>
		public void StopAuctioneerSound(string sound)
		{
			ControlNode controlNode = _auctionMainScreen.FindById<ControlNode>(sound);
			if (controlNode == null)
			{
				return;
			}
			controlNode.PostStateMachineEvent("off");
		}

		public void ShowPromoted()
		{
			ContainerPromoted_ShowPromoted();
		}

		/// <summary>
		/// Maps the three named sounds to their bubble step: once shows the bubble, twice changes
		/// once to twice, and sold changes twice to sold. The steps assume this order, since each
		/// transition event names the state it comes from.
		/// </summary>
		private void TriggerAuctioneerStateIfNeeded(string soundName)
		{
			switch (soundName)
			{
				case GoingOnceSoundName:
					GoingOnce();
					break;
				case GoingTwiceSoundName:
					GoingTwice();
					break;
				case SoldSoundName:
					Sold();
					break;
			}
		}

		private void GoingOnce()
		{
			ChatBubbleContainer_ShowBubbleOnce();
		}

		private void GoingTwice()
		{
			ChatBubbleContainer_OnceToTwice();
		}

		/// <summary>
		/// The sold step changes the bubble to sold, fires the coin explosion, plays the last-bid
		/// sound and restarts the title animation. It is reached through
		/// PlayAuctioneerSound("soldSound").
		/// </summary>
		private void Sold()
		{
			ChatBubbleContainer_TwiceToSold();
			CoinsExplosions_CoinsExplosionAction();
			LastBidSound_Play();
			AnimateTitle();
		}

		/// <summary>
		/// Only on explicit disposal, destroys all content added to the curtain container, then
		/// lets the base release the rest of the scene.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_curtainsContainer.RemoveAllChildren(ComponentRemoveMode.Destroy);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The methods from here to InitializeComponents each post one fixed event name to one
		/// scene node. The name must match a state defined in the scene file, and the shown code
		/// does not check it.
		/// </summary>
		public void AuctionMainScreen_Default()
		{
			_auctionMainScreen.PostStateMachineEvent("default");
		}

		public void AuctionMainScreen_ShowMainScreen()
		{
			_auctionMainScreen.PostStateMachineEvent("showMainScreen");
		}

		public void AuctionMainScreen_IdleMainScreen()
		{
			_auctionMainScreen.PostStateMachineEvent("idleMainScreen");
		}

		/// <summary>
		/// Auctioneer events come in pairs: a plain name and a "_repeat" variant.
		/// PlayAuctioneerAnimation can also post any of these names passed in as a string.
		/// </summary>
		public void Auctioneer_Default()
		{
			_auctioneer.PostStateMachineEvent("default");
		}

		public void Auctioneer_CelebrationBig()
		{
			_auctioneer.PostStateMachineEvent("celebration_big");
		}

		public void Auctioneer_CelebrationSmall()
		{
			_auctioneer.PostStateMachineEvent("celebration_small");
		}

		public void Auctioneer_Bid()
		{
			_auctioneer.PostStateMachineEvent("bid");
		}

		public void Auctioneer_Going()
		{
			_auctioneer.PostStateMachineEvent("going");
		}

		public void Auctioneer_Idle()
		{
			_auctioneer.PostStateMachineEvent("idle");
		}

		public void Auctioneer_NotsoldDown()
		{
			_auctioneer.PostStateMachineEvent("notsold_down");
		}

		public void Auctioneer_NotsoldLeft()
		{
			_auctioneer.PostStateMachineEvent("notsold_left");
		}

		public void Auctioneer_PointingLeft()
		{
			_auctioneer.PostStateMachineEvent("pointing_left");
		}

		public void Auctioneer_PointingRight()
		{
			_auctioneer.PostStateMachineEvent("pointing_right");
		}

		public void Auctioneer_Sold()
		{
			_auctioneer.PostStateMachineEvent("sold");
		}

		public void Auctioneer_Static()
		{
			_auctioneer.PostStateMachineEvent("static");
		}

		public void Auctioneer_BidRepeat()
		{
			_auctioneer.PostStateMachineEvent("bid_repeat");
		}

		public void Auctioneer_CelebrationBigRepeat()
		{
			_auctioneer.PostStateMachineEvent("celebration_big_repeat");
		}

		public void Auctioneer_CelebrationSmallRepeat()
		{
			_auctioneer.PostStateMachineEvent("celebration_small_repeat");
		}

		public void Auctioneer_GoingRepeat()
		{
			_auctioneer.PostStateMachineEvent("going_repeat");
		}

		public void Auctioneer_IdleRepeat()
		{
			_auctioneer.PostStateMachineEvent("idle_repeat");
		}

		public void Auctioneer_NotsoldDownRepeat()
		{
			_auctioneer.PostStateMachineEvent("notsold_down_repeat");
		}

		public void Auctioneer_NotsoldLeftRepeat()
		{
			_auctioneer.PostStateMachineEvent("notsold_left_repeat");
		}

		public void Auctioneer_PointingLeftRepeat()
		{
			_auctioneer.PostStateMachineEvent("pointing_left_repeat");
		}

		public void Auctioneer_PointingRightRepeat()
		{
			_auctioneer.PostStateMachineEvent("pointing_right_repeat");
		}

		public void Auctioneer_SoldRepeat()
		{
			_auctioneer.PostStateMachineEvent("sold_repeat");
		}

		public void Auctioneer_StaticRepeat()
		{
			_auctioneer.PostStateMachineEvent("static_repeat");
		}

		public void ContainerPromoted_EmptyPromoted()
		{
			_containerPromoted.PostStateMachineEvent("emptyPromoted");
		}

		public void ContainerPromoted_ShowPromoted()
		{
			_containerPromoted.PostStateMachineEvent("showPromoted");
		}

		public void ContainerPromoted_IdlePromoted()
		{
			_containerPromoted.PostStateMachineEvent("idlePromoted");
		}

		public void ContainerPromoted_HidePromoted()
		{
			_containerPromoted.PostStateMachineEvent("hidePromoted");
		}

		public void ChatBubbleContainer_Default()
		{
			_chatBubbleContainer.PostStateMachineEvent("default");
		}

		public void ChatBubbleContainer_ShowBubbleOnce()
		{
			_chatBubbleContainer.PostStateMachineEvent("showBubbleOnce");
		}

		public void ChatBubbleContainer_OnceToTwice()
		{
			_chatBubbleContainer.PostStateMachineEvent("onceToTwice");
		}

		/// <summary>
		/// Closes the bubble whether it shows the Once or the Twice text. HideBubble relies on this
		/// for both cases.
		/// </summary>
		public void ChatBubbleContainer_HideBubbleTwice()
		{
			_chatBubbleContainer.PostStateMachineEvent("hideBubbleTwice");
		}

		public void ChatBubbleContainer_TwiceToSold()
		{
			_chatBubbleContainer.PostStateMachineEvent("twiceToSold");
		}

		public void ChatBubbleContainer_HideBubbleSold()
		{
			_chatBubbleContainer.PostStateMachineEvent("hideBubbleSold");
		}

		public void BidValue_CoinsValue()
		{
			_bidValue.PostStateMachineEvent("coinsValue");
		}

		public void BidValue_CoinsValueAnimated()
		{
			_bidValue.PostStateMachineEvent("coinsValueAnimated");
		}

		public void BidValue_SetValue()
		{
			_bidValue.PostStateMachineEvent("setValue");
		}

		/// <summary>
		/// The event UpdateCurrentBid uses when a SKU is part of the prize. The non-animated
		/// setValue and coinsValue events are not used anywhere in this class.
		/// </summary>
		public void BidValue_SetValueAnimated()
		{
			_bidValue.PostStateMachineEvent("setValueAnimated");
		}

		/// <summary>
		/// Posted from the constructor as the starting state. It stays in effect until SetSkuImage
		/// moves the icon to rewardDynamic.
		/// </summary>
		public void RewardIconContainer_RewardDefault()
		{
			_rewardIconContainer.PostStateMachineEvent("rewardDefault");
		}

		public void RewardIconContainer_RewardDynamic()
		{
			_rewardIconContainer.PostStateMachineEvent("rewardDynamic");
		}

		public void Title_StaticTitle()
		{
			_title.PostStateMachineEvent("staticTitle");
		}

		public void Title_AnimatedTitle()
		{
			_title.PostStateMachineEvent("animatedTitle");
		}

		public void YellowRaysContainer_YellowRaysEmpty()
		{
			_yellowRaysContainer.PostStateMachineEvent("yellowRaysEmpty");
		}

		public void YellowRaysContainer_YellowRaysAction()
		{
			_yellowRaysContainer.PostStateMachineEvent("yellowRaysAction");
		}

		public void CoinsExplosions_CoinsExplosionEmpty()
		{
			_coinsExplosions.PostStateMachineEvent("coinsExplosionEmpty");
		}

		/// <summary>
		/// Fired only from Sold in this class. The matching empty event resets the effect.
		/// </summary>
		public void CoinsExplosions_CoinsExplosionAction()
		{
			_coinsExplosions.PostStateMachineEvent("coinsExplosionAction");
		}

		public void CoinsIncreaseSound_Off()
		{
			_coinsIncreaseSound.PostStateMachineEvent("off");
		}

		public void CoinsIncreaseSound_Play()
		{
			_coinsIncreaseSound.PostStateMachineEvent("play");
		}

		public void BidThemOnSound_Off()
		{
			_bidThemOnSound.PostStateMachineEvent("off");
		}

		public void BidThemOnSound_Play()
		{
			_bidThemOnSound.PostStateMachineEvent("play");
		}

		public void AuctioneerMumblingSound_Off()
		{
			_auctioneerMumblingSound.PostStateMachineEvent("off");
		}

		public void AuctioneerMumblingSound_Play()
		{
			_auctioneerMumblingSound.PostStateMachineEvent("play");
		}

		public void GoingOnceSound_Off()
		{
			_goingOnceSound.PostStateMachineEvent("off");
		}

		public void GoingOnceSound_Play()
		{
			_goingOnceSound.PostStateMachineEvent("play");
		}

		public void GoingTwiceSound_Off()
		{
			_goingTwiceSound.PostStateMachineEvent("off");
		}

		public void GoingTwiceSound_Play()
		{
			_goingTwiceSound.PostStateMachineEvent("play");
		}

		public void IHearABidSound_Off()
		{
			_iHearABidSound.PostStateMachineEvent("off");
		}

		public void IHearABidSound_Play()
		{
			_iHearABidSound.PostStateMachineEvent("play");
		}

		public void LastBidSound_Off()
		{
			_lastBidSound.PostStateMachineEvent("off");
		}

		/// <summary>
		/// Played as part of the sold step, on top of the sold sound that PlayAuctioneerSound
		/// itself starts.
		/// </summary>
		public void LastBidSound_Play()
		{
			_lastBidSound.PostStateMachineEvent("play");
		}

		public void FourFourSound_Off()
		{
			_fourFourSound.PostStateMachineEvent("off");
		}

		public void FourFourSound_Play()
		{
			_fourFourSound.PostStateMachineEvent("play");
		}

		public void SoldSound_Off()
		{
			_soldSound.PostStateMachineEvent("off");
		}

		public void SoldSound_Play()
		{
			_soldSound.PostStateMachineEvent("play");
		}

		public void WouldYouGiveMoreSound_Off()
		{
			_wouldYouGiveMoreSound.PostStateMachineEvent("off");
		}

		public void WouldYouGiveMoreSound_Play()
		{
			_wouldYouGiveMoreSound.PostStateMachineEvent("play");
		}

		public void BackgroundSoundMusic_Off()
		{
			_backgroundSoundMusic.PostStateMachineEvent("off");
		}

		public void BackgroundSoundMusic_Play()
		{
			_backgroundSoundMusic.PostStateMachineEvent("play");
		}

		public void BackgroundSoundCrowd_Off()
		{
			_backgroundSoundCrowd.PostStateMachineEvent("off");
		}

		/// <summary>
		/// EnableCrowd calls this. The music track has its own separate pair of methods.
		/// </summary>
		public void BackgroundSoundCrowd_Play()
		{
			_backgroundSoundCrowd.PostStateMachineEvent("play");
		}

		/// <summary>
		/// Resolves every node field from the loaded scene. Each lookup searches under a node
		/// resolved earlier, so moving a line above its parent's lookup makes it search from an
		/// unassigned field.
		/// </summary>
		protected override void InitializeComponents()
		{
			// The main screen and the two background sound nodes are found from the scene root.
			// Everything else is found under the main screen or one of its descendants.
			_auctionMainScreen = _sceneObject.FindById<ControlNode>("auctionMainScreen", '\0');
			_backgroundSoundMusic = _sceneObject.FindById<ControlNode>("backgroundSoundMusic", '\0');
			_backgroundSoundCrowd = _sceneObject.FindById<ControlNode>("backgroundSoundCrowd", '\0');
			// The holder and its default sprite are the pair passed to HandleCustomImage by
			// SetCustomBackground. The podium pair below works the same way.
			_backgroundHolder = _auctionMainScreen.FindById<ContainerNode>("BackgroundHolder", '\0');
			_backgroundHolderDefault = _auctionMainScreen.FindById<SpriteNode>("BackgroundHolderDefault", '\0');
			_auctioneer = _auctionMainScreen.FindById<ControlNode>("auctioneer", '\0');
			_containerPromoted = _auctionMainScreen.FindById<ControlNode>("containerPromoted", '\0');
			_podiumDynamic = _auctionMainScreen.FindById<ContainerNode>("podiumDynamic", '\0');
			_podiumDefault = _auctionMainScreen.FindById<SpriteNode>("podiumDefault", '\0');
			_crowdContainer = _auctionMainScreen.FindById<ContainerNode>("crowdContainer", '\0');
			_chatBubbleContainer = _auctionMainScreen.FindById<ControlNode>("chatBubbleContainer", '\0');
			_estValueTitle = _auctionMainScreen.FindById<ContainerNode>("estValueTitle", '\0');
			_estValue = _auctionMainScreen.FindById<ContainerNode>("estValue", '\0');
			_bidValue = _auctionMainScreen.FindById<ControlNode>("bidValue", '\0');
			_title = _auctionMainScreen.FindById<ControlNode>("title", '\0');
			_yellowRaysContainer = _auctionMainScreen.FindById<ControlNode>("yellowRaysContainer", '\0');
			_coinsExplosions = _auctionMainScreen.FindById<ControlNode>("coinsExplosions", '\0');
			_coinsIncreaseSound = _auctionMainScreen.FindById<ControlNode>("coinsIncreaseSound", '\0');
			_bidThemOnSound = _auctionMainScreen.FindById<ControlNode>("bidThemOnSound", '\0');
			_auctioneerMumblingSound = _auctionMainScreen.FindById<ControlNode>("auctioneerMumblingSound", '\0');
			// These ids match the sound name constants, so PlayAuctioneerSound("goingOnceSound")
			// finds the same node as _goingOnceSound.
			_goingOnceSound = _auctionMainScreen.FindById<ControlNode>("goingOnceSound", '\0');
			_goingTwiceSound = _auctionMainScreen.FindById<ControlNode>("goingTwiceSound", '\0');
			_iHearABidSound = _auctionMainScreen.FindById<ControlNode>("iHearABidSound", '\0');
			_lastBidSound = _auctionMainScreen.FindById<ControlNode>("lastBidSound", '\0');
			_fourFourSound = _auctionMainScreen.FindById<ControlNode>("fourFourSound", '\0');
			_soldSound = _auctionMainScreen.FindById<ControlNode>("soldSound", '\0');
			_wouldYouGiveMoreSound = _auctionMainScreen.FindById<ControlNode>("wouldYouGiveMoreSound", '\0');
			// The auctioneer's rig meshes are searched anywhere under the auctioneer node. Where
			// the same id appears more than once, the lookups further down reach a specific copy
			// by starting from a nearer parent.
			_root = _auctioneer.FindById<ContainerNode>("root", '\0');
			_wrist_r1 = _auctioneer.FindById<TexturedMeshNode>("wrist_r1", '\0');
			_wrist_r2 = _auctioneer.FindById<TexturedMeshNode>("wrist_r2", '\0');
			_wrist_r3 = _auctioneer.FindById<TexturedMeshNode>("wrist_r3", '\0');
			_shoulder_r = _auctioneer.FindById<TexturedMeshNode>("shoulder_r", '\0');
			_forearm_r = _auctioneer.FindById<TexturedMeshNode>("forearm_r", '\0');
			_hammer_up = _auctioneer.FindById<TexturedMeshNode>("hammer_up", '\0');
			_hammer_down = _auctioneer.FindById<TexturedMeshNode>("hammer_down", '\0');
			_hammer_blur = _auctioneer.FindById<TexturedMeshNode>("hammer_blur", '\0');
			_shoe_l = _auctioneer.FindById<TexturedMeshNode>("shoe_l", '\0');
			_shoe_r = _auctioneer.FindById<TexturedMeshNode>("shoe_r", '\0');
			_jacket_r1 = _auctioneer.FindById<TexturedMeshNode>("jacket_r1", '\0');
			_body = _auctioneer.FindById<TexturedSkinnerNode>("body", '\0');
			_chain_1 = _auctioneer.FindById<TexturedMeshNode>("chain_1", '\0');
			_chain_3 = _auctioneer.FindById<TexturedMeshNode>("chain_3", '\0');
			_chain_2 = _auctioneer.FindById<TexturedMeshNode>("chain_2", '\0');
			_jacket_r = _auctioneer.FindById<TexturedSkinnerNode>("jacket_r", '\0');
			_jacket_l = _auctioneer.FindById<TexturedSkinnerNode>("jacket_l", '\0');
			_hat_back = _auctioneer.FindById<TexturedMeshNode>("hat_back", '\0');
			_eye_white = _auctioneer.FindById<TexturedMeshNode>("eye_white", '\0');
			_eye_l = _auctioneer.FindById<TexturedMeshNode>("eye_l", '\0');
			_eye_r = _auctioneer.FindById<TexturedMeshNode>("eye_r", '\0');
			_face = _auctioneer.FindById<TexturedSkinnerNode>("face", '\0');
			_eye_close = _auctioneer.FindById<TexturedMeshNode>("eye_close", '\0');
			_chin = _auctioneer.FindById<TexturedMeshNode>("chin", '\0');
			_mouth = _auctioneer.FindById<TexturedMeshNode>("mouth", '\0');
			_mustache_shadow = _auctioneer.FindById<TexturedMeshNode>("mustache_shadow", '\0');
			_mustache = _auctioneer.FindById<TexturedSkinnerNode>("mustache", '\0');
			_brown_r = _auctioneer.FindById<TexturedMeshNode>("brown_r", '\0');
			_brown_l = _auctioneer.FindById<TexturedMeshNode>("brown_l", '\0');
			_monokle = _auctioneer.FindById<TexturedMeshNode>("monokle", '\0');
			_hat_front = _auctioneer.FindById<TexturedSkinnerNode>("hat_front", '\0');
			_shoulder_l = _auctioneer.FindById<TexturedSkinnerNode>("shoulder_l", '\0');
			_shoulder_l3 = _auctioneer.FindById<TexturedMeshNode>("shoulder_l3", '\0');
			_shoulder_l2 = _auctioneer.FindById<TexturedMeshNode>("shoulder_l2", '\0');
			_wrist_l = _auctioneer.FindById<TexturedSkinnerNode>("wrist_l", '\0');
			_wrist_l2 = _auctioneer.FindById<TexturedMeshNode>("wrist_l2", '\0');
			_fingers_l = _auctioneer.FindById<TexturedMeshNode>("fingers_l", '\0');
			_wrist_l3 = _auctioneer.FindById<TexturedMeshNode>("wrist_l3", '\0');
			_forearm_l = _auctioneer.FindById<TexturedSkinnerNode>("forearm_l", '\0');
			_forearm_l2 = _auctioneer.FindById<TexturedMeshNode>("forearm_l2", '\0');
			_forearm_l21 = _auctioneer.FindById<TexturedMeshNode>("forearm_l21", '\0');
			_wrist_l4 = _auctioneer.FindById<TexturedMeshNode>("wrist_l4", '\0');
			_forearm_l3 = _auctioneer.FindById<TexturedMeshNode>("forearm_l3", '\0');
			_fingers_r1 = _auctioneer.FindById<TexturedMeshNode>("fingers_r1", '\0');
			_sweep = _auctioneer.FindById<TexturedMeshNode>("sweep", '\0');
			_star_7 = _auctioneer.FindById<TexturedMeshNode>("star_7", '\0');
			_promotedTxt = _containerPromoted.FindById<BitmapTextNode>("promotedTxt", '\0');
			// Slots are bound in scene order, not number order, and PlaceBidder ignores these
			// fields. It searches _crowdContainer again by id.
			_person_20 = _crowdContainer.FindById<ContainerNode>("person_20", '\0');
			_person_19 = _crowdContainer.FindById<ContainerNode>("person_19", '\0');
			_person_18 = _crowdContainer.FindById<ContainerNode>("person_18", '\0');
			_person_16 = _crowdContainer.FindById<ContainerNode>("person_16", '\0');
			_person_15 = _crowdContainer.FindById<ContainerNode>("person_15", '\0');
			_person_14 = _crowdContainer.FindById<ContainerNode>("person_14", '\0');
			_person_12 = _crowdContainer.FindById<ContainerNode>("person_12", '\0');
			_person_11 = _crowdContainer.FindById<ContainerNode>("person_11", '\0');
			_person_10 = _crowdContainer.FindById<ContainerNode>("person_10", '\0');
			_person_17 = _crowdContainer.FindById<ContainerNode>("person_17", '\0');
			_person_9 = _crowdContainer.FindById<ContainerNode>("person_9", '\0');
			_person_8 = _crowdContainer.FindById<ContainerNode>("person_8", '\0');
			_person_7 = _crowdContainer.FindById<ContainerNode>("person_7", '\0');
			_person_13 = _crowdContainer.FindById<ContainerNode>("person_13", '\0');
			_person_1 = _crowdContainer.FindById<ContainerNode>("person_1", '\0');
			_person_2 = _crowdContainer.FindById<ContainerNode>("person_2", '\0');
			_person_3 = _crowdContainer.FindById<ContainerNode>("person_3", '\0');
			_person_4 = _crowdContainer.FindById<ContainerNode>("person_4", '\0');
			_person_5 = _crowdContainer.FindById<ContainerNode>("person_5", '\0');
			_person_6 = _crowdContainer.FindById<ContainerNode>("person_6", '\0');
			_chatBubbleStates = _chatBubbleContainer.FindById<ContainerNode>("chatBubbleStates", '\0');
			_estValueTitleStyle = _estValueTitle.FindById<ColorCorrectionNode>("estValueTitleStyle", '\0');
			_estValueTitleColor = _estValueTitle.FindById<ColorCorrectionNode>("estValueTitleColor", '\0');
			_est_valueTxt = _estValue.FindById<BitmapTextNode>("est_valueTxt", '\0');
			// The prize text and reward icon under bidValue are the two nodes whose widths
			// UpdateCurrentBid adds together.
			_prizeTxt = _bidValue.FindById<BitmapTextNode>("prizeTxt", '\0');
			_rewardsIcon = _bidValue.FindById<ContainerNode>("rewardsIcon", '\0');
			_titleTxt = _title.FindById<BitmapTextNode>("titleTxt", '\0');
			_coinsExplosion = _coinsExplosions.FindById<ContainerNode>("coinsExplosion", '\0');
			// The only lookup that collects every match, because hat_front3 can appear more than
			// once under the auctioneer. A later line binds a single container with the same id
			// under the face.
			_auctioneerhat_front3 = _auctioneer.FindAllById<TexturedMeshNode>("hat_front3");
			_scale = _root.FindById<ContainerNode>("scale", '\0');
			_chatTextContainer = _chatBubbleStates.FindById<ContainerNode>("chatTextContainer", '\0');
			_estValueTitleStyleTxt = _estValueTitleStyle.FindById<BitmapTextNode>("estValueTitleStyleTxt", '\0');
			_estValueTitleTxt = _estValueTitleColor.FindById<BitmapTextNode>("estValueTitleTxt", '\0');
			_rewardIconContainer = _rewardsIcon.FindById<ControlNode>("rewardIconContainer", '\0');
			_scaleshoe_r = _scale.FindById<ContainerNode>("shoe_r", '\0');
			_scaleshoe_l = _scale.FindById<ContainerNode>("shoe_l", '\0');
			_scalehammer_blur = _scale.FindById<ContainerNode>("hammer_blur", '\0');
			// The three bubble text containers whose Hidden flags Show sets and HideBubble reads
			// to choose the hide event.
			_chatBubbleTextOnce = _chatTextContainer.FindById<ContainerNode>("chatBubbleTextOnce", '\0');
			_chatBubbleTextTwice = _chatTextContainer.FindById<ContainerNode>("chatBubbleTextTwice", '\0');
			_chatBubbleTextSold = _chatTextContainer.FindById<ContainerNode>("chatBubbleTextSold", '\0');
			_rewardsIconPlaceholder = _rewardIconContainer.FindById<ContainerNode>("rewardsIconPlaceholder", '\0');
			// The node with id body is searched under the right shoe's scale container. The arm,
			// face and stomach lookups that follow all start from this node.
			_shoe_rbody = _scaleshoe_r.FindById<ContainerNode>("body", '\0');
			_chatBubbleTextOncechatBubbleStyle = _chatBubbleTextOnce.FindById<ContainerNode>("chatBubbleStyle", '\0');
			_chatBubbleTextTwicechatBubbleStyle = _chatBubbleTextTwice.FindById<ContainerNode>("chatBubbleStyle", '\0');
			_chatBubbleTextSoldchatBubbleStyle = _chatBubbleTextSold.FindById<ContainerNode>("chatBubbleStyle", '\0');
			_chatBubbleTextOncechatBubbleColor = _chatBubbleTextOnce.FindById<ColorCorrectionNode>("chatBubbleColor", '\0');
			_chatBubbleTextTwicechatBubbleColor = _chatBubbleTextTwice.FindById<ColorCorrectionNode>("chatBubbleColor", '\0');
			_chatBubbleTextSoldchatBubbleColor = _chatBubbleTextSold.FindById<ColorCorrectionNode>("chatBubbleColor", '\0');
			// Each lookup below reuses a node found a few lines earlier as its search root. This
			// is how ids that repeat elsewhere in the rig, such as jacket_l or shoulder_l, resolve
			// to the copy inside this body.
			_bodyjacket_l = _shoe_rbody.FindById<ContainerNode>("jacket_l", '\0');
			_bodyshoulder_l = _shoe_rbody.FindById<ContainerNode>("shoulder_l", '\0');
			_jacket_r2 = _shoe_rbody.FindById<ContainerNode>("jacket_r2", '\0');
			_bodyshoulder_r = _shoe_rbody.FindById<ContainerNode>("shoulder_r", '\0');
			_bodyface = _shoe_rbody.FindById<ContainerNode>("face", '\0');
			_3d_stomach = _shoe_rbody.FindById<ContainerNode>("3d_stomach", '\0');
			_chain_4 = _shoe_rbody.FindById<ContainerNode>("chain_4", '\0');
			_bodyforearm_l2 = _shoe_rbody.FindById<ContainerNode>("forearm_l2", '\0');
			_bodywrist_l2 = _shoe_rbody.FindById<ContainerNode>("wrist_l2", '\0');
			_bodyshoulder_l2 = _shoe_rbody.FindById<ContainerNode>("shoulder_l2", '\0');
			_bodyshoulder_l3 = _shoe_rbody.FindById<ContainerNode>("shoulder_l3", '\0');
			_bodyforearm_l3 = _shoe_rbody.FindById<ContainerNode>("forearm_l3", '\0');
			_chatBubbleStyleTxtOnce = _chatBubbleTextOncechatBubbleStyle.FindById<BitmapTextNode>("chatBubbleStyleTxtOnce", '\0');
			_chatBubbleBaseTxtOnce = _chatBubbleTextOncechatBubbleColor.FindById<BitmapTextNode>("chatBubbleBaseTxtOnce", '\0');
			_chatBubbleStyleTxtTwice = _chatBubbleTextTwicechatBubbleStyle.FindById<BitmapTextNode>("chatBubbleStyleTxtTwice", '\0');
			_chatBubbleBaseTxtTwice = _chatBubbleTextTwicechatBubbleColor.FindById<BitmapTextNode>("chatBubbleBaseTxtTwice", '\0');
			_chatBubbleStyleTxtSold = _chatBubbleTextSoldchatBubbleStyle.FindById<BitmapTextNode>("chatBubbleStyleTxtSold", '\0');
			_chatBubbleBaseTxtSold = _chatBubbleTextSoldchatBubbleColor.FindById<BitmapTextNode>("chatBubbleBaseTxtSold", '\0');
			_3d_jacket_l = _bodyjacket_l.FindById<ContainerNode>("3d_jacket_l", '\0');
			_shoulder_lforearm_l = _bodyshoulder_l.FindById<ContainerNode>("forearm_l", '\0');
			_3d_shoulderl = _bodyshoulder_l.FindById<ContainerNode>("3d_shoulderl", '\0');
			_shoulder_lwrist_l4 = _bodyshoulder_l.FindById<ContainerNode>("wrist_l4", '\0');
			_shoulder_lforearm_l21 = _bodyshoulder_l.FindById<ContainerNode>("forearm_l21", '\0');
			_3d_jacket_r = _jacket_r2.FindById<ContainerNode>("3d_jacket_r", '\0');
			_shoulder_rforearm_r = _bodyshoulder_r.FindById<ContainerNode>("forearm_r", '\0');
			_facehat_front = _bodyface.FindById<ContainerNode>("hat_front", '\0');
			_3d_face = _bodyface.FindById<ContainerNode>("3d_face", '\0');
			_hat_front3 = _bodyface.FindById<ContainerNode>("hat_front3", '\0');
			_3d_stomachchain_1 = _3d_stomach.FindById<ContainerNode>("chain_1", '\0');
			_forearm_l3wrist_l3 = _bodyforearm_l3.FindById<ContainerNode>("wrist_l3", '\0');
			_forearm_lwrist_l = _shoulder_lforearm_l.FindById<ContainerNode>("wrist_l", '\0');
			_3d_forearml = _shoulder_lforearm_l.FindById<ContainerNode>("3d_forearml", '\0');
			_wrist_r = _shoulder_rforearm_r.FindById<ContainerNode>("wrist_r", '\0');
			_3d_hatfront = _facehat_front.FindById<ContainerNode>("3d_hatfront", '\0');
			_hat_fronthat_back = _facehat_front.FindById<ContainerNode>("hat_back", '\0');
			_3d_facechin = _3d_face.FindById<ContainerNode>("chin", '\0');
			_eyes = _3d_face.FindById<ContainerNode>("eyes", '\0');
			_3d_facemustache = _3d_face.FindById<ContainerNode>("mustache", '\0');
			_3d_facemonokle = _3d_face.FindById<ContainerNode>("monokle", '\0');
			_3d_facebrown_r = _3d_face.FindById<ContainerNode>("brown_r", '\0');
			_3d_facebrown_l = _3d_face.FindById<ContainerNode>("brown_l", '\0');
			_chain_1chain_3 = _3d_stomachchain_1.FindById<ContainerNode>("chain_3", '\0');
			// hat_move is searched under the left wrist container, not under the face.
			_hat_move = _forearm_l3wrist_l3.FindById<ContainerNode>("hat_move", '\0');
			_wrist_l3fingers_l = _forearm_l3wrist_l3.FindById<ContainerNode>("fingers_l", '\0');
			_3d_wristl = _forearm_lwrist_l.FindById<ContainerNode>("3d_wristl", '\0');
			_wrist_rhammer_up = _wrist_r.FindById<ContainerNode>("hammer_up", '\0');
			// The mustache nodes form two chains, 2 to 7 and 8 to 13, and each link is found under
			// the one before it. Both chains start under the face's mustache container.
			_mustache2 = _3d_facemustache.FindById<ContainerNode>("mustache2", '\0');
			_mustache8 = _3d_facemustache.FindById<ContainerNode>("mustache8", '\0');
			_mustachemustache_shadow = _3d_facemustache.FindById<ContainerNode>("mustache_shadow", '\0');
			_star = _3d_facemonokle.FindById<ContainerNode>("star", '\0');
			_mustache3 = _mustache2.FindById<ContainerNode>("mustache3", '\0');
			_mustache9 = _mustache8.FindById<ContainerNode>("mustache9", '\0');
			_mustache4 = _mustache3.FindById<ContainerNode>("mustache4", '\0');
			_mustache10 = _mustache9.FindById<ContainerNode>("mustache10", '\0');
			_mustache5 = _mustache4.FindById<ContainerNode>("mustache5", '\0');
			_mustache11 = _mustache10.FindById<ContainerNode>("mustache11", '\0');
			_mustache6 = _mustache5.FindById<ContainerNode>("mustache6", '\0');
			_mustache12 = _mustache11.FindById<ContainerNode>("mustache12", '\0');
			_mustache7 = _mustache6.FindById<ContainerNode>("mustache7", '\0');
			_mustache13 = _mustache12.FindById<ContainerNode>("mustache13", '\0');
			// The base initialisation runs only after every field has been assigned, so base logic
			// that touches these nodes finds them set.
			base.InitializeComponents();
		}
	}
}
