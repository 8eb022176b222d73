/*
 * Declares the state of the Wolf3MapSelectionPopup class and no methods. It holds private
 * references, flags and saved layout values, followed by many public fields typed as scene nodes.
 * The class carries a SceneResource attribute naming a progress-map scene object with a deferred
 * constructor setting, derives from MapSelectionPopupBase and implements IClanPresenter. The
 * public fields form numbered families that line up by the number in their names: 101 stops from
 * _item0 to _item100, and 101 user rows from _user_0 to _user_100, each row with four matching
 * nodes. Declaration order often differs from numeric order, so code that walks these families has
 * to build names or indexes from the numbers and not from field order.
 */
namespace BRITEVEX.Wolf3Map.UI
{
    using SF.Common.UI;
    using SF.Common.Network;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Monosyne.Scene.V3.Clock;
    using BRITEVEX.ProgressMap.UI;
    using BRITEVEX.ProgressMap.Model;
    using BRITEVEX.TextValueFormatter.Implementation.Container;
    using BRITEVEX.ProgressMap.Model.Warp;
    using Monosyne;
    using ContentSystem.Scenes;
    using System.Collections.Generic;
	using BRITEVEX.Bonuses.Mars.Utils;
    using BRITEVEX.Clans.SideGames;
    using ContentSystem.Bridge;
    using BRITEVEX.ProgressMap;
    using BRITEVEX.PaymentPageFacelift.API;
    using Prinonia.Popups;
    using ContentSystem.Bridge.Generated;
    using Melretix.Popups;
    using Monosyne.Ext.Animations.Strategies;
    using BRITEVEX.Clans.UI;
    using BRITEVEX.Machines.Shared;
    using System;
    using System.Collections.Immutable;

    [SceneResource("ProgressMapsModule/progressMap_3/scene@.object", ScreenConstructor.Deferred, SceneVersion.MD3)]
    public partial class Wolf3MapSelectionPopup : MapSelectionPopupBase, IClanPresenter
    {
	    /// <summary>
	    /// The readonly fields from here to _webImageLoader can only be assigned in a constructor
	    /// or field initializer of this class. For the two arrays, readonly fixes only the
	    /// reference: their elements can still be replaced or changed at any time.
	    /// </summary>
	    private readonly ControlNode[] _mapItems;
	    /// <summary>
	    /// _clanItems has the same ControlNode element type as _mapItems, so nothing in the types
	    /// keeps a map stop out of the clan array or the reverse. An array's length is fixed when
	    /// it is created, and because the field is readonly, an array of another length can only be
	    /// put here in a constructor or initializer; after that, only its slots can change.
	    /// </summary>
	    private readonly ControlNode[] _clanItems;
	    /// <summary>
	    /// Three buttons have names that differ by one or two characters: this private readonly
	    /// _clanBtn, and the public _clans_btn and _clan_btn. Check which one is meant before
	    /// wiring a handler or changing one of them.
	    /// </summary>
	    private readonly ButtonNode _clanBtn;
	    /// <summary>
	    /// _rangeFormat and _webImageLoader are single references, not arrays, so for them readonly
	    /// fixes the object used for the whole life of the popup. If neither a constructor nor an
	    /// initializer assigns one, it stays null for good, and any member access through it throws
	    /// NullReferenceException.
	    /// </summary>
	    private readonly RangeFormatContainer _rangeFormat;
	    /// <summary>
	    /// _webImageLoader closes the readonly group. Every field declared after it can be
	    /// reassigned at any time.
	    /// </summary>
	    private readonly WebImageLoader _webImageLoader;
	    /// <summary>
	    /// The scroll areas and background arrays below are not readonly, so they can be assigned
	    /// after construction. They hold null until assigned, so any read that can run earlier has
	    /// to allow for null.
	    /// </summary>
	    private ScrollAreaNode _clanListScrollArea;
	    /// <summary>
	    /// _mainScrollArea is one of five ScrollAreaNode fields: this one, _clanListScrollArea, and
	    /// the three _bgScrollAreaN layers. Because they share one type, an assignment to the wrong
	    /// one still compiles, so match each one by name.
	    /// </summary>
	    private ScrollAreaNode _mainScrollArea;
	    /// <summary>
	    /// The three background layers are matched by their trailing index. _bgScrollArea0 goes
	    /// with _bgItems0 and _bg_slider_0, and likewise for 1 and 2. Keep the three sets aligned
	    /// when adding or removing a layer.
	    /// </summary>
	    private ScrollAreaNode _bgScrollArea0;
	    private ScrollAreaNode _bgScrollArea1;
	    private ScrollAreaNode _bgScrollArea2;
	    /// <summary>
	    /// The _bgItemsN arrays use AbstractNode as their element type, unlike the ControlNode
	    /// arrays _mapItems and _clanItems. They are neither readonly nor initialized here, so each
	    /// holds null until assigned, and its length is set by whatever array is assigned.
	    /// </summary>
	    private AbstractNode[] _bgItems0;
	    private AbstractNode[] _bgItems1;
	    private AbstractNode[] _bgItems2;
	    /// <summary>
	    /// Declared as WidgetNode, the same type as the _user_N rows and _clans_info, so any of
	    /// them can be stored here. It starts as null.
	    /// </summary>
	    private WidgetNode _activeClanItem;
	    /// <summary>
	    /// Declared as ControlNode, the same type as the _itemN stops, so any stop can be stored
	    /// here. It starts as null.
	    /// </summary>
	    private ControlNode _activeFsItem;
	    /// <summary>
	    /// _mapModel holds a MapModel reference. It is not readonly, so it can be replaced after
	    /// construction, and until it is first set it holds its type's default.
	    /// </summary>
	    private MapModel _mapModel;
	    /// <summary>
	    /// _predefinedResult keeps the default value of MapSelectionPopupResult until something
	    /// assigns it: null if that type is a class, or a default instance if it is a struct.
	    /// </summary>
	    private MapSelectionPopupResult _predefinedResult;
	    /// <summary>
	    /// These flags start as false, the bool default, until something sets them.
	    /// </summary>
	    private bool _isTooltipShown;
	    /// <summary>
	    /// _isClanUserListShown is a separate flag from _isTooltipShown. Nothing in the
	    /// declarations ties one flag to the other, so each must be set and cleared on its own.
	    /// </summary>
	    private bool _isClanUserListShown;
	    /// <summary>
	    /// _isForcedClose is independent of the two flags above. Setting it changes neither of
	    /// them.
	    /// </summary>
	    private bool _isForcedClose;
	    /// <summary>
	    /// _clanUserListBounds is a Size, like _initialClanListBgSize, but the two are separate
	    /// fields, so writing one leaves the other unchanged.
	    /// </summary>
	    private Size _clanUserListBounds;
	    /// <summary>
	    /// _initialClanListBgSize and _initialClanListBgPosition hold a size and a position named
	    /// for the clan list background. Neither is readonly, so nothing stops either from being
	    /// overwritten after it is first stored.
	    /// </summary>
	    private Size _initialClanListBgSize;
	    private Vector2D _initialClanListBgPosition;
	    /// <summary>
	    /// _initialClanListHolderPosition is a separate Vector2D from _initialClanListBgPosition.
	    /// The holder and the background each keep their own saved position.
	    /// </summary>
	    private Vector2D _initialClanListHolderPosition;
	    /// <summary>
	    /// Despite its property-style name, this is a private mutable field. It starts at 0, which
	    /// is also the int default.
	    /// </summary>
	    private int FsCachedPosition = 0;
	    /// <summary>
	    /// Held as a double, so the value is binary floating point. Sums and divisions that lead to
	    /// an average can carry small rounding errors, and exact equality checks on it are
	    /// unreliable.
	    /// </summary>
	    private double _averageTotalBet;

		/// <summary>
		/// A bool key allows at most two entries, one for true and one for false. Reading a missing
		/// key with the indexer throws KeyNotFoundException; TryGetValue returns false instead.
		/// </summary>
		private Dictionary<bool, Action> _clansInfoMap;
	    /// <summary>
	    /// This is a bool like the key type of _clansInfoMap, so it can be used directly as a
	    /// lookup key there.
	    /// </summary>
	    private bool _isClansInfoOpen;

