/*
 * Resolves the tap-game popup's scene nodes into private fields, one lookup per node, each by id
 * and by the node type the field expects. The lookups start at the scene root held in
 * _sceneObject, then go down through container fields that earlier statements have already
 * assigned. Each statement reads only its parent field and writes its own field, so the only order
 * rule is that a parent comes before its children. Some ids occur under several parents, such as
 * texts, star, tile_0 and txt_coinsFly. The code tells these apart by searching from the nearer
 * parent, and those fields mostly carry the parent's name as a prefix. Once every field is set,
 * the base class's InitializeComponents runs.
 */
using SF.Common.UI;
using SF.Common.UI.Controls;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SM.Mini.Games.SilverLion.UI.Game;
using SM.Mini.Games.SilverLion.UI.Win;
using SM.Mini.Games.SilverLion.UI.Jackpot;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SilverLion.Presenter.Game;
using BRITEVEX.UI.Lobby.Communal;
using System;
using BRITEVEX.Segmentation.API.Configuration.Mode;
using BRITEVEX.SilverLion.View.Menu;
using BRITEVEX.SilverLion.View.Promo;
using BRITEVEX.SilverLion.View.Tooltip;
using BRITEVEX.SilverLion.View.Transition;
using BRITEVEX.SilverLion.View.Win;
using SM.BaseGame.Scene;

