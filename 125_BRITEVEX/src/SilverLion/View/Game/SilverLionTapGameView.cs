/*
 * Declares the state of a popup view, built on PopupV3<Unit>, that the SceneResource attribute
 * ties to a V3 scene path and that implements several game, reward, transition, roar and tooltip
 * view interfaces. String constants give node ids, state ids, id prefixes and format patterns
 * whose {0} slot takes an index or a plural category. Typed public fields mirror the scene's node
 * names, and nested nodes appear as parent and child names joined together. Private fields hold
 * dictionaries, particle queues, a tooltip list and an event filter. The constructor only stores
 * the plural text resolver.
 */
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations.Actions;
using Monosyne.Scene.V3.Animations.Triggers;
using Monosyne.Scene.V3.Nodes;
using Monosyne.Scene.V3.Renderers;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Data;
using BRITEVEX.SilverLion.View.Tooltip;

namespace BRITEVEX.SilverLion.View.Game
{
	[SceneResource("TappingGame/SilverLion/MiniGame/scene@.object", ScreenConstructor.Scene, SceneVersion.V3)]
	public partial class SilverLionTapGameView: PopupV3<Unit>, ISilverLionTapsGameView, IPresenterView, ISilverLionTapsRewardView, ISilverLionViewNotifier, ISilverLionTapsGameTransitionView, ISilverLionTapGameRoarView, ISilverLionTapGameTooltipView
	{
		/// <summary>
		/// Prefix for item container ids: "item_" plus an index gives "item_0", "item_1" or
		/// "item_2", the three ContainerNode fields declared below. Their children show up as
		/// joined names such as _item_0tile_0 and _item_0SKU_anim.
		/// </summary>
		private const string JpItemIdPattern = "item_";
		/// <summary>
		/// Prefix for tile ids inside an item: "tile_" plus 0 to 3 gives the four tiles per item,
		/// so the three items give the twelve _item_Ntile_M fields.
		/// </summary>
		private const string JpItemTileIdPattern = "tile_";
		/// <summary>
		/// Child id of each item's animated node, as in _item_0SKU_anim. Joined with
		/// JpItemIdPattern it names _item_1SKU_anim and its star child _item_1SKU_animstar.
		/// </summary>
		private const string JpSkuItemId = "SKU_anim";
		/// <summary>
		/// Differs from WinStateId ("winAnim" versus "win"), so the two must not be swapped when a
		/// state is looked up by id.
		/// </summary>
		private const string JpSkuItemWinStateId = "winAnim";
		private const string WinStateId = "win";
		/// <summary>
		/// Only a prefix: a full id is "out_" followed by a suffix, unlike the complete literals
		/// around it.
		/// </summary>
		private const string OutStatePattern = "out_";
		private const string InGameFreemiumStateId = "InGame";
		private const string ShowStateId = "show";
		private const string StaticStateId = "static";
		private const string HideStateId = "hide";
		private const string PremiumRoundId = "Premium";
		/// <summary>
		/// Plural pattern: string.Format with category "few" yields "txt_extra_time_promo_few",
		/// which matches the _txt_extra_time_promo_few field. The six categories zero, one, two,
		/// few, many and other each have a field.
		/// </summary>
		private const string ExtraSecondsPluralPattern = "txt_extra_time_promo_{0}";
		/// <summary>
		/// Yields ids such as "txt_broken_one", which match the _txt_broken_* fields but not the
		/// _txt_broken_tooltip_* fields, because the tooltip variants carry an extra "tooltip_"
		/// segment.
		/// </summary>
		private const string ExtraTilesPluralPattern = "txt_broken_{0}";
		/// <summary>
		/// Yields "txt_badge_zero" through "txt_badge_other", matching the six _txt_badge_* fields
		/// even though the constant's name says inner circle.
		/// </summary>
		private const string InnerCircleSecondsPluralPattern = "txt_badge_{0}";
		/// <summary>
		/// Yields "txt_inner_circle_*" ids, matching the six _txt_inner_circle_* fields.
		/// </summary>
		private const string InnerCircleTransitionSecondsPluralPattern = "txt_inner_circle_{0}";
		/// <summary>
		/// The three sphere indices are contiguous, from 0 to 2, so they fit an array or list of
		/// three. That is the same count as TooltipsCount and as the three _item_N and _sKU_* node
		/// sets.
		/// </summary>
		private const int LeftSphereIndex = 0;
		private const int CenterSphereIndex = 1;
		private const int RightSphereIndex = 2;
		private const int IntroAnimationDelay = 5200;
		private const int ShadowRecoveryDrawOrderDelta = 2;
		private const int TimerCountdownTime = 6500;