		/// <summary>
		/// The public scene-node fields below are grouped by role, not by number. The numbered
		/// stops and rows are declared out of numeric order, and reflection does not guarantee
		/// field order. Code that needs stops or rows in order must index them by the number in
		/// their names.
		/// </summary>
		public ControlNode _map;
		/// <summary>
		/// _rT_win_item is a RenderTargetNode. The similarly named _render_win_item further down is
		/// a ControlNode. They are two distinct fields of different types.
		/// </summary>
		public RenderTargetNode _rT_win_item;
		/// <summary>
		/// _move_sound and _plus_sound are singular, while _wolf_sounds is plural. Spell each one
		/// as it stands when looking it up.
		/// </summary>
		public ControlNode _move_sound;
		public ControlNode _idle;
		public ControlNode _wolf_sounds;
		public ControlNode _plus_sound;
		/// <summary>
		/// _bonus_result_1 is the only _bonus_result field declared here. No _bonus_result_0 or
		/// _bonus_result_2 exists in this class, so the suffix does not point to a series.
		/// </summary>
		public ControlNode _bonus_result_1;
		/// <summary>
		/// Background sliders 0 to 2 correspond by index to _bgScrollArea0 to 2 and _bgItems0 to 2
		/// above.
		/// </summary>
		public ContainerNode _bg_slider_0;
		public ContainerNode _bg_slider_1;
		public ContainerNode _bg_slider_2;
		/// <summary>
		/// _bg_clans is a ControlNode, and _clan_bg, declared later, is the NinePatchNode. The two
		/// names use the same words in reverse order, so check which one a change means.
		/// </summary>
		public ControlNode _bg_clans;
		/// <summary>
		/// _item_slider begins with _item but is a ContainerNode with no stop number. A lookup that
		/// picks fields by the bare _item prefix would catch it, and also _item_anim and the house
		/// and number-text nodes. Matching _item followed only by digits to the end of the name
		/// keeps just the 101 stops.
		/// </summary>
		public ContainerNode _item_slider;
		public ControlNode _clan_indicator;
		/// <summary>
		/// _clans_info uses the plural prefix, like _clans_btn, while most clan nodes here use
		/// _clan_. The one letter decides which field is reached.
		/// </summary>
		public WidgetNode _clans_info;
		/// <summary>
		/// _clan_list is a ControlNode, separate from the private _clanListScrollArea and from
		/// _clan_items. None of these declarations refers to another.
		/// </summary>
		public ControlNode _clan_list;
		/// <summary>
		/// _clan_name is declared as ControlNode, not as a text node type like _name_txt, so it is
		/// a different kind of field from the BitmapTextNode texts.
		/// </summary>
		public ControlNode _clan_name;
		public ContainerNode _frame;
		/// <summary>
		/// _txt_averageBet is a BitmapTextNode, while _averageTotalBet is a double. If that number
		/// is shown here, it must first become a string, and double.ToString without an explicit
		/// format or culture uses the current culture, so the decimal separator can differ between
		/// devices.
		/// </summary>
		public BitmapTextNode _txt_averageBet;
		/// <summary>
		/// _slider_holder is a separate ContainerNode from _item_slider and the three _bg_slider_N
		/// containers. The declarations do not say which of them holds which.
		/// </summary>
		public ContainerNode _slider_holder;
		/// <summary>
		/// _indent_holder_0 is the only field with this name stem. No _indent_holder_1 or later
		/// exists here despite the 0 suffix.
		/// </summary>
		public ContainerNode _indent_holder_0;
		/// <summary>
		/// _render_win_item is the ControlNode counterpart in name to the RenderTargetNode
		/// _rT_win_item.
		/// </summary>
		public ControlNode _render_win_item;
		/// <summary>
		/// The _itemN stops cover every number from 0 to 100 exactly once, which is 101 fields.
		/// After _item99 the declarations continue with 4, 59, then the numbered group, then the
		/// house group, then 100 before 92, and _item0 comes last.
		/// </summary>
		public ContainerNode _hero;
		/// <summary>
		/// _item1 starts an ascending run of 67 stops that ends at _item99. The numbers missing
		/// from this run are 11 number-text stops declared after it (2, 15, 20, 28, 33, 38, 42, 46,
		/// 51, 59, 60) and 21 of the house stops. _item100 and _item0 also lie outside it.
		/// </summary>
		public ControlNode _item1;
		public ControlNode _item3;
		public ControlNode _item5;
		public ControlNode _item6;
		public ControlNode _item7;
		public ControlNode _item8;
		/// <summary>
		/// _item9 is skipped between _item8 and _item10 because it is a house stop, declared in the
		/// house group.
		/// </summary>
		public ControlNode _item10;
		public ControlNode _item11;
		public ControlNode _item13;
		public ControlNode _item14;
		public ControlNode _item16;
		public ControlNode _item17;
		public ControlNode _item19;
		public ControlNode _item21;
		public ControlNode _item23;
		public ControlNode _item24;
		public ControlNode _item26;
		public ControlNode _item27;
		public ControlNode _item29;
		public ControlNode _item30;
		public ControlNode _item32;
		public ControlNode _item34;
		public ControlNode _item36;
		public ControlNode _item37;
		public ControlNode _item39;
		public ControlNode _item41;
		public ControlNode _item43;
		public ControlNode _item45;
		public ControlNode _item47;
		public ControlNode _item49;
		/// <summary>
		/// After _item50 comes _item52: 51 is one of the number-text stops declared after the run.
		/// </summary>
		public ControlNode _item50;
		public ControlNode _item52;
		public ControlNode _item54;
		public ControlNode _item55;
		public ControlNode _item57;
		public ControlNode _item58;
		/// <summary>
		/// _item61 follows _item58 because 59 and 60 are declared after the run, 59 on its own and
		/// 60 in the number-text group.
		/// </summary>
		public ControlNode _item61;
		public ControlNode _item63;
		public ControlNode _item64;
		public ControlNode _item65;
		public ControlNode _item67;
		public ControlNode _item68;
		public ControlNode _item70;
		public ControlNode _item71;
		public ControlNode _item72;
		public ControlNode _item73;
		public ControlNode _item74;
		public ControlNode _item76;
		public ControlNode _item77;
		public ControlNode _item78;
		public ControlNode _item80;
		public ControlNode _item81;
		public ControlNode _item82;
		public ControlNode _item83;
		public ControlNode _item85;
		public ControlNode _item86;
		public ControlNode _item87;
		public ControlNode _item89;
		public ControlNode _item90;
		public ControlNode _item91;
		public ControlNode _item93;
		public ControlNode _item94;
		public ControlNode _item95;
		public ControlNode _item96;
		public ControlNode _item97;
		public ControlNode _item98;
		/// <summary>
		/// _item99 ends the ascending run as the 67th stop counted from _item1. From the next stop
		/// on, a stop's number cannot be told from the number before it.
		/// </summary>
		public ControlNode _item99;
		/// <summary>
		/// _item4 and _item59 are declared here, after _item99, apart from the others of their
		/// kind. _item4 has house nodes and _item59 has number text.
		/// </summary>
		public ControlNode _item4;
		/// <summary>
		/// _item59 is declared here, away from _item58 and _item61 in the ascending run. Its text
		/// node, _item59item_num, is likewise declared apart from the run of number texts.
		/// </summary>
		public ControlNode _item59;
		/// <summary>
		/// Each stop from here through _item60 has an _itemNitem_num text node, like the stops
		/// declared above _item4.
		/// </summary>
		public ControlNode _item2;
		/// <summary>
		/// Worked example of why field order cannot stand in for stop number: counting stops from
		/// _item1, the 67 of the ascending run come first, then _item4 as 68th and _item59 as 69th,
		/// so _item2 is the 70th stop declared and _item15 the 71st.
		/// </summary>
		public ControlNode _item15;
		public ControlNode _item20;
		public ControlNode _item28;
		public ControlNode _item33;
		public ControlNode _item38;
		public ControlNode _item42;
		public ControlNode _item46;
		public ControlNode _item51;
		/// <summary>
		/// _item60 closes this group of ten. With _item59 before the group, these are the eleven
		/// number-text stops missing from the ascending run.
		/// </summary>
		public ControlNode _item60;
		/// <summary>
		/// Together with _item4, each stop from here through _item92 is one of the 22 house stops.
		/// A house stop has an _itemNhouse_obj node, nine bounds nodes and eight event nodes.
		/// </summary>
		public ControlNode _item9;
		/// <summary>
		/// The house stops continue here. They run ascending from _item9 to _item88, and then end
		/// with _item100 before _item92.
		/// </summary>
		public ControlNode _item12;
		public ControlNode _item18;
		public ControlNode _item22;
		public ControlNode _item25;
		public ControlNode _item31;
		public ControlNode _item35;
		public ControlNode _item40;
		public ControlNode _item44;
		public ControlNode _item48;
		public ControlNode _item53;
		public ControlNode _item56;
		public ControlNode _item62;
		public ControlNode _item66;
		public ControlNode _item69;
		public ControlNode _item75;
		public ControlNode _item79;
		public ControlNode _item84;
		public ControlNode _item88;
		/// <summary>
		/// _item100 is the highest stop number, yet it is declared before _item92. Code that takes
		/// the last house stop by position gets _item92, not _item100.
		/// </summary>
		public ControlNode _item100;
		/// <summary>
		/// _item92 is the last house stop declared. In every per-stop group below, house stop 92
		/// comes last, so position 21, counting from 0, means stop 92 and position 20 means stop
		/// 100.
		/// </summary>
		public ControlNode _item92;
		/// <summary>
		/// _item_anim and _clan_items sit between the stops and _item0, although their names do not
		/// follow the _itemN pattern.
		/// </summary>
		public ControlNode _item_anim;
		/// <summary>
		/// _clan_items is a single ControlNode. It differs from the private _clanItems array only
		/// by the underscore after clan and by letter case, and assigning one does not touch the
		/// other.
		/// </summary>
		public ControlNode _clan_items;
		/// <summary>
		/// _item0 is declared away from the other stops. It has no item_num text node and no house
		/// nodes.
		/// </summary>
		public ControlNode _item0;
		/// <summary>
		/// _clans_btn and _clan_btn differ by a single letter, and the private _clanBtn differs
		/// again. Each is a separate field.
		/// </summary>
		public ButtonNode _clans_btn;
		/// <summary>
		/// _clan_btn is one of four ButtonNode fields: _clanBtn, _clans_btn, _clan_btn and
		/// _btn_backToGame.
		/// </summary>
		public ButtonNode _clan_btn;
		/// <summary>
		/// _clan_bg is a NinePatchNode, so it can be resized. It is the only nine-patch node here.
		/// </summary>
		public NinePatchNode _clan_bg;
		/// <summary>
		/// _user_clip is the only RasterizerNode here. Nothing in its declaration links it to
		/// _user_list_holder or to any _user_N row.
		/// </summary>
		public RasterizerNode _user_clip;
		/// <summary>
		/// Three nodes have similar names: _scrolBar, spelled as it stands, and
		/// _scroll_bar_container are containers, while _scroll_bar is the SpriteScrollBarNode.
		/// </summary>
		public ContainerNode _scrolBar;
		/// <summary>
		/// _name_txt is a single field, separate from _clan_name and from the per-row
		/// _user_Nname_txt texts.
		/// </summary>
		public BitmapTextNode _name_txt;
		/// <summary>
		/// _btn_backToGame is the only ButtonNode whose name puts btn first. Each clan button ends
		/// its name with Btn or btn.
		/// </summary>
		public ButtonNode _btn_backToGame;
		/// <summary>
		/// _hero_control is a ControlNode, while _hero, declared just before the stops, is a
		/// ContainerNode. They are distinct fields.
		/// </summary>
		public ControlNode _hero_control;
		/// <summary>
		/// The user rows run from _user_0 to _user_100, which is 101 rows. Each row has four
		/// matching nodes with the same number: PlaceAvatarContainer, name_txt, PlaceContainer and
		/// num_txt.
		/// </summary>
		public WidgetNode _user_0;
		/// <summary>
		/// Rows 0 to 34 are declared in row order, so among the _user_N rows a row's position,
		/// counted from 0, equals its number: _user_34 sits at index 34.
		/// </summary>
		public WidgetNode _user_1;
		public WidgetNode _user_2;
		public WidgetNode _user_3;
		public WidgetNode _user_4;
		public WidgetNode _user_5;
		public WidgetNode _user_6;
		public WidgetNode _user_7;
		public WidgetNode _user_8;
		public WidgetNode _user_9;
		public WidgetNode _user_10;
		public WidgetNode _user_11;
		public WidgetNode _user_12;
		public WidgetNode _user_13;
		public WidgetNode _user_14;
		public WidgetNode _user_15;
		public WidgetNode _user_16;
		public WidgetNode _user_17;
		public WidgetNode _user_18;
		public WidgetNode _user_19;
		public WidgetNode _user_20;
		public WidgetNode _user_21;
		public WidgetNode _user_22;
		public WidgetNode _user_23;
		public WidgetNode _user_24;
		public WidgetNode _user_25;
		public WidgetNode _user_26;
		public WidgetNode _user_27;
		public WidgetNode _user_28;
		public WidgetNode _user_29;
		public WidgetNode _user_30;
		public WidgetNode _user_31;
		public WidgetNode _user_32;
		public WidgetNode _user_33;
		/// <summary>
		/// _user_34 is the last row before the reordered block. The next row declared is _user_36,
		/// not _user_35.
		/// </summary>
		public WidgetNode _user_34;
		/// <summary>
		/// Rows 35 to 41 are declared as 36, 37, 39, 38, 41, 35, 40. The same order repeats in each
		/// of the four per-row groups below, so copying a row's fields by position gives the right
		/// set only as long as every group keeps this order.
		/// </summary>
		public WidgetNode _user_36;
		/// <summary>
		/// Worked positions in this block, counting rows from index 0: _user_36 at 35, _user_37 at
		/// 36, _user_39 at 37, _user_38 at 38, _user_41 at 39, _user_35 at 40 and _user_40 at 41.
		/// Only _user_38 lands at its own number.
		/// </summary>
		public WidgetNode _user_37;
		public WidgetNode _user_39;
		public WidgetNode _user_38;
		public WidgetNode _user_41;
		/// <summary>
		/// _user_35 is declared sixth in its block, after _user_41, at row index 40. A lookup by
		/// position would return _user_35 for number 40.
		/// </summary>
		public WidgetNode _user_35;
		public WidgetNode _user_40;
		/// <summary>
		/// From _user_42 on, position and row number agree again: rows 35 to 41 fill indexes 35 to
		/// 41 in a shuffled order, so _user_42 is at index 42.
		/// </summary>
		public WidgetNode _user_42;
		public WidgetNode _user_43;
		public WidgetNode _user_44;
		public WidgetNode _user_45;
		public WidgetNode _user_46;
		public WidgetNode _user_47;
		public WidgetNode _user_48;
		public WidgetNode _user_49;
		public WidgetNode _user_50;
		public WidgetNode _user_51;
		public WidgetNode _user_52;
		public WidgetNode _user_53;
		public WidgetNode _user_54;
		public WidgetNode _user_55;
		public WidgetNode _user_56;
		public WidgetNode _user_57;
		public WidgetNode _user_58;
		public WidgetNode _user_59;
		public WidgetNode _user_60;
		public WidgetNode _user_61;
		public WidgetNode _user_62;
		public WidgetNode _user_63;
		public WidgetNode _user_64;
		public WidgetNode _user_65;
		public WidgetNode _user_66;
		public WidgetNode _user_67;
		public WidgetNode _user_68;
		public WidgetNode _user_69;
		/// <summary>
		/// _user_70 is at index 70. The next two rows are swapped.
		/// </summary>
		public WidgetNode _user_70;
		/// <summary>
		/// 72 is declared before 71, here and in every per-row group below.
		/// </summary>
		public WidgetNode _user_72;
		/// <summary>
		/// _user_71 sits at index 72 and _user_72 at index 71. From _user_73, index and row number
		/// agree again until the swap of 82 and 83.
		/// </summary>
		public WidgetNode _user_71;
		public WidgetNode _user_73;
		public WidgetNode _user_74;
		public WidgetNode _user_75;
		public WidgetNode _user_76;
		public WidgetNode _user_77;
		public WidgetNode _user_78;
		public WidgetNode _user_79;
		public WidgetNode _user_80;
		public WidgetNode _user_81;
		/// <summary>
		/// 83 is declared before 82, here and in every per-row group below.
		/// </summary>
		public WidgetNode _user_83;
		/// <summary>
		/// _user_82 sits at index 83 and _user_83 at index 82. _user_84 to _user_100 follow in row
		/// order.
		/// </summary>
		public WidgetNode _user_82;
		public WidgetNode _user_84;
		public WidgetNode _user_85;
		public WidgetNode _user_86;
		public WidgetNode _user_87;
		public WidgetNode _user_88;
		public WidgetNode _user_89;
		public WidgetNode _user_90;
		public WidgetNode _user_91;
		public WidgetNode _user_92;
		public WidgetNode _user_93;
		public WidgetNode _user_94;
		public WidgetNode _user_95;
		public WidgetNode _user_96;
		public WidgetNode _user_97;
		public WidgetNode _user_98;
		public WidgetNode _user_99;
		/// <summary>
		/// _user_100 is the 101st and last row, at index 100. Its matching avatar container, name
		/// text, place container and number text each close their own group as well.
		/// </summary>
		public WidgetNode _user_100;
		/// <summary>
		/// _txt, _user_list_holder and _scroll_bar_container have no number and are separate from
		/// the per-row nodes that follow.
		/// </summary>
		public ControlNode _txt;
		/// <summary>
		/// _user_list_holder is a ContainerNode separate from the _user_N rows and from _clan_list.
		/// The declarations do not say which nodes sit inside it.
		/// </summary>
		public ContainerNode _user_list_holder;
		/// <summary>
		/// _scroll_bar_container and _scrolBar are both ContainerNode fields, distinct from each
		/// other and from the SpriteScrollBarNode _scroll_bar declared later.
		/// </summary>
		public ContainerNode _scroll_bar_container;
		/// <summary>
		/// 78 stops have a number text node: every _itemN except _item0 and the 22 house stops. No
		/// stop has both a number text and house nodes. These are MultilineBitmapTextNode, while
		/// the user row texts are single-line BitmapTextNode.
		/// </summary>
		public MultilineBitmapTextNode _item1item_num;
		/// <summary>
		/// The number texts follow the same order as the ascending stop run, so _item3item_num goes
		/// with _item3. Worked example: stop 41's text is _item41item_num, reached only by that
		/// name, because 41 has no number-text field of its own here.
		/// </summary>
		public MultilineBitmapTextNode _item3item_num;
		public MultilineBitmapTextNode _item5item_num;
		public MultilineBitmapTextNode _item6item_num;
		public MultilineBitmapTextNode _item7item_num;
		public MultilineBitmapTextNode _item8item_num;
		public MultilineBitmapTextNode _item10item_num;
		public MultilineBitmapTextNode _item11item_num;
		public MultilineBitmapTextNode _item13item_num;
		public MultilineBitmapTextNode _item14item_num;
		public MultilineBitmapTextNode _item16item_num;
		public MultilineBitmapTextNode _item17item_num;
		public MultilineBitmapTextNode _item19item_num;
		public MultilineBitmapTextNode _item21item_num;
		public MultilineBitmapTextNode _item23item_num;
		public MultilineBitmapTextNode _item24item_num;
		public MultilineBitmapTextNode _item26item_num;
		public MultilineBitmapTextNode _item27item_num;
		public MultilineBitmapTextNode _item29item_num;
		public MultilineBitmapTextNode _item30item_num;
		public MultilineBitmapTextNode _item32item_num;
		public MultilineBitmapTextNode _item34item_num;
		public MultilineBitmapTextNode _item36item_num;
		public MultilineBitmapTextNode _item37item_num;
		public MultilineBitmapTextNode _item39item_num;
		public MultilineBitmapTextNode _item41item_num;
		public MultilineBitmapTextNode _item43item_num;
		public MultilineBitmapTextNode _item45item_num;
		public MultilineBitmapTextNode _item47item_num;
		public MultilineBitmapTextNode _item49item_num;
		public MultilineBitmapTextNode _item50item_num;
		public MultilineBitmapTextNode _item52item_num;
		public MultilineBitmapTextNode _item54item_num;
		public MultilineBitmapTextNode _item55item_num;
		public MultilineBitmapTextNode _item57item_num;
		public MultilineBitmapTextNode _item58item_num;
		public MultilineBitmapTextNode _item61item_num;
		public MultilineBitmapTextNode _item63item_num;
		public MultilineBitmapTextNode _item64item_num;
		public MultilineBitmapTextNode _item65item_num;
		public MultilineBitmapTextNode _item67item_num;
		public MultilineBitmapTextNode _item68item_num;
		public MultilineBitmapTextNode _item70item_num;
		/// <summary>
		/// _item71item_num and _item72item_num are in numeric order here, unlike the user row
		/// fields, where 72 comes before 71.
		/// </summary>
		public MultilineBitmapTextNode _item71item_num;
		public MultilineBitmapTextNode _item72item_num;
		public MultilineBitmapTextNode _item73item_num;
		public MultilineBitmapTextNode _item74item_num;
		public MultilineBitmapTextNode _item76item_num;
		public MultilineBitmapTextNode _item77item_num;
		public MultilineBitmapTextNode _item78item_num;
		public MultilineBitmapTextNode _item80item_num;
		public MultilineBitmapTextNode _item81item_num;
		public MultilineBitmapTextNode _item82item_num;
		public MultilineBitmapTextNode _item83item_num;
		public MultilineBitmapTextNode _item85item_num;
		public MultilineBitmapTextNode _item86item_num;
		public MultilineBitmapTextNode _item87item_num;
		public MultilineBitmapTextNode _item89item_num;
		public MultilineBitmapTextNode _item90item_num;
		public MultilineBitmapTextNode _item91item_num;
		public MultilineBitmapTextNode _item93item_num;
		public MultilineBitmapTextNode _item94item_num;
		public MultilineBitmapTextNode _item95item_num;
		public MultilineBitmapTextNode _item96item_num;
		public MultilineBitmapTextNode _item97item_num;
		public MultilineBitmapTextNode _item98item_num;
		/// <summary>
		/// _item99item_num ends the 67 number texts that mirror the ascending stop run.
		/// </summary>
		public MultilineBitmapTextNode _item99item_num;
		/// <summary>
		/// _item59 and the stops from _item2 to _item60 are declared last in this group, in the
		/// same order as their _itemN declarations above.
		/// </summary>
		public MultilineBitmapTextNode _item59item_num;
		/// <summary>
		/// _item2item_num follows _item59item_num, just as _item2 follows _item59 among the stops.
		/// </summary>
		public MultilineBitmapTextNode _item2item_num;
		public MultilineBitmapTextNode _item15item_num;
		public MultilineBitmapTextNode _item20item_num;
		public MultilineBitmapTextNode _item28item_num;
		public MultilineBitmapTextNode _item33item_num;
		public MultilineBitmapTextNode _item38item_num;
		public MultilineBitmapTextNode _item42item_num;
		public MultilineBitmapTextNode _item46item_num;
		public MultilineBitmapTextNode _item51item_num;
		/// <summary>
		/// _item60item_num is the last number text. The house_obj nodes that follow belong only to
		/// house stops, none of which has a number text.
		/// </summary>
		public MultilineBitmapTextNode _item60item_num;
		/// <summary>
		/// There are 22 house stops: 4, 9, 12, 18, 22, 25, 31, 35, 40, 44, 48, 53, 56, 62, 66, 69,
		/// 75, 79, 84, 88, 100 and 92. The same list, in the same order, is repeated in every
		/// bounds level below, with 100 before 92.
		/// </summary>
		public ControlNode _item4house_obj;
		/// <summary>
		/// For a house stop N, its nodes are _itemNhouse_obj; the nine bounds nodes _itemNitem_8 to
		/// _itemNitem_1 and _itemNitem_0_0; and the event nodes _itemNitem_8event to
		/// _itemNitem_1event. That is 1 + 9 + 8 = 18 fields per stop and 396 across the 22 house
		/// stops.
		/// </summary>
		public ControlNode _item9house_obj;
		public ControlNode _item12house_obj;
		public ControlNode _item18house_obj;
		public ControlNode _item22house_obj;
		public ControlNode _item25house_obj;
		public ControlNode _item31house_obj;
		public ControlNode _item35house_obj;
		public ControlNode _item40house_obj;
		public ControlNode _item44house_obj;
		public ControlNode _item48house_obj;
		public ControlNode _item53house_obj;
		public ControlNode _item56house_obj;
		public ControlNode _item62house_obj;
		public ControlNode _item66house_obj;
		public ControlNode _item69house_obj;
		public ControlNode _item75house_obj;
		public ControlNode _item79house_obj;
		public ControlNode _item84house_obj;
		public ControlNode _item88house_obj;
		/// <summary>
		/// _item100house_obj comes before _item92house_obj, following the house list order.
		/// </summary>
		public ControlNode _item100house_obj;
		public ControlNode _item92house_obj;
		/// <summary>
		/// The bounds nodes are grouped by level, not by stop: all 22 stops for item_8, then
		/// item_7, and so on down to item_1, and finally item_0_0. Each house stop therefore has
		/// nine bounds nodes in total.
		/// </summary>
		public BoundsLayoutElementNode _item4item_8;
		/// <summary>
		/// Level item_8 continues with _item9item_8. Each level block is 22 fields long, in the
		/// house list order.
		/// </summary>
		public BoundsLayoutElementNode _item9item_8;
		public BoundsLayoutElementNode _item12item_8;
		public BoundsLayoutElementNode _item18item_8;
		public BoundsLayoutElementNode _item22item_8;
		public BoundsLayoutElementNode _item25item_8;
		public BoundsLayoutElementNode _item31item_8;
		public BoundsLayoutElementNode _item35item_8;
		public BoundsLayoutElementNode _item40item_8;
		public BoundsLayoutElementNode _item44item_8;
		public BoundsLayoutElementNode _item48item_8;
		public BoundsLayoutElementNode _item53item_8;
		public BoundsLayoutElementNode _item56item_8;
		public BoundsLayoutElementNode _item62item_8;
		public BoundsLayoutElementNode _item66item_8;
		public BoundsLayoutElementNode _item69item_8;
		public BoundsLayoutElementNode _item75item_8;
		public BoundsLayoutElementNode _item79item_8;
		public BoundsLayoutElementNode _item84item_8;
		public BoundsLayoutElementNode _item88item_8;
		public BoundsLayoutElementNode _item100item_8;
		public BoundsLayoutElementNode _item92item_8;
		/// <summary>
		/// Level item_7 begins here, again with _item4. Worked example: stop 40 at level 7 is
		/// _item40item_7, and its event node is _item40item_7event.
		/// </summary>
		public BoundsLayoutElementNode _item4item_7;
		public BoundsLayoutElementNode _item9item_7;
		public BoundsLayoutElementNode _item12item_7;
		public BoundsLayoutElementNode _item18item_7;
		public BoundsLayoutElementNode _item22item_7;
		public BoundsLayoutElementNode _item25item_7;
		public BoundsLayoutElementNode _item31item_7;
		public BoundsLayoutElementNode _item35item_7;
		public BoundsLayoutElementNode _item40item_7;
		public BoundsLayoutElementNode _item44item_7;
		public BoundsLayoutElementNode _item48item_7;
		public BoundsLayoutElementNode _item53item_7;
		public BoundsLayoutElementNode _item56item_7;
		public BoundsLayoutElementNode _item62item_7;
		public BoundsLayoutElementNode _item66item_7;
		public BoundsLayoutElementNode _item69item_7;
		public BoundsLayoutElementNode _item75item_7;
		public BoundsLayoutElementNode _item79item_7;
		public BoundsLayoutElementNode _item84item_7;
		public BoundsLayoutElementNode _item88item_7;
		public BoundsLayoutElementNode _item100item_7;
		public BoundsLayoutElementNode _item92item_7;
		/// <summary>
		/// Level item_6 begins here, the third block of 22.
		/// </summary>
		public BoundsLayoutElementNode _item4item_6;
		public BoundsLayoutElementNode _item9item_6;
		public BoundsLayoutElementNode _item12item_6;
		public BoundsLayoutElementNode _item18item_6;
		public BoundsLayoutElementNode _item22item_6;
		public BoundsLayoutElementNode _item25item_6;
		public BoundsLayoutElementNode _item31item_6;
		public BoundsLayoutElementNode _item35item_6;
		public BoundsLayoutElementNode _item40item_6;
		public BoundsLayoutElementNode _item44item_6;
		public BoundsLayoutElementNode _item48item_6;
		public BoundsLayoutElementNode _item53item_6;
		public BoundsLayoutElementNode _item56item_6;
		public BoundsLayoutElementNode _item62item_6;
		public BoundsLayoutElementNode _item66item_6;
		public BoundsLayoutElementNode _item69item_6;
		public BoundsLayoutElementNode _item75item_6;
		public BoundsLayoutElementNode _item79item_6;
		public BoundsLayoutElementNode _item84item_6;
		public BoundsLayoutElementNode _item88item_6;
		public BoundsLayoutElementNode _item100item_6;
		public BoundsLayoutElementNode _item92item_6;
		/// <summary>
		/// Level item_5 begins here, the fourth block of 22.
		/// </summary>
		public BoundsLayoutElementNode _item4item_5;
		public BoundsLayoutElementNode _item9item_5;
		public BoundsLayoutElementNode _item12item_5;
		public BoundsLayoutElementNode _item18item_5;
		public BoundsLayoutElementNode _item22item_5;
		public BoundsLayoutElementNode _item25item_5;
		public BoundsLayoutElementNode _item31item_5;
		public BoundsLayoutElementNode _item35item_5;
		public BoundsLayoutElementNode _item40item_5;
		public BoundsLayoutElementNode _item44item_5;
		public BoundsLayoutElementNode _item48item_5;
		public BoundsLayoutElementNode _item53item_5;
		public BoundsLayoutElementNode _item56item_5;
		public BoundsLayoutElementNode _item62item_5;
		public BoundsLayoutElementNode _item66item_5;
		public BoundsLayoutElementNode _item69item_5;
		public BoundsLayoutElementNode _item75item_5;
		public BoundsLayoutElementNode _item79item_5;
		public BoundsLayoutElementNode _item84item_5;
		public BoundsLayoutElementNode _item88item_5;
		public BoundsLayoutElementNode _item100item_5;
		public BoundsLayoutElementNode _item92item_5;
		/// <summary>
		/// Level item_4 begins here, the fifth block of 22.
		/// </summary>
		public BoundsLayoutElementNode _item4item_4;
		public BoundsLayoutElementNode _item9item_4;
		public BoundsLayoutElementNode _item12item_4;
		public BoundsLayoutElementNode _item18item_4;
		public BoundsLayoutElementNode _item22item_4;
		public BoundsLayoutElementNode _item25item_4;
		public BoundsLayoutElementNode _item31item_4;
		public BoundsLayoutElementNode _item35item_4;
		public BoundsLayoutElementNode _item40item_4;
		public BoundsLayoutElementNode _item44item_4;
		public BoundsLayoutElementNode _item48item_4;
		public BoundsLayoutElementNode _item53item_4;
		public BoundsLayoutElementNode _item56item_4;
		public BoundsLayoutElementNode _item62item_4;
		public BoundsLayoutElementNode _item66item_4;
		public BoundsLayoutElementNode _item69item_4;
		public BoundsLayoutElementNode _item75item_4;
		public BoundsLayoutElementNode _item79item_4;
		public BoundsLayoutElementNode _item84item_4;
		public BoundsLayoutElementNode _item88item_4;
		public BoundsLayoutElementNode _item100item_4;
		public BoundsLayoutElementNode _item92item_4;
		/// <summary>
		/// Level item_3 begins here. Counting from the item_8 block as block 0, this is block 5, so
		/// its fields take offsets 110 to 131 from _item4item_8 (5 × 22 = 110, plus 21).
		/// </summary>
		public BoundsLayoutElementNode _item4item_3;
		public BoundsLayoutElementNode _item9item_3;
		public BoundsLayoutElementNode _item12item_3;
		public BoundsLayoutElementNode _item18item_3;
		public BoundsLayoutElementNode _item22item_3;
		public BoundsLayoutElementNode _item25item_3;
		public BoundsLayoutElementNode _item31item_3;
		public BoundsLayoutElementNode _item35item_3;
		public BoundsLayoutElementNode _item40item_3;
		public BoundsLayoutElementNode _item44item_3;
		public BoundsLayoutElementNode _item48item_3;
		public BoundsLayoutElementNode _item53item_3;
		public BoundsLayoutElementNode _item56item_3;
		public BoundsLayoutElementNode _item62item_3;
		public BoundsLayoutElementNode _item66item_3;
		public BoundsLayoutElementNode _item69item_3;
		public BoundsLayoutElementNode _item75item_3;
		public BoundsLayoutElementNode _item79item_3;
		public BoundsLayoutElementNode _item84item_3;
		public BoundsLayoutElementNode _item88item_3;
		public BoundsLayoutElementNode _item100item_3;
		public BoundsLayoutElementNode _item92item_3;
		/// <summary>
		/// Level item_2 begins here, the seventh block of 22.
		/// </summary>
		public BoundsLayoutElementNode _item4item_2;
		public BoundsLayoutElementNode _item9item_2;
		public BoundsLayoutElementNode _item12item_2;
		public BoundsLayoutElementNode _item18item_2;
		public BoundsLayoutElementNode _item22item_2;
		public BoundsLayoutElementNode _item25item_2;
		public BoundsLayoutElementNode _item31item_2;
		public BoundsLayoutElementNode _item35item_2;
		public BoundsLayoutElementNode _item40item_2;
		public BoundsLayoutElementNode _item44item_2;
		public BoundsLayoutElementNode _item48item_2;
		public BoundsLayoutElementNode _item53item_2;
		public BoundsLayoutElementNode _item56item_2;
		public BoundsLayoutElementNode _item62item_2;
		public BoundsLayoutElementNode _item66item_2;
		public BoundsLayoutElementNode _item69item_2;
		public BoundsLayoutElementNode _item75item_2;
		public BoundsLayoutElementNode _item79item_2;
		public BoundsLayoutElementNode _item84item_2;
		public BoundsLayoutElementNode _item88item_2;
		public BoundsLayoutElementNode _item100item_2;
		public BoundsLayoutElementNode _item92item_2;
		/// <summary>
		/// Level item_1 begins here. It is the lowest level that has matching event nodes.
		/// </summary>
		public BoundsLayoutElementNode _item4item_1;
		public BoundsLayoutElementNode _item9item_1;
		public BoundsLayoutElementNode _item12item_1;
		public BoundsLayoutElementNode _item18item_1;
		public BoundsLayoutElementNode _item22item_1;
		public BoundsLayoutElementNode _item25item_1;
		public BoundsLayoutElementNode _item31item_1;
		public BoundsLayoutElementNode _item35item_1;
		public BoundsLayoutElementNode _item40item_1;
		public BoundsLayoutElementNode _item44item_1;
		public BoundsLayoutElementNode _item48item_1;
		public BoundsLayoutElementNode _item53item_1;
		public BoundsLayoutElementNode _item56item_1;
		public BoundsLayoutElementNode _item62item_1;
		public BoundsLayoutElementNode _item66item_1;
		public BoundsLayoutElementNode _item69item_1;
		public BoundsLayoutElementNode _item75item_1;
		public BoundsLayoutElementNode _item79item_1;
		public BoundsLayoutElementNode _item84item_1;
		public BoundsLayoutElementNode _item88item_1;
		public BoundsLayoutElementNode _item100item_1;
		public BoundsLayoutElementNode _item92item_1;
		/// <summary>
		/// The lowest level has the doubled suffix item_0_0, not item_0, and there is no event node
		/// for it. Only levels item_1 to item_8 have event nodes.
		/// </summary>
		public BoundsLayoutElementNode _item4item_0_0;
		/// <summary>
		/// item_0_0 is the ninth and last block of 22, completing 9 × 22 = 198 bounds nodes.
		/// </summary>
		public BoundsLayoutElementNode _item9item_0_0;
		public BoundsLayoutElementNode _item12item_0_0;
		public BoundsLayoutElementNode _item18item_0_0;
		public BoundsLayoutElementNode _item22item_0_0;
		public BoundsLayoutElementNode _item25item_0_0;
		public BoundsLayoutElementNode _item31item_0_0;
		public BoundsLayoutElementNode _item35item_0_0;
		public BoundsLayoutElementNode _item40item_0_0;
		public BoundsLayoutElementNode _item44item_0_0;
		public BoundsLayoutElementNode _item48item_0_0;
		public BoundsLayoutElementNode _item53item_0_0;
		public BoundsLayoutElementNode _item56item_0_0;
		public BoundsLayoutElementNode _item62item_0_0;
		public BoundsLayoutElementNode _item66item_0_0;
		public BoundsLayoutElementNode _item69item_0_0;
		public BoundsLayoutElementNode _item75item_0_0;
		public BoundsLayoutElementNode _item79item_0_0;
		public BoundsLayoutElementNode _item84item_0_0;
		public BoundsLayoutElementNode _item88item_0_0;
		public BoundsLayoutElementNode _item100item_0_0;
		/// <summary>
		/// _item92item_0_0 is the last BoundsLayoutElementNode declared.
		/// </summary>
		public BoundsLayoutElementNode _item92item_0_0;
		/// <summary>
		/// _scroll_bar is declared between the bounds group and the event group and belongs to
		/// neither.
		/// </summary>
		public SpriteScrollBarNode _scroll_bar;
		/// <summary>
		/// The event nodes are grouped by stop, not by level: for each house stop, item_8 down to
		/// item_1. That makes 22 × 8 = 176 nodes. Each one pairs by name with the bounds node that
		/// has the same stop number and level, for example _item4item_8event with _item4item_8.
		/// </summary>
		public ControlNode _item4item_8event;
		/// <summary>
		/// Within a stop's block the levels descend: after _item4item_8event comes item_7, down to
		/// item_1. Each stop's block is eight fields long.
		/// </summary>
		public ControlNode _item4item_7event;
		public ControlNode _item4item_6event;
		public ControlNode _item4item_5event;
		public ControlNode _item4item_4event;
		public ControlNode _item4item_3event;
		public ControlNode _item4item_2event;
		public ControlNode _item4item_1event;
		/// <summary>
		/// _item9's events start here. As the second house stop, its block covers event fields 8 to
		/// 15, counting from 0.
		/// </summary>
		public ControlNode _item9item_8event;
		public ControlNode _item9item_7event;
		public ControlNode _item9item_6event;
		public ControlNode _item9item_5event;
		public ControlNode _item9item_4event;
		public ControlNode _item9item_3event;
		public ControlNode _item9item_2event;
		public ControlNode _item9item_1event;
		/// <summary>
		/// _item12's events take event fields 16 to 23, the third block.
		/// </summary>
		public ControlNode _item12item_8event;
		public ControlNode _item12item_7event;
		public ControlNode _item12item_6event;
		public ControlNode _item12item_5event;
		public ControlNode _item12item_4event;
		public ControlNode _item12item_3event;
		public ControlNode _item12item_2event;
		public ControlNode _item12item_1event;
		/// <summary>
		/// _item18's events take event fields 24 to 31.
		/// </summary>
		public ControlNode _item18item_8event;
		public ControlNode _item18item_7event;
		public ControlNode _item18item_6event;
		public ControlNode _item18item_5event;
		public ControlNode _item18item_4event;
		public ControlNode _item18item_3event;
		public ControlNode _item18item_2event;
		public ControlNode _item18item_1event;
		public ControlNode _item22item_8event;
		public ControlNode _item22item_7event;
		public ControlNode _item22item_6event;
		public ControlNode _item22item_5event;
		public ControlNode _item22item_4event;
		public ControlNode _item22item_3event;
		public ControlNode _item22item_2event;
		public ControlNode _item22item_1event;
		public ControlNode _item25item_8event;
		public ControlNode _item25item_7event;
		public ControlNode _item25item_6event;
		public ControlNode _item25item_5event;
		public ControlNode _item25item_4event;
		public ControlNode _item25item_3event;
		public ControlNode _item25item_2event;
		public ControlNode _item25item_1event;
		public ControlNode _item31item_8event;
		public ControlNode _item31item_7event;
		public ControlNode _item31item_6event;
		public ControlNode _item31item_5event;
		public ControlNode _item31item_4event;
		public ControlNode _item31item_3event;
		public ControlNode _item31item_2event;
		public ControlNode _item31item_1event;
		public ControlNode _item35item_8event;
		public ControlNode _item35item_7event;
		public ControlNode _item35item_6event;
		public ControlNode _item35item_5event;
		public ControlNode _item35item_4event;
		public ControlNode _item35item_3event;
		public ControlNode _item35item_2event;
		public ControlNode _item35item_1event;
		public ControlNode _item40item_8event;
		public ControlNode _item40item_7event;
		public ControlNode _item40item_6event;
		public ControlNode _item40item_5event;
		public ControlNode _item40item_4event;
		public ControlNode _item40item_3event;
		public ControlNode _item40item_2event;
		public ControlNode _item40item_1event;
		/// <summary>
		/// _item44's events are the tenth block, event fields 72 to 79.
		/// </summary>
		public ControlNode _item44item_8event;
		public ControlNode _item44item_7event;
		public ControlNode _item44item_6event;
		public ControlNode _item44item_5event;
		public ControlNode _item44item_4event;
		public ControlNode _item44item_3event;
		public ControlNode _item44item_2event;
		public ControlNode _item44item_1event;
		public ControlNode _item48item_8event;
		public ControlNode _item48item_7event;
		public ControlNode _item48item_6event;
		public ControlNode _item48item_5event;
		public ControlNode _item48item_4event;
		public ControlNode _item48item_3event;
		public ControlNode _item48item_2event;
		public ControlNode _item48item_1event;
		public ControlNode _item53item_8event;
		public ControlNode _item53item_7event;
		public ControlNode _item53item_6event;
		public ControlNode _item53item_5event;
		public ControlNode _item53item_4event;
		public ControlNode _item53item_3event;
		public ControlNode _item53item_2event;
		public ControlNode _item53item_1event;
		public ControlNode _item56item_8event;
		public ControlNode _item56item_7event;
		public ControlNode _item56item_6event;
		public ControlNode _item56item_5event;
		public ControlNode _item56item_4event;
		public ControlNode _item56item_3event;
		public ControlNode _item56item_2event;
		public ControlNode _item56item_1event;
		public ControlNode _item62item_8event;
		public ControlNode _item62item_7event;
		public ControlNode _item62item_6event;
		public ControlNode _item62item_5event;
		public ControlNode _item62item_4event;
		public ControlNode _item62item_3event;
		public ControlNode _item62item_2event;
		public ControlNode _item62item_1event;
		public ControlNode _item66item_8event;
		public ControlNode _item66item_7event;
		public ControlNode _item66item_6event;
		public ControlNode _item66item_5event;
		public ControlNode _item66item_4event;
		public ControlNode _item66item_3event;
		public ControlNode _item66item_2event;
		public ControlNode _item66item_1event;
		public ControlNode _item69item_8event;
		public ControlNode _item69item_7event;
		public ControlNode _item69item_6event;
		public ControlNode _item69item_5event;
		public ControlNode _item69item_4event;
		public ControlNode _item69item_3event;
		public ControlNode _item69item_2event;
		public ControlNode _item69item_1event;
		/// <summary>
		/// _item75's events are the seventeenth block, event fields 128 to 135.
		/// </summary>
		public ControlNode _item75item_8event;
		public ControlNode _item75item_7event;
		public ControlNode _item75item_6event;
		public ControlNode _item75item_5event;
		public ControlNode _item75item_4event;
		public ControlNode _item75item_3event;
		public ControlNode _item75item_2event;
		public ControlNode _item75item_1event;
		public ControlNode _item79item_8event;
		public ControlNode _item79item_7event;
		public ControlNode _item79item_6event;
		public ControlNode _item79item_5event;
		public ControlNode _item79item_4event;
		public ControlNode _item79item_3event;
		public ControlNode _item79item_2event;
		public ControlNode _item79item_1event;
		public ControlNode _item84item_8event;
		public ControlNode _item84item_7event;
		public ControlNode _item84item_6event;
		public ControlNode _item84item_5event;
		public ControlNode _item84item_4event;
		public ControlNode _item84item_3event;
		public ControlNode _item84item_2event;
		public ControlNode _item84item_1event;
		public ControlNode _item88item_8event;
		public ControlNode _item88item_7event;
		public ControlNode _item88item_6event;
		public ControlNode _item88item_5event;
		public ControlNode _item88item_4event;
		public ControlNode _item88item_3event;
		public ControlNode _item88item_2event;
		public ControlNode _item88item_1event;
		/// <summary>
		/// _item100's events are the 21st block, event fields 160 to 167. They come before
		/// _item92's, the 22nd and last block at 168 to 175.
		/// </summary>
		public ControlNode _item100item_8event;
		public ControlNode _item100item_7event;
		public ControlNode _item100item_6event;
		public ControlNode _item100item_5event;
		public ControlNode _item100item_4event;
		public ControlNode _item100item_3event;
		public ControlNode _item100item_2event;
		public ControlNode _item100item_1event;
		public ControlNode _item92item_8event;
		public ControlNode _item92item_7event;
		public ControlNode _item92item_6event;
		public ControlNode _item92item_5event;
		public ControlNode _item92item_4event;
		public ControlNode _item92item_3event;
		public ControlNode _item92item_2event;
		/// <summary>
		/// _item92item_1event ends the event group, the 176th event node.
		/// </summary>
		public ControlNode _item92item_1event;
		/// <summary>
		/// Avatar containers for rows 0 to 100, in the same order as the _user_N rows above.
		/// </summary>
		public ContainerNode _user_0PlaceAvatarContainer;
		/// <summary>
		/// The avatar containers use the same row order as the _user_N rows, so the index of a row
		/// and of its container match: _user_1PlaceAvatarContainer is at index 1.
		/// </summary>
		public ContainerNode _user_1PlaceAvatarContainer;
		public ContainerNode _user_2PlaceAvatarContainer;
		public ContainerNode _user_3PlaceAvatarContainer;
		public ContainerNode _user_4PlaceAvatarContainer;
		public ContainerNode _user_5PlaceAvatarContainer;
		public ContainerNode _user_6PlaceAvatarContainer;
		public ContainerNode _user_7PlaceAvatarContainer;
		public ContainerNode _user_8PlaceAvatarContainer;
		public ContainerNode _user_9PlaceAvatarContainer;
		public ContainerNode _user_10PlaceAvatarContainer;
		public ContainerNode _user_11PlaceAvatarContainer;
		public ContainerNode _user_12PlaceAvatarContainer;
		public ContainerNode _user_13PlaceAvatarContainer;
		public ContainerNode _user_14PlaceAvatarContainer;
		public ContainerNode _user_15PlaceAvatarContainer;
		public ContainerNode _user_16PlaceAvatarContainer;
		public ContainerNode _user_17PlaceAvatarContainer;
		public ContainerNode _user_18PlaceAvatarContainer;
		public ContainerNode _user_19PlaceAvatarContainer;
		public ContainerNode _user_20PlaceAvatarContainer;
		public ContainerNode _user_21PlaceAvatarContainer;
		public ContainerNode _user_22PlaceAvatarContainer;
		public ContainerNode _user_23PlaceAvatarContainer;
		public ContainerNode _user_24PlaceAvatarContainer;
		public ContainerNode _user_25PlaceAvatarContainer;
		public ContainerNode _user_26PlaceAvatarContainer;
		public ContainerNode _user_27PlaceAvatarContainer;
		public ContainerNode _user_28PlaceAvatarContainer;
		public ContainerNode _user_29PlaceAvatarContainer;
		public ContainerNode _user_30PlaceAvatarContainer;
		public ContainerNode _user_31PlaceAvatarContainer;
		public ContainerNode _user_32PlaceAvatarContainer;
		public ContainerNode _user_33PlaceAvatarContainer;
		public ContainerNode _user_34PlaceAvatarContainer;
		/// <summary>
		/// The shuffled block starts here, as among the rows. _user_35PlaceAvatarContainer ends up
		/// at index 40, next to _user_35 at index 40 of the rows.
		/// </summary>
		public ContainerNode _user_36PlaceAvatarContainer;
		public ContainerNode _user_37PlaceAvatarContainer;
		public ContainerNode _user_39PlaceAvatarContainer;
		public ContainerNode _user_38PlaceAvatarContainer;
		public ContainerNode _user_41PlaceAvatarContainer;
		public ContainerNode _user_35PlaceAvatarContainer;
		public ContainerNode _user_40PlaceAvatarContainer;
		public ContainerNode _user_42PlaceAvatarContainer;
		public ContainerNode _user_43PlaceAvatarContainer;
		public ContainerNode _user_44PlaceAvatarContainer;
		public ContainerNode _user_45PlaceAvatarContainer;
		public ContainerNode _user_46PlaceAvatarContainer;
		public ContainerNode _user_47PlaceAvatarContainer;
		public ContainerNode _user_48PlaceAvatarContainer;
		public ContainerNode _user_49PlaceAvatarContainer;
		public ContainerNode _user_50PlaceAvatarContainer;
		public ContainerNode _user_51PlaceAvatarContainer;
		public ContainerNode _user_52PlaceAvatarContainer;
		public ContainerNode _user_53PlaceAvatarContainer;
		public ContainerNode _user_54PlaceAvatarContainer;
		public ContainerNode _user_55PlaceAvatarContainer;
		public ContainerNode _user_56PlaceAvatarContainer;
		public ContainerNode _user_57PlaceAvatarContainer;
		public ContainerNode _user_58PlaceAvatarContainer;
		public ContainerNode _user_59PlaceAvatarContainer;
		public ContainerNode _user_60PlaceAvatarContainer;
		public ContainerNode _user_61PlaceAvatarContainer;
		public ContainerNode _user_62PlaceAvatarContainer;
		public ContainerNode _user_63PlaceAvatarContainer;
		public ContainerNode _user_64PlaceAvatarContainer;
		public ContainerNode _user_65PlaceAvatarContainer;
		public ContainerNode _user_66PlaceAvatarContainer;
		public ContainerNode _user_67PlaceAvatarContainer;
		public ContainerNode _user_68PlaceAvatarContainer;
		public ContainerNode _user_69PlaceAvatarContainer;
		public ContainerNode _user_70PlaceAvatarContainer;
		/// <summary>
		/// _user_72PlaceAvatarContainer sits at index 71 and _user_71PlaceAvatarContainer at index
		/// 72, as among the rows.
		/// </summary>
		public ContainerNode _user_72PlaceAvatarContainer;
		public ContainerNode _user_71PlaceAvatarContainer;
		public ContainerNode _user_73PlaceAvatarContainer;
		public ContainerNode _user_74PlaceAvatarContainer;
		public ContainerNode _user_75PlaceAvatarContainer;
		public ContainerNode _user_76PlaceAvatarContainer;
		public ContainerNode _user_77PlaceAvatarContainer;
		public ContainerNode _user_78PlaceAvatarContainer;
		public ContainerNode _user_79PlaceAvatarContainer;
		public ContainerNode _user_80PlaceAvatarContainer;
		public ContainerNode _user_81PlaceAvatarContainer;
		/// <summary>
		/// _user_83PlaceAvatarContainer sits at index 82 and _user_82PlaceAvatarContainer at index
		/// 83.
		/// </summary>
		public ContainerNode _user_83PlaceAvatarContainer;
		public ContainerNode _user_82PlaceAvatarContainer;
		public ContainerNode _user_84PlaceAvatarContainer;
		public ContainerNode _user_85PlaceAvatarContainer;
		public ContainerNode _user_86PlaceAvatarContainer;
		public ContainerNode _user_87PlaceAvatarContainer;
		public ContainerNode _user_88PlaceAvatarContainer;
		public ContainerNode _user_89PlaceAvatarContainer;
		public ContainerNode _user_90PlaceAvatarContainer;
		public ContainerNode _user_91PlaceAvatarContainer;
		public ContainerNode _user_92PlaceAvatarContainer;
		public ContainerNode _user_93PlaceAvatarContainer;
		public ContainerNode _user_94PlaceAvatarContainer;
		public ContainerNode _user_95PlaceAvatarContainer;
		public ContainerNode _user_96PlaceAvatarContainer;
		public ContainerNode _user_97PlaceAvatarContainer;
		public ContainerNode _user_98PlaceAvatarContainer;
		public ContainerNode _user_99PlaceAvatarContainer;
		/// <summary>
		/// _user_100PlaceAvatarContainer closes the avatar group at index 100.
		/// </summary>
		public ContainerNode _user_100PlaceAvatarContainer;
		/// <summary>
		/// Name texts for rows 0 to 100, in the same row order. These are single-line
		/// BitmapTextNode.
		/// </summary>
		public BitmapTextNode _user_0name_txt;
		/// <summary>
		/// The name texts share the BitmapTextNode type with _txt_averageBet, _name_txt and the
		/// per-row number texts, so any of them can be assigned where another is expected. Pick by
		/// name suffix.
		/// </summary>
		public BitmapTextNode _user_1name_txt;
		public BitmapTextNode _user_2name_txt;
		public BitmapTextNode _user_3name_txt;
		public BitmapTextNode _user_4name_txt;
		public BitmapTextNode _user_5name_txt;
		public BitmapTextNode _user_6name_txt;
		public BitmapTextNode _user_7name_txt;
		public BitmapTextNode _user_8name_txt;
		public BitmapTextNode _user_9name_txt;
		public BitmapTextNode _user_10name_txt;
		public BitmapTextNode _user_11name_txt;
		public BitmapTextNode _user_12name_txt;
		public BitmapTextNode _user_13name_txt;
		public BitmapTextNode _user_14name_txt;
		public BitmapTextNode _user_15name_txt;
		public BitmapTextNode _user_16name_txt;
		public BitmapTextNode _user_17name_txt;
		public BitmapTextNode _user_18name_txt;
		public BitmapTextNode _user_19name_txt;
		public BitmapTextNode _user_20name_txt;
		public BitmapTextNode _user_21name_txt;
		public BitmapTextNode _user_22name_txt;
		public BitmapTextNode _user_23name_txt;
		public BitmapTextNode _user_24name_txt;
		public BitmapTextNode _user_25name_txt;
		public BitmapTextNode _user_26name_txt;
		public BitmapTextNode _user_27name_txt;
		public BitmapTextNode _user_28name_txt;
		public BitmapTextNode _user_29name_txt;
		public BitmapTextNode _user_30name_txt;
		public BitmapTextNode _user_31name_txt;
		public BitmapTextNode _user_32name_txt;
		public BitmapTextNode _user_33name_txt;
		public BitmapTextNode _user_34name_txt;
		/// <summary>
		/// The 35 to 41 block begins with _user_36name_txt. _user_38name_txt is fourth in the
		/// block, at index 38.
		/// </summary>
		public BitmapTextNode _user_36name_txt;
		public BitmapTextNode _user_37name_txt;
		public BitmapTextNode _user_39name_txt;
		public BitmapTextNode _user_38name_txt;
		public BitmapTextNode _user_41name_txt;
		public BitmapTextNode _user_35name_txt;
		public BitmapTextNode _user_40name_txt;
		public BitmapTextNode _user_42name_txt;
		public BitmapTextNode _user_43name_txt;
		public BitmapTextNode _user_44name_txt;
		public BitmapTextNode _user_45name_txt;
		public BitmapTextNode _user_46name_txt;
		public BitmapTextNode _user_47name_txt;
		public BitmapTextNode _user_48name_txt;
		public BitmapTextNode _user_49name_txt;
		public BitmapTextNode _user_50name_txt;
		public BitmapTextNode _user_51name_txt;
		public BitmapTextNode _user_52name_txt;
		public BitmapTextNode _user_53name_txt;
		public BitmapTextNode _user_54name_txt;
		public BitmapTextNode _user_55name_txt;
		public BitmapTextNode _user_56name_txt;
		public BitmapTextNode _user_57name_txt;
		public BitmapTextNode _user_58name_txt;
		public BitmapTextNode _user_59name_txt;
		public BitmapTextNode _user_60name_txt;
		public BitmapTextNode _user_61name_txt;
		public BitmapTextNode _user_62name_txt;
		public BitmapTextNode _user_63name_txt;
		public BitmapTextNode _user_64name_txt;
		public BitmapTextNode _user_65name_txt;
		public BitmapTextNode _user_66name_txt;
		public BitmapTextNode _user_67name_txt;
		public BitmapTextNode _user_68name_txt;
		public BitmapTextNode _user_69name_txt;
		public BitmapTextNode _user_70name_txt;
		/// <summary>
		/// _user_72name_txt sits at index 71, ahead of _user_71name_txt.
		/// </summary>
		public BitmapTextNode _user_72name_txt;
		public BitmapTextNode _user_71name_txt;
		public BitmapTextNode _user_73name_txt;
		public BitmapTextNode _user_74name_txt;
		public BitmapTextNode _user_75name_txt;
		public BitmapTextNode _user_76name_txt;
		public BitmapTextNode _user_77name_txt;
		public BitmapTextNode _user_78name_txt;
		public BitmapTextNode _user_79name_txt;
		public BitmapTextNode _user_80name_txt;
		public BitmapTextNode _user_81name_txt;
		/// <summary>
		/// _user_83name_txt sits at index 82, ahead of _user_82name_txt.
		/// </summary>
		public BitmapTextNode _user_83name_txt;
		public BitmapTextNode _user_82name_txt;
		public BitmapTextNode _user_84name_txt;
		public BitmapTextNode _user_85name_txt;
		public BitmapTextNode _user_86name_txt;
		public BitmapTextNode _user_87name_txt;
		public BitmapTextNode _user_88name_txt;
		public BitmapTextNode _user_89name_txt;
		public BitmapTextNode _user_90name_txt;
		public BitmapTextNode _user_91name_txt;
		public BitmapTextNode _user_92name_txt;
		public BitmapTextNode _user_93name_txt;
		public BitmapTextNode _user_94name_txt;
		public BitmapTextNode _user_95name_txt;
		public BitmapTextNode _user_96name_txt;
		public BitmapTextNode _user_97name_txt;
		public BitmapTextNode _user_98name_txt;
		public BitmapTextNode _user_99name_txt;
		/// <summary>
		/// _user_100name_txt closes the name-text group.
		/// </summary>
		public BitmapTextNode _user_100name_txt;
		/// <summary>
		/// Each row has two separate containers: PlaceContainer here and PlaceAvatarContainer
		/// above. Use the one whose name matches what is placed in it.
		/// </summary>
		public ContainerNode _user_0PlaceContainer;
		/// <summary>
		/// Place containers follow the same row order. Worked example: the place container for row
		/// 50 is _user_50PlaceContainer at index 50, while row 39's is at index 37.
		/// </summary>
		public ContainerNode _user_1PlaceContainer;
		public ContainerNode _user_2PlaceContainer;
		public ContainerNode _user_3PlaceContainer;
		public ContainerNode _user_4PlaceContainer;
		public ContainerNode _user_5PlaceContainer;
		public ContainerNode _user_6PlaceContainer;
		public ContainerNode _user_7PlaceContainer;
		public ContainerNode _user_8PlaceContainer;
		public ContainerNode _user_9PlaceContainer;
		public ContainerNode _user_10PlaceContainer;
		public ContainerNode _user_11PlaceContainer;
		public ContainerNode _user_12PlaceContainer;
		public ContainerNode _user_13PlaceContainer;
		public ContainerNode _user_14PlaceContainer;
		public ContainerNode _user_15PlaceContainer;
		public ContainerNode _user_16PlaceContainer;
		public ContainerNode _user_17PlaceContainer;
		public ContainerNode _user_18PlaceContainer;
		public ContainerNode _user_19PlaceContainer;
		public ContainerNode _user_20PlaceContainer;
		public ContainerNode _user_21PlaceContainer;
		public ContainerNode _user_22PlaceContainer;
		public ContainerNode _user_23PlaceContainer;
		public ContainerNode _user_24PlaceContainer;
		public ContainerNode _user_25PlaceContainer;
		public ContainerNode _user_26PlaceContainer;
		public ContainerNode _user_27PlaceContainer;
		public ContainerNode _user_28PlaceContainer;
		public ContainerNode _user_29PlaceContainer;
		public ContainerNode _user_30PlaceContainer;
		public ContainerNode _user_31PlaceContainer;
		public ContainerNode _user_32PlaceContainer;
		public ContainerNode _user_33PlaceContainer;
		public ContainerNode _user_34PlaceContainer;
		/// <summary>
		/// The shuffled block starts again with _user_36PlaceContainer.
		/// </summary>
		public ContainerNode _user_36PlaceContainer;
		public ContainerNode _user_37PlaceContainer;
		public ContainerNode _user_39PlaceContainer;
		public ContainerNode _user_38PlaceContainer;
		public ContainerNode _user_41PlaceContainer;
		public ContainerNode _user_35PlaceContainer;
		public ContainerNode _user_40PlaceContainer;
		public ContainerNode _user_42PlaceContainer;
		public ContainerNode _user_43PlaceContainer;
		public ContainerNode _user_44PlaceContainer;
		public ContainerNode _user_45PlaceContainer;
		public ContainerNode _user_46PlaceContainer;
		public ContainerNode _user_47PlaceContainer;
		public ContainerNode _user_48PlaceContainer;
		public ContainerNode _user_49PlaceContainer;
		public ContainerNode _user_50PlaceContainer;
		public ContainerNode _user_51PlaceContainer;
		public ContainerNode _user_52PlaceContainer;
		public ContainerNode _user_53PlaceContainer;
		public ContainerNode _user_54PlaceContainer;
		public ContainerNode _user_55PlaceContainer;
		public ContainerNode _user_56PlaceContainer;
		public ContainerNode _user_57PlaceContainer;
		public ContainerNode _user_58PlaceContainer;
		public ContainerNode _user_59PlaceContainer;
		public ContainerNode _user_60PlaceContainer;
		public ContainerNode _user_61PlaceContainer;
		public ContainerNode _user_62PlaceContainer;
		public ContainerNode _user_63PlaceContainer;
		public ContainerNode _user_64PlaceContainer;
		public ContainerNode _user_65PlaceContainer;
		public ContainerNode _user_66PlaceContainer;
		public ContainerNode _user_67PlaceContainer;
		public ContainerNode _user_68PlaceContainer;
		public ContainerNode _user_69PlaceContainer;
		public ContainerNode _user_70PlaceContainer;
		/// <summary>
		/// _user_72PlaceContainer comes before _user_71PlaceContainer, as in the other per-row
		/// groups.
		/// </summary>
		public ContainerNode _user_72PlaceContainer;
		public ContainerNode _user_71PlaceContainer;
		public ContainerNode _user_73PlaceContainer;
		public ContainerNode _user_74PlaceContainer;
		public ContainerNode _user_75PlaceContainer;
		public ContainerNode _user_76PlaceContainer;
		public ContainerNode _user_77PlaceContainer;
		public ContainerNode _user_78PlaceContainer;
		public ContainerNode _user_79PlaceContainer;
		public ContainerNode _user_80PlaceContainer;
		public ContainerNode _user_81PlaceContainer;
		/// <summary>
		/// _user_83PlaceContainer comes before _user_82PlaceContainer.
		/// </summary>
		public ContainerNode _user_83PlaceContainer;
		public ContainerNode _user_82PlaceContainer;
		public ContainerNode _user_84PlaceContainer;
		public ContainerNode _user_85PlaceContainer;
		public ContainerNode _user_86PlaceContainer;
		public ContainerNode _user_87PlaceContainer;
		public ContainerNode _user_88PlaceContainer;
		public ContainerNode _user_89PlaceContainer;
		public ContainerNode _user_90PlaceContainer;
		public ContainerNode _user_91PlaceContainer;
		public ContainerNode _user_92PlaceContainer;
		public ContainerNode _user_93PlaceContainer;
		public ContainerNode _user_94PlaceContainer;
		public ContainerNode _user_95PlaceContainer;
		public ContainerNode _user_96PlaceContainer;
		public ContainerNode _user_97PlaceContainer;
		public ContainerNode _user_98PlaceContainer;
		public ContainerNode _user_99PlaceContainer;
		/// <summary>
		/// _user_100PlaceContainer closes the place-container group.
		/// </summary>
		public ContainerNode _user_100PlaceContainer;
		/// <summary>
		/// Number texts for rows 0 to 100, the last of the four per-row groups, in the same row
		/// order as the other three.
		/// </summary>
		public BitmapTextNode _user_0num_txt;
		/// <summary>
		/// The number texts repeat the row order once more. Because these and the name texts are
		/// both BitmapTextNode, putting one where the other was meant compiles without error.
		/// </summary>
		public BitmapTextNode _user_1num_txt;
		public BitmapTextNode _user_2num_txt;
		public BitmapTextNode _user_3num_txt;
		public BitmapTextNode _user_4num_txt;
		public BitmapTextNode _user_5num_txt;
		public BitmapTextNode _user_6num_txt;
		public BitmapTextNode _user_7num_txt;
		public BitmapTextNode _user_8num_txt;
		public BitmapTextNode _user_9num_txt;
		public BitmapTextNode _user_10num_txt;
		public BitmapTextNode _user_11num_txt;
		public BitmapTextNode _user_12num_txt;
		public BitmapTextNode _user_13num_txt;
		public BitmapTextNode _user_14num_txt;
		public BitmapTextNode _user_15num_txt;
		public BitmapTextNode _user_16num_txt;
		public BitmapTextNode _user_17num_txt;
		public BitmapTextNode _user_18num_txt;
		public BitmapTextNode _user_19num_txt;
		public BitmapTextNode _user_20num_txt;
		public BitmapTextNode _user_21num_txt;
		public BitmapTextNode _user_22num_txt;
		public BitmapTextNode _user_23num_txt;
		public BitmapTextNode _user_24num_txt;
		public BitmapTextNode _user_25num_txt;
		public BitmapTextNode _user_26num_txt;
		public BitmapTextNode _user_27num_txt;
		public BitmapTextNode _user_28num_txt;
		public BitmapTextNode _user_29num_txt;
		public BitmapTextNode _user_30num_txt;
		public BitmapTextNode _user_31num_txt;
		public BitmapTextNode _user_32num_txt;
		public BitmapTextNode _user_33num_txt;
		public BitmapTextNode _user_34num_txt;
		/// <summary>
		/// The shuffled block starts with _user_36num_txt. _user_35num_txt comes sixth, at index
		/// 40.
		/// </summary>
		public BitmapTextNode _user_36num_txt;
		public BitmapTextNode _user_37num_txt;
		public BitmapTextNode _user_39num_txt;
		public BitmapTextNode _user_38num_txt;
		public BitmapTextNode _user_41num_txt;
		public BitmapTextNode _user_35num_txt;
		public BitmapTextNode _user_40num_txt;
		public BitmapTextNode _user_42num_txt;
		public BitmapTextNode _user_43num_txt;
		public BitmapTextNode _user_44num_txt;
		public BitmapTextNode _user_45num_txt;
		public BitmapTextNode _user_46num_txt;
		public BitmapTextNode _user_47num_txt;
		public BitmapTextNode _user_48num_txt;
		public BitmapTextNode _user_49num_txt;
		public BitmapTextNode _user_50num_txt;
		public BitmapTextNode _user_51num_txt;
		public BitmapTextNode _user_52num_txt;
		public BitmapTextNode _user_53num_txt;
		public BitmapTextNode _user_54num_txt;
		public BitmapTextNode _user_55num_txt;
		public BitmapTextNode _user_56num_txt;
		public BitmapTextNode _user_57num_txt;
		public BitmapTextNode _user_58num_txt;
		public BitmapTextNode _user_59num_txt;
		public BitmapTextNode _user_60num_txt;
		public BitmapTextNode _user_61num_txt;
		public BitmapTextNode _user_62num_txt;
		public BitmapTextNode _user_63num_txt;
		public BitmapTextNode _user_64num_txt;
		public BitmapTextNode _user_65num_txt;
		public BitmapTextNode _user_66num_txt;
		public BitmapTextNode _user_67num_txt;
		public BitmapTextNode _user_68num_txt;
		public BitmapTextNode _user_69num_txt;
		public BitmapTextNode _user_70num_txt;
		/// <summary>
		/// _user_72num_txt sits at index 71, ahead of _user_71num_txt.
		/// </summary>
		public BitmapTextNode _user_72num_txt;
		public BitmapTextNode _user_71num_txt;
		public BitmapTextNode _user_73num_txt;
		public BitmapTextNode _user_74num_txt;
		public BitmapTextNode _user_75num_txt;
		public BitmapTextNode _user_76num_txt;
		public BitmapTextNode _user_77num_txt;
		public BitmapTextNode _user_78num_txt;
		public BitmapTextNode _user_79num_txt;
		public BitmapTextNode _user_80num_txt;
		public BitmapTextNode _user_81num_txt;
		/// <summary>
		/// _user_83num_txt sits at index 82, ahead of _user_82num_txt.
		/// </summary>
		public BitmapTextNode _user_83num_txt;
		public BitmapTextNode _user_82num_txt;
		public BitmapTextNode _user_84num_txt;
		public BitmapTextNode _user_85num_txt;
		public BitmapTextNode _user_86num_txt;
		public BitmapTextNode _user_87num_txt;
		public BitmapTextNode _user_88num_txt;
		public BitmapTextNode _user_89num_txt;
		public BitmapTextNode _user_90num_txt;
		public BitmapTextNode _user_91num_txt;
		public BitmapTextNode _user_92num_txt;
		public BitmapTextNode _user_93num_txt;
		public BitmapTextNode _user_94num_txt;
		public BitmapTextNode _user_95num_txt;
		public BitmapTextNode _user_96num_txt;
		public BitmapTextNode _user_97num_txt;
		public BitmapTextNode _user_98num_txt;
		public BitmapTextNode _user_99num_txt;
		/// <summary>
		/// _user_100num_txt is the last field declared here. Its row number and its index, 100, are
		/// the same.
		/// </summary>
		public BitmapTextNode _user_100num_txt;
    }
}