namespace BRITEVEX.SilverLion.View.Game
{
    public partial class SilverLionTapGameView : PopupV3<Unit>,
        ISilverLionTapsGameView,
        IPresenterView,
        ISilverLionTapsRewardView,
        ISilverLionViewNotifier,
        ISilverLionTapsGameTransitionView,
        ISilverLionTapGameRoarView,
        ISilverLionTapGameTooltipView
    {
        /// <summary>
        /// Overrides the base initialization hook. Apart from the fields it assigns itself, it
        /// reads only _sceneObject and the TooltipTilesTxtId and JpSkuItemId constants. This means
        /// _sceneObject must already hold the loaded scene before this runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Most of the lookups that follow search under _silverlion rather than the whole
            // scene, so this assignment must stay ahead of all of them. Otherwise they would run
            // on a field still holding its default value.
            _silverlion = _sceneObject.FindById<ControlNode>("silverlion");
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            // FindById<T> returns T, so each field's declared type must accept the type argument
            // used here. sound_money is fetched as a ControlNode, while the nodes around it are
            // asked for as SoundNode or StreamingNode.
            _sound_money = _sceneObject.FindById<ControlNode>("sound_money");
            // bg_Freemium, bg_premium_sound and roar_sound are requested as StreamingNode.
            // tap_to_start, timer_sound, coins_sound, gems_sound, the three broken sounds and
            // counter_jp are requested as SoundNode.
            _bg_Freemium = _sceneObject.FindById<StreamingNode>("bg_Freemium");
            _tap_to_start = _sceneObject.FindById<SoundNode>("tap_to_start");
            _bg_premium_sound = _sceneObject.FindById<StreamingNode>("bg_premium_sound");
            _timer_sound = _sceneObject.FindById<SoundNode>("timer_sound");
            _coins_sound = _sceneObject.FindById<SoundNode>("coins_sound");
            _gems_sound = _sceneObject.FindById<SoundNode>("gems_sound");
            _roar_sound = _sceneObject.FindById<StreamingNode>("roar_sound");
            _broken_1_sound = _sceneObject.FindById<SoundNode>("broken_1_sound");
            _broken_0_sound = _sceneObject.FindById<SoundNode>("broken_0_sound");
            _broken_2_sound = _sceneObject.FindById<SoundNode>("broken_2_sound");
            _counter_jp = _sceneObject.FindById<SoundNode>("counter_jp");
            // This texts container sits under _silverlion and is kept unprefixed. The same id is
            // looked up again under badge, promoTooltip, CollectBtn, txt_progress_saved, btn_hit
            // and BuyBtn, and those fields carry their parent's name.
            _texts = _silverlion.FindById<ContainerNode>("texts");
            _hide_glou = _silverlion.FindById<ContainerNode>("hide_glou");
            _bg_anim = _silverlion.FindById<ControlNode>("bg_anim");
            // btn_container is the parent of bg_btn_anim, btn_anim and btn_hit. btn_hit in turn
            // yields txt_to_start and its own texts container.
            _btn_container = _silverlion.FindById<ControlNode>("btn_container");
            // _lion is the search root for the skinner parts, the numbered effect meshes, the
            // FindAllById groups and, through root, the whole bone hierarchy below it.
            _lion = _silverlion.FindById<ControlNode>("Lion");
            _btn_info = _silverlion.FindById<ButtonNode>("btn_info");
            _win_board = _silverlion.FindById<ControlNode>("win_board");
            _cup_mask = _silverlion.FindById<ControlNode>("cup_mask");
            // Ten CoinsGemsParticle nodes (9 down to 0) and thirty CoinsParticle nodes (29 down to
            // 0) each get their own field rather than an array. Adding a particle to the scene
            // therefore needs a new field and a new lookup. Their descending order has no effect,
            // because no statement reads a sibling.
            _coinsGemsParticle_9 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_9");
            _coinsGemsParticle_8 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_8");
            _coinsGemsParticle_7 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_7");
            _coinsGemsParticle_6 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_6");
            _coinsGemsParticle_5 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_5");
            _coinsGemsParticle_4 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_4");
            _coinsGemsParticle_3 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_3");
            _coinsGemsParticle_2 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_2");
            _coinsGemsParticle_1 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_1");
            _coinsGemsParticle_0 = _silverlion.FindById<ControlNode>("CoinsGemsParticle_0");
            _coinsParticle_29 = _silverlion.FindById<ControlNode>("CoinsParticle_29");
            _coinsParticle_28 = _silverlion.FindById<ControlNode>("CoinsParticle_28");
            _coinsParticle_27 = _silverlion.FindById<ControlNode>("CoinsParticle_27");
            _coinsParticle_26 = _silverlion.FindById<ControlNode>("CoinsParticle_26");
            _coinsParticle_25 = _silverlion.FindById<ControlNode>("CoinsParticle_25");
            _coinsParticle_24 = _silverlion.FindById<ControlNode>("CoinsParticle_24");
            _coinsParticle_23 = _silverlion.FindById<ControlNode>("CoinsParticle_23");
            _coinsParticle_22 = _silverlion.FindById<ControlNode>("CoinsParticle_22");
            _coinsParticle_21 = _silverlion.FindById<ControlNode>("CoinsParticle_21");
            _coinsParticle_20 = _silverlion.FindById<ControlNode>("CoinsParticle_20");
            _coinsParticle_19 = _silverlion.FindById<ControlNode>("CoinsParticle_19");
            _coinsParticle_18 = _silverlion.FindById<ControlNode>("CoinsParticle_18");
            _coinsParticle_17 = _silverlion.FindById<ControlNode>("CoinsParticle_17");
            _coinsParticle_16 = _silverlion.FindById<ControlNode>("CoinsParticle_16");
            _coinsParticle_15 = _silverlion.FindById<ControlNode>("CoinsParticle_15");
            _coinsParticle_14 = _silverlion.FindById<ControlNode>("CoinsParticle_14");
            _coinsParticle_13 = _silverlion.FindById<ControlNode>("CoinsParticle_13");
            _coinsParticle_12 = _silverlion.FindById<ControlNode>("CoinsParticle_12");
            _coinsParticle_11 = _silverlion.FindById<ControlNode>("CoinsParticle_11");
            _coinsParticle_10 = _silverlion.FindById<ControlNode>("CoinsParticle_10");
            _coinsParticle_9 = _silverlion.FindById<ControlNode>("CoinsParticle_9");
            _coinsParticle_8 = _silverlion.FindById<ControlNode>("CoinsParticle_8");
            _coinsParticle_7 = _silverlion.FindById<ControlNode>("CoinsParticle_7");
            _coinsParticle_6 = _silverlion.FindById<ControlNode>("CoinsParticle_6");
            _coinsParticle_5 = _silverlion.FindById<ControlNode>("CoinsParticle_5");
            _coinsParticle_4 = _silverlion.FindById<ControlNode>("CoinsParticle_4");
            _coinsParticle_3 = _silverlion.FindById<ControlNode>("CoinsParticle_3");
            _coinsParticle_2 = _silverlion.FindById<ControlNode>("CoinsParticle_2");
            _coinsParticle_1 = _silverlion.FindById<ControlNode>("CoinsParticle_1");
            _coinsParticle_0 = _silverlion.FindById<ControlNode>("CoinsParticle_0");
            // Six big_coin nodes, numbered 0 to 5. Each one later supplies a child with the shared
            // id txt_coinsFly.
            _big_coin_0 = _silverlion.FindById<ControlNode>("big_coin_0");
            _big_coin_1 = _silverlion.FindById<ControlNode>("big_coin_1");
            _big_coin_2 = _silverlion.FindById<ControlNode>("big_coin_2");
            _big_coin_3 = _silverlion.FindById<ControlNode>("big_coin_3");
            _big_coin_4 = _silverlion.FindById<ControlNode>("big_coin_4");
            _big_coin_5 = _silverlion.FindById<ControlNode>("big_coin_5");
            // RT_confetty is requested as a RenderTargetNode. Its child render is resolved further
            // down, once this field is set.
            _rT_confetty = _silverlion.FindById<RenderTargetNode>("RT_confetty");
            // jp_panel is the parent of item_0, item_1, item_2 and txt_jp. The tile, part and
            // SKU_anim lookups all go through those three items.
            _jp_panel = _silverlion.FindById<ControlNode>("jp_panel");
            _badge = _silverlion.FindById<ControlNode>("badge");
            // This ProgressBar node supplies the Basket child. A second ProgressBarNode, Progress,
            // is found separately under timer and holds txt_timer.
            _progressBar = _silverlion.FindById<ProgressBarNode>("ProgressBar");
            _shadow = _silverlion.FindById<ControlNode>("shadow");
            _timer = _silverlion.FindById<ControlNode>("timer");
            // The three tooltips are WidgetNodes. Each one later yields a tiles text through the
            // shared TooltipTilesTxtId constant and a multiline txt_sku.
            _tooltip0 = _silverlion.FindById<WidgetNode>("tooltip0");
            _tooltip1 = _silverlion.FindById<WidgetNode>("tooltip1");
            _tooltip2 = _silverlion.FindById<WidgetNode>("tooltip2");
            _promoTooltip = _silverlion.FindById<ControlNode>("promoTooltip");
            _jp_lightning = _silverlion.FindById<ControlNode>("jp_lightning");
            _txt_popups = _silverlion.FindById<ControlNode>("txt_popups");
            // Each SKU_revard node later gives two children: one SKU container whose name matches
            // its side (right, left or center) and one node with the shared id star.
            _sKU_revard_right = _silverlion.FindById<ControlNode>("SKU_revard_right");
            _sKU_revard_left = _silverlion.FindById<ControlNode>("SKU_revard_left");
            _sKU_revard_center = _silverlion.FindById<ControlNode>("SKU_revard_center");
            _collectBtn = _silverlion.FindById<ButtonNode>("CollectBtn");
            _girlsAnimationHolder = _silverlion.FindById<ContainerNode>("girlsAnimationHolder");
            _txt_progress_saved = _silverlion.FindById<ControlNode>("txt_progress_saved");
            _logoAnimationHolder = _silverlion.FindById<ContainerNode>("logoAnimationHolder");
            _extraBenefitsBox = _silverlion.FindById<ContainerNode>("ExtraBenefitsBox");
            _buyBtn_animation = _silverlion.FindById<ControlNode>("BuyBtn_animation");
            _bigger_prizes_title = _silverlion.FindById<ContainerNode>("bigger_prizes_title");
            _continue_title = _silverlion.FindById<SpriteNode>("continue_title");
            _closeBtn = _silverlion.FindById<ButtonNode>("CloseBtn");
            _transitionTimer = _silverlion.FindById<ControlNode>("transitionTimer");
            // The six txt_tooltip_promo nodes carry suffixes matching the six CLDR plural
            // categories: zero, one, two, few, many and other. The same six-way split recurs for
            // extra_second, badge, broken_tooltip, broken, inner_circle and extra_time_promo.
            _txt_sloto_cards_stars = _texts.FindById<BitmapTextNode>("txt_sloto_cards_stars");
            _txt_sloto_cards_star = _texts.FindById<BitmapTextNode>("txt_sloto_cards_star");
            _txt_MFE = _texts.FindById<BitmapTextNode>("txt_MFE");
            _txt_tooltip_promo_one = _texts.FindById<BitmapTextNode>("txt_tooltip_promo_one");
            _txt_tooltip_promo_other = _texts.FindById<BitmapTextNode>("txt_tooltip_promo_other");
            _txt_tooltip_promo_zero = _texts.FindById<BitmapTextNode>("txt_tooltip_promo_zero");
            _txt_tooltip_promo_two = _texts.FindById<BitmapTextNode>("txt_tooltip_promo_two");
            _txt_tooltip_promo_few = _texts.FindById<BitmapTextNode>("txt_tooltip_promo_few");
            _txt_tooltip_promo_many = _texts.FindById<BitmapTextNode>("txt_tooltip_promo_many");
            // These three are searched from btn_container, not from _silverlion, so btn_container
            // must be assigned first.
            _bg_btn_anim = _btn_container.FindById<ControlNode>("bg_btn_anim");
            _btn_anim = _btn_container.FindById<ControlNode>("btn_anim");
            _btn_hit = _btn_container.FindById<ButtonNode>("btn_hit");
            // root sits under Lion and is the parent of both all and the spineFx container. all
            // leads to bone, efff, eff_out and the two eff_wings containers.
            _root = _lion.FindById<ContainerNode>("root");
            // Seventeen spineFx meshes: the odd numbers from 00005 to 00035, plus 00038. They are
            // searched from _lion rather than from the spineFx container that is resolved later
            // under root.
            _spineFx__00005 = _lion.FindById<TexturedMeshNode>("spineFx__00005");
            _spineFx__00007 = _lion.FindById<TexturedMeshNode>("spineFx__00007");
            _spineFx__00009 = _lion.FindById<TexturedMeshNode>("spineFx__00009");
            _spineFx__00011 = _lion.FindById<TexturedMeshNode>("spineFx__00011");
            _spineFx__00013 = _lion.FindById<TexturedMeshNode>("spineFx__00013");
            _spineFx__00015 = _lion.FindById<TexturedMeshNode>("spineFx__00015");
            _spineFx__00017 = _lion.FindById<TexturedMeshNode>("spineFx__00017");
            _spineFx__00019 = _lion.FindById<TexturedMeshNode>("spineFx__00019");
            _spineFx__00021 = _lion.FindById<TexturedMeshNode>("spineFx__00021");
            _spineFx__00023 = _lion.FindById<TexturedMeshNode>("spineFx__00023");
            _spineFx__00025 = _lion.FindById<TexturedMeshNode>("spineFx__00025");
            _spineFx__00027 = _lion.FindById<TexturedMeshNode>("spineFx__00027");
            _spineFx__00029 = _lion.FindById<TexturedMeshNode>("spineFx__00029");
            _spineFx__00031 = _lion.FindById<TexturedMeshNode>("spineFx__00031");
            _spineFx__00033 = _lion.FindById<TexturedMeshNode>("spineFx__00033");
            _spineFx__00035 = _lion.FindById<TexturedMeshNode>("spineFx__00035");
            _spineFx__00038 = _lion.FindById<TexturedMeshNode>("spineFx__00038");
            // Twenty-four eff meshes, numbered 00000 to 00023, each in its own field and all
            // searched directly under _lion.
            _eff_00000 = _lion.FindById<TexturedMeshNode>("eff_00000");
            _eff_00001 = _lion.FindById<TexturedMeshNode>("eff_00001");
            _eff_00002 = _lion.FindById<TexturedMeshNode>("eff_00002");
            _eff_00003 = _lion.FindById<TexturedMeshNode>("eff_00003");
            _eff_00004 = _lion.FindById<TexturedMeshNode>("eff_00004");
            _eff_00005 = _lion.FindById<TexturedMeshNode>("eff_00005");
            _eff_00006 = _lion.FindById<TexturedMeshNode>("eff_00006");
            _eff_00007 = _lion.FindById<TexturedMeshNode>("eff_00007");
            _eff_00008 = _lion.FindById<TexturedMeshNode>("eff_00008");
            _eff_00009 = _lion.FindById<TexturedMeshNode>("eff_00009");
            _eff_00010 = _lion.FindById<TexturedMeshNode>("eff_00010");
            _eff_00011 = _lion.FindById<TexturedMeshNode>("eff_00011");
            _eff_00012 = _lion.FindById<TexturedMeshNode>("eff_00012");
            _eff_00013 = _lion.FindById<TexturedMeshNode>("eff_00013");
            _eff_00014 = _lion.FindById<TexturedMeshNode>("eff_00014");
            _eff_00015 = _lion.FindById<TexturedMeshNode>("eff_00015");
            _eff_00016 = _lion.FindById<TexturedMeshNode>("eff_00016");
            _eff_00017 = _lion.FindById<TexturedMeshNode>("eff_00017");
            _eff_00018 = _lion.FindById<TexturedMeshNode>("eff_00018");
            _eff_00019 = _lion.FindById<TexturedMeshNode>("eff_00019");
            _eff_00020 = _lion.FindById<TexturedMeshNode>("eff_00020");
            _eff_00021 = _lion.FindById<TexturedMeshNode>("eff_00021");
            _eff_00022 = _lion.FindById<TexturedMeshNode>("eff_00022");
            _eff_00023 = _lion.FindById<TexturedMeshNode>("eff_00023");
            // Thirty-two TexturedSkinnerNode parts are looked up under _lion. The ids body and
            // leg_r1 also appear in the bone hierarchy as ContainerNodes, where they are fetched
            // from narrower parents into _bonebody and _chesttleg_r1.
            _shadoww = _lion.FindById<TexturedSkinnerNode>("shadoww");
            _leg_r_back = _lion.FindById<TexturedSkinnerNode>("leg_r_back");
            _tail = _lion.FindById<TexturedSkinnerNode>("tail");
            _leg_r1 = _lion.FindById<TexturedSkinnerNode>("leg_r1");
            _bracelet1 = _lion.FindById<TexturedSkinnerNode>("bracelet1");
            _body = _lion.FindById<TexturedSkinnerNode>("body");
            _leg_l2 = _lion.FindById<TexturedSkinnerNode>("leg_l2");
            _leg_l1 = _lion.FindById<TexturedSkinnerNode>("leg_l1");
            _bracelet2 = _lion.FindById<TexturedSkinnerNode>("bracelet2");
            _wing_left = _lion.FindById<TexturedSkinnerNode>("wing_left");
            _wing_right_open = _lion.FindById<TexturedSkinnerNode>("wing_right_open");
            _wing_r = _lion.FindById<TexturedSkinnerNode>("wing_r");
            _wing_r2 = _lion.FindById<TexturedSkinnerNode>("wing_r2");
            _wing_left_open = _lion.FindById<TexturedSkinnerNode>("wing_left_open");
            _eye2 = _lion.FindById<TexturedSkinnerNode>("eye2");
            _eye21 = _lion.FindById<TexturedSkinnerNode>("eye21");
            _pupil1 = _lion.FindById<TexturedSkinnerNode>("pupil1");
            _pupil12 = _lion.FindById<TexturedSkinnerNode>("pupil12");
            _head_new = _lion.FindById<TexturedSkinnerNode>("head_new");
            _bottom_jaw_back = _lion.FindById<TexturedSkinnerNode>("bottom_jaw_back");
            _mouth = _lion.FindById<TexturedSkinnerNode>("mouth");
            _tongue = _lion.FindById<TexturedSkinnerNode>("tongue");
            _bottom_jaw_new = _lion.FindById<TexturedSkinnerNode>("bottom_jaw_new");
            _upper_jaw = _lion.FindById<TexturedSkinnerNode>("upper_jaw");
            _crown1 = _lion.FindById<TexturedSkinnerNode>("crown1");
            _ears = _lion.FindById<TexturedSkinnerNode>("ears");
            _ears2 = _lion.FindById<TexturedSkinnerNode>("ears2");
            _necklace_shadow = _lion.FindById<TexturedSkinnerNode>("necklace_shadow");
            _necklace = _lion.FindById<TexturedSkinnerNode>("necklace");
            _moustache_l = _lion.FindById<TexturedSkinnerNode>("moustache_l");
            _moustache_r = _lion.FindById<TexturedSkinnerNode>("moustache_r");
            _morganie = _lion.FindById<TexturedSkinnerNode>("morganie");
            // cup_round, txt_coins and txt_gems are scoped to win_board.
            _cup_round = _win_board.FindById<ControlNode>("cup_round");
            _txt_coins = _win_board.FindById<BitmapTextNode>("txt_coins");
            _txt_gems = _win_board.FindById<BitmapTextNode>("txt_gems");
            _mask_cup = _cup_mask.FindById<ControlNode>("mask_cup");
            // render is scoped to the render-target node RT_confetty.
            _render = _rT_confetty.FindById<ControlNode>("render");
            // Only item_1 holds tile_4 through tile_9. All three items hold tile_0 through tile_3
            // and a JpSkuItemId child, and those are resolved further down.
            _item_1 = _jp_panel.FindById<ContainerNode>("item_1");
            _item_0 = _jp_panel.FindById<ContainerNode>("item_0");
            _item_2 = _jp_panel.FindById<ContainerNode>("item_2");
            _txt_jp = _jp_panel.FindById<BitmapTextNode>("txt_jp");
            // These four badge texts are direct children of badge. The plural extra_second forms
            // come from badge's texts container instead.
            _txt_extra_second = _badge.FindById<BitmapTextNode>("txt_extra_second");
            _txt_second = _badge.FindById<BitmapTextNode>("txt_second");
            _txt_time = _badge.FindById<BitmapTextNode>("txt_time");
            _txtInnerCircle = _badge.FindById<BitmapTextNode>("txtInnerCircle");
            _basket = _progressBar.FindById<ControlNode>("Basket");
            // Progress is the timer's own progress bar, separate from _progressBar.
            // title_container later supplies txtAsFastAsYouCanIn.
            _progress = _timer.FindById<ProgressBarNode>("Progress");
            _title_container = _timer.FindById<ContainerNode>("title_container");
            // The promo tooltip body is a MultilineBitmapTextNode. Its plural broken_tooltip forms
            // come from the texts container under promoTooltip.
            _txt_tooltip_promo = _promoTooltip.FindById<MultilineBitmapTextNode>("txt_tooltip_promo");
            // txt_name is the only TtfTextNode requested here. txt_whoopsie and
            // txt_tap_cap_reached are multiline bitmap texts in the same txt_popups parent.
            _txt_name = _txt_popups.FindById<TtfTextNode>("txt_name");
            _txt_whoopsie = _txt_popups.FindById<MultilineBitmapTextNode>("txt_whoopsie");
            _txt_tap_cap_reached = _txt_popups.FindById<MultilineBitmapTextNode>("txt_tap_cap_reached");
            // Each SKU container is searched only inside its matching SKU_revard node. The id
            // SKU_center is fetched again under item_1's SKU_anim node, into a separately named
            // field.
            _sKU_right = _sKU_revard_right.FindById<ContainerNode>("SKU_right");
            _sKU_left = _sKU_revard_left.FindById<ContainerNode>("SKU_left");
            _sKU_center = _sKU_revard_center.FindById<ContainerNode>("SKU_center");
            // txt_finish_btn is a direct child of CollectBtn. txt_collect and txt_greate are one
            // level deeper, in CollectBtn's texts container.
            _txt_finish_btn = _collectBtn.FindById<BitmapTextNode>("txt_finish_btn");
            // Six texts sit directly under txt_progress_saved. The plural broken forms come from
            // its texts container, which is fetched with FindAllById.
            _txt_progress = _txt_progress_saved.FindById<BitmapTextNode>("txt_progress");
            _txt_broken_tiles = _txt_progress_saved.FindById<BitmapTextNode>("txt_broken_tiles");
            _txt_each_tap = _txt_progress_saved.FindById<BitmapTextNode>("txt_each_tap");
            _txt_inner = _txt_progress_saved.FindById<BitmapTextNode>("txt_inner");
            _txt_transition_extra_seconds = _txt_progress_saved.FindById<BitmapTextNode>("txt_transition_extra_seconds");
            _txt_extra_second_transition_title = _txt_progress_saved.FindById<BitmapTextNode>("txt_extra_second_transition_title");
            // BuyBtn is a ButtonNode nested inside BuyBtn_animation. Its price texts and its own
            // texts container are scoped to it.
            _buyBtn = _buyBtn_animation.FindById<ButtonNode>("BuyBtn");
            // These twenty-nine eff_out meshes, numbered 00004 to 00032, use FindAllById instead
            // of FindById, and their fields get a lion prefix. The result of FindAllById is
            // queried again with FindById for the badge and txt_progress_saved texts, so that call
            // works on whatever FindAllById returns.
            _lioneff_out_00004 = _lion.FindAllById<TexturedMeshNode>("eff_out_00004");
            _lioneff_out_00005 = _lion.FindAllById<TexturedMeshNode>("eff_out_00005");
            _lioneff_out_00006 = _lion.FindAllById<TexturedMeshNode>("eff_out_00006");
            _lioneff_out_00007 = _lion.FindAllById<TexturedMeshNode>("eff_out_00007");
            _lioneff_out_00008 = _lion.FindAllById<TexturedMeshNode>("eff_out_00008");
            _lioneff_out_00009 = _lion.FindAllById<TexturedMeshNode>("eff_out_00009");
            _lioneff_out_00010 = _lion.FindAllById<TexturedMeshNode>("eff_out_00010");
            _lioneff_out_00011 = _lion.FindAllById<TexturedMeshNode>("eff_out_00011");
            _lioneff_out_00012 = _lion.FindAllById<TexturedMeshNode>("eff_out_00012");
            _lioneff_out_00013 = _lion.FindAllById<TexturedMeshNode>("eff_out_00013");
            _lioneff_out_00014 = _lion.FindAllById<TexturedMeshNode>("eff_out_00014");
            _lioneff_out_00015 = _lion.FindAllById<TexturedMeshNode>("eff_out_00015");
            _lioneff_out_00016 = _lion.FindAllById<TexturedMeshNode>("eff_out_00016");
            _lioneff_out_00017 = _lion.FindAllById<TexturedMeshNode>("eff_out_00017");
            _lioneff_out_00018 = _lion.FindAllById<TexturedMeshNode>("eff_out_00018");
            _lioneff_out_00019 = _lion.FindAllById<TexturedMeshNode>("eff_out_00019");
            _lioneff_out_00020 = _lion.FindAllById<TexturedMeshNode>("eff_out_00020");
            _lioneff_out_00021 = _lion.FindAllById<TexturedMeshNode>("eff_out_00021");
            _lioneff_out_00022 = _lion.FindAllById<TexturedMeshNode>("eff_out_00022");
            _lioneff_out_00023 = _lion.FindAllById<TexturedMeshNode>("eff_out_00023");
            _lioneff_out_00024 = _lion.FindAllById<TexturedMeshNode>("eff_out_00024");
            _lioneff_out_00025 = _lion.FindAllById<TexturedMeshNode>("eff_out_00025");
            _lioneff_out_00026 = _lion.FindAllById<TexturedMeshNode>("eff_out_00026");
            _lioneff_out_00027 = _lion.FindAllById<TexturedMeshNode>("eff_out_00027");
            _lioneff_out_00028 = _lion.FindAllById<TexturedMeshNode>("eff_out_00028");
            _lioneff_out_00029 = _lion.FindAllById<TexturedMeshNode>("eff_out_00029");
            _lioneff_out_00030 = _lion.FindAllById<TexturedMeshNode>("eff_out_00030");
            _lioneff_out_00031 = _lion.FindAllById<TexturedMeshNode>("eff_out_00031");
            _lioneff_out_00032 = _lion.FindAllById<TexturedMeshNode>("eff_out_00032");
            // teeth_down and teeth_up are also fetched with FindAllById, typed as
            // TexturedSkinnerNode.
            _lionteeth_down = _lion.FindAllById<TexturedSkinnerNode>("teeth_down");
            _lionteeth_up = _lion.FindAllById<TexturedSkinnerNode>("teeth_up");
            // Eighteen stars meshes, numbered 00004 to 00021, are collected with FindAllById under
            // _lion.
            _lionstars_00004 = _lion.FindAllById<TexturedMeshNode>("stars_00004");
            _lionstars_00005 = _lion.FindAllById<TexturedMeshNode>("stars_00005");
            _lionstars_00006 = _lion.FindAllById<TexturedMeshNode>("stars_00006");
            _lionstars_00007 = _lion.FindAllById<TexturedMeshNode>("stars_00007");
            _lionstars_00008 = _lion.FindAllById<TexturedMeshNode>("stars_00008");
            _lionstars_00009 = _lion.FindAllById<TexturedMeshNode>("stars_00009");
            _lionstars_00010 = _lion.FindAllById<TexturedMeshNode>("stars_00010");
            _lionstars_00011 = _lion.FindAllById<TexturedMeshNode>("stars_00011");
            _lionstars_00012 = _lion.FindAllById<TexturedMeshNode>("stars_00012");
            _lionstars_00013 = _lion.FindAllById<TexturedMeshNode>("stars_00013");
            _lionstars_00014 = _lion.FindAllById<TexturedMeshNode>("stars_00014");
            _lionstars_00015 = _lion.FindAllById<TexturedMeshNode>("stars_00015");
            _lionstars_00016 = _lion.FindAllById<TexturedMeshNode>("stars_00016");
            _lionstars_00017 = _lion.FindAllById<TexturedMeshNode>("stars_00017");
            _lionstars_00018 = _lion.FindAllById<TexturedMeshNode>("stars_00018");
            _lionstars_00019 = _lion.FindAllById<TexturedMeshNode>("stars_00019");
            _lionstars_00020 = _lion.FindAllById<TexturedMeshNode>("stars_00020");
            _lionstars_00021 = _lion.FindAllById<TexturedMeshNode>("stars_00021");
            // Every big coin has a child with the same id, txt_coinsFly. Searching from each coin
            // gives six distinct fields, and each field name joins the coin's name with the text
            // id.
            _big_coin_0txt_coinsFly = _big_coin_0.FindById<BitmapTextNode>("txt_coinsFly");
            _big_coin_1txt_coinsFly = _big_coin_1.FindById<BitmapTextNode>("txt_coinsFly");
            _big_coin_2txt_coinsFly = _big_coin_2.FindById<BitmapTextNode>("txt_coinsFly");
            _big_coin_3txt_coinsFly = _big_coin_3.FindById<BitmapTextNode>("txt_coinsFly");
            _big_coin_4txt_coinsFly = _big_coin_4.FindById<BitmapTextNode>("txt_coinsFly");
            _big_coin_5txt_coinsFly = _big_coin_5.FindById<BitmapTextNode>("txt_coinsFly");
            // badge's texts container comes from FindAllById, while the containers for
            // promoTooltip and CollectBtn come from FindById. All three are used as parents for
            // plural or button text lookups below.
            _badgetexts = _badge.FindAllById<ContainerNode>("texts");
            _promoTooltiptexts = _promoTooltip.FindById<ContainerNode>("texts");
            _collectBtntexts = _collectBtn.FindById<ContainerNode>("texts");
            _txt_progress_savedtexts = _txt_progress_saved.FindAllById<ContainerNode>("texts");
            // All three tooltips read their tiles text through the same TooltipTilesTxtId
            // constant. Changing that constant retargets all three lookups together.
            _tooltip0txt_tiles = _tooltip0.FindById<BitmapTextNode>(TooltipTilesTxtId);
            _tooltip1txt_tiles = _tooltip1.FindById<BitmapTextNode>(TooltipTilesTxtId);
            _tooltip2txt_tiles = _tooltip2.FindById<BitmapTextNode>(TooltipTilesTxtId);
            // txt_sku is fetched as a MultilineBitmapTextNode under each tooltip. The same id is
            // fetched again under the SKU_anim nodes of item_0 and item_2.
            _tooltip0txt_sku = _tooltip0.FindById<MultilineBitmapTextNode>("txt_sku");
            _tooltip1txt_sku = _tooltip1.FindById<MultilineBitmapTextNode>("txt_sku");
            _tooltip2txt_sku = _tooltip2.FindById<MultilineBitmapTextNode>("txt_sku");
            // The id star occurs under each SKU_revard node and under each item's SKU_anim. That
            // makes six star fields, each told apart by its parent prefix.
            _sKU_revard_rightstar = _sKU_revard_right.FindById<ControlNode>("star");
            _sKU_revard_leftstar = _sKU_revard_left.FindById<ControlNode>("star");
            _sKU_revard_centerstar = _sKU_revard_center.FindById<ControlNode>("star");
            // txt_to_start is a direct child of btn_hit. txt_start and txt_continue are one level
            // deeper, under btn_hit's texts container.
            _txt_to_start = _btn_hit.FindById<BitmapTextNode>("txt_to_start");
            // This spineFx is a ContainerNode under root. It is distinct from the numbered
            // spineFx__ meshes looked up directly under _lion.
            _all = _root.FindById<ContainerNode>("all");
            _spineFx = _root.FindById<ContainerNode>("spineFx");
            // tile_4 to tile_9 exist only under item_1, so their fields stay unprefixed. tile_0 to
            // tile_3 occur under all three items and are prefixed with the item name. In total
            // item_1 gives ten tiles, item_0 gives four tiles and part_0 to part_3, and item_2
            // gives four tiles and part_4 to part_7.
            _tile_9 = _item_1.FindById<ControlNode>("tile_9");
            _tile_8 = _item_1.FindById<ControlNode>("tile_8");
            _tile_7 = _item_1.FindById<ControlNode>("tile_7");
            _tile_6 = _item_1.FindById<ControlNode>("tile_6");
            _tile_5 = _item_1.FindById<ControlNode>("tile_5");
            _tile_4 = _item_1.FindById<ControlNode>("tile_4");
            // The parts are listed out of numeric order (0, 2, 3, 1). This has no effect, because
            // no statement depends on a sibling.
            _part_0 = _item_0.FindById<ControlNode>("part_0");
            _part_2 = _item_0.FindById<ControlNode>("part_2");
            _part_3 = _item_0.FindById<ControlNode>("part_3");
            _part_1 = _item_0.FindById<ControlNode>("part_1");
            _part_4 = _item_2.FindById<ControlNode>("part_4");
            _part_6 = _item_2.FindById<ControlNode>("part_6");
            _part_7 = _item_2.FindById<ControlNode>("part_7");
            _part_5 = _item_2.FindById<ControlNode>("part_5");
            // The extra_second plural forms are searched inside badge's texts container, so
            // _badgetexts must be assigned first.
            _txt_extra_second_other = _badgetexts.FindById<BitmapTextNode>("txt_extra_second_other");
            _txt_extra_second_zero = _badgetexts.FindById<BitmapTextNode>("txt_extra_second_zero");
            _txt_extra_second_one = _badgetexts.FindById<BitmapTextNode>("txt_extra_second_one");
            _txt_extra_second_two = _badgetexts.FindById<BitmapTextNode>("txt_extra_second_two");
            _txt_extra_second_few = _badgetexts.FindById<BitmapTextNode>("txt_extra_second_few");
            _txt_extra_second_many = _badgetexts.FindById<BitmapTextNode>("txt_extra_second_many");
            // The badge, inner_circle and extra_time_promo plural forms are searched from
            // _sceneObject, the whole scene. Unlike the texts children, there is no narrower
            // parent here to tell apart a repeated id.
            _txt_badge_many = _sceneObject.FindById<BitmapTextNode>("txt_badge_many");
            _txt_badge_few = _sceneObject.FindById<BitmapTextNode>("txt_badge_few");
            _txt_badge_two = _sceneObject.FindById<BitmapTextNode>("txt_badge_two");
            _txt_badge_one = _sceneObject.FindById<BitmapTextNode>("txt_badge_one");
            _txt_badge_zero = _sceneObject.FindById<BitmapTextNode>("txt_badge_zero");
            _txt_badge_other = _sceneObject.FindById<BitmapTextNode>("txt_badge_other");
            // txt_timer is reached through Progress, so it depends on both _timer and _progress
            // being assigned above.
            _txt_timer = _progress.FindById<BitmapTextNode>("txt_timer");
            _txtAsFastAsYouCanIn = _title_container.FindById<BitmapTextNode>("txtAsFastAsYouCanIn");
            // The broken_tooltip forms depend on _promoTooltiptexts, which was resolved from
            // promoTooltip.
            _txt_broken_tooltip_other = _promoTooltiptexts.FindById<BitmapTextNode>("txt_broken_tooltip_other");
            _txt_broken_tooltip_zero = _promoTooltiptexts.FindById<BitmapTextNode>("txt_broken_tooltip_zero");
            _txt_broken_tooltip_one = _promoTooltiptexts.FindById<BitmapTextNode>("txt_broken_tooltip_one");
            _txt_broken_tooltip_two = _promoTooltiptexts.FindById<BitmapTextNode>("txt_broken_tooltip_two");
            _txt_broken_tooltip_few = _promoTooltiptexts.FindById<BitmapTextNode>("txt_broken_tooltip_few");
            _txt_broken_tooltip_many = _promoTooltiptexts.FindById<BitmapTextNode>("txt_broken_tooltip_many");
            // The two CollectBtn captions come from CollectBtn's texts container.
            _txt_collect = _collectBtntexts.FindById<BitmapTextNode>("txt_collect");
            _txt_greate = _collectBtntexts.FindById<BitmapTextNode>("txt_greate");
            // The broken plural forms are queried on _txt_progress_savedtexts, the FindAllById
            // result for txt_progress_saved's texts.
            _txt_broken_other = _txt_progress_savedtexts.FindById<BitmapTextNode>("txt_broken_other");
            _txt_broken_zero = _txt_progress_savedtexts.FindById<BitmapTextNode>("txt_broken_zero");
            _txt_broken_one = _txt_progress_savedtexts.FindById<BitmapTextNode>("txt_broken_one");
            _txt_broken_two = _txt_progress_savedtexts.FindById<BitmapTextNode>("txt_broken_two");
            _txt_broken_few = _txt_progress_savedtexts.FindById<BitmapTextNode>("txt_broken_few");
            _txt_broken_many = _txt_progress_savedtexts.FindById<BitmapTextNode>("txt_broken_many");
            // The inner_circle forms are listed starting with zero, while the badge forms start
            // with many. Statement order among these scene-wide lookups is free.
            _txt_inner_circle_zero = _sceneObject.FindById<BitmapTextNode>("txt_inner_circle_zero");
            _txt_inner_circle_one = _sceneObject.FindById<BitmapTextNode>("txt_inner_circle_one");
            _txt_inner_circle_two = _sceneObject.FindById<BitmapTextNode>("txt_inner_circle_two");
            _txt_inner_circle_few = _sceneObject.FindById<BitmapTextNode>("txt_inner_circle_few");
            _txt_inner_circle_many = _sceneObject.FindById<BitmapTextNode>("txt_inner_circle_many");
            _txt_inner_circle_other = _sceneObject.FindById<BitmapTextNode>("txt_inner_circle_other");
            _txt_extra_time_promo_zero = _sceneObject.FindById<BitmapTextNode>("txt_extra_time_promo_zero");
            _txt_extra_time_promo_one = _sceneObject.FindById<BitmapTextNode>("txt_extra_time_promo_one");
            _txt_extra_time_promo_two = _sceneObject.FindById<BitmapTextNode>("txt_extra_time_promo_two");
            _txt_extra_time_promo_few = _sceneObject.FindById<BitmapTextNode>("txt_extra_time_promo_few");
            _txt_extra_time_promo_many = _sceneObject.FindById<BitmapTextNode>("txt_extra_time_promo_many");
            _txt_extra_time_promo_other = _sceneObject.FindById<BitmapTextNode>("txt_extra_time_promo_other");
            // Both price texts sit directly under BuyBtn. txt_for and txt_round_on_us come from
            // BuyBtn's texts container.
            _txt_price = _buyBtn.FindById<BitmapTextNode>("txt_price");
            _txt_price_benefits = _buyBtn.FindById<BitmapTextNode>("txt_price_benefits");
            // These two texts containers are scoped to btn_hit and BuyBtn, and their caption
            // children are resolved from them next.
            _btn_hittexts = _btn_hit.FindById<ContainerNode>("texts");
            _buyBtntexts = _buyBtn.FindById<ContainerNode>("texts");
            // Twelve lookups, one for each of tile_0 to tile_3 under each of the three items. The
            // item prefix keeps the twelve fields distinct.
            _item_1tile_3 = _item_1.FindById<ControlNode>("tile_3");
            _item_0tile_3 = _item_0.FindById<ControlNode>("tile_3");
            _item_2tile_3 = _item_2.FindById<ControlNode>("tile_3");
            _item_1tile_2 = _item_1.FindById<ControlNode>("tile_2");
            _item_0tile_2 = _item_0.FindById<ControlNode>("tile_2");
            _item_2tile_2 = _item_2.FindById<ControlNode>("tile_2");
            _item_1tile_1 = _item_1.FindById<ControlNode>("tile_1");
            _item_0tile_1 = _item_0.FindById<ControlNode>("tile_1");
            _item_2tile_1 = _item_2.FindById<ControlNode>("tile_1");
            _item_1tile_0 = _item_1.FindById<ControlNode>("tile_0");
            _item_0tile_0 = _item_0.FindById<ControlNode>("tile_0");
            _item_2tile_0 = _item_2.FindById<ControlNode>("tile_0");
            // Each item holds a child whose id is the JpSkuItemId constant. The resulting SKU_anim
            // fields become the parents of the SKU, star and txt_sku lookups below.
            _item_1SKU_anim = _item_1.FindById<ControlNode>(JpSkuItemId);
            _item_0SKU_anim = _item_0.FindById<ControlNode>(JpSkuItemId);
            _item_2SKU_anim = _item_2.FindById<ControlNode>(JpSkuItemId);
            // Both captions belong to btn_hit's texts container.
            _txt_start = _btn_hittexts.FindById<BitmapTextNode>("txt_start");
            _txt_continue = _btn_hittexts.FindById<BitmapTextNode>("txt_continue");
            // all holds bone, efff, eff_out, eff_wings1 and eff_wings2. This eff_out is a
            // container, separate from the eff_out meshes gathered with FindAllById.
            _bone = _all.FindById<ContainerNode>("bone");
            _efff = _all.FindById<ContainerNode>("efff");
            _eff_out = _all.FindById<ContainerNode>("eff_out");
            _eff_wings1 = _all.FindById<ContainerNode>("eff_wings1");
            _eff_wings2 = _all.FindById<ContainerNode>("eff_wings2");
            // item_1's SKU_anim holds SKU_center, item_0's holds SKU_left, and item_2's holds
            // SKU_right. This is the same center/left/right pairing as the SKU_revard nodes, with
            // different field names.
            _sKU_animSKU_center = _item_1SKU_anim.FindById<ContainerNode>("SKU_center");
            _sKU_animSKU_left = _item_0SKU_anim.FindById<ContainerNode>("SKU_left");
            _sKU_animSKU_right = _item_2SKU_anim.FindById<ContainerNode>("SKU_right");
            // Both are resolved from BuyBtn's texts container.
            _txt_for = _buyBtntexts.FindById<BitmapTextNode>("txt_for");
            _txt_round_on_us = _buyBtntexts.FindById<BitmapTextNode>("txt_round_on_us");
            // One star per item SKU_anim, distinct from the three stars under the SKU_revard
            // nodes.
            _item_1SKU_animstar = _item_1SKU_anim.FindById<ControlNode>("star");
            _item_0SKU_animstar = _item_0SKU_anim.FindById<ControlNode>("star");
            _item_2SKU_animstar = _item_2SKU_anim.FindById<ControlNode>("star");
            // txt_sku is fetched only under the SKU_anim nodes of item_0 and item_2, not under
            // item_1's.
            _item_0SKU_animtxt_sku = _item_0SKU_anim.FindById<MultilineBitmapTextNode>("txt_sku");
            _item_2SKU_animtxt_sku = _item_2SKU_anim.FindById<MultilineBitmapTextNode>("txt_sku");
            // The ContainerNode named body under bone goes into _bonebody, keeping it apart from
            // the TexturedSkinnerNode body fetched from _lion into _body.
            _bonebody = _bone.FindById<ContainerNode>("body");
            _foot_l2 = _bone.FindById<ContainerNode>("foot_l2");
            _foot_l1 = _bone.FindById<ContainerNode>("foot_l1");
            _foot_r1 = _bone.FindById<ContainerNode>("foot_r1");
            _bone2 = _bone.FindById<ContainerNode>("bone2");
            _bone24 = _bone.FindById<ContainerNode>("bone24");
            // chestt and taz are the two branches of body. The chest chain and the tail chain both
            // start from here.
            _chestt = _bonebody.FindById<ContainerNode>("chestt");
            _taz = _bonebody.FindById<ContainerNode>("taz");
            // One level below the foot containers: bone20 under foot_l2, leg_r12 under foot_l1 and
            // foot_r12 under foot_r1.
            _bone20 = _foot_l2.FindById<ContainerNode>("bone20");
            _leg_r12 = _foot_l1.FindById<ContainerNode>("leg_r12");
            _foot_r12 = _foot_r1.FindById<ContainerNode>("foot_r12");
            _bone5 = _bone2.FindById<ContainerNode>("bone5");
            // chestt holds another ContainerNode named leg_r1, stored as _chesttleg_r1 so it does
            // not clash with the skinner _leg_r1.
            _bone3 = _chestt.FindById<ContainerNode>("bone3");
            _chesttleg_r1 = _chestt.FindById<ContainerNode>("leg_r1");
            _bone25 = _chestt.FindById<ContainerNode>("bone25");
            _wwwww = _chestt.FindById<ContainerNode>("wwwww");
            _chestt_ok = _chestt.FindById<ContainerNode>("chestt_ok");
            _chest_no = _chestt.FindById<ContainerNode>("chest_no");
            _chestt99 = _chestt.FindById<ContainerNode>("chestt99");
            _starss2 = _chestt.FindById<ContainerNode>("starss2");
            _starss3 = _chestt.FindById<ContainerNode>("starss3");
            _starss12 = _chestt.FindById<ContainerNode>("starss12");
            // The tail chain starts here and runs tail1, tail12, tail13, tail14, tail15, tail16,
            // each resolved from the one before.
            _tail1 = _taz.FindById<ContainerNode>("tail1");
            _bone17 = _taz.FindById<ContainerNode>("bone17");
            _taz2 = _taz.FindById<ContainerNode>("taz2");
            // starss7 to starss9 are scoped to leg_r12, and starss4 to starss6 to foot_r12.
            _starss7 = _leg_r12.FindById<ContainerNode>("starss7");
            _starss8 = _leg_r12.FindById<ContainerNode>("starss8");
            _starss9 = _leg_r12.FindById<ContainerNode>("starss9");
            _starss4 = _foot_r12.FindById<ContainerNode>("starss4");
            _starss5 = _foot_r12.FindById<ContainerNode>("starss5");
            _starss6 = _foot_r12.FindById<ContainerNode>("starss6");
            // bone4 is the parent of twenty-one containers, including fase_ok, fase_no, mm and
            // yazsikk, so it must be assigned before all of them.
            _bone4 = _bone3.FindById<ContainerNode>("bone4");
            // wwwww splits into chestt2, chestt10, chestt27 and chestt60, the four roots of the
            // deeper chest subtrees.
            _chestt2 = _wwwww.FindById<ContainerNode>("chestt2");
            _chestt10 = _wwwww.FindById<ContainerNode>("chestt10");
            _chestt27 = _wwwww.FindById<ContainerNode>("chestt27");
            _chestt60 = _wwwww.FindById<ContainerNode>("chestt60");
            _tail12 = _tail1.FindById<ContainerNode>("tail12");
            _bone18 = _bone17.FindById<ContainerNode>("bone18");
            // These twenty-one lookups all read _bone4. Their relative order can change freely.
            _fase_ok = _bone4.FindById<ContainerNode>("fase_ok");
            _fase_no = _bone4.FindById<ContainerNode>("fase_no");
            _bone14 = _bone4.FindById<ContainerNode>("bone14");
            _bone15 = _bone4.FindById<ContainerNode>("bone15");
            _jamm = _bone4.FindById<ContainerNode>("jamm");
            _br1 = _bone4.FindById<ContainerNode>("br1");
            _br2 = _bone4.FindById<ContainerNode>("br2");
            _mm = _bone4.FindById<ContainerNode>("mm");
            _bone6 = _bone4.FindById<ContainerNode>("bone6");
            _bone9 = _bone4.FindById<ContainerNode>("bone9");
            _bone12 = _bone4.FindById<ContainerNode>("bone12");
            _t_up = _bone4.FindById<ContainerNode>("t_up");
            _tt_down = _bone4.FindById<ContainerNode>("tt_down");
            _yazsikk = _bone4.FindById<ContainerNode>("yazsikk");
            _bottom_jaw_new2 = _bone4.FindById<ContainerNode>("bottom_jaw_new2");
            _n_veco_r = _bone4.FindById<ContainerNode>("n_veco_r");
            _n_veco_l = _bone4.FindById<ContainerNode>("n_veco_l");
            _r_ttt = _bone4.FindById<ContainerNode>("r_ttt");
            _starss = _bone4.FindById<ContainerNode>("starss");
            _starss10 = _bone4.FindById<ContainerNode>("starss10");
            _starss11 = _bone4.FindById<ContainerNode>("starss11");
            // chestt2 holds eleven children, including racurs_wings_l1, wing_r_racurs and
            // chestt_racurs_3.
            _chestt3 = _chestt2.FindById<ContainerNode>("chestt3");
            _racurs_wings_l1 = _chestt2.FindById<ContainerNode>("racurs_wings_l1");
            _chestt50 = _chestt2.FindById<ContainerNode>("chestt50");
            _chestt51 = _chestt2.FindById<ContainerNode>("chestt51");
            _chestt52 = _chestt2.FindById<ContainerNode>("chestt52");
            _chestt53 = _chestt2.FindById<ContainerNode>("chestt53");
            _chestt54 = _chestt2.FindById<ContainerNode>("chestt54");
            _chestt55 = _chestt2.FindById<ContainerNode>("chestt55");
            _chestt57 = _chestt2.FindById<ContainerNode>("chestt57");
            _wing_r_racurs = _chestt2.FindById<ContainerNode>("wing_r_racurs");
            _chestt_racurs_3 = _chestt2.FindById<ContainerNode>("chestt_racurs_3");
            // chestt10 holds fourteen children, including racurs_wings_r1. Most of them get one
            // further child each, resolved a level down.
            _chestt11 = _chestt10.FindById<ContainerNode>("chestt11");
            _chestt13 = _chestt10.FindById<ContainerNode>("chestt13");
            _chestt15 = _chestt10.FindById<ContainerNode>("chestt15");
            _chestt21 = _chestt10.FindById<ContainerNode>("chestt21");
            _chestt23 = _chestt10.FindById<ContainerNode>("chestt23");
            _chestt25 = _chestt10.FindById<ContainerNode>("chestt25");
            _racurs_wings_r1 = _chestt10.FindById<ContainerNode>("racurs_wings_r1");
            _chestt17 = _chestt10.FindById<ContainerNode>("chestt17");
            _chestt83 = _chestt10.FindById<ContainerNode>("chestt83");
            _chestt19 = _chestt10.FindById<ContainerNode>("chestt19");
            _chestt85 = _chestt10.FindById<ContainerNode>("chestt85");
            _chestt87 = _chestt10.FindById<ContainerNode>("chestt87");
            _chestt89 = _chestt10.FindById<ContainerNode>("chestt89");
            _chestt91 = _chestt10.FindById<ContainerNode>("chestt91");
            // chestt27 holds twelve children, including wing_right_open_racurs.
            _chestt28 = _chestt27.FindById<ContainerNode>("chestt28");
            _chestt30 = _chestt27.FindById<ContainerNode>("chestt30");
            _chestt32 = _chestt27.FindById<ContainerNode>("chestt32");
            _chestt34 = _chestt27.FindById<ContainerNode>("chestt34");
            _chestt36 = _chestt27.FindById<ContainerNode>("chestt36");
            _chestt38 = _chestt27.FindById<ContainerNode>("chestt38");
            _chestt40 = _chestt27.FindById<ContainerNode>("chestt40");
            _chestt42 = _chestt27.FindById<ContainerNode>("chestt42");
            _chestt44 = _chestt27.FindById<ContainerNode>("chestt44");
            _wing_right_open_racurs = _chestt27.FindById<ContainerNode>("wing_right_open_racurs");
            _chestt59 = _chestt27.FindById<ContainerNode>("chestt59");
            _chestt100 = _chestt27.FindById<ContainerNode>("chestt100");
            // chestt60 holds four children. chestt61 later branches into eight more.
            _chestt61 = _chestt60.FindById<ContainerNode>("chestt61");
            _chestt64 = _chestt60.FindById<ContainerNode>("chestt64");
            _chestt65 = _chestt60.FindById<ContainerNode>("chestt65");
            _chestt67 = _chestt60.FindById<ContainerNode>("chestt67");
            _tail13 = _tail12.FindById<ContainerNode>("tail13");
            // no_morda is reached through fase_ok, which is reached through bone4.
            _no_morda = _fase_ok.FindById<ContainerNode>("no_morda");
            // These come from bone14, bone15, mm, bone6, bone9, bone12 and yazsikk, each assigned
            // in the bone4 block above.
            _bone19 = _bone14.FindById<ContainerNode>("bone19");
            _bone21 = _bone14.FindById<ContainerNode>("bone21");
            _bone16 = _bone15.FindById<ContainerNode>("bone16");
            _mm2 = _mm.FindById<ContainerNode>("mm2");
            _mm3 = _mm.FindById<ContainerNode>("mm3");
            _bone7 = _bone6.FindById<ContainerNode>("bone7");
            _bone10 = _bone9.FindById<ContainerNode>("bone10");
            _bone13 = _bone12.FindById<ContainerNode>("bone13");
            _yazsikk_no = _yazsikk.FindById<ContainerNode>("yazsikk_no");
            // chestt3 branches into chestt4, chestt6, chestt9 and chestt95. The rest of this block
            // gives one child each to single-child containers.
            _chestt4 = _chestt3.FindById<ContainerNode>("chestt4");
            _chestt6 = _chestt3.FindById<ContainerNode>("chestt6");
            _chestt9 = _chestt3.FindById<ContainerNode>("chestt9");
            _chestt95 = _chestt3.FindById<ContainerNode>("chestt95");
            _chestt56 = _chestt55.FindById<ContainerNode>("chestt56");
            _chestt58 = _chestt57.FindById<ContainerNode>("chestt58");
            _chestt12 = _chestt11.FindById<ContainerNode>("chestt12");
            _chestt14 = _chestt13.FindById<ContainerNode>("chestt14");
            _chestt16 = _chestt15.FindById<ContainerNode>("chestt16");
            _chestt22 = _chestt21.FindById<ContainerNode>("chestt22");
            _chestt24 = _chestt23.FindById<ContainerNode>("chestt24");
            _chestt26 = _chestt25.FindById<ContainerNode>("chestt26");
            _chestt18 = _chestt17.FindById<ContainerNode>("chestt18");
            _chestt84 = _chestt83.FindById<ContainerNode>("chestt84");
            _chestt20 = _chestt19.FindById<ContainerNode>("chestt20");
            _chestt86 = _chestt85.FindById<ContainerNode>("chestt86");
            _chestt88 = _chestt87.FindById<ContainerNode>("chestt88");
            _chestt90 = _chestt89.FindById<ContainerNode>("chestt90");
            _chestt92 = _chestt91.FindById<ContainerNode>("chestt92");
            // chestt28 has three children. The other chestt27 branches each hold one.
            _chestt29 = _chestt28.FindById<ContainerNode>("chestt29");
            _chestt46 = _chestt28.FindById<ContainerNode>("chestt46");
            _chestt48 = _chestt28.FindById<ContainerNode>("chestt48");
            _chestt31 = _chestt30.FindById<ContainerNode>("chestt31");
            _chestt33 = _chestt32.FindById<ContainerNode>("chestt33");
            _chestt35 = _chestt34.FindById<ContainerNode>("chestt35");
            _chestt37 = _chestt36.FindById<ContainerNode>("chestt37");
            _chestt39 = _chestt38.FindById<ContainerNode>("chestt39");
            _chestt41 = _chestt40.FindById<ContainerNode>("chestt41");
            _chestt43 = _chestt42.FindById<ContainerNode>("chestt43");
            _chestt45 = _chestt44.FindById<ContainerNode>("chestt45");
            // chestt61 is the widest node in the chestt60 subtree, with eight children.
            _chestt62 = _chestt61.FindById<ContainerNode>("chestt62");
            _chestt69 = _chestt61.FindById<ContainerNode>("chestt69");
            _chestt73 = _chestt61.FindById<ContainerNode>("chestt73");
            _chestt75 = _chestt61.FindById<ContainerNode>("chestt75");
            _chestt77 = _chestt61.FindById<ContainerNode>("chestt77");
            _chestt79 = _chestt61.FindById<ContainerNode>("chestt79");
            _chestt81 = _chestt61.FindById<ContainerNode>("chestt81");
            _chestt71 = _chestt61.FindById<ContainerNode>("chestt71");
            _chestt66 = _chestt65.FindById<ContainerNode>("chestt66");
            _chestt68 = _chestt67.FindById<ContainerNode>("chestt68");
            _tail14 = _tail13.FindById<ContainerNode>("tail14");
            // bone8 and bone11 end the bone7 and bone10 chains.
            _bone8 = _bone7.FindById<ContainerNode>("bone8");
            _bone11 = _bone10.FindById<ContainerNode>("bone11");
            _chestt5 = _chestt4.FindById<ContainerNode>("chestt5");
            _chestt7 = _chestt6.FindById<ContainerNode>("chestt7");
            _chestt93 = _chestt9.FindById<ContainerNode>("chestt93");
            _chestt97 = _chestt9.FindById<ContainerNode>("chestt97");
            _chestt96 = _chestt95.FindById<ContainerNode>("chestt96");
            _chestt47 = _chestt46.FindById<ContainerNode>("chestt47");
            _chestt49 = _chestt48.FindById<ContainerNode>("chestt49");
            _chestt63 = _chestt62.FindById<ContainerNode>("chestt63");
            _chestt70 = _chestt69.FindById<ContainerNode>("chestt70");
            _chestt74 = _chestt73.FindById<ContainerNode>("chestt74");
            _chestt76 = _chestt75.FindById<ContainerNode>("chestt76");
            _chestt78 = _chestt77.FindById<ContainerNode>("chestt78");
            _chestt80 = _chestt79.FindById<ContainerNode>("chestt80");
            _chestt82 = _chestt81.FindById<ContainerNode>("chestt82");
            _chestt72 = _chestt71.FindById<ContainerNode>("chestt72");
            _tail15 = _tail14.FindById<ContainerNode>("tail15");
            // chestt8 sits at the deepest point of the chest chain. Reaching it takes thirteen
            // chained lookups: silverlion, Lion, root, all, bone, body, chestt, wwwww, chestt2,
            // chestt3, chestt6, chestt7 and chestt8. Each step needs the field assigned by the
            // step before it.
            _chestt8 = _chestt7.FindById<ContainerNode>("chestt8");
            _chestt94 = _chestt93.FindById<ContainerNode>("chestt94");
            _chestt98 = _chestt97.FindById<ContainerNode>("chestt98");
            // tail16 ends the tail chain, also thirteen lookups deep: silverlion, Lion, root, all,
            // bone, body, taz, tail1, tail12, tail13, tail14, tail15 and tail16.
            _tail16 = _tail15.FindById<ContainerNode>("tail16");
            // The base initialization runs last, so anything it does sees all of these fields
            // already assigned.
            base.InitializeComponents();
        }
    }
}