		/// <summary>
		/// Not readonly, so it can change after construction; its default is the enum's zero value
		/// until something assigns it.
		/// </summary>
		private SilverLionTapGameFinalPopupType _finalPopupType;
		/// <summary>
		/// Readonly: the reference can be assigned only in a field initializer or a constructor, so
		/// changing which state it holds means changing construction.
		/// </summary>
		private readonly AbstractState _inGameState;
		/// <summary>
		/// Int-keyed and not readonly, so the whole dictionary can be replaced. Reading a missing
		/// key through the indexer throws KeyNotFoundException, whereas TryGetValue returns false.
		/// </summary>
		private Dictionary<int, AbstractNode> _additionalSku;
		/// <summary>
		/// Int-keyed text lookup with the same missing-key behaviour as _additionalSku; the value
		/// is a string, not a node.
		/// </summary>
		private Dictionary<int, string> _skuTextData;
		/// <summary>
		/// First-in, first-out: a node taken with Dequeue and returned with Enqueue goes to the
		/// back. A node reused this way is handed out again only after every node queued before it.
		/// Dequeue on an empty queue throws InvalidOperationException.
		/// </summary>
		private readonly Queue<ControlNode> _coinsParticleQueue;
		/// <summary>
		/// Kept as a separate queue from _coinsParticleQueue, so gem nodes and coin nodes never mix
		/// in one pool.
		/// </summary>
		private readonly Queue<ControlNode> _gemsParticleQueue;
		/// <summary>
		/// Set once by the constructor and readonly afterwards; used to choose among the
		/// plural-category text variants.
		/// </summary>
		private readonly IPluralTextResolver _pluralTextResolver;
		private EventFilterByEventName _showCongratulationPopupsEventName;

