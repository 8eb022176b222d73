/*
 * Gives the popup a public trigger for each user slot and each of three states. Each trigger posts
 * one fixed event name, "default", "show" or "show_0", to that slot's state machine. The slots are
 * the fields _user_35, _user_40 and _user_42 through _user_98, fifty-nine in all, and every slot
 * has exactly three methods in the same pattern. No method reads or keeps any state of its own:
 * each call casts its field to ControlNode and passes the string to PostStateMachineEvent. What
 * the event then does is up to that node's state machine, and the class keeps no record of which
 * event a slot last received.
 */
namespace BRITEVEX.Wolf3Map.UI
{
    using ContentSystem;
    using ContentSystem.Scenes;
    using Core.Common.Extensions;
    using EventBus;
    using EventBus.Events.Navigation;
    using JetBrains.Annotations;
    using Monosyne.Animation;
    using Monosyne.Core.Data.Json;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Data;
    using Monosyne.Scene.V3.Nodes.Bitmap;
    using Monosyne.Scene.V3.Nodes.Bitmap.V4;
    using Monosyne.Scene.V3.Nodes.Container;
    using Monosyne.Scene.V3.Nodes.Input;
    using Monosyne.Scene.V3.Nodes.Text;
    using Monosyne.Scene.V3.Timing;
    using Monosyne.Tools.Tween;
    using Monosyne.Tween.Lib;
    using Newtonsoft.Json.Linq;
    using PlayerProfile.Stash._Content;
    using ProgressMap.UI;
    using SF;
    using SF.Common.UI;
    using BRITEVEX.Shared.API;
    using BRITEVEX.Shared.API.Clan;
    using BRITEVEX.Shared.Contracts.Actions.Navigation;
    using Data.GameContext;
    using static BRITEVEX.Wolf3Map.UI.Wolf3MapSelectionPopup;

