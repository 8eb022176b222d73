/*
 * Drives the animated pieces of the tap game popup by posting named events into each piece's state
 * machine. The pieces are coin particle emitters, big coins, a render layer, the Jp panel, a grid
 * of tiles, item SKU animations with star variants, and parts. Every method is a one-line wrapper
 * that sends one fixed event id to one field through PostStateMachineEvent and returns nothing, so
 * this part of the class reads and keeps no state. The fields and the shared id constants come
 * from elsewhere in the partial class. Which events fire, and in what order, is decided entirely
 * by the caller.
 */
namespace BRITEVEX.SilverLion.View.Game
{
    using EventBus;
    using Monosyne;
    using Monosyne.Ext;
    using ISilverLionTapsGame = Api.ISilverLionTapsGame;
    using Tooltip;

    public partial class SilverLionTapGameView : SF.Common.UI.PopupV3<Unit>, ISilverLionTapsGameView, BRITEVEX.Presenters.Presenter.IPresenterView, ISilverLionTapsRewardView, ISilverLionViewNotifier, ISilverLionTapsGameTransitionView, ISilverLionTapGameRoarView, ISilverLionTapGameTooltipView
    {
        /// <summary>
        /// The coin particle fields are numbered 0 through 20, and each has a matching Hide and
        /// Show pair below. All forty-two of these methods share the HideStateId and ShowStateId
        /// constants, so changing either constant retargets every one of them at once. Each call
        /// posts exactly one event, so calling Hide and then Show posts two events in that order;
        /// how the state machine reacts to them is decided on its side, not here.
        /// </summary>
        public void CoinsParticle_0_Hide()
        {
            _coinsParticle_0.PostStateMachineEvent(HideStateId);
        }