		/// <summary>
		/// Public node fields: the names copy scene node ids with a leading underscore, and their
		/// types decide which node API each one exposes, such as sound, streaming, button, text or
		/// mesh.
		/// </summary>
		public ControlNode _silverlion;
		public ControlNode _containerAnimation;
		/// <summary>
		/// Short effects use SoundNode, while _bg_Freemium, _bg_premium_sound and _roar_sound use
		/// StreamingNode. Changing a field's type changes which node class it must hold.
		/// </summary>
		public ControlNode _sound_money;
		public StreamingNode _bg_Freemium;
		public SoundNode _tap_to_start;
		public StreamingNode _bg_premium_sound;
		public SoundNode _timer_sound;
		public SoundNode _coins_sound;
		public SoundNode _gems_sound;
		public StreamingNode _roar_sound;
		public SoundNode _broken_1_sound;
		public SoundNode _broken_0_sound;
		public SoundNode _broken_2_sound;
		public SoundNode _counter_jp;
		public ContainerNode _texts;
		public ContainerNode _hide_glou;
		public ControlNode _bg_anim;
		public ControlNode _btn_container;
		public ControlNode _lion;
		public ButtonNode _btn_info;
		public ControlNode _win_board;
		public ControlNode _cup_mask;
		/// <summary>
		/// Ten nodes, numbered 0 to 9, declared in descending order; the order of declaration does
		/// not affect the numbering.
		/// </summary>
		public ControlNode _coinsGemsParticle_9;
		public ControlNode _coinsGemsParticle_8;
		public ControlNode _coinsGemsParticle_7;
		public ControlNode _coinsGemsParticle_6;
		public ControlNode _coinsGemsParticle_5;
		public ControlNode _coinsGemsParticle_4;
		public ControlNode _coinsGemsParticle_3;
		public ControlNode _coinsGemsParticle_2;
		public ControlNode _coinsGemsParticle_1;
		public ControlNode _coinsGemsParticle_0;
		/// <summary>
		/// Thirty coin particle nodes, 0 to 29, a separate set from the ten _coinsGemsParticle_*
		/// nodes.
		/// </summary>
		public ControlNode _coinsParticle_29;
		public ControlNode _coinsParticle_28;
		public ControlNode _coinsParticle_27;
		public ControlNode _coinsParticle_26;
		public ControlNode _coinsParticle_25;
		public ControlNode _coinsParticle_24;
		public ControlNode _coinsParticle_23;
		public ControlNode _coinsParticle_22;
		public ControlNode _coinsParticle_21;
		public ControlNode _coinsParticle_20;
		public ControlNode _coinsParticle_19;
		public ControlNode _coinsParticle_18;
		public ControlNode _coinsParticle_17;
		public ControlNode _coinsParticle_16;
		public ControlNode _coinsParticle_15;
		public ControlNode _coinsParticle_14;
		public ControlNode _coinsParticle_13;
		public ControlNode _coinsParticle_12;
		public ControlNode _coinsParticle_11;
		public ControlNode _coinsParticle_10;
		public ControlNode _coinsParticle_9;
		public ControlNode _coinsParticle_8;
		public ControlNode _coinsParticle_7;
		public ControlNode _coinsParticle_6;
		public ControlNode _coinsParticle_5;
		public ControlNode _coinsParticle_4;
		public ControlNode _coinsParticle_3;
		public ControlNode _coinsParticle_2;
		public ControlNode _coinsParticle_1;
		public ControlNode _coinsParticle_0;
		/// <summary>
		/// Six big coin nodes, 0 to 5, each paired with a text child _big_coin_Ntxt_coinsFly
		/// declared further down.
		/// </summary>
		public ControlNode _big_coin_0;
		public ControlNode _big_coin_1;
		public ControlNode _big_coin_2;
		public ControlNode _big_coin_3;
		public ControlNode _big_coin_4;
		public ControlNode _big_coin_5;
		public RenderTargetNode _rT_confetty;
		public ControlNode _jp_panel;
		public ControlNode _badge;
		/// <summary>
		/// One of two ProgressBarNode fields; the other is _progress. They are distinct nodes with
		/// distinct ids.
		/// </summary>
		public ProgressBarNode _progressBar;
		public ControlNode _shadow;
		public ControlNode _timer;
		/// <summary>
		/// The three tooltip widgets match TooltipIdPattern for indices 0 to 2, for example
		/// "tooltip1" for _tooltip1.
		/// </summary>
		public WidgetNode _tooltip0;
		public WidgetNode _tooltip1;
		public WidgetNode _tooltip2;
		public ControlNode _promoTooltip;
		public ControlNode _jp_lightning;
		public ControlNode _txt_popups;
		public ControlNode _sKU_revard_right;
		public ControlNode _sKU_revard_left;
		public ControlNode _sKU_revard_center;
		public ButtonNode _collectBtn;
		public ContainerNode _girlsAnimationHolder;
		public ControlNode _txt_progress_saved;
		public ContainerNode _logoAnimationHolder;
		public ContainerNode _extraBenefitsBox;
		public ControlNode _buyBtn_animation;
		public ContainerNode _bigger_prizes_title;
		public SpriteNode _continue_title;
		public ButtonNode _closeBtn;
		public ControlNode _transitionTimer;
		public BitmapTextNode _txt_sloto_cards_stars;
		public BitmapTextNode _txt_sloto_cards_star;
		public BitmapTextNode _txt_MFE;
		/// <summary>
		/// Six promo tooltip texts, one per plural category, alongside the multiline
		/// _txt_tooltip_promo.
		/// </summary>
		public BitmapTextNode _txt_tooltip_promo_one;
		public BitmapTextNode _txt_tooltip_promo_other;
		public BitmapTextNode _txt_tooltip_promo_zero;
		public BitmapTextNode _txt_tooltip_promo_two;
		public BitmapTextNode _txt_tooltip_promo_few;
		public BitmapTextNode _txt_tooltip_promo_many;
		public ControlNode _bg_btn_anim;
		public ControlNode _btn_anim;
		public ButtonNode _btn_hit;
		public ContainerNode _root;
		/// <summary>
		/// Numbered meshes: odd frames from 00005 to 00035 plus 00038 here, and _eff_00000 to
		/// _eff_00023 (24 meshes) below.
		/// </summary>
		public TexturedMeshNode _spineFx__00005;
		public TexturedMeshNode _spineFx__00007;
		public TexturedMeshNode _spineFx__00009;
		public TexturedMeshNode _spineFx__00011;
		public TexturedMeshNode _spineFx__00013;
		public TexturedMeshNode _spineFx__00015;
		public TexturedMeshNode _spineFx__00017;
		public TexturedMeshNode _spineFx__00019;
		public TexturedMeshNode _spineFx__00021;
		public TexturedMeshNode _spineFx__00023;
		public TexturedMeshNode _spineFx__00025;
		public TexturedMeshNode _spineFx__00027;
		public TexturedMeshNode _spineFx__00029;
		public TexturedMeshNode _spineFx__00031;
		public TexturedMeshNode _spineFx__00033;
		public TexturedMeshNode _spineFx__00035;
		public TexturedMeshNode _spineFx__00038;
		public TexturedMeshNode _eff_00000;
		public TexturedMeshNode _eff_00001;
		public TexturedMeshNode _eff_00002;
		public TexturedMeshNode _eff_00003;
		public TexturedMeshNode _eff_00004;
		public TexturedMeshNode _eff_00005;
		public TexturedMeshNode _eff_00006;
		public TexturedMeshNode _eff_00007;
		public TexturedMeshNode _eff_00008;
		public TexturedMeshNode _eff_00009;
		public TexturedMeshNode _eff_00010;
		public TexturedMeshNode _eff_00011;
		public TexturedMeshNode _eff_00012;
		public TexturedMeshNode _eff_00013;
		public TexturedMeshNode _eff_00014;
		public TexturedMeshNode _eff_00015;
		public TexturedMeshNode _eff_00016;
		public TexturedMeshNode _eff_00017;
		public TexturedMeshNode _eff_00018;
		public TexturedMeshNode _eff_00019;
		public TexturedMeshNode _eff_00020;
		public TexturedMeshNode _eff_00021;
		public TexturedMeshNode _eff_00022;
		public TexturedMeshNode _eff_00023;
		/// <summary>
		/// Skinned mesh parts, each a TexturedSkinnerNode, kept apart from the plain
		/// TexturedMeshNode effects.
		/// </summary>
		public TexturedSkinnerNode _shadoww;
		public TexturedSkinnerNode _leg_r_back;
		public TexturedSkinnerNode _tail;
		public TexturedSkinnerNode _leg_r1;
		public TexturedSkinnerNode _bracelet1;
		public TexturedSkinnerNode _body;
		public TexturedSkinnerNode _leg_l2;
		public TexturedSkinnerNode _leg_l1;
		public TexturedSkinnerNode _bracelet2;
		public TexturedSkinnerNode _wing_left;
		public TexturedSkinnerNode _wing_right_open;
		public TexturedSkinnerNode _wing_r;
		public TexturedSkinnerNode _wing_r2;
		public TexturedSkinnerNode _wing_left_open;
		public TexturedSkinnerNode _eye2;
		public TexturedSkinnerNode _eye21;
		public TexturedSkinnerNode _pupil1;
		public TexturedSkinnerNode _pupil12;
		public TexturedSkinnerNode _head_new;
		public TexturedSkinnerNode _bottom_jaw_back;
		public TexturedSkinnerNode _mouth;
		public TexturedSkinnerNode _tongue;
		public TexturedSkinnerNode _bottom_jaw_new;
		public TexturedSkinnerNode _upper_jaw;
		public TexturedSkinnerNode _crown1;
		public TexturedSkinnerNode _ears;
		public TexturedSkinnerNode _ears2;
		public TexturedSkinnerNode _necklace_shadow;
		public TexturedSkinnerNode _necklace;
		public TexturedSkinnerNode _moustache_l;
		public TexturedSkinnerNode _moustache_r;
		public TexturedSkinnerNode _morganie;
		public ControlNode _cup_round;
		public BitmapTextNode _txt_coins;
		public BitmapTextNode _txt_gems;
		public ControlNode _mask_cup;
		public ControlNode _render;
		public ContainerNode _item_1;
		public ContainerNode _item_0;
		public ContainerNode _item_2;
		public BitmapTextNode _txt_jp;
		public BitmapTextNode _txt_extra_second;
		public BitmapTextNode _txt_second;
		public BitmapTextNode _txt_time;
		public BitmapTextNode _txtInnerCircle;
		public ControlNode _basket;
		public ProgressBarNode _progress;
		public ContainerNode _title_container;
		public MultilineBitmapTextNode _txt_tooltip_promo;
		public TtfTextNode _txt_name;
		public MultilineBitmapTextNode _txt_whoopsie;
		public MultilineBitmapTextNode _txt_tap_cap_reached;
		public ContainerNode _sKU_right;
		public ContainerNode _sKU_left;
		public ContainerNode _sKU_center;
		public BitmapTextNode _txt_finish_btn;
		public BitmapTextNode _txt_progress;
		public BitmapTextNode _txt_broken_tiles;
		public BitmapTextNode _txt_each_tap;
		public BitmapTextNode _txt_inner;
		public BitmapTextNode _txt_transition_extra_seconds;
		public BitmapTextNode _txt_extra_second_transition_title;
		public ButtonNode _buyBtn;
		/// <summary>
		/// Each of these fields is a collection rather than a single node, so one name can cover
		/// several nodes. IReadOnlyCollection offers Count and enumeration but no indexer, so
		/// elements must be reached by iterating.
		/// </summary>
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00004;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00005;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00006;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00007;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00008;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00009;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00010;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00011;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00012;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00013;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00014;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00015;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00016;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00017;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00018;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00019;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00020;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00021;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00022;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00023;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00024;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00025;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00026;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00027;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00028;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00029;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00030;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00031;
		public IReadOnlyCollection<TexturedMeshNode> _lioneff_out_00032;
		/// <summary>
		/// The two teeth fields are collections of TexturedSkinnerNode, not meshes, unlike the
		/// _lioneff_out_* and _lionstars_* collections around them.
		/// </summary>
		public IReadOnlyCollection<TexturedSkinnerNode> _lionteeth_down;
		public IReadOnlyCollection<TexturedSkinnerNode> _lionteeth_up;
		/// <summary>
		/// Star collections numbered 00004 to 00021, eighteen fields, each enumerable like the
		/// _lioneff_out_* ones.
		/// </summary>
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00004;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00005;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00006;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00007;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00008;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00009;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00010;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00011;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00012;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00013;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00014;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00015;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00016;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00017;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00018;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00019;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00020;
		public IReadOnlyCollection<TexturedMeshNode> _lionstars_00021;
		/// <summary>
		/// Text children of the six big coins, named as parent id plus "txt_coinsFly".
		/// </summary>
		public BitmapTextNode _big_coin_0txt_coinsFly;
		public BitmapTextNode _big_coin_1txt_coinsFly;
		public BitmapTextNode _big_coin_2txt_coinsFly;
		public BitmapTextNode _big_coin_3txt_coinsFly;
		public BitmapTextNode _big_coin_4txt_coinsFly;
		public BitmapTextNode _big_coin_5txt_coinsFly;
		/// <summary>
		/// _badgetexts and _txt_progress_savedtexts are collections, while _promoTooltiptexts and
		/// _collectBtntexts are single ContainerNodes, so the two kinds must be read differently.
		/// </summary>
		public IReadOnlyCollection<ContainerNode> _badgetexts;
		public ContainerNode _promoTooltiptexts;
		public ContainerNode _collectBtntexts;
		public IReadOnlyCollection<ContainerNode> _txt_progress_savedtexts;
		/// <summary>
		/// Tooltip text children: "tooltip0" plus TooltipTilesTxtId ("txt_tiles") gives this name,
		/// and the same holds for indices 1 and 2.
		/// </summary>
		public BitmapTextNode _tooltip0txt_tiles;
		public BitmapTextNode _tooltip1txt_tiles;
		public BitmapTextNode _tooltip2txt_tiles;
		/// <summary>
		/// Multiline SKU texts inside each tooltip, one per index from 0 to 2, matching the three
		/// tile texts above.
		/// </summary>
		public MultilineBitmapTextNode _tooltip0txt_sku;
		public MultilineBitmapTextNode _tooltip1txt_sku;
		public MultilineBitmapTextNode _tooltip2txt_sku;
		public ControlNode _sKU_revard_rightstar;
		public ControlNode _sKU_revard_leftstar;
		public ControlNode _sKU_revard_centerstar;
		public BitmapTextNode _txt_to_start;
		public ContainerNode _all;
		public ContainerNode _spineFx;
		/// <summary>
		/// Tiles 4 to 9 and parts 0 to 7 are top-level nodes, separate from the per-item tiles 0 to
		/// 3 declared later.
		/// </summary>
		public ControlNode _tile_9;
		public ControlNode _tile_8;
		public ControlNode _tile_7;
		public ControlNode _tile_6;
		public ControlNode _tile_5;
		public ControlNode _tile_4;
		public ControlNode _part_0;
		public ControlNode _part_2;
		public ControlNode _part_3;
		public ControlNode _part_1;
		public ControlNode _part_4;
		public ControlNode _part_6;
		public ControlNode _part_7;
		public ControlNode _part_5;
		/// <summary>
		/// Six plural variants of the extra-second text; no pattern constant produces
		/// "txt_extra_second_*".
		/// </summary>
		public BitmapTextNode _txt_extra_second_other;
		public BitmapTextNode _txt_extra_second_zero;
		public BitmapTextNode _txt_extra_second_one;
		public BitmapTextNode _txt_extra_second_two;
		public BitmapTextNode _txt_extra_second_few;
		public BitmapTextNode _txt_extra_second_many;
		/// <summary>
		/// Plural variants reached through InnerCircleSecondsPluralPattern, for example
		/// "txt_badge_many".
		/// </summary>
		public BitmapTextNode _txt_badge_many;
		public BitmapTextNode _txt_badge_few;
		public BitmapTextNode _txt_badge_two;
		public BitmapTextNode _txt_badge_one;
		public BitmapTextNode _txt_badge_zero;
		public BitmapTextNode _txt_badge_other;
		public BitmapTextNode _txt_timer;
		public BitmapTextNode _txtAsFastAsYouCanIn;
		/// <summary>
		/// Tooltip plural variants; ExtraTilesPluralPattern does not produce these ids because of
		/// the extra "tooltip_" segment.
		/// </summary>
		public BitmapTextNode _txt_broken_tooltip_other;
		public BitmapTextNode _txt_broken_tooltip_zero;
		public BitmapTextNode _txt_broken_tooltip_one;
		public BitmapTextNode _txt_broken_tooltip_two;
		public BitmapTextNode _txt_broken_tooltip_few;
		public BitmapTextNode _txt_broken_tooltip_many;
		public BitmapTextNode _txt_collect;
		public BitmapTextNode _txt_greate;
		/// <summary>
		/// Ids produced by ExtraTilesPluralPattern, for example "txt_broken_zero" for
		/// _txt_broken_zero.
		/// </summary>
		public BitmapTextNode _txt_broken_other;
		public BitmapTextNode _txt_broken_zero;
		public BitmapTextNode _txt_broken_one;
		public BitmapTextNode _txt_broken_two;
		public BitmapTextNode _txt_broken_few;
		public BitmapTextNode _txt_broken_many;
		/// <summary>
		/// Ids produced by InnerCircleTransitionSecondsPluralPattern.
		/// </summary>
		public BitmapTextNode _txt_inner_circle_zero;
		public BitmapTextNode _txt_inner_circle_one;
		public BitmapTextNode _txt_inner_circle_two;
		public BitmapTextNode _txt_inner_circle_few;
		public BitmapTextNode _txt_inner_circle_many;
		public BitmapTextNode _txt_inner_circle_other;
		/// <summary>
		/// Ids produced by ExtraSecondsPluralPattern.
		/// </summary>
		public BitmapTextNode _txt_extra_time_promo_zero;
		public BitmapTextNode _txt_extra_time_promo_one;
		public BitmapTextNode _txt_extra_time_promo_two;
		public BitmapTextNode _txt_extra_time_promo_few;
		public BitmapTextNode _txt_extra_time_promo_many;
		public BitmapTextNode _txt_extra_time_promo_other;
		public BitmapTextNode _txt_price;
		public BitmapTextNode _txt_price_benefits;
		public ContainerNode _btn_hittexts;
		public ContainerNode _buyBtntexts;
		/// <summary>
		/// Twelve per-item tiles, three items by four tiles, each named item id plus tile id, for
		/// example "item_2" plus "tile_0".
		/// </summary>
		public ControlNode _item_1tile_3;
		public ControlNode _item_0tile_3;
		public ControlNode _item_2tile_3;
		public ControlNode _item_1tile_2;
		public ControlNode _item_0tile_2;
		public ControlNode _item_2tile_2;
		public ControlNode _item_1tile_1;
		public ControlNode _item_0tile_1;
		public ControlNode _item_2tile_1;
		public ControlNode _item_1tile_0;
		public ControlNode _item_0tile_0;
		public ControlNode _item_2tile_0;
		/// <summary>
		/// Per-item SKU_anim nodes, named JpItemIdPattern plus index plus JpSkuItemId.
		/// </summary>
		public ControlNode _item_1SKU_anim;
		public ControlNode _item_0SKU_anim;
		public ControlNode _item_2SKU_anim;
		public BitmapTextNode _txt_start;
		public BitmapTextNode _txt_continue;
		public ContainerNode _bone;
		public ContainerNode _efff;
		public ContainerNode _eff_out;
		public ContainerNode _eff_wings1;
		public ContainerNode _eff_wings2;
		/// <summary>
		/// The inverse join: "sKU_anim" plus "SKU_center", "SKU_left" or "SKU_right".
		/// </summary>
		public ContainerNode _sKU_animSKU_center;
		public ContainerNode _sKU_animSKU_left;
		public ContainerNode _sKU_animSKU_right;
		public BitmapTextNode _txt_for;
		public BitmapTextNode _txt_round_on_us;
		/// <summary>
		/// Star children of each item's SKU_anim node, for items 0, 1 and 2.
		/// </summary>
		public ControlNode _item_1SKU_animstar;
		public ControlNode _item_0SKU_animstar;
		public ControlNode _item_2SKU_animstar;
		/// <summary>
		/// Declared only for item_0 and item_2, so code that looks these up by item index gets no
		/// field for item_1.
		/// </summary>
		public MultilineBitmapTextNode _item_0SKU_animtxt_sku;
		public MultilineBitmapTextNode _item_2SKU_animtxt_sku;
		/// <summary>
		/// Skeleton container nodes; their names stay as the scene gives them.
		/// </summary>
		public ContainerNode _bonebody;
		public ContainerNode _foot_l2;
		public ContainerNode _foot_l1;
		public ContainerNode _foot_r1;
		public ContainerNode _bone2;
		public ContainerNode _bone24;
		public ContainerNode _chestt;
		public ContainerNode _taz;
		public ContainerNode _bone20;
		public ContainerNode _leg_r12;
		public ContainerNode _foot_r12;
		public ContainerNode _bone5;
		public ContainerNode _bone3;
		public ContainerNode _chesttleg_r1;
		public ContainerNode _bone25;
		public ContainerNode _wwwww;
		public ContainerNode _chestt_ok;
		public ContainerNode _chest_no;
		public ContainerNode _chestt99;
		public ContainerNode _starss2;
		public ContainerNode _starss3;
		public ContainerNode _starss12;
		public ContainerNode _tail1;
		public ContainerNode _bone17;
		public ContainerNode _taz2;
		public ContainerNode _starss7;
		public ContainerNode _starss8;
		public ContainerNode _starss9;
		public ContainerNode _starss4;
		public ContainerNode _starss5;
		public ContainerNode _starss6;
		public ContainerNode _bone4;
		public ContainerNode _chestt2;
		public ContainerNode _chestt10;
		public ContainerNode _chestt27;
		public ContainerNode _chestt60;
		public ContainerNode _tail12;
		public ContainerNode _bone18;
		public ContainerNode _fase_ok;
		public ContainerNode _fase_no;
		public ContainerNode _bone14;
		public ContainerNode _bone15;
		public ContainerNode _jamm;
		public ContainerNode _br1;
		public ContainerNode _br2;
		public ContainerNode _mm;
		public ContainerNode _bone6;
		public ContainerNode _bone9;
		public ContainerNode _bone12;
		public ContainerNode _t_up;
		public ContainerNode _tt_down;
		public ContainerNode _yazsikk;
		public ContainerNode _bottom_jaw_new2;
		public ContainerNode _n_veco_r;
		public ContainerNode _n_veco_l;
		public ContainerNode _r_ttt;
		public ContainerNode _starss;
		public ContainerNode _starss10;
		public ContainerNode _starss11;
		public ContainerNode _chestt3;
		public ContainerNode _racurs_wings_l1;
		public ContainerNode _chestt50;
		public ContainerNode _chestt51;
		public ContainerNode _chestt52;
		public ContainerNode _chestt53;
		public ContainerNode _chestt54;
		public ContainerNode _chestt55;
		public ContainerNode _chestt57;
		public ContainerNode _wing_r_racurs;
		public ContainerNode _chestt_racurs_3;
		public ContainerNode _chestt11;
		public ContainerNode _chestt13;
		public ContainerNode _chestt15;
		public ContainerNode _chestt21;
		public ContainerNode _chestt23;
		public ContainerNode _chestt25;
		public ContainerNode _racurs_wings_r1;
		public ContainerNode _chestt17;
		public ContainerNode _chestt83;
		public ContainerNode _chestt19;
		public ContainerNode _chestt85;
		public ContainerNode _chestt87;
		public ContainerNode _chestt89;
		public ContainerNode _chestt91;
		public ContainerNode _chestt28;
		public ContainerNode _chestt30;
		public ContainerNode _chestt32;
		public ContainerNode _chestt34;
		public ContainerNode _chestt36;
		public ContainerNode _chestt38;
		public ContainerNode _chestt40;
		public ContainerNode _chestt42;
		public ContainerNode _chestt44;
		public ContainerNode _wing_right_open_racurs;
		public ContainerNode _chestt59;
		public ContainerNode _chestt100;
		public ContainerNode _chestt61;
		public ContainerNode _chestt64;
		public ContainerNode _chestt65;
		public ContainerNode _chestt67;
		public ContainerNode _tail13;
		public ContainerNode _no_morda;
		public ContainerNode _bone19;
		public ContainerNode _bone21;
		public ContainerNode _bone16;
		public ContainerNode _mm2;
		public ContainerNode _mm3;
		public ContainerNode _bone7;
		public ContainerNode _bone10;
		public ContainerNode _bone13;
		public ContainerNode _yazsikk_no;
		public ContainerNode _chestt4;
		public ContainerNode _chestt6;
		public ContainerNode _chestt9;
		public ContainerNode _chestt95;
		public ContainerNode _chestt56;
		public ContainerNode _chestt58;
		public ContainerNode _chestt12;
		public ContainerNode _chestt14;
		public ContainerNode _chestt16;
		public ContainerNode _chestt22;
		public ContainerNode _chestt24;
		public ContainerNode _chestt26;
		public ContainerNode _chestt18;
		public ContainerNode _chestt84;
		public ContainerNode _chestt20;
		public ContainerNode _chestt86;
		public ContainerNode _chestt88;
		public ContainerNode _chestt90;
		public ContainerNode _chestt92;
		public ContainerNode _chestt29;
		public ContainerNode _chestt46;
		public ContainerNode _chestt48;
		public ContainerNode _chestt31;
		public ContainerNode _chestt33;
		public ContainerNode _chestt35;
		public ContainerNode _chestt37;
		public ContainerNode _chestt39;
		public ContainerNode _chestt41;
		public ContainerNode _chestt43;
		public ContainerNode _chestt45;
		public ContainerNode _chestt62;
		public ContainerNode _chestt69;
		public ContainerNode _chestt73;
		public ContainerNode _chestt75;
		public ContainerNode _chestt77;
		public ContainerNode _chestt79;
		public ContainerNode _chestt81;
		public ContainerNode _chestt71;
		public ContainerNode _chestt66;
		public ContainerNode _chestt68;
		public ContainerNode _tail14;
		public ContainerNode _bone8;
		public ContainerNode _bone11;
		public ContainerNode _chestt5;
		public ContainerNode _chestt7;
		public ContainerNode _chestt93;
		public ContainerNode _chestt97;
		public ContainerNode _chestt96;
		public ContainerNode _chestt47;
		public ContainerNode _chestt49;
		public ContainerNode _chestt63;
		public ContainerNode _chestt70;
		public ContainerNode _chestt74;
		public ContainerNode _chestt76;
		public ContainerNode _chestt78;
		public ContainerNode _chestt80;
		public ContainerNode _chestt82;
		public ContainerNode _chestt72;
		public ContainerNode _tail15;
		public ContainerNode _chestt8;
		public ContainerNode _chestt94;
		public ContainerNode _chestt98;
		public ContainerNode _tail16;

		/// <summary>
		/// A plain state id, declared apart from the constants at the top of the class.
		/// </summary>
		private const string DefaultStateId = "default";
		/// <summary>
		/// Formatted with an index: string.Format("tooltip{0}", 2) yields "tooltip2", which matches
		/// _tooltip2.
		/// </summary>
		private const string TooltipIdPattern = "tooltip{0}";
		private const string TooltipTilesTxtId = "txt_tiles";
		/// <summary>
		/// A loop from 0 while less than 3 covers indices 0, 1 and 2, the same as the three
		/// _tooltip fields and the three sphere indices.
		/// </summary>
		private const int TooltipsCount = 3;
		/// <summary>
		/// Has no initializer, so it is null until assigned; reading Count or an element before
		/// then throws NullReferenceException.
		/// </summary>
		private IList<WidgetNode> _tooltips;

		/// <summary>
		/// The only constructor here: it takes the resolver and assigns no other field, so every
		/// other field keeps its initializer value or its default.
		/// </summary>
		public SilverLionTapGameView(IPluralTextResolver pluralTextResolver)
		{
			// Because the field is readonly, this is the only place in the class where the
			// resolver can be set.
			_pluralTextResolver = pluralTextResolver;
		}
	}
}