    public partial class Wolf3MapSelectionPopup : MapSelectionPopupBase, IClanPresenter
    {
		/// <summary>
		/// The field is cast to ControlNode on every call because PostStateMachineEvent is reached
		/// through that type. If the field holds a node of another type, the cast throws
		/// InvalidCastException. If the field is null, the cast succeeds but the call throws
		/// NullReferenceException, so this method must run only after _user_35 has been assigned.
		/// </summary>
		public void User_35_Default()
		{
			((ControlNode)_user_35).PostStateMachineEvent("default");
		}
		/// <summary>
		/// Posts "show" to the same node that User_35_Default targets. Nothing here checks whether
		/// the slot is already showing, so two calls in a row post the event twice. The node's
		/// state machine alone decides whether the second post changes anything.
		/// </summary>
		public void User_35_Show()
		{
			((ControlNode)_user_35).PostStateMachineEvent("show");
		}
		/// <summary>
		/// The method name ends in Show0, but the string it posts is "show_0", lowercase with an
		/// underscore. The literal is what reaches the state machine, so renaming an event means
		/// changing the string in all fifty-nine Show0 methods; renaming the method changes nothing
		/// the node sees.
		/// </summary>
		public void User_35_Show0()
		{
			((ControlNode)_user_35).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// The slot suffixes run 35, 40, then 42 through 98 with no further gaps. Anything that
		/// picks one of these methods from a number must therefore leave out 36 to 39 and 41.
		/// </summary>
		public void User_40_Default()
		{
			((ControlNode)_user_40).PostStateMachineEvent("default");
		}
		public void User_40_Show()
		{
			((ControlNode)_user_40).PostStateMachineEvent("show");
		}
		public void User_40_Show0()
		{
			((ControlNode)_user_40).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// The three methods of a slot differ only in the literal they pass. Moving slot 42 between
		/// "default", "show" and "show_0" needs no other setup, and the calls can come in any
		/// order.
		/// </summary>
		public void User_42_Default()
		{
			((ControlNode)_user_42).PostStateMachineEvent("default");
		}
		public void User_42_Show()
		{
			((ControlNode)_user_42).PostStateMachineEvent("show");
		}
		public void User_42_Show0()
		{
			((ControlNode)_user_42).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// Each method targets exactly one field, so updating several slots at once takes one call
		/// per slot. For example, showing slots 43 and 44 means calling User_43_Show and then
		/// User_44_Show. Each call posts its own event, and nothing here ties the two together.
		/// </summary>
		public void User_43_Default()
		{
			((ControlNode)_user_43).PostStateMachineEvent("default");
		}
		public void User_43_Show()
		{
			((ControlNode)_user_43).PostStateMachineEvent("show");
		}
		public void User_43_Show0()
		{
			((ControlNode)_user_43).PostStateMachineEvent("show_0");
		}
		public void User_44_Default()
		{
			((ControlNode)_user_44).PostStateMachineEvent("default");
		}
		public void User_44_Show()
		{
			((ControlNode)_user_44).PostStateMachineEvent("show");
		}
		public void User_44_Show0()
		{
			((ControlNode)_user_44).PostStateMachineEvent("show_0");
		}
		public void User_45_Default()
		{
			((ControlNode)_user_45).PostStateMachineEvent("default");
		}
		public void User_45_Show()
		{
			((ControlNode)_user_45).PostStateMachineEvent("show");
		}
		public void User_45_Show0()
		{
			((ControlNode)_user_45).PostStateMachineEvent("show_0");
		}
		public void User_46_Default()
		{
			((ControlNode)_user_46).PostStateMachineEvent("default");
		}
		public void User_46_Show()
		{
			((ControlNode)_user_46).PostStateMachineEvent("show");
		}
		public void User_46_Show0()
		{
			((ControlNode)_user_46).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// Trace of a call: User_47_Show reads _user_47, converts the reference to ControlNode and
		/// posts "show". The cast is a reference conversion, so the event reaches the same node
		/// object the field refers to.
		/// </summary>
		public void User_47_Default()
		{
			((ControlNode)_user_47).PostStateMachineEvent("default");
		}
		public void User_47_Show()
		{
			((ControlNode)_user_47).PostStateMachineEvent("show");
		}
		public void User_47_Show0()
		{
			((ControlNode)_user_47).PostStateMachineEvent("show_0");
		}
		public void User_48_Default()
		{
			((ControlNode)_user_48).PostStateMachineEvent("default");
		}
		public void User_48_Show()
		{
			((ControlNode)_user_48).PostStateMachineEvent("show");
		}
		public void User_48_Show0()
		{
			((ControlNode)_user_48).PostStateMachineEvent("show_0");
		}
		public void User_49_Default()
		{
			((ControlNode)_user_49).PostStateMachineEvent("default");
		}
		public void User_49_Show()
		{
			((ControlNode)_user_49).PostStateMachineEvent("show");
		}
		public void User_49_Show0()
		{
			((ControlNode)_user_49).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// These methods return void, so a caller gets no signal that the event led to a transition
		/// or an animation. A caller that needs that outcome has to observe the node or its state
		/// machine instead.
		/// </summary>
		public void User_50_Default()
		{
			((ControlNode)_user_50).PostStateMachineEvent("default");
		}
		public void User_50_Show()
		{
			((ControlNode)_user_50).PostStateMachineEvent("show");
		}
		public void User_50_Show0()
		{
			((ControlNode)_user_50).PostStateMachineEvent("show_0");
		}
		public void User_51_Default()
		{
			((ControlNode)_user_51).PostStateMachineEvent("default");
		}
		public void User_51_Show()
		{
			((ControlNode)_user_51).PostStateMachineEvent("show");
		}
		public void User_51_Show0()
		{
			((ControlNode)_user_51).PostStateMachineEvent("show_0");
		}
		public void User_52_Default()
		{
			((ControlNode)_user_52).PostStateMachineEvent("default");
		}
		public void User_52_Show()
		{
			((ControlNode)_user_52).PostStateMachineEvent("show");
		}
		public void User_52_Show0()
		{
			((ControlNode)_user_52).PostStateMachineEvent("show_0");
		}
		public void User_53_Default()
		{
			((ControlNode)_user_53).PostStateMachineEvent("default");
		}
		public void User_53_Show()
		{
			((ControlNode)_user_53).PostStateMachineEvent("show");
		}
		public void User_53_Show0()
		{
			((ControlNode)_user_53).PostStateMachineEvent("show_0");
		}
		public void User_54_Default()
		{
			((ControlNode)_user_54).PostStateMachineEvent("default");
		}
		public void User_54_Show()
		{
			((ControlNode)_user_54).PostStateMachineEvent("show");
		}
		public void User_54_Show0()
		{
			((ControlNode)_user_54).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// Because the methods are public, any code holding the popup can post to a slot. Posting
		/// to slot 55 from two places at once just delivers two events, and this class does not
		/// reorder or merge them.
		/// </summary>
		public void User_55_Default()
		{
			((ControlNode)_user_55).PostStateMachineEvent("default");
		}
		public void User_55_Show()
		{
			((ControlNode)_user_55).PostStateMachineEvent("show");
		}
		public void User_55_Show0()
		{
			((ControlNode)_user_55).PostStateMachineEvent("show_0");
		}
		public void User_56_Default()
		{
			((ControlNode)_user_56).PostStateMachineEvent("default");
		}
		public void User_56_Show()
		{
			((ControlNode)_user_56).PostStateMachineEvent("show");
		}
		public void User_56_Show0()
		{
			((ControlNode)_user_56).PostStateMachineEvent("show_0");
		}
		public void User_57_Default()
		{
			((ControlNode)_user_57).PostStateMachineEvent("default");
		}
		public void User_57_Show()
		{
			((ControlNode)_user_57).PostStateMachineEvent("show");
		}
		public void User_57_Show0()
		{
			((ControlNode)_user_57).PostStateMachineEvent("show_0");
		}
		public void User_58_Default()
		{
			((ControlNode)_user_58).PostStateMachineEvent("default");
		}
		public void User_58_Show()
		{
			((ControlNode)_user_58).PostStateMachineEvent("show");
		}
		public void User_58_Show0()
		{
			((ControlNode)_user_58).PostStateMachineEvent("show_0");
		}
		public void User_59_Default()
		{
			((ControlNode)_user_59).PostStateMachineEvent("default");
		}
		public void User_59_Show()
		{
			((ControlNode)_user_59).PostStateMachineEvent("show");
		}
		public void User_59_Show0()
		{
			((ControlNode)_user_59).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// If _user_60 has not been assigned yet, calling any of its three methods throws
		/// NullReferenceException at PostStateMachineEvent.
		/// </summary>
		public void User_60_Default()
		{
			((ControlNode)_user_60).PostStateMachineEvent("default");
		}
		public void User_60_Show()
		{
			((ControlNode)_user_60).PostStateMachineEvent("show");
		}
		public void User_60_Show0()
		{
			((ControlNode)_user_60).PostStateMachineEvent("show_0");
		}
		public void User_61_Default()
		{
			((ControlNode)_user_61).PostStateMachineEvent("default");
		}
		public void User_61_Show()
		{
			((ControlNode)_user_61).PostStateMachineEvent("show");
		}
		public void User_61_Show0()
		{
			((ControlNode)_user_61).PostStateMachineEvent("show_0");
		}
		public void User_62_Default()
		{
			((ControlNode)_user_62).PostStateMachineEvent("default");
		}
		public void User_62_Show()
		{
			((ControlNode)_user_62).PostStateMachineEvent("show");
		}
		public void User_62_Show0()
		{
			((ControlNode)_user_62).PostStateMachineEvent("show_0");
		}
		public void User_63_Default()
		{
			((ControlNode)_user_63).PostStateMachineEvent("default");
		}
		public void User_63_Show()
		{
			((ControlNode)_user_63).PostStateMachineEvent("show");
		}
		public void User_63_Show0()
		{
			((ControlNode)_user_63).PostStateMachineEvent("show_0");
		}
		public void User_64_Default()
		{
			((ControlNode)_user_64).PostStateMachineEvent("default");
		}
		public void User_64_Show()
		{
			((ControlNode)_user_64).PostStateMachineEvent("show");
		}
		public void User_64_Show0()
		{
			((ControlNode)_user_64).PostStateMachineEvent("show_0");
		}
		public void User_65_Default()
		{
			((ControlNode)_user_65).PostStateMachineEvent("default");
		}
		public void User_65_Show()
		{
			((ControlNode)_user_65).PostStateMachineEvent("show");
		}
		public void User_65_Show0()
		{
			((ControlNode)_user_65).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// Slot 66 follows the same pattern as the others. Its three literals match those of every
		/// other slot letter for letter, so a state machine built to handle these three event names
		/// can serve every slot.
		/// </summary>
		public void User_66_Default()
		{
			((ControlNode)_user_66).PostStateMachineEvent("default");
		}
		public void User_66_Show()
		{
			((ControlNode)_user_66).PostStateMachineEvent("show");
		}
		public void User_66_Show0()
		{
			((ControlNode)_user_66).PostStateMachineEvent("show_0");
		}
		public void User_67_Default()
		{
			((ControlNode)_user_67).PostStateMachineEvent("default");
		}
		public void User_67_Show()
		{
			((ControlNode)_user_67).PostStateMachineEvent("show");
		}
		public void User_67_Show0()
		{
			((ControlNode)_user_67).PostStateMachineEvent("show_0");
		}
		public void User_68_Default()
		{
			((ControlNode)_user_68).PostStateMachineEvent("default");
		}
		public void User_68_Show()
		{
			((ControlNode)_user_68).PostStateMachineEvent("show");
		}
		public void User_68_Show0()
		{
			((ControlNode)_user_68).PostStateMachineEvent("show_0");
		}
		public void User_69_Default()
		{
			((ControlNode)_user_69).PostStateMachineEvent("default");
		}
		public void User_69_Show()
		{
			((ControlNode)_user_69).PostStateMachineEvent("show");
		}
		public void User_69_Show0()
		{
			((ControlNode)_user_69).PostStateMachineEvent("show_0");
		}
		public void User_70_Default()
		{
			((ControlNode)_user_70).PostStateMachineEvent("default");
		}
		public void User_70_Show()
		{
			((ControlNode)_user_70).PostStateMachineEvent("show");
		}
		public void User_70_Show0()
		{
			((ControlNode)_user_70).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// The slot 72 methods come before those for slot 71. Declaration order inside a C# class
		/// has no effect on behaviour, so slot 72 acts exactly like its neighbours, and reordering
		/// these blocks changes nothing at run time.
		/// </summary>
		public void User_72_Default()
		{
			((ControlNode)_user_72).PostStateMachineEvent("default");
		}
		public void User_72_Show()
		{
			((ControlNode)_user_72).PostStateMachineEvent("show");
		}
		public void User_72_Show0()
		{
			((ControlNode)_user_72).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// Slot 71 posts to _user_71 only, even though it sits between the blocks for 72 and 73.
		/// When editing this block, check that the number in the method name still matches the
		/// field it uses.
		/// </summary>
		public void User_71_Default()
		{
			((ControlNode)_user_71).PostStateMachineEvent("default");
		}
		public void User_71_Show()
		{
			((ControlNode)_user_71).PostStateMachineEvent("show");
		}
		public void User_71_Show0()
		{
			((ControlNode)_user_71).PostStateMachineEvent("show_0");
		}
		public void User_73_Default()
		{
			((ControlNode)_user_73).PostStateMachineEvent("default");
		}
		public void User_73_Show()
		{
			((ControlNode)_user_73).PostStateMachineEvent("show");
		}
		public void User_73_Show0()
		{
			((ControlNode)_user_73).PostStateMachineEvent("show_0");
		}
		public void User_74_Default()
		{
			((ControlNode)_user_74).PostStateMachineEvent("default");
		}
		public void User_74_Show()
		{
			((ControlNode)_user_74).PostStateMachineEvent("show");
		}
		public void User_74_Show0()
		{
			((ControlNode)_user_74).PostStateMachineEvent("show_0");
		}
		public void User_75_Default()
		{
			((ControlNode)_user_75).PostStateMachineEvent("default");
		}
		public void User_75_Show()
		{
			((ControlNode)_user_75).PostStateMachineEvent("show");
		}
		public void User_75_Show0()
		{
			((ControlNode)_user_75).PostStateMachineEvent("show_0");
		}
		public void User_76_Default()
		{
			((ControlNode)_user_76).PostStateMachineEvent("default");
		}
		public void User_76_Show()
		{
			((ControlNode)_user_76).PostStateMachineEvent("show");
		}
		public void User_76_Show0()
		{
			((ControlNode)_user_76).PostStateMachineEvent("show_0");
		}
		public void User_77_Default()
		{
			((ControlNode)_user_77).PostStateMachineEvent("default");
		}
		public void User_77_Show()
		{
			((ControlNode)_user_77).PostStateMachineEvent("show");
		}
		public void User_77_Show0()
		{
			((ControlNode)_user_77).PostStateMachineEvent("show_0");
		}
		public void User_78_Default()
		{
			((ControlNode)_user_78).PostStateMachineEvent("default");
		}
		public void User_78_Show()
		{
			((ControlNode)_user_78).PostStateMachineEvent("show");
		}
		public void User_78_Show0()
		{
			((ControlNode)_user_78).PostStateMachineEvent("show_0");
		}
		public void User_79_Default()
		{
			((ControlNode)_user_79).PostStateMachineEvent("default");
		}
		public void User_79_Show()
		{
			((ControlNode)_user_79).PostStateMachineEvent("show");
		}
		public void User_79_Show0()
		{
			((ControlNode)_user_79).PostStateMachineEvent("show_0");
		}
		public void User_80_Default()
		{
			((ControlNode)_user_80).PostStateMachineEvent("default");
		}
		public void User_80_Show()
		{
			((ControlNode)_user_80).PostStateMachineEvent("show");
		}
		public void User_80_Show0()
		{
			((ControlNode)_user_80).PostStateMachineEvent("show_0");
		}
		public void User_81_Default()
		{
			((ControlNode)_user_81).PostStateMachineEvent("default");
		}
		public void User_81_Show()
		{
			((ControlNode)_user_81).PostStateMachineEvent("show");
		}
		public void User_81_Show0()
		{
			((ControlNode)_user_81).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// As with 71 and 72, the slot 83 methods come before slot 82. Each method body names its
		/// own field, so the order of the blocks does not affect which node gets the event.
		/// </summary>
		public void User_83_Default()
		{
			((ControlNode)_user_83).PostStateMachineEvent("default");
		}
		public void User_83_Show()
		{
			((ControlNode)_user_83).PostStateMachineEvent("show");
		}
		public void User_83_Show0()
		{
			((ControlNode)_user_83).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// Slot 82 posts to _user_82. Like every other slot, it throws InvalidCastException if the
		/// field holds something that is not a ControlNode.
		/// </summary>
		public void User_82_Default()
		{
			((ControlNode)_user_82).PostStateMachineEvent("default");
		}
		public void User_82_Show()
		{
			((ControlNode)_user_82).PostStateMachineEvent("show");
		}
		public void User_82_Show0()
		{
			((ControlNode)_user_82).PostStateMachineEvent("show_0");
		}
		public void User_84_Default()
		{
			((ControlNode)_user_84).PostStateMachineEvent("default");
		}
		public void User_84_Show()
		{
			((ControlNode)_user_84).PostStateMachineEvent("show");
		}
		public void User_84_Show0()
		{
			((ControlNode)_user_84).PostStateMachineEvent("show_0");
		}
		public void User_85_Default()
		{
			((ControlNode)_user_85).PostStateMachineEvent("default");
		}
		public void User_85_Show()
		{
			((ControlNode)_user_85).PostStateMachineEvent("show");
		}
		public void User_85_Show0()
		{
			((ControlNode)_user_85).PostStateMachineEvent("show_0");
		}
		public void User_86_Default()
		{
			((ControlNode)_user_86).PostStateMachineEvent("default");
		}
		public void User_86_Show()
		{
			((ControlNode)_user_86).PostStateMachineEvent("show");
		}
		public void User_86_Show0()
		{
			((ControlNode)_user_86).PostStateMachineEvent("show_0");
		}
		public void User_87_Default()
		{
			((ControlNode)_user_87).PostStateMachineEvent("default");
		}
		public void User_87_Show()
		{
			((ControlNode)_user_87).PostStateMachineEvent("show");
		}
		public void User_87_Show0()
		{
			((ControlNode)_user_87).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// Slot 88 keeps the same three event names. Adding a fourth state to the state machines
		/// would need a new method here for each of the fifty-nine slots, since no shared helper
		/// takes the event name as a parameter.
		/// </summary>
		public void User_88_Default()
		{
			((ControlNode)_user_88).PostStateMachineEvent("default");
		}
		public void User_88_Show()
		{
			((ControlNode)_user_88).PostStateMachineEvent("show");
		}
		public void User_88_Show0()
		{
			((ControlNode)_user_88).PostStateMachineEvent("show_0");
		}
		public void User_89_Default()
		{
			((ControlNode)_user_89).PostStateMachineEvent("default");
		}
		public void User_89_Show()
		{
			((ControlNode)_user_89).PostStateMachineEvent("show");
		}
		public void User_89_Show0()
		{
			((ControlNode)_user_89).PostStateMachineEvent("show_0");
		}
		public void User_90_Default()
		{
			((ControlNode)_user_90).PostStateMachineEvent("default");
		}
		public void User_90_Show()
		{
			((ControlNode)_user_90).PostStateMachineEvent("show");
		}
		public void User_90_Show0()
		{
			((ControlNode)_user_90).PostStateMachineEvent("show_0");
		}
		public void User_91_Default()
		{
			((ControlNode)_user_91).PostStateMachineEvent("default");
		}
		public void User_91_Show()
		{
			((ControlNode)_user_91).PostStateMachineEvent("show");
		}
		public void User_91_Show0()
		{
			((ControlNode)_user_91).PostStateMachineEvent("show_0");
		}
		public void User_92_Default()
		{
			((ControlNode)_user_92).PostStateMachineEvent("default");
		}
		public void User_92_Show()
		{
			((ControlNode)_user_92).PostStateMachineEvent("show");
		}
		public void User_92_Show0()
		{
			((ControlNode)_user_92).PostStateMachineEvent("show_0");
		}
		public void User_93_Default()
		{
			((ControlNode)_user_93).PostStateMachineEvent("default");
		}
		public void User_93_Show()
		{
			((ControlNode)_user_93).PostStateMachineEvent("show");
		}
		public void User_93_Show0()
		{
			((ControlNode)_user_93).PostStateMachineEvent("show_0");
		}
		public void User_94_Default()
		{
			((ControlNode)_user_94).PostStateMachineEvent("default");
		}
		public void User_94_Show()
		{
			((ControlNode)_user_94).PostStateMachineEvent("show");
		}
		public void User_94_Show0()
		{
			((ControlNode)_user_94).PostStateMachineEvent("show_0");
		}
		/// <summary>
		/// Slot 95 also casts on every call rather than storing a ControlNode reference. A field
		/// reassigned between calls is therefore picked up by the next call without any extra step.
		/// </summary>
		public void User_95_Default()
		{
			((ControlNode)_user_95).PostStateMachineEvent("default");
		}
		public void User_95_Show()
		{
			((ControlNode)_user_95).PostStateMachineEvent("show");
		}
		public void User_95_Show0()
		{
			((ControlNode)_user_95).PostStateMachineEvent("show_0");
		}
		public void User_96_Default()
		{
			((ControlNode)_user_96).PostStateMachineEvent("default");
		}
		public void User_96_Show()
		{
			((ControlNode)_user_96).PostStateMachineEvent("show");
		}
		public void User_96_Show0()
		{
			((ControlNode)_user_96).PostStateMachineEvent("show_0");
		}
		public void User_97_Default()
		{
			((ControlNode)_user_97).PostStateMachineEvent("default");
		}
		public void User_97_Show()
		{
			((ControlNode)_user_97).PostStateMachineEvent("show");
		}
		public void User_97_Show0()
		{
			((ControlNode)_user_97).PostStateMachineEvent("show_0");
		}
		public void User_98_Default()
		{
			((ControlNode)_user_98).PostStateMachineEvent("default");
		}
		public void User_98_Show()
		{
			((ControlNode)_user_98).PostStateMachineEvent("show");
		}
		/// <summary>
		/// Posts "show_0" to _user_98, the highest slot suffix. It has the same null and cast
		/// conditions as every method above.
		/// </summary>
		public void User_98_Show0()
		{
			((ControlNode)_user_98).PostStateMachineEvent("show_0");
		}
    }
}