        /// <summary>
        /// Show on element 0 touches only _coinsParticle_0. To light several particles, a caller
        /// has to invoke each numbered method in turn, because nothing in this code loops over the
        /// fields or groups them.
        /// </summary>
        public void CoinsParticle_0_Show()
        {
            _coinsParticle_0.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_1_Hide()
        {
            _coinsParticle_1.PostStateMachineEvent(HideStateId);
        }

        /// <summary>
        /// Repeating a call is not filtered out: calling Show twice posts the same event twice.
        /// Whether that restarts the effect or is ignored depends on the element's state machine.
        /// </summary>
        public void CoinsParticle_1_Show()
        {
            _coinsParticle_1.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_2_Hide()
        {
            _coinsParticle_2.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_2_Show()
        {
            _coinsParticle_2.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_3_Hide()
        {
            _coinsParticle_3.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_3_Show()
        {
            _coinsParticle_3.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_4_Hide()
        {
            _coinsParticle_4.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_4_Show()
        {
            _coinsParticle_4.PostStateMachineEvent(ShowStateId);
        }

        /// <summary>
        /// The number in the method name is the only thing that selects the field. A caller that
        /// works with a computed index must map it to the right method itself. For example, index 5
        /// has to call CoinsParticle_5_Show to reach _coinsParticle_5, because no index-taking
        /// overload exists here.
        /// </summary>
        public void CoinsParticle_5_Hide()
        {
            _coinsParticle_5.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_5_Show()
        {
            _coinsParticle_5.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_6_Hide()
        {
            _coinsParticle_6.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_6_Show()
        {
            _coinsParticle_6.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_7_Hide()
        {
            _coinsParticle_7.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_7_Show()
        {
            _coinsParticle_7.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_8_Hide()
        {
            _coinsParticle_8.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_8_Show()
        {
            _coinsParticle_8.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_9_Hide()
        {
            _coinsParticle_9.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_9_Show()
        {
            _coinsParticle_9.PostStateMachineEvent(ShowStateId);
        }

        /// <summary>
        /// From element 10 upward, the pattern stays the same: one field, one constant, no checks.
        /// A new particle would need its own pair of wrappers written in the same form.
        /// </summary>
        public void CoinsParticle_10_Hide()
        {
            _coinsParticle_10.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_10_Show()
        {
            _coinsParticle_10.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_11_Hide()
        {
            _coinsParticle_11.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_11_Show()
        {
            _coinsParticle_11.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_12_Hide()
        {
            _coinsParticle_12.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_12_Show()
        {
            _coinsParticle_12.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_13_Hide()
        {
            _coinsParticle_13.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_13_Show()
        {
            _coinsParticle_13.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_14_Hide()
        {
            _coinsParticle_14.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_14_Show()
        {
            _coinsParticle_14.PostStateMachineEvent(ShowStateId);
        }

        /// <summary>
        /// None of these wrappers report back. A caller that needs to know when a particle finished
        /// hiding or showing cannot learn it from these void methods.
        /// </summary>
        public void CoinsParticle_15_Hide()
        {
            _coinsParticle_15.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_15_Show()
        {
            _coinsParticle_15.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_16_Hide()
        {
            _coinsParticle_16.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_16_Show()
        {
            _coinsParticle_16.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_17_Hide()
        {
            _coinsParticle_17.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_17_Show()
        {
            _coinsParticle_17.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_18_Hide()
        {
            _coinsParticle_18.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_18_Show()
        {
            _coinsParticle_18.PostStateMachineEvent(ShowStateId);
        }

        public void CoinsParticle_19_Hide()
        {
            _coinsParticle_19.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_19_Show()
        {
            _coinsParticle_19.PostStateMachineEvent(ShowStateId);
        }

        /// <summary>
        /// Element 20 is the highest-numbered coin particle with wrappers, so the valid indexes for
        /// this family run from 0 to 20 inclusive, which makes twenty-one elements.
        /// </summary>
        public void CoinsParticle_20_Hide()
        {
            _coinsParticle_20.PostStateMachineEvent(HideStateId);
        }

        public void CoinsParticle_20_Show()
        {
            _coinsParticle_20.PostStateMachineEvent(ShowStateId);
        }

        /// <summary>
        /// The six big coin fields, numbered 0 to 5, pair DefaultStateId with ShowStateId instead
        /// of HideStateId. Returning a big coin to its resting state therefore means posting
        /// Default, unlike the coin particles, which are turned off with Hide.
        /// </summary>
        public void Big_coin_0_Default()
        {
            _big_coin_0.PostStateMachineEvent(DefaultStateId);
        }

        public void Big_coin_0_Show()
        {
            _big_coin_0.PostStateMachineEvent(ShowStateId);
        }

        public void Big_coin_1_Default()
        {
            _big_coin_1.PostStateMachineEvent(DefaultStateId);
        }

        public void Big_coin_1_Show()
        {
            _big_coin_1.PostStateMachineEvent(ShowStateId);
        }

        public void Big_coin_2_Default()
        {
            _big_coin_2.PostStateMachineEvent(DefaultStateId);
        }

        public void Big_coin_2_Show()
        {
            _big_coin_2.PostStateMachineEvent(ShowStateId);
        }

        public void Big_coin_3_Default()
        {
            _big_coin_3.PostStateMachineEvent(DefaultStateId);
        }

        public void Big_coin_3_Show()
        {
            _big_coin_3.PostStateMachineEvent(ShowStateId);
        }

        public void Big_coin_4_Default()
        {
            _big_coin_4.PostStateMachineEvent(DefaultStateId);
        }

        public void Big_coin_4_Show()
        {
            _big_coin_4.PostStateMachineEvent(ShowStateId);
        }

        public void Big_coin_5_Default()
        {
            _big_coin_5.PostStateMachineEvent(DefaultStateId);
        }

        /// <summary>
        /// Big coin 5 is the last of this group, so the indexes for the Big_coin methods run from 0
        /// to 5.
        /// </summary>
        public void Big_coin_5_Show()
        {
            _big_coin_5.PostStateMachineEvent(ShowStateId);
        }

        /// <summary>
        /// The render layer reuses the shared DefaultStateId, so changing that constant moves this
        /// reset together with the big coin and SKU Default methods.
        /// </summary>
        public void Render_Default()
        {
            _render.PostStateMachineEvent(DefaultStateId);
        }

        public void Render_Play()
        {
            // The event here is a string literal rather than a shared constant. The compiler
            // cannot check it against the receiving state machine, so renaming the event there
            // means editing this string by hand.
            _render.PostStateMachineEvent("play");
        }

        /// <summary>
        /// The Jp panel accepts seven events. Static and Win go through the shared StaticStateId
        /// and WinStateId constants, and the remaining five are literals. Those same two constants
        /// also drive the Part Static and Win methods below, so changing them affects the panel and
        /// the parts together.
        /// </summary>
        public void Jp_panel_Static()
        {
            _jp_panel.PostStateMachineEvent(StaticStateId);
        }

        public void Jp_panel_Win()
        {
            _jp_panel.PostStateMachineEvent(WinStateId);
        }

        /// <summary>
        /// Each panel method posts one event and returns immediately. Chaining outcomes, such as a
        /// win followed by WinCentralFinish, requires the caller to make two separate calls in that
        /// order.
        /// </summary>
        public void Jp_panel_WinCentralFinish()
        {
            _jp_panel.PostStateMachineEvent("winCentralFinish");
        }

        public void Jp_panel_WinAllJp()
        {
            _jp_panel.PostStateMachineEvent("winAllJp");
        }

        /// <summary>
        /// The method name drops the underscore, but the posted string keeps it as "winSKU_1". Only
        /// the string reaches the state machine, so the name is just a label.
        /// </summary>
        public void Jp_panel_WinSKU1()
        {
            _jp_panel.PostStateMachineEvent("winSKU_1");
        }

        /// <summary>
        /// This is the same pattern with index 0: "winSKU_0" is posted. A caller picking between
        /// the two SKU wins chooses the method; nothing here maps a number to the event.
        /// </summary>
        public void Jp_panel_WinSKU0()
        {
            _jp_panel.PostStateMachineEvent("winSKU_0");
        }

        public void Jp_panel_WinJp()
        {
            _jp_panel.PostStateMachineEvent("winJp");
        }

        /// <summary>
        /// Tiles 9 down to 4, and the item tile groups further on, each expose Hide plus a Static
        /// and a Win event for a Freemium and a Premium tier. Hide uses the shared constant, while
        /// the four tier events are literals repeated in every group. A renamed tier event
        /// therefore has to be edited in each group separately.
        /// </summary>
        public void Tile_9_Hide()
        {
            _tile_9.PostStateMachineEvent(HideStateId);
        }

        /// <summary>
        /// The Freemium and Premium variants are separate events. Switching a tile to the other
        /// tier is done by posting that tier's Static or Win event; no method here combines a tier
        /// change with a state change.
        /// </summary>
        public void Tile_9_StaticFreemium()
        {
            _tile_9.PostStateMachineEvent("staticFreemium");
        }

        /// <summary>
        /// A typical sequence, as far as these wrappers go, is StaticFreemium followed later by
        /// WinFreemium on the same tile. Each is a separate call with no guard against the wrong
        /// order.
        /// </summary>
        public void Tile_9_WinFreemium()
        {
            _tile_9.PostStateMachineEvent("winFreemium");
        }

        public void Tile_9_StaticPremium()
        {
            _tile_9.PostStateMachineEvent("staticPremium");
        }

        public void Tile_9_WinPremium()
        {
            _tile_9.PostStateMachineEvent("winPremium");
        }

        public void Tile_8_Hide()
        {
            _tile_8.PostStateMachineEvent(HideStateId);
        }

        public void Tile_8_StaticFreemium()
        {
            _tile_8.PostStateMachineEvent("staticFreemium");
        }

        public void Tile_8_WinFreemium()
        {
            _tile_8.PostStateMachineEvent("winFreemium");
        }

        public void Tile_8_StaticPremium()
        {
            _tile_8.PostStateMachineEvent("staticPremium");
        }

        public void Tile_8_WinPremium()
        {
            _tile_8.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// The plain tiles appear from 9 downward, but declaration order in a class has no effect
        /// on behaviour, so the order of calls is set only by the caller.
        /// </summary>
        public void Tile_7_Hide()
        {
            _tile_7.PostStateMachineEvent(HideStateId);
        }

        public void Tile_7_StaticFreemium()
        {
            _tile_7.PostStateMachineEvent("staticFreemium");
        }

        public void Tile_7_WinFreemium()
        {
            _tile_7.PostStateMachineEvent("winFreemium");
        }

        public void Tile_7_StaticPremium()
        {
            _tile_7.PostStateMachineEvent("staticPremium");
        }

        public void Tile_7_WinPremium()
        {
            _tile_7.PostStateMachineEvent("winPremium");
        }

        public void Tile_6_Hide()
        {
            _tile_6.PostStateMachineEvent(HideStateId);
        }

        public void Tile_6_StaticFreemium()
        {
            _tile_6.PostStateMachineEvent("staticFreemium");
        }

        public void Tile_6_WinFreemium()
        {
            _tile_6.PostStateMachineEvent("winFreemium");
        }

        public void Tile_6_StaticPremium()
        {
            _tile_6.PostStateMachineEvent("staticPremium");
        }

        public void Tile_6_WinPremium()
        {
            _tile_6.PostStateMachineEvent("winPremium");
        }

        public void Tile_5_Hide()
        {
            _tile_5.PostStateMachineEvent(HideStateId);
        }

        public void Tile_5_StaticFreemium()
        {
            _tile_5.PostStateMachineEvent("staticFreemium");
        }

        public void Tile_5_WinFreemium()
        {
            _tile_5.PostStateMachineEvent("winFreemium");
        }

        public void Tile_5_StaticPremium()
        {
            _tile_5.PostStateMachineEvent("staticPremium");
        }

        public void Tile_5_WinPremium()
        {
            _tile_5.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// Tile 4 is the lowest-numbered plain tile here. The _item_Ntile_ groups that follow
        /// repeat the same five events under different field names.
        /// </summary>
        public void Tile_4_Hide()
        {
            _tile_4.PostStateMachineEvent(HideStateId);
        }

        public void Tile_4_StaticFreemium()
        {
            _tile_4.PostStateMachineEvent("staticFreemium");
        }

        public void Tile_4_WinFreemium()
        {
            _tile_4.PostStateMachineEvent("winFreemium");
        }

        public void Tile_4_StaticPremium()
        {
            _tile_4.PostStateMachineEvent("staticPremium");
        }

        public void Tile_4_WinPremium()
        {
            _tile_4.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// The _item_1tile_ fields run 3 down to 0 and use the same five events as the plain tiles.
        /// Their literals must stay spelled identically to the plain tile ones if the receiving
        /// state machines expect the same names.
        /// </summary>
        public void Item_1tile_3_Hide()
        {
            _item_1tile_3.PostStateMachineEvent(HideStateId);
        }

        public void Item_1tile_3_StaticFreemium()
        {
            _item_1tile_3.PostStateMachineEvent("staticFreemium");
        }

        public void Item_1tile_3_WinFreemium()
        {
            _item_1tile_3.PostStateMachineEvent("winFreemium");
        }

        public void Item_1tile_3_StaticPremium()
        {
            _item_1tile_3.PostStateMachineEvent("staticPremium");
        }

        public void Item_1tile_3_WinPremium()
        {
            _item_1tile_3.PostStateMachineEvent("winPremium");
        }

        public void Item_1tile_2_Hide()
        {
            _item_1tile_2.PostStateMachineEvent(HideStateId);
        }

        public void Item_1tile_2_StaticFreemium()
        {
            _item_1tile_2.PostStateMachineEvent("staticFreemium");
        }

        public void Item_1tile_2_WinFreemium()
        {
            _item_1tile_2.PostStateMachineEvent("winFreemium");
        }

        public void Item_1tile_2_StaticPremium()
        {
            _item_1tile_2.PostStateMachineEvent("staticPremium");
        }

        public void Item_1tile_2_WinPremium()
        {
            _item_1tile_2.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// As elsewhere, the field is used as it stands with no null check here. Calling one of
        /// these before the field is assigned fails at the call site, not inside the state machine.
        /// </summary>
        public void Item_1tile_1_Hide()
        {
            _item_1tile_1.PostStateMachineEvent(HideStateId);
        }

        public void Item_1tile_1_StaticFreemium()
        {
            _item_1tile_1.PostStateMachineEvent("staticFreemium");
        }

        public void Item_1tile_1_WinFreemium()
        {
            _item_1tile_1.PostStateMachineEvent("winFreemium");
        }

        public void Item_1tile_1_StaticPremium()
        {
            _item_1tile_1.PostStateMachineEvent("staticPremium");
        }

        public void Item_1tile_1_WinPremium()
        {
            _item_1tile_1.PostStateMachineEvent("winPremium");
        }

        public void Item_1tile_0_Hide()
        {
            _item_1tile_0.PostStateMachineEvent(HideStateId);
        }

        public void Item_1tile_0_StaticFreemium()
        {
            _item_1tile_0.PostStateMachineEvent("staticFreemium");
        }

        public void Item_1tile_0_WinFreemium()
        {
            _item_1tile_0.PostStateMachineEvent("winFreemium");
        }

        public void Item_1tile_0_StaticPremium()
        {
            _item_1tile_0.PostStateMachineEvent("staticPremium");
        }

        public void Item_1tile_0_WinPremium()
        {
            _item_1tile_0.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// The _item_1SKU_anim element has only the Default and Show events here, both from shared
        /// constants.
        /// </summary>
        public void Item_1SKU_anim_Default()
        {
            _item_1SKU_anim.PostStateMachineEvent(DefaultStateId);
        }

        public void Item_1SKU_anim_Show()
        {
            _item_1SKU_anim.PostStateMachineEvent(ShowStateId);
        }

        /// <summary>
        /// The star element accepts Default plus six literal events. The method names drop the
        /// underscore: Star1 posts "star_1" and GameMania posts "game_mania".
        /// </summary>
        public void Item_1SKU_animstar_Default()
        {
            _item_1SKU_animstar.PostStateMachineEvent(DefaultStateId);
        }

        /// <summary>
        /// To show a given star count, the caller picks the matching method. For example, three
        /// stars means Item_1SKU_animstar_Star3, which posts "star_3"; no method here turns an
        /// integer into the event name.
        /// </summary>
        public void Item_1SKU_animstar_Star1()
        {
            _item_1SKU_animstar.PostStateMachineEvent("star_1");
        }

        public void Item_1SKU_animstar_Star2()
        {
            _item_1SKU_animstar.PostStateMachineEvent("star_2");
        }

        public void Item_1SKU_animstar_Star3()
        {
            _item_1SKU_animstar.PostStateMachineEvent("star_3");
        }

        public void Item_1SKU_animstar_Star4()
        {
            _item_1SKU_animstar.PostStateMachineEvent("star_4");
        }

        public void Item_1SKU_animstar_Star5()
        {
            _item_1SKU_animstar.PostStateMachineEvent("star_5");
        }

        /// <summary>
        /// GameMania is a separate event alongside the five star events rather than a sixth star
        /// count. Choosing it is likewise up to the caller.
        /// </summary>
        public void Item_1SKU_animstar_GameMania()
        {
            _item_1SKU_animstar.PostStateMachineEvent("game_mania");
        }

        /// <summary>
        /// The _item_0tile_ group is declared in the order 1, 3, 2, 0. That order has no effect on
        /// behaviour, but it means searching by index is easier than scanning by position.
        /// </summary>
        public void Item_0tile_1_Hide()
        {
            _item_0tile_1.PostStateMachineEvent(HideStateId);
        }

        public void Item_0tile_1_StaticFreemium()
        {
            _item_0tile_1.PostStateMachineEvent("staticFreemium");
        }

        public void Item_0tile_1_WinFreemium()
        {
            _item_0tile_1.PostStateMachineEvent("winFreemium");
        }

        public void Item_0tile_1_StaticPremium()
        {
            _item_0tile_1.PostStateMachineEvent("staticPremium");
        }

        public void Item_0tile_1_WinPremium()
        {
            _item_0tile_1.PostStateMachineEvent("winPremium");
        }

        public void Item_0tile_3_Hide()
        {
            _item_0tile_3.PostStateMachineEvent(HideStateId);
        }

        public void Item_0tile_3_StaticFreemium()
        {
            _item_0tile_3.PostStateMachineEvent("staticFreemium");
        }

        public void Item_0tile_3_WinFreemium()
        {
            _item_0tile_3.PostStateMachineEvent("winFreemium");
        }

        public void Item_0tile_3_StaticPremium()
        {
            _item_0tile_3.PostStateMachineEvent("staticPremium");
        }

        public void Item_0tile_3_WinPremium()
        {
            _item_0tile_3.PostStateMachineEvent("winPremium");
        }

        public void Item_0tile_2_Hide()
        {
            _item_0tile_2.PostStateMachineEvent(HideStateId);
        }

        public void Item_0tile_2_StaticFreemium()
        {
            _item_0tile_2.PostStateMachineEvent("staticFreemium");
        }

        public void Item_0tile_2_WinFreemium()
        {
            _item_0tile_2.PostStateMachineEvent("winFreemium");
        }

        public void Item_0tile_2_StaticPremium()
        {
            _item_0tile_2.PostStateMachineEvent("staticPremium");
        }

        public void Item_0tile_2_WinPremium()
        {
            _item_0tile_2.PostStateMachineEvent("winPremium");
        }

        public void Item_0tile_0_Hide()
        {
            _item_0tile_0.PostStateMachineEvent(HideStateId);
        }

        public void Item_0tile_0_StaticFreemium()
        {
            _item_0tile_0.PostStateMachineEvent("staticFreemium");
        }

        public void Item_0tile_0_WinFreemium()
        {
            _item_0tile_0.PostStateMachineEvent("winFreemium");
        }

        public void Item_0tile_0_StaticPremium()
        {
            _item_0tile_0.PostStateMachineEvent("staticPremium");
        }

        public void Item_0tile_0_WinPremium()
        {
            _item_0tile_0.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// The _item_0SKU_anim element accepts more events than the item 1 version. WinAnim posts
        /// the JpSkuItemWinStateId constant, while AnimJp, SkuTransition and SkuIdleAnim post
        /// literals. The constant is shared across the class, so it is edited in one place, whereas
        /// the literals are edited here.
        /// </summary>
        public void Item_0SKU_anim_Default()
        {
            _item_0SKU_anim.PostStateMachineEvent(DefaultStateId);
        }

        public void Item_0SKU_anim_WinAnim()
        {
            _item_0SKU_anim.PostStateMachineEvent(JpSkuItemWinStateId);
        }

        public void Item_0SKU_anim_AnimJp()
        {
            _item_0SKU_anim.PostStateMachineEvent("animJp");
        }

        /// <summary>
        /// SkuTransition and SkuIdleAnim are separate posts. Moving into idle after a transition
        /// takes two calls from the caller, in that order.
        /// </summary>
        public void Item_0SKU_anim_SkuTransition()
        {
            _item_0SKU_anim.PostStateMachineEvent("skuTransition");
        }

        public void Item_0SKU_anim_SkuIdleAnim()
        {
            _item_0SKU_anim.PostStateMachineEvent("skuIdleAnim");
        }

        /// <summary>
        /// The item 0 star element takes the same seven events as the item 1 star element, using
        /// identical literals. A rename on the receiving side therefore needs both groups edited
        /// together.
        /// </summary>
        public void Item_0SKU_animstar_Default()
        {
            _item_0SKU_animstar.PostStateMachineEvent(DefaultStateId);
        }

        public void Item_0SKU_animstar_Star1()
        {
            _item_0SKU_animstar.PostStateMachineEvent("star_1");
        }

        public void Item_0SKU_animstar_Star2()
        {
            _item_0SKU_animstar.PostStateMachineEvent("star_2");
        }

        public void Item_0SKU_animstar_Star3()
        {
            _item_0SKU_animstar.PostStateMachineEvent("star_3");
        }

        public void Item_0SKU_animstar_Star4()
        {
            _item_0SKU_animstar.PostStateMachineEvent("star_4");
        }

        public void Item_0SKU_animstar_Star5()
        {
            _item_0SKU_animstar.PostStateMachineEvent("star_5");
        }

        public void Item_0SKU_animstar_GameMania()
        {
            _item_0SKU_animstar.PostStateMachineEvent("game_mania");
        }

        /// <summary>
        /// Each part accepts Hide, Static and Win through shared constants, and the premium
        /// variants as literals. Unlike the tiles, the non-premium states use StaticStateId and
        /// WinStateId rather than "staticFreemium" and "winFreemium", so parts and tiles do not
        /// share the same base event names.
        /// </summary>
        public void Part_0_Hide()
        {
            _part_0.PostStateMachineEvent(HideStateId);
        }

        public void Part_0_Static()
        {
            _part_0.PostStateMachineEvent(StaticStateId);
        }

        public void Part_0_Win()
        {
            _part_0.PostStateMachineEvent(WinStateId);
        }

        /// <summary>
        /// StaticPremium and WinPremium here are the same literals the tiles use. Renaming either
        /// string on the state machine side affects both the part and tile wrappers.
        /// </summary>
        public void Part_0_StaticPremium()
        {
            _part_0.PostStateMachineEvent("staticPremium");
        }

        public void Part_0_WinPremium()
        {
            _part_0.PostStateMachineEvent("winPremium");
        }

        public void Part_2_Hide()
        {
            _part_2.PostStateMachineEvent(HideStateId);
        }

        public void Part_2_Static()
        {
            _part_2.PostStateMachineEvent(StaticStateId);
        }

        public void Part_2_Win()
        {
            _part_2.PostStateMachineEvent(WinStateId);
        }

        public void Part_2_StaticPremium()
        {
            _part_2.PostStateMachineEvent("staticPremium");
        }

        public void Part_2_WinPremium()
        {
            _part_2.PostStateMachineEvent("winPremium");
        }

        public void Part_3_Hide()
        {
            _part_3.PostStateMachineEvent(HideStateId);
        }

        public void Part_3_Static()
        {
            _part_3.PostStateMachineEvent(StaticStateId);
        }

        public void Part_3_Win()
        {
            _part_3.PostStateMachineEvent(WinStateId);
        }

        public void Part_3_StaticPremium()
        {
            _part_3.PostStateMachineEvent("staticPremium");
        }

        public void Part_3_WinPremium()
        {
            _part_3.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// Part 1 is declared after Part 3. As with the tiles, declaration order does not change
        /// behaviour; each method touches only its own field.
        /// </summary>
        public void Part_1_Hide()
        {
            _part_1.PostStateMachineEvent(HideStateId);
        }

        public void Part_1_Static()
        {
            _part_1.PostStateMachineEvent(StaticStateId);
        }

        public void Part_1_Win()
        {
            _part_1.PostStateMachineEvent(WinStateId);
        }

        public void Part_1_StaticPremium()
        {
            _part_1.PostStateMachineEvent("staticPremium");
        }

        public void Part_1_WinPremium()
        {
            _part_1.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// The _item_2tile_ fields follow the same pattern of one field, one posted event per
        /// method. As with the other groups, the caller has to choose the tier and state.
        /// </summary>
        public void Item_2tile_1_Hide()
        {
            _item_2tile_1.PostStateMachineEvent(HideStateId);
        }

        public void Item_2tile_1_StaticFreemium()
        {
            _item_2tile_1.PostStateMachineEvent("staticFreemium");
        }

        public void Item_2tile_1_WinFreemium()
        {
            _item_2tile_1.PostStateMachineEvent("winFreemium");
        }

        public void Item_2tile_1_StaticPremium()
        {
            _item_2tile_1.PostStateMachineEvent("staticPremium");
        }

        public void Item_2tile_1_WinPremium()
        {
            _item_2tile_1.PostStateMachineEvent("winPremium");
        }

        public void Item_2tile_3_Hide()
        {
            _item_2tile_3.PostStateMachineEvent(HideStateId);
        }

        public void Item_2tile_3_StaticFreemium()
        {
            _item_2tile_3.PostStateMachineEvent("staticFreemium");
        }

        public void Item_2tile_3_WinFreemium()
        {
            _item_2tile_3.PostStateMachineEvent("winFreemium");
        }

        public void Item_2tile_3_StaticPremium()
        {
            _item_2tile_3.PostStateMachineEvent("staticPremium");
        }

        public void Item_2tile_3_WinPremium()
        {
            _item_2tile_3.PostStateMachineEvent("winPremium");
        }

        public void Item_2tile_2_Hide()
        {
            _item_2tile_2.PostStateMachineEvent(HideStateId);
        }

        public void Item_2tile_2_StaticFreemium()
        {
            _item_2tile_2.PostStateMachineEvent("staticFreemium");
        }

        public void Item_2tile_2_WinFreemium()
        {
            _item_2tile_2.PostStateMachineEvent("winFreemium");
        }

        public void Item_2tile_2_StaticPremium()
        {
            _item_2tile_2.PostStateMachineEvent("staticPremium");
        }

        public void Item_2tile_2_WinPremium()
        {
            _item_2tile_2.PostStateMachineEvent("winPremium");
        }

        /// <summary>
        /// The _item_2tile_0 wrappers post Hide through the constant and the Freemium events as
        /// literals, exactly like the matching methods of the other tile groups.
        /// </summary>
        public void Item_2tile_0_Hide()
        {
            _item_2tile_0.PostStateMachineEvent(HideStateId);
        }

        public void Item_2tile_0_StaticFreemium()
        {
            _item_2tile_0.PostStateMachineEvent("staticFreemium");
        }

        public void Item_2tile_0_WinFreemium()
        {
            _item_2tile_0.PostStateMachineEvent("winFreemium");
        }
    }
}
