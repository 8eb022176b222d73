/*
 * Binds the popup's scene nodes to fields by id, then hands control to the base class's
 * InitializeComponents. Starting from _sceneObject, InitializeComponents looks up a container,
 * stores it in a field, and searches inside that field for the container's children, so nearly
 * every line reads a field set by an earlier line and parent lookups must come before child
 * lookups. Many ids occur under several parents, for example under _lucy and _lucy_step4, and each
 * result goes into its own field whose name joins the parent field's name with the id. FindAllById
 * is used where an id may match more than one node, and each call's type argument states the node
 * type expected at that id.
 */
using Monosyne;

using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Animations;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Scene.V3.Modifiers;

using ContentSystem.Scenes;

namespace BRITEVEX.Tutorial.View.OnBoarding {
	public partial class OnBoardingTutorialView : SF.Common.UI.PopupV3<Unit>, ITutorialStepActivator {


		/// <summary>
		/// Overrides the popup base's component hook with straight-line code that has no branches
		/// or loops, so every field named here is assigned on each run. Running it a second time
		/// would search the scene again and overwrite the stored references. The statements are
		/// grouped roughly by depth, all first-level nodes before their children, and so on down. A
		/// new lookup therefore only has to sit somewhere after the line that sets its parent
		/// field, not directly after it.
		/// </summary>
		protected override void InitializeComponents() {




			// _tutorialContainers is the only lookup made directly on _sceneObject. Every later
			// lookup starts from it or from a node found below it. If this id or its position in
			// the scene changes, every assignment after this line is affected.
			this._tutorialContainers = _sceneObject.FindById<ControlNode>("tutorialContainers");
			// _shadowMob, _shadowHaxe, _lucy and _lucy_step4 are stored here mainly because they
			// act as search roots further down. The two shadow nodes each supply a "coinsBtn", and
			// the two lucy nodes supply matching lists of parts and a "root" container that leads
			// into a bone tree.
			this._shadowMob = _tutorialContainers.FindById<ControlNode>("shadowMob");
			this._shadowHaxe = _tutorialContainers.FindById<ControlNode>("shadowHaxe");
			// The id is "Lucy" with a capital letter, under _tutorialContainers. A separate lookup
			// of "lucy" under _steps fills _stepslucy. The two fields start from different parents
			// and root different groups of lookups, so they should not be treated as the same
			// node.
			this._lucy = _tutorialContainers.FindById<ControlNode>("Lucy");
			this._lucy_step4 = _tutorialContainers.FindById<ControlNode>("Lucy_step4");
			// _steps is the parent of the step texts, the buttons, _stepslucy and _lucyAnim. It
			// has to be assigned before any of those nodes, because each of them is searched from
			// this field.
			this._steps = _tutorialContainers.FindById<ControlNode>("steps");
			// The step texts are requested as MultilineBitmapTextNode, while
			// "tutorialStep3YesBtnTxt" and "txtAmount" are requested as BitmapTextNode. The type
			// argument has to follow the kind of node stored at each id, so changing a text's kind
			// in the scene also means changing its call here.
			this._tutorialStep4Txt = _steps.FindById<MultilineBitmapTextNode>("tutorialStep4Txt");
			// This lower-case "lucy" under _steps becomes _stepslucy, the prefix that later field
			// names such as _stepslucyroot and _stepslucybody carry. Ids found under it that have
			// no twin under _lucyAnim, such as "glow" or "handR", are stored without the prefix.
			this._stepslucy = _steps.FindById<ControlNode>("lucy");
			// _touchZone is one of four ButtonNode references taken from _steps, along with
			// _yesBtn, _noBtn and _gameBtn. This method only stores the references and attaches no
			// handlers to any of them.
			this._touchZone = _steps.FindById<ButtonNode>("touchZone");
			this._tutorialStep1Txt = _steps.FindById<MultilineBitmapTextNode>("tutorialStep1Txt");
			// This id is looked up a second time under _noBtn, with the same type argument, and
			// that result is stored in _noBtntutorialStep3NoBtnTxt. The two fields come from
			// different starting nodes, and the shown code does not show whether they end up
			// holding the same node.
			this._tutorialStep3NoBtnTxt = _steps.FindById<MultilineBitmapTextNode>("tutorialStep3NoBtnTxt");
			this._tutorialStep2Txt = _steps.FindById<MultilineBitmapTextNode>("tutorialStep2Txt");
			// The same id is searched again under _yesBtn and stored in
			// _yesBtntutorialStep3YesBtnTxt. Code that updates this text should decide which of
			// the two fields it uses, because they come from separate searches.
			this._tutorialStep3YesBtnTxt = _steps.FindById<BitmapTextNode>("tutorialStep3YesBtnTxt");
			this._tutorialStep2NextTxt = _steps.FindById<MultilineBitmapTextNode>("tutorialStep2NextTxt");
			this._tutorialStep3Txt = _steps.FindById<MultilineBitmapTextNode>("tutorialStep3Txt");
			// _txtAmount and _coinsContainer are plain lookups under _steps. Nothing in this
			// method reads them again, and no child lookups start from them.
			this._txtAmount = _steps.FindById<BitmapTextNode>("txtAmount");
			this._coinsContainer = _steps.FindById<ContainerNode>("coinsContainer");
			// _yesBtn and _noBtn are stored before the lookups that search inside them further
			// down. Moving these two lines below those lookups would make them search from fields
			// that still hold their default null.
			this._yesBtn = _steps.FindById<ButtonNode>("yesBtn");
			this._noBtn = _steps.FindById<ButtonNode>("noBtn");
			// _lucyAnim is the parent for a long run of part lookups and for its own "root"
			// container. Its field name is the prefix that separates its parts from same-named
			// parts under _stepslucy, for example _lucyAnimbody versus _stepslucybody.
			this._lucyAnim = _steps.FindById<ControlNode>("LucyAnim");
			this._gameBtn = _steps.FindById<ButtonNode>("gameBtn");
			// Both shadow nodes expose a button with the same id "coinsBtn". Only the starting
			// node tells the two results apart, which is why each field name begins with its
			// parent's field name.
			this._shadowMobcoinsBtn = _shadowMob.FindById<ButtonNode>("coinsBtn");
			this._shadowHaxecoinsBtn = _shadowHaxe.FindById<ButtonNode>("coinsBtn");
			// Each of _lucy and _lucy_step4 has a "root" container. Its "all_" child is the top of
			// a bone tree that is walked level by level further down, with every level stored for
			// both subtrees.
			this._lucyroot = _lucy.FindById<ContainerNode>("root");
			this._lucy_step4root = _lucy_step4.FindById<ContainerNode>("root");
			// From here to the "hand_v2_r_8" pair, every id is looked up twice in a row, first
			// under _lucy and then under _lucy_step4, with the same type argument both times. The
			// pairs expect both subtrees to expose the same ids as the same node kinds, so a part
			// added to one subtree's list should normally get its twin line as well.
			this._lucyglow = _lucy.FindById<TexturedMeshNode>("glow");
			this._lucy_step4glow = _lucy_step4.FindById<TexturedMeshNode>("glow");
			// "ellipse" and "ellipse_frame" are separate ids and both are TexturedMeshNode
			// lookups. Each goes into its own pair of fields, so they are never confused even
			// though one id begins with the other.
			this._lucyellipse = _lucy.FindById<TexturedMeshNode>("ellipse");
			this._lucy_step4ellipse = _lucy_step4.FindById<TexturedMeshNode>("ellipse");
			// Some parts are requested as TexturedSkinnerNode and others as TexturedMeshNode. The
			// choice belongs to the id, not to the subtree, so a given id uses the same type in
			// its _lucy and _lucy_step4 lookups.
			this._lucykofta_1 = _lucy.FindById<TexturedSkinnerNode>("kofta_1");
			this._lucy_step4kofta_1 = _lucy_step4.FindById<TexturedSkinnerNode>("kofta_1");
			this._lucyellipse_frame = _lucy.FindById<TexturedMeshNode>("ellipse_frame");
			this._lucy_step4ellipse_frame = _lucy_step4.FindById<TexturedMeshNode>("ellipse_frame");
			// FindAllById collects every node with the id "lights_" under each subtree, so these
			// two fields hold a group rather than a single node. Any code that uses them has to go
			// through the group instead of treating them as one node.
			this._lucylights_ = _lucy.FindAllById<TexturedMeshNode>("lights_");
			this._lucy_step4lights_ = _lucy_step4.FindAllById<TexturedMeshNode>("lights_");
			this._lucyhair_back = _lucy.FindById<TexturedSkinnerNode>("hair_back");
			this._lucy_step4hair_back = _lucy_step4.FindById<TexturedSkinnerNode>("hair_back");
			this._lucyarm_l = _lucy.FindById<TexturedSkinnerNode>("arm_l");
			this._lucy_step4arm_l = _lucy_step4.FindById<TexturedSkinnerNode>("arm_l");
			this._lucyhair_r_2 = _lucy.FindById<TexturedSkinnerNode>("hair_r_2");
			this._lucy_step4hair_r_2 = _lucy_step4.FindById<TexturedSkinnerNode>("hair_r_2");
			this._lucyarm_r = _lucy.FindById<TexturedSkinnerNode>("arm_r");
			this._lucy_step4arm_r = _lucy_step4.FindById<TexturedSkinnerNode>("arm_r");
			this._lucyhair_l_2 = _lucy.FindById<TexturedSkinnerNode>("hair_l_2");
			this._lucy_step4hair_l_2 = _lucy_step4.FindById<TexturedSkinnerNode>("hair_l_2");
			// "hand_v2_l_1" is collected with FindAllById, like "head_2", "hand_v3_r_5",
			// "hand_v1_L_7", "hand_8_r" and "hand_l_v5" further on. Neighbouring hand ids such as
			// "hand_v2_l_3" use FindById and yield one node. Switching an id between the two calls
			// changes the type of its field.
			this._lucyhand_v2_l_1 = _lucy.FindAllById<TexturedSkinnerNode>("hand_v2_l_1");
			this._lucy_step4hand_v2_l_1 = _lucy_step4.FindAllById<TexturedSkinnerNode>("hand_v2_l_1");
			this._lucyhand_v2_l_3 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_3");
			this._lucy_step4hand_v2_l_3 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_l_3");
			this._lucybody = _lucy.FindById<TexturedSkinnerNode>("body");
			this._lucy_step4body = _lucy_step4.FindById<TexturedSkinnerNode>("body");
			this._lucycard = _lucy.FindById<TexturedMeshNode>("card");
			this._lucy_step4card = _lucy_step4.FindById<TexturedMeshNode>("card");
			this._lucywhite_r = _lucy.FindById<TexturedSkinnerNode>("white_r");
			this._lucy_step4white_r = _lucy_step4.FindById<TexturedSkinnerNode>("white_r");
			this._lucypupil_r = _lucy.FindById<TexturedMeshNode>("pupil_r");
			this._lucy_step4pupil_r = _lucy_step4.FindById<TexturedMeshNode>("pupil_r");
			this._lucywhite_l = _lucy.FindById<TexturedSkinnerNode>("white_l");
			this._lucy_step4white_l = _lucy_step4.FindById<TexturedSkinnerNode>("white_l");
			this._lucypupil_l = _lucy.FindById<TexturedMeshNode>("pupil_l");
			this._lucy_step4pupil_l = _lucy_step4.FindById<TexturedMeshNode>("pupil_l");
			// "head_2" is a multi-match lookup of TexturedSkinnerNode in both subtrees. Its fields
			// therefore have the same group shape as _lucyhand_v2_l_1 rather than the single-node
			// shape of _lucybody.
			this._lucyhead_2 = _lucy.FindAllById<TexturedSkinnerNode>("head_2");
			this._lucy_step4head_2 = _lucy_step4.FindAllById<TexturedSkinnerNode>("head_2");
			this._lucyblink_l_2 = _lucy.FindById<TexturedMeshNode>("blink_l_2");
			this._lucy_step4blink_l_2 = _lucy_step4.FindById<TexturedMeshNode>("blink_l_2");
			this._lucyhand_v3_r_5 = _lucy.FindAllById<TexturedMeshNode>("hand_v3_r_5");
			this._lucy_step4hand_v3_r_5 = _lucy_step4.FindAllById<TexturedMeshNode>("hand_v3_r_5");
			this._lucyhand_v3_r_7 = _lucy.FindById<TexturedMeshNode>("hand_v3_r_7");
			this._lucy_step4hand_v3_r_7 = _lucy_step4.FindById<TexturedMeshNode>("hand_v3_r_7");
			// The capital L in "hand_v1_L_7" is kept as it is in both the id and the field name.
			// Field names in this file copy the id's spelling, so the id stays recognisable from
			// the field name.
			this._lucyhand_v1_L_7 = _lucy.FindAllById<TexturedMeshNode>("hand_v1_L_7");
			this._lucy_step4hand_v1_L_7 = _lucy_step4.FindAllById<TexturedMeshNode>("hand_v1_L_7");
			this._lucyhand_v2_r_1 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_1");
			this._lucy_step4hand_v2_r_1 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_r_1");
			this._lucyhand_v2_l_2 = _lucy.FindById<TexturedSkinnerNode>("hand_v2_l_2");
			this._lucy_step4hand_v2_l_2 = _lucy_step4.FindById<TexturedSkinnerNode>("hand_v2_l_2");
			this._lucyhand_v2_l_4 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_4");
			this._lucy_step4hand_v2_l_4 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_l_4");
			this._lucyhand_v2_l_5 = _lucy.FindById<TexturedMeshNode>("hand_v2_l_5");
			this._lucy_step4hand_v2_l_5 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_l_5");
			this._lucyhand_l_v6 = _lucy.FindById<TexturedMeshNode>("hand_l_v6");
			this._lucy_step4hand_l_v6 = _lucy_step4.FindById<TexturedMeshNode>("hand_l_v6");
			this._lucyhand_v2_r_47 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_47");
			this._lucy_step4hand_v2_r_47 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_r_47");
			this._lucyhand_r_32 = _lucy.FindById<TexturedMeshNode>("hand_r_32");
			this._lucy_step4hand_r_32 = _lucy_step4.FindById<TexturedMeshNode>("hand_r_32");
			this._lucyhand_r_33 = _lucy.FindById<TexturedMeshNode>("hand_r_33");
			this._lucy_step4hand_r_33 = _lucy_step4.FindById<TexturedMeshNode>("hand_r_33");
			this._lucycard2 = _lucy.FindById<TexturedMeshNode>("card2");
			this._lucy_step4card2 = _lucy_step4.FindById<TexturedMeshNode>("card2");
			// "hand_8_r" and "hand_l_v5" are the last two multi-match lookups in the paired block,
			// and both ask for TexturedSkinnerNode. The rest of the block goes back to single-node
			// FindById calls.
			this._lucyhand_8_r = _lucy.FindAllById<TexturedSkinnerNode>("hand_8_r");
			this._lucy_step4hand_8_r = _lucy_step4.FindAllById<TexturedSkinnerNode>("hand_8_r");
			this._lucyhand_l_v5 = _lucy.FindAllById<TexturedSkinnerNode>("hand_l_v5");
			this._lucy_step4hand_l_v5 = _lucy_step4.FindAllById<TexturedSkinnerNode>("hand_l_v5");
			this._lucyhand_v2_r_6 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_6");
			this._lucy_step4hand_v2_r_6 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_r_6");
			// The "blink_l_*" and "blink_r_*" ids are not looked up in numeric order, for example
			// 1, 3 and then 3, 1, 2. The order inside a pair block does not matter, because none
			// of these lookups reads another one's result.
			this._lucyblink_l_1 = _lucy.FindById<TexturedMeshNode>("blink_l_1");
			this._lucy_step4blink_l_1 = _lucy_step4.FindById<TexturedMeshNode>("blink_l_1");
			this._lucyblink_l_3 = _lucy.FindById<TexturedMeshNode>("blink_l_3");
			this._lucy_step4blink_l_3 = _lucy_step4.FindById<TexturedMeshNode>("blink_l_3");
			this._lucyblink_r_3 = _lucy.FindById<TexturedMeshNode>("blink_r_3");
			this._lucy_step4blink_r_3 = _lucy_step4.FindById<TexturedMeshNode>("blink_r_3");
			this._lucyblink_r_1 = _lucy.FindById<TexturedMeshNode>("blink_r_1");
			this._lucy_step4blink_r_1 = _lucy_step4.FindById<TexturedMeshNode>("blink_r_1");
			this._lucyblink_r_2 = _lucy.FindById<TexturedMeshNode>("blink_r_2");
			this._lucy_step4blink_r_2 = _lucy_step4.FindById<TexturedMeshNode>("blink_r_2");
			// "hair_l", "hair_r_3" and "hair_r" sit apart from the earlier "hair_back", "hair_r_2"
			// and "hair_l_2" lookups but follow the same pattern. Each pair is independent and
			// only needs _lucy and _lucy_step4 to be set.
			this._lucyhair_l = _lucy.FindById<TexturedSkinnerNode>("hair_l");
			this._lucy_step4hair_l = _lucy_step4.FindById<TexturedSkinnerNode>("hair_l");
			this._lucyhair_r_3 = _lucy.FindById<TexturedSkinnerNode>("hair_r_3");
			this._lucy_step4hair_r_3 = _lucy_step4.FindById<TexturedSkinnerNode>("hair_r_3");
			this._lucyhair_r = _lucy.FindById<TexturedSkinnerNode>("hair_r");
			this._lucy_step4hair_r = _lucy_step4.FindById<TexturedSkinnerNode>("hair_r");
			this._lucylocon = _lucy.FindById<TexturedSkinnerNode>("locon");
			this._lucy_step4locon = _lucy_step4.FindById<TexturedSkinnerNode>("locon");
			// The ids "a", "e_i", "l", "m_p", "moutch" and "o_u" are used exactly as they stand.
			// "a" and "e_i" are requested as TexturedSkinnerNode and the other four as
			// TexturedMeshNode, in both subtrees.
			this._lucya = _lucy.FindById<TexturedSkinnerNode>("a");
			this._lucy_step4a = _lucy_step4.FindById<TexturedSkinnerNode>("a");
			this._lucye_i = _lucy.FindById<TexturedSkinnerNode>("e_i");
			this._lucy_step4e_i = _lucy_step4.FindById<TexturedSkinnerNode>("e_i");
			this._lucyl = _lucy.FindById<TexturedMeshNode>("l");
			this._lucy_step4l = _lucy_step4.FindById<TexturedMeshNode>("l");
			this._lucym_p = _lucy.FindById<TexturedMeshNode>("m_p");
			this._lucy_step4m_p = _lucy_step4.FindById<TexturedMeshNode>("m_p");
			this._lucymoutch = _lucy.FindById<TexturedMeshNode>("moutch");
			this._lucy_step4moutch = _lucy_step4.FindById<TexturedMeshNode>("moutch");
			this._lucyo_u = _lucy.FindById<TexturedMeshNode>("o_u");
			this._lucy_step4o_u = _lucy_step4.FindById<TexturedMeshNode>("o_u");
			// The numeric suffix in "a_2_00018" is part of the id and is copied unchanged into the
			// field name. Renaming the node in the scene means changing both the string and, if
			// wanted, the fields.
			this._lucya_2_00018 = _lucy.FindById<TexturedMeshNode>("a_2_00018");
			this._lucy_step4a_2_00018 = _lucy_step4.FindById<TexturedMeshNode>("a_2_00018");
			this._lucyhand_r_31 = _lucy.FindById<TexturedMeshNode>("hand_r_31");
			this._lucy_step4hand_r_31 = _lucy_step4.FindById<TexturedMeshNode>("hand_r_31");
			this._lucyhand_r_35 = _lucy.FindById<TexturedMeshNode>("hand_r_35");
			this._lucy_step4hand_r_35 = _lucy_step4.FindById<TexturedMeshNode>("hand_r_35");
			this._lucyhand_v2_r_5 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_5");
			this._lucy_step4hand_v2_r_5 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_r_5");
			this._lucyhand_v2_r_7 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_7");
			this._lucy_step4hand_v2_r_7 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_r_7");
			this._lucyhand_v2_r_48 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_48");
			this._lucy_step4hand_v2_r_48 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_r_48");
			// "gift_hand_2" is requested as TexturedSkinnerNode and "gift_cap_2" as
			// TexturedMeshNode. These are single lookups per subtree, like the hand and brush ids
			// around them.
			this._lucygift_hand_2 = _lucy.FindById<TexturedSkinnerNode>("gift_hand_2");
			this._lucy_step4gift_hand_2 = _lucy_step4.FindById<TexturedSkinnerNode>("gift_hand_2");
			this._lucygift_cap_2 = _lucy.FindById<TexturedMeshNode>("gift_cap_2");
			this._lucy_step4gift_cap_2 = _lucy_step4.FindById<TexturedMeshNode>("gift_cap_2");
			this._lucyhand_r_34 = _lucy.FindById<TexturedMeshNode>("hand_r_34");
			this._lucy_step4hand_r_34 = _lucy_step4.FindById<TexturedMeshNode>("hand_r_34");
			this._lucybrushL = _lucy.FindById<TexturedMeshNode>("brushL");
			this._lucy_step4brushL = _lucy_step4.FindById<TexturedMeshNode>("brushL");
			this._lucybrushR = _lucy.FindById<TexturedMeshNode>("brushR");
			this._lucy_step4brushR = _lucy_step4.FindById<TexturedMeshNode>("brushR");
			// "R_hand_1", "L_hand_1" and the other ids in this group start with a capital letter,
			// and the field names keep that capital after the parent prefix, giving _lucyR_hand_1
			// and _lucy_step4L_hand_2.
			this._lucyR_hand_1 = _lucy.FindById<TexturedMeshNode>("R_hand_1");
			this._lucy_step4R_hand_1 = _lucy_step4.FindById<TexturedMeshNode>("R_hand_1");
			this._lucyL_hand_1 = _lucy.FindById<TexturedMeshNode>("L_hand_1");
			this._lucy_step4L_hand_1 = _lucy_step4.FindById<TexturedMeshNode>("L_hand_1");
			this._lucyL_hand_2 = _lucy.FindById<TexturedMeshNode>("L_hand_2");
			this._lucy_step4L_hand_2 = _lucy_step4.FindById<TexturedMeshNode>("L_hand_2");
			this._lucyR_hand_rukav = _lucy.FindById<TexturedMeshNode>("R_hand_rukav");
			this._lucy_step4R_hand_rukav = _lucy_step4.FindById<TexturedMeshNode>("R_hand_rukav");
			this._lucyL_hand_3 = _lucy.FindById<TexturedMeshNode>("L_hand_3");
			this._lucy_step4L_hand_3 = _lucy_step4.FindById<TexturedMeshNode>("L_hand_3");
			this._lucyhand_v2_r_8 = _lucy.FindById<TexturedMeshNode>("hand_v2_r_8");
			this._lucy_step4hand_v2_r_8 = _lucy_step4.FindById<TexturedMeshNode>("hand_v2_r_8");
			// This is the third "glow" lookup, this time under _stepslucy. Because it has no
			// parent prefix, the bare field _glow means the _stepslucy node, not _lucyglow or
			// _lucy_step4glow.
			this._glow = _stepslucy.FindById<TexturedMeshNode>("glow");
			this._handR = _stepslucy.FindById<TexturedMeshNode>("handR");
			this._handLdown = _stepslucy.FindById<TexturedMeshNode>("handLdown");
			// The lookups up to "eye_closed2_new" are made only under _stepslucy and have no twin
			// under _lucyAnim, so they use bare field names. Ids that do have a twin come later
			// and carry _lucy or _lucyAnim prefixes.
			this._faceDowOpen = _stepslucy.FindById<TexturedSkinnerNode>("faceDowOpen");
			this._eyeWhitelR = _stepslucy.FindById<TexturedSkinnerNode>("eyeWhitelR");
			this._eyeWhitelL = _stepslucy.FindById<TexturedSkinnerNode>("eyeWhitelL");
			this._eyeLopened = _stepslucy.FindById<TexturedSkinnerNode>("eyeLopened");
			this._eyeRopened = _stepslucy.FindById<TexturedSkinnerNode>("eyeRopened");
			this._eyeRclosed = _stepslucy.FindById<TexturedSkinnerNode>("eyeRclosed");
			this._eye_closed_new = _stepslucy.FindById<TexturedMeshNode>("eye_closed_new");
			this._eyeLclosed = _stepslucy.FindById<TexturedSkinnerNode>("eyeLclosed");
			this._handLup = _stepslucy.FindById<TexturedMeshNode>("handLup");
			// "back_m", "moutsh", "fase_open", "down_lips" and "fase_m2" are single
			// TexturedSkinnerNode lookups. Their spelling is kept exactly as it appears in the
			// scene, because FindById is matched against these literal strings.
			this._back_m = _stepslucy.FindById<TexturedSkinnerNode>("back_m");
			this._moutsh = _stepslucy.FindById<TexturedSkinnerNode>("moutsh");
			this._fase_open = _stepslucy.FindById<TexturedSkinnerNode>("fase_open");
			this._down_lips = _stepslucy.FindById<TexturedSkinnerNode>("down_lips");
			this._fase_m2 = _stepslucy.FindById<TexturedSkinnerNode>("fase_m2");
			this._o = _stepslucy.FindById<TexturedSkinnerNode>("o");
			// "box5down", "box3down" and "box1down" and their "up" partners are requested here as
			// TexturedMeshNode. The same ids are searched again as ContainerNode under _boxes,
			// _boxeshandR and _boxesbox1down. Those calls start from other nodes and ask for
			// another type, and they fill different fields.
			this._box5down = _stepslucy.FindById<TexturedMeshNode>("box5down");
			this._box5up = _stepslucy.FindById<TexturedMeshNode>("box5up");
			this._box3down = _stepslucy.FindById<TexturedMeshNode>("box3down");
			this._box3up = _stepslucy.FindById<TexturedMeshNode>("box3up");
			this._box1down = _stepslucy.FindById<TexturedMeshNode>("box1down");
			this._box1up = _stepslucy.FindById<TexturedMeshNode>("box1up");
			this._eye_closed2_new = _stepslucy.FindById<TexturedMeshNode>("eye_closed2_new");
			// This second search for "tutorialStep3YesBtnTxt" starts inside _yesBtn, so it only
			// needs _yesBtn, which was set earlier in the method. The field name records the
			// button it came from.
			this._yesBtntutorialStep3YesBtnTxt = _yesBtn.FindById<BitmapTextNode>("tutorialStep3YesBtnTxt");
			// Like the line above, this search uses _noBtn as its root. It keeps the
			// MultilineBitmapTextNode type used for the first lookup of this id under _steps.
			this._noBtntutorialStep3NoBtnTxt = _noBtn.FindById<MultilineBitmapTextNode>("tutorialStep3NoBtnTxt");
			// From here to "o_new", the parts are looked up only under _lucyAnim. Several of them,
			// such as "shoulderL" and "forearmL", reappear later as ContainerNode lookups inside
			// the "body" tree, and those results are stored under different field names.
			this._shoulderR = _lucyAnim.FindById<TexturedSkinnerNode>("shoulderR");
			this._rukav2 = _lucyAnim.FindById<TexturedMeshNode>("rukav2");
			// The ids "1" to "6" are stored in _1 to _6 because a C# identifier cannot begin with
			// a digit, and the leading underscore makes the names legal. "1" to "5" are requested
			// as TexturedMeshNode and "6" as TexturedSkinnerNode, the same split as "arm01" to
			// "arm05" and "arm06".
			this._1 = _lucyAnim.FindById<TexturedMeshNode>("1");
			this._2 = _lucyAnim.FindById<TexturedMeshNode>("2");
			this._3 = _lucyAnim.FindById<TexturedMeshNode>("3");
			this._4 = _lucyAnim.FindById<TexturedMeshNode>("4");
			this._5 = _lucyAnim.FindById<TexturedMeshNode>("5");
			this._6 = _lucyAnim.FindById<TexturedSkinnerNode>("6");
			this._rukav1 = _lucyAnim.FindById<TexturedSkinnerNode>("rukav1");
			this._arm01 = _lucyAnim.FindById<TexturedMeshNode>("arm01");
			this._arm02 = _lucyAnim.FindById<TexturedMeshNode>("arm02");
			this._arm03 = _lucyAnim.FindById<TexturedMeshNode>("arm03");
			this._arm04 = _lucyAnim.FindById<TexturedMeshNode>("arm04");
			this._arm05 = _lucyAnim.FindById<TexturedMeshNode>("arm05");
			this._arm06 = _lucyAnim.FindById<TexturedSkinnerNode>("arm06");
			// "shoulder_new" and "arm_new" are TexturedMeshNode lookups under _lucyAnim, while the
			// neighbouring "shoulderL" and "forearmL" ask for TexturedSkinnerNode.
			this._shoulder_new = _lucyAnim.FindById<TexturedMeshNode>("shoulder_new");
			this._arm_new = _lucyAnim.FindById<TexturedMeshNode>("arm_new");
			this._shoulderL = _lucyAnim.FindById<TexturedSkinnerNode>("shoulderL");
			this._forearmL = _lucyAnim.FindById<TexturedSkinnerNode>("forearmL");
			this._mouthClosed = _lucyAnim.FindById<TexturedMeshNode>("mouthClosed");
			// Upper-case ids get fields whose first letter is lowered, so "R" goes to _r, "SH" to
			// _sH and "CDNSXZ" to _cDNSXZ. As a result, _l holds "L" from _lucyAnim, while the
			// lower-case "l" found under _lucy is held by _lucyl.
			this._r = _lucyAnim.FindById<TexturedMeshNode>("R");
			this._w = _lucyAnim.FindById<TexturedMeshNode>("W");
			this._l = _lucyAnim.FindById<TexturedMeshNode>("L");
			this._sH = _lucyAnim.FindById<TexturedMeshNode>("SH");
			this._tH = _lucyAnim.FindById<TexturedMeshNode>("TH");
			this._oU = _lucyAnim.FindById<TexturedMeshNode>("OU");
			this._fV = _lucyAnim.FindById<TexturedMeshNode>("FV");
			this._aEI = _lucyAnim.FindById<TexturedMeshNode>("AEI");
			this._bMP = _lucyAnim.FindById<TexturedMeshNode>("BMP");
			this._cDNSXZ = _lucyAnim.FindById<TexturedMeshNode>("CDNSXZ");
			// "eyeWhitel" under _lucyAnim is a TexturedMeshNode and a different id from
			// "eyeWhitelR" and "eyeWhitelL" under _stepslucy, which are TexturedSkinnerNode. Each
			// of the three has its own field.
			this._eyeWhitel = _lucyAnim.FindById<TexturedMeshNode>("eyeWhitel");
			this._back_lips = _lucyAnim.FindById<TexturedMeshNode>("back_lips");
			this._mouth_new = _lucyAnim.FindById<TexturedSkinnerNode>("mouth_new");
			this._fase_new = _lucyAnim.FindById<TexturedSkinnerNode>("fase_new");
			this._down_lip = _lucyAnim.FindById<TexturedSkinnerNode>("down_lip");
			this._o_new = _lucyAnim.FindById<TexturedSkinnerNode>("o_new");
			// "all_" is searched inside each lucy "root" container, and its field name joins the
			// parent's name with the id, for example _lucyroot plus "all_" giving _lucyrootall_.
			// Every bone field below extends this prefix with each bone id on its path.
			this._lucyrootall_ = _lucyroot.FindById<ContainerNode>("all_");
			this._lucy_step4rootall_ = _lucy_step4root.FindById<ContainerNode>("all_");
			// These two "root" lookups give _stepslucy and _lucyAnim a search root for their
			// containers. _stepslucyroot leads to "move", "Tap" and the coin containers, and
			// _lucyAnimroot leads to "body".
			this._stepslucyroot = _stepslucy.FindById<ContainerNode>("root");
			this._lucyAnimroot = _lucyAnim.FindById<ContainerNode>("root");
			// From here, most ids are looked up under both _stepslucy and _lucyAnim, but unlike
			// the _lucy pairs the type may differ between the two. For example, "faceUp",
			// "eyebrowR" and "m" are TexturedSkinnerNode under _stepslucy but TexturedMeshNode
			// under _lucyAnim, while "fase_m" is the other way round.
			this._lucyhairBack = _stepslucy.FindById<TexturedSkinnerNode>("hairBack");
			this._lucyAnimhairBack = _lucyAnim.FindById<TexturedSkinnerNode>("hairBack");
			this._stepslucybody = _stepslucy.FindById<TexturedSkinnerNode>("body");
			this._lucyAnimbody = _lucyAnim.FindById<TexturedSkinnerNode>("body");
			// "faceDowClosed" is collected with FindAllById and only under _stepslucy. It has no
			// _lucyAnim twin, so this is the only field for it.
			this._lucyfaceDowClosed = _stepslucy.FindAllById<TexturedMeshNode>("faceDowClosed");
			this._lucyfaceUp = _stepslucy.FindById<TexturedSkinnerNode>("faceUp");
			// Here "faceUp" is requested as TexturedMeshNode. Later, "faceUp" is also requested as
			// ContainerNode under _body3 and under _neck. The field names _lucyfaceUp,
			// _lucyAnimfaceUp, _faceUp and _neckfaceUp keep the four results apart.
			this._lucyAnimfaceUp = _lucyAnim.FindById<TexturedMeshNode>("faceUp");
			this._lucyeyePupilR = _stepslucy.FindById<TexturedMeshNode>("eyePupilR");
			this._lucyAnimeyePupilR = _lucyAnim.FindById<TexturedMeshNode>("eyePupilR");
			this._lucyeyePupilL = _stepslucy.FindById<TexturedMeshNode>("eyePupilL");
			this._lucyAnimeyePupilL = _lucyAnim.FindById<TexturedMeshNode>("eyePupilL");
			this._lucyeyebrowR = _stepslucy.FindById<TexturedSkinnerNode>("eyebrowR");
			this._lucyAnimeyebrowR = _lucyAnim.FindById<TexturedMeshNode>("eyebrowR");
			this._lucyeyebrowL = _stepslucy.FindById<TexturedSkinnerNode>("eyebrowL");
			this._lucyAnimeyebrowL = _lucyAnim.FindById<TexturedMeshNode>("eyebrowL");
			this._lucyhairBang = _stepslucy.FindById<TexturedSkinnerNode>("hairBang");
			this._lucyAnimhairBang = _lucyAnim.FindById<TexturedMeshNode>("hairBang");
			// "box2down", "box2up" and "coin" are collected as groups of TexturedMeshNode under
			// _stepslucy. A single "coin" ContainerNode is also taken from _stepslucyroot into
			// _coin, and a single "box2down" container from _boxeshandLdown into _box2down.
			this._lucybox2down = _stepslucy.FindAllById<TexturedMeshNode>("box2down");
			this._lucybox2up = _stepslucy.FindAllById<TexturedMeshNode>("box2up");
			this._lucycoin = _stepslucy.FindAllById<TexturedMeshNode>("coin");
			this._lucyteeth_down = _stepslucy.FindById<TexturedSkinnerNode>("teeth_down");
			this._lucyAnimteeth_down = _lucyAnim.FindById<TexturedSkinnerNode>("teeth_down");
			this._lucyteeth = _stepslucy.FindById<TexturedSkinnerNode>("teeth");
			this._lucyAnimteeth = _lucyAnim.FindById<TexturedSkinnerNode>("teeth");
			this._lucyfase_m = _stepslucy.FindById<TexturedMeshNode>("fase_m");
			this._lucyAnimfase_m = _lucyAnim.FindById<TexturedSkinnerNode>("fase_m");
			this._lucyupper_lip = _stepslucy.FindById<TexturedSkinnerNode>("upper_lip");
			this._lucyAnimupper_lip = _lucyAnim.FindById<TexturedSkinnerNode>("upper_lip");
			this._lucym = _stepslucy.FindById<TexturedSkinnerNode>("m");
			this._lucyAnimm = _lucyAnim.FindById<TexturedMeshNode>("m");
			this._lucyhairL = _stepslucy.FindById<TexturedSkinnerNode>("hairL");
			this._lucyAnimhairL = _lucyAnim.FindById<TexturedSkinnerNode>("hairL");
			this._lucybox4down = _stepslucy.FindAllById<TexturedMeshNode>("box4down");
			this._lucybox4up = _stepslucy.FindAllById<TexturedMeshNode>("box4up");
			// "eyeOpened" and "eyeClosed" are multi-match lookups made only under _lucyAnim. They
			// have no _stepslucy counterpart and no single-node field.
			this._lucyAnimeyeOpened = _lucyAnim.FindAllById<TexturedMeshNode>("eyeOpened");
			this._lucyAnimeyeClosed = _lucyAnim.FindAllById<TexturedMeshNode>("eyeClosed");
			// "move" and "Tap" are the two containers under _stepslucyroot that are searched
			// further, and "Tap" is stored as _tap with its first letter lowered. Only _move is
			// used later as a search root, for "body" and "boxes".
			this._move = _stepslucyroot.FindById<ContainerNode>("move");
			this._tap = _stepslucyroot.FindById<ContainerNode>("Tap");
			// Nine coin containers are stored: "coin" in _coin and "coin2" to "coin9" in _coin2 to
			// _coin9. Each needs its own line, so adding a tenth container in the scene means
			// adding a tenth field and lookup.
			this._coin = _stepslucyroot.FindById<ContainerNode>("coin");
			this._coin2 = _stepslucyroot.FindById<ContainerNode>("coin2");
			this._coin3 = _stepslucyroot.FindById<ContainerNode>("coin3");
			this._coin4 = _stepslucyroot.FindById<ContainerNode>("coin4");
			this._coin5 = _stepslucyroot.FindById<ContainerNode>("coin5");
			this._coin6 = _stepslucyroot.FindById<ContainerNode>("coin6");
			this._coin7 = _stepslucyroot.FindById<ContainerNode>("coin7");
			this._coin8 = _stepslucyroot.FindById<ContainerNode>("coin8");
			this._coin9 = _stepslucyroot.FindById<ContainerNode>("coin9");
			// This "body" is a ContainerNode under _lucyAnimroot and roots the "body2" to "body14"
			// chain. It is not the TexturedSkinnerNode "body" held in _lucyAnimbody, nor the
			// container under _move held in _movebody.
			this._body = _lucyAnimroot.FindById<ContainerNode>("body");
			// The bone tree has three first-level ids under "all_": "bone", "bone56" and "bone60".
			// Only "bone" and "bone56" are searched further, and "bone60" is stored with no
			// children looked up.
			this._lucyrootall_bone = _lucyrootall_.FindById<ContainerNode>("bone");
			this._lucy_step4rootall_bone = _lucy_step4rootall_.FindById<ContainerNode>("bone");
			this._lucyrootall_bone56 = _lucyrootall_.FindById<ContainerNode>("bone56");
			this._lucy_step4rootall_bone56 = _lucy_step4rootall_.FindById<ContainerNode>("bone56");
			this._lucyrootall_bone60 = _lucyrootall_.FindById<ContainerNode>("bone60");
			this._lucy_step4rootall_bone60 = _lucy_step4rootall_.FindById<ContainerNode>("bone60");
			// _movebody leads to "back" and on to the neck and shoulders, while _boxes leads to
			// the box containers. Both must be set before those later lookups run.
			this._movebody = _move.FindById<ContainerNode>("body");
			this._boxes = _move.FindById<ContainerNode>("boxes");
			this._body3 = _body.FindById<ContainerNode>("body3");
			this._body4 = _body.FindById<ContainerNode>("body4");
			// "3Dbody" is stored as _3Dbody, using the same leading underscore that makes
			// digit-initial ids into legal identifiers. Nothing in this method searches inside it.
			this._3Dbody = _body.FindById<ContainerNode>("3Dbody");
			this._body2 = _body.FindById<ContainerNode>("body2");
			// From this line the field names trace the full path from the lucy node. For example,
			// _lucyrootall_bonebone2 is _lucy, then "root", "all_", "bone" and "bone2", and each
			// deeper level appends one more bone id. The name alone shows which earlier field a
			// lookup reads.
			this._lucyrootall_bonebone2 = _lucyrootall_bone.FindById<ContainerNode>("bone2");
			this._lucy_step4rootall_bonebone2 = _lucy_step4rootall_bone.FindById<ContainerNode>("bone2");
			// "bone91" is the only child looked up under "bone56" in either subtree, and nothing
			// is searched below it.
			this._lucyrootall_bone56bone91 = _lucyrootall_bone56.FindById<ContainerNode>("bone91");
			this._lucy_step4rootall_bone56bone91 = _lucy_step4rootall_bone56.FindById<ContainerNode>("bone91");
			// _back is the parent of "neck" and the two shoulder containers. Their fields _neck,
			// _backshoulderL and _backshoulderR feed the face and forearm lookups that follow.
			this._back = _movebody.FindById<ContainerNode>("back");
			// Under _boxes, "handR" and "handLdown" are looked up as ContainerNode. They are
			// different fields from the TexturedMeshNode _handR and _handLdown taken from
			// _stepslucy, and the prefix _boxes separates the names.
			this._boxeshandR = _boxes.FindById<ContainerNode>("handR");
			this._boxeshandLdown = _boxes.FindById<ContainerNode>("handLdown");
			this._boxesbox1down = _boxes.FindById<ContainerNode>("box1down");
			// This container goes into _box4down without a prefix, because the mesh lookups for
			// "box4down" went into _lucybox4down. Its child "box4up" likewise lands in _box4up.
			this._box4down = _boxes.FindById<ContainerNode>("box4down");
			this._boxesbox5down = _boxes.FindById<ContainerNode>("box5down");
			// _faceUp, taken from _body3, is the parent of the hair, eyebrow, pupil and lip
			// containers looked up next. The bare name belongs to this path, not to the "faceUp"
			// under _neck.
			this._faceUp = _body3.FindById<ContainerNode>("faceUp");
			this._body5 = _body4.FindById<ContainerNode>("body5");
			// "shoulderL" under _body4 becomes _body4shoulderL, separate from _backshoulderL under
			// _back and from the TexturedSkinnerNode _shoulderL under _lucyAnim.
			this._body4shoulderL = _body4.FindById<ContainerNode>("shoulderL");
			this._body6 = _body2.FindById<ContainerNode>("body6");
			this._lucyrootall_bonebone2bone3 = _lucyrootall_bonebone2.FindById<ContainerNode>("bone3");
			this._lucy_step4rootall_bonebone2bone3 = _lucy_step4rootall_bonebone2.FindById<ContainerNode>("bone3");
			// "neck" is searched inside _back, and its "faceUp" child becomes _neckfaceUp, the
			// root for the face containers further down.
			this._neck = _back.FindById<ContainerNode>("neck");
			this._backshoulderL = _back.FindById<ContainerNode>("shoulderL");
			this._backshoulderR = _back.FindById<ContainerNode>("shoulderR");
			this._handRbox3down = _boxeshandR.FindById<ContainerNode>("box3down");
			this._box2down = _boxeshandLdown.FindById<ContainerNode>("box2down");
			this._box1downbox1up = _boxesbox1down.FindById<ContainerNode>("box1up");
			this._box4up = _box4down.FindById<ContainerNode>("box4up");
			this._box5downbox5up = _boxesbox5down.FindById<ContainerNode>("box5up");
			// These ids repeat under _neckfaceUp later. The results from _faceUp get the bare
			// names _hairBang, _hairBack, _eyebrowR, _eyebrowL and _eyePupilR, while the later
			// ones are prefixed with _faceUp.
			this._hairBang = _faceUp.FindById<ContainerNode>("hairBang");
			this._hairBack = _faceUp.FindById<ContainerNode>("hairBack");
			this._eyebrowR = _faceUp.FindById<ContainerNode>("eyebrowR");
			this._eyebrowL = _faceUp.FindById<ContainerNode>("eyebrowL");
			// "eyePupilR" is taken from _faceUp into the bare _eyePupilR, but "eyePupilL" is only
			// looked up under _neckfaceUp and holds the bare _eyePupilL. A bare field name
			// therefore does not tell which face container a node came from.
			this._eyePupilR = _faceUp.FindById<ContainerNode>("eyePupilR");
			this._lips = _faceUp.FindById<ContainerNode>("lips");
			this._up_lips = _faceUp.FindById<ContainerNode>("up_lips");
			// The ids "r" and "l" are looked up here under _faceUp and again under _new_fase. Each
			// result keeps its parent in the field name, giving _faceUpr and _faceUpl here and
			// _new_faser and _new_fasel later.
			this._faceUpr = _faceUp.FindById<ContainerNode>("r");
			this._faceUpl = _faceUp.FindById<ContainerNode>("l");
			this._o_r = _faceUp.FindById<ContainerNode>("o_r");
			this._o_l = _faceUp.FindById<ContainerNode>("o_l");
			this._o_down = _faceUp.FindById<ContainerNode>("o_down");
			this._body7 = _body5.FindById<ContainerNode>("body7");
			this._body11 = _body5.FindById<ContainerNode>("body11");
			// "forearmL" under _body4shoulderL becomes _shoulderLforearmL and is the parent of
			// "forearmL2". The "forearmL" under _shoulderL1 is looked up later into
			// _shoulderL1forearmL.
			this._shoulderLforearmL = _body4shoulderL.FindById<ContainerNode>("forearmL");
			// "bone3" branches into "bone4", "bone54" and "bone57", each stored for both subtrees.
			// Each of these fields is the search root for its own line of deeper bones.
			this._lucyrootall_bonebone2bone3bone4 = _lucyrootall_bonebone2bone3.FindById<ContainerNode>("bone4");
			this._lucy_step4rootall_bonebone2bone3bone4 = _lucy_step4rootall_bonebone2bone3.FindById<ContainerNode>("bone4");
			this._lucyrootall_bonebone2bone3bone54 = _lucyrootall_bonebone2bone3.FindById<ContainerNode>("bone54");
			this._lucy_step4rootall_bonebone2bone3bone54 = _lucy_step4rootall_bonebone2bone3.FindById<ContainerNode>("bone54");
			this._lucyrootall_bonebone2bone3bone57 = _lucyrootall_bonebone2bone3.FindById<ContainerNode>("bone57");
			this._lucy_step4rootall_bonebone2bone3bone57 = _lucy_step4rootall_bonebone2bone3.FindById<ContainerNode>("bone57");
			// "faceUp" is searched again, now under _neck. This result is the parent of
			// "faceDown", "new_fase", "3Dface" and the second set of hair, eyebrow and pupil
			// containers.
			this._neckfaceUp = _neck.FindById<ContainerNode>("faceUp");
			this._shoulderL1 = _backshoulderL.FindById<ContainerNode>("shoulderL1");
			this._shoulderR1 = _backshoulderR.FindById<ContainerNode>("shoulderR1");
			this._box3downbox3up = _handRbox3down.FindById<ContainerNode>("box3up");
			this._box2up = _box2down.FindById<ContainerNode>("box2up");
			// "iamm", "upp_n_lips" and "teeeeth" are looked up with these exact spellings under
			// _lips. No further lookups start from them.
			this._iamm = _lips.FindById<ContainerNode>("iamm");
			this._upp_n_lips = _lips.FindById<ContainerNode>("upp_n_lips");
			this._teeeeth = _lips.FindById<ContainerNode>("teeeeth");
			// The body containers form chains, with "body7", "body8" and "body9" on one line and
			// "body11" to "body14" on the other. Each link is searched from the previous one, so
			// the chain order must be kept.
			this._body8 = _body7.FindById<ContainerNode>("body8");
			this._body12 = _body11.FindById<ContainerNode>("body12");
			this._forearmL2 = _shoulderLforearmL.FindById<ContainerNode>("forearmL2");
			// "bone5" is where the main bone line branches four ways: "bone6", "bone13", "bone21"
			// and "bone41" are all looked up from it in both subtrees.
			this._lucyrootall_bonebone2bone3bone4bone5 = _lucyrootall_bonebone2bone3bone4.FindById<ContainerNode>("bone5");
			this._lucy_step4rootall_bonebone2bone3bone4bone5 = _lucy_step4rootall_bonebone2bone3bone4.FindById<ContainerNode>("bone5");
			this._lucyrootall_bonebone2bone3bone54bone55 = _lucyrootall_bonebone2bone3bone54.FindById<ContainerNode>("bone55");
			this._lucy_step4rootall_bonebone2bone3bone54bone55 = _lucy_step4rootall_bonebone2bone3bone54.FindById<ContainerNode>("bone55");
			this._lucyrootall_bonebone2bone3bone54bone92 = _lucyrootall_bonebone2bone3bone54.FindById<ContainerNode>("bone92");
			this._lucy_step4rootall_bonebone2bone3bone54bone92 = _lucy_step4rootall_bonebone2bone3bone54.FindById<ContainerNode>("bone92");
			this._lucyrootall_bonebone2bone3bone57bone58 = _lucyrootall_bonebone2bone3bone57.FindById<ContainerNode>("bone58");
			this._lucy_step4rootall_bonebone2bone3bone57bone58 = _lucy_step4rootall_bonebone2bone3bone57.FindById<ContainerNode>("bone58");
			// "faceDown" and the other children of _neckfaceUp need only that one field, so they
			// can sit together here in any order among themselves.
			this._faceDown = _neckfaceUp.FindById<ContainerNode>("faceDown");
			this._faceUphairBang = _neckfaceUp.FindById<ContainerNode>("hairBang");
			this._faceUpeyebrowR = _neckfaceUp.FindById<ContainerNode>("eyebrowR");
			this._faceUpeyebrowL = _neckfaceUp.FindById<ContainerNode>("eyebrowL");
			this._eyePupilL = _neckfaceUp.FindById<ContainerNode>("eyePupilL");
			this._faceUpeyePupilR = _neckfaceUp.FindById<ContainerNode>("eyePupilR");
			this._faceUphairBack = _neckfaceUp.FindById<ContainerNode>("hairBack");
			this._hairL = _neckfaceUp.FindById<ContainerNode>("hairL");
			// "3Dface" follows the same naming rule as "3Dbody", so its field is _3Dface.
			this._3Dface = _neckfaceUp.FindById<ContainerNode>("3Dface");
			this._new_fase = _neckfaceUp.FindById<ContainerNode>("new_fase");
			this._shoulderL1forearmL = _shoulderL1.FindById<ContainerNode>("forearmL");
			this._forearmR = _shoulderR1.FindById<ContainerNode>("forearmR");
			this._body9 = _body8.FindById<ContainerNode>("body9");
			this._body13 = _body12.FindById<ContainerNode>("body13");
			this._lucyrootall_bonebone2bone3bone4bone5bone6 = _lucyrootall_bonebone2bone3bone4bone5.FindById<ContainerNode>("bone6");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone6 = _lucy_step4rootall_bonebone2bone3bone4bone5.FindById<ContainerNode>("bone6");
			this._lucyrootall_bonebone2bone3bone4bone5bone13 = _lucyrootall_bonebone2bone3bone4bone5.FindById<ContainerNode>("bone13");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone13 = _lucy_step4rootall_bonebone2bone3bone4bone5.FindById<ContainerNode>("bone13");
			// "bone21" is the busiest branch, with "bone22", "bone30" and "bone72" under it, and
			// each of those runs several levels deep further down.
			this._lucyrootall_bonebone2bone3bone4bone5bone21 = _lucyrootall_bonebone2bone3bone4bone5.FindById<ContainerNode>("bone21");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21 = _lucy_step4rootall_bonebone2bone3bone4bone5.FindById<ContainerNode>("bone21");
			this._lucyrootall_bonebone2bone3bone4bone5bone41 = _lucyrootall_bonebone2bone3bone4bone5.FindById<ContainerNode>("bone41");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41 = _lucy_step4rootall_bonebone2bone3bone4bone5.FindById<ContainerNode>("bone41");
			this._lucyrootall_bonebone2bone3bone54bone55bone69 = _lucyrootall_bonebone2bone3bone54bone55.FindById<ContainerNode>("bone69");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone69 = _lucy_step4rootall_bonebone2bone3bone54bone55.FindById<ContainerNode>("bone69");
			this._lucyrootall_bonebone2bone3bone54bone55bone82 = _lucyrootall_bonebone2bone3bone54bone55.FindById<ContainerNode>("bone82");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82 = _lucy_step4rootall_bonebone2bone3bone54bone55.FindById<ContainerNode>("bone82");
			this._lucyrootall_bonebone2bone3bone57bone58bone61 = _lucyrootall_bonebone2bone3bone57bone58.FindById<ContainerNode>("bone61");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61 = _lucy_step4rootall_bonebone2bone3bone57bone58.FindById<ContainerNode>("bone61");
			// "hairBang2" is searched under _faceUphairBang, meaning the second "hairBang", under
			// _neckfaceUp. Its child "hairBang3" is found later from _hairBang2.
			this._hairBang2 = _faceUphairBang.FindById<ContainerNode>("hairBang2");
			this._new_faser = _new_fase.FindById<ContainerNode>("r");
			this._new_fasel = _new_fase.FindById<ContainerNode>("l");
			// Under _new_fase the lookups are "r", "l", "uplips", "downlips" and "jam". Only _jam
			// is searched further, for "teethh" and "mouth".
			this._uplips = _new_fase.FindById<ContainerNode>("uplips");
			this._downlips = _new_fase.FindById<ContainerNode>("downlips");
			this._jam = _new_fase.FindById<ContainerNode>("jam");
			this._body14 = _body13.FindById<ContainerNode>("body14");
			this._lucyrootall_bonebone2bone3bone4bone5bone6bone7 = _lucyrootall_bonebone2bone3bone4bone5bone6.FindById<ContainerNode>("bone7");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7 = _lucy_step4rootall_bonebone2bone3bone4bone5bone6.FindById<ContainerNode>("bone7");
			this._lucyrootall_bonebone2bone3bone4bone5bone13bone14 = _lucyrootall_bonebone2bone3bone4bone5bone13.FindById<ContainerNode>("bone14");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14 = _lucy_step4rootall_bonebone2bone3bone4bone5bone13.FindById<ContainerNode>("bone14");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone22 = _lucyrootall_bonebone2bone3bone4bone5bone21.FindById<ContainerNode>("bone22");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21.FindById<ContainerNode>("bone22");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30 = _lucyrootall_bonebone2bone3bone4bone5bone21.FindById<ContainerNode>("bone30");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21.FindById<ContainerNode>("bone30");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72 = _lucyrootall_bonebone2bone3bone4bone5bone21.FindById<ContainerNode>("bone72");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21.FindById<ContainerNode>("bone72");
			// "bone41" branches into "bone42", "bone46", "bone48", "bone50" and "bone52". Most of
			// these end one or two levels down, but "bone42" goes on to "bone45".
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone42 = _lucyrootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone42");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone42");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone46 = _lucyrootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone46");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone46 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone46");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone48 = _lucyrootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone48");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone48");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone50 = _lucyrootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone50");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone50 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone50");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone52 = _lucyrootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone52");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone52 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41.FindById<ContainerNode>("bone52");
			// "bone54" leads through "bone55" to "bone69" and "bone82". "bone82" has the most
			// direct children of any bone here: "bone83", "bone85", "bone87", "bone96" and
			// "bone101".
			this._lucyrootall_bonebone2bone3bone54bone55bone69bone70 = _lucyrootall_bonebone2bone3bone54bone55bone69.FindById<ContainerNode>("bone70");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone69bone70 = _lucy_step4rootall_bonebone2bone3bone54bone55bone69.FindById<ContainerNode>("bone70");
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone83 = _lucyrootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone83");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone83 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone83");
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone85 = _lucyrootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone85");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone85 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone85");
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone87 = _lucyrootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone87");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone87 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone87");
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone96 = _lucyrootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone96");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone96 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone96");
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone101 = _lucyrootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone101");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone101 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82.FindById<ContainerNode>("bone101");
			// Under "bone61", the children "bone62", "bone88", "bone93" and "bone99" are each
			// stored for both subtrees. Each child is followed by its own short chain further
			// down.
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone62 = _lucyrootall_bonebone2bone3bone57bone58bone61.FindById<ContainerNode>("bone62");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone62 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61.FindById<ContainerNode>("bone62");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone88 = _lucyrootall_bonebone2bone3bone57bone58bone61.FindById<ContainerNode>("bone88");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone88 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61.FindById<ContainerNode>("bone88");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone93 = _lucyrootall_bonebone2bone3bone57bone58bone61.FindById<ContainerNode>("bone93");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone93 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61.FindById<ContainerNode>("bone93");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone99 = _lucyrootall_bonebone2bone3bone57bone58bone61.FindById<ContainerNode>("bone99");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone99 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61.FindById<ContainerNode>("bone99");
			// _hairBang3 is the last lookup in the hair chain and the third level reached from
			// _neckfaceUp.
			this._hairBang3 = _hairBang2.FindById<ContainerNode>("hairBang3");
			this._teethh = _jam.FindById<ContainerNode>("teethh");
			this._mouth = _jam.FindById<ContainerNode>("mouth");
			// The bone levels keep the same order: first every lookup at one depth for both
			// subtrees, then the next depth. For example, "bone8" needs the "bone7" fields from
			// the block above.
			this._lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8 = _lucyrootall_bonebone2bone3bone4bone5bone6bone7.FindById<ContainerNode>("bone8");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8 = _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7.FindById<ContainerNode>("bone8");
			this._lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15 = _lucyrootall_bonebone2bone3bone4bone5bone13bone14.FindById<ContainerNode>("bone15");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15 = _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14.FindById<ContainerNode>("bone15");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23 = _lucyrootall_bonebone2bone3bone4bone5bone21bone22.FindById<ContainerNode>("bone23");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22.FindById<ContainerNode>("bone23");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30.FindById<ContainerNode>("bone31");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30.FindById<ContainerNode>("bone31");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72.FindById<ContainerNode>("bone73");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72.FindById<ContainerNode>("bone73");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone42bone43 = _lucyrootall_bonebone2bone3bone4bone5bone41bone42.FindById<ContainerNode>("bone43");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42bone43 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42.FindById<ContainerNode>("bone43");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone46bone47 = _lucyrootall_bonebone2bone3bone4bone5bone41bone46.FindById<ContainerNode>("bone47");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone46bone47 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone46.FindById<ContainerNode>("bone47");
			// "bone46" has two children, "bone47" and "bone67", and "bone48" has three, "bone49",
			// "bone59" and "bone68". None of these five is searched deeper.
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone46bone67 = _lucyrootall_bonebone2bone3bone4bone5bone41bone46.FindById<ContainerNode>("bone67");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone46bone67 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone46.FindById<ContainerNode>("bone67");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone48bone49 = _lucyrootall_bonebone2bone3bone4bone5bone41bone48.FindById<ContainerNode>("bone49");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48bone49 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48.FindById<ContainerNode>("bone49");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone48bone59 = _lucyrootall_bonebone2bone3bone4bone5bone41bone48.FindById<ContainerNode>("bone59");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48bone59 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48.FindById<ContainerNode>("bone59");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone48bone68 = _lucyrootall_bonebone2bone3bone4bone5bone41bone48.FindById<ContainerNode>("bone68");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48bone68 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone48.FindById<ContainerNode>("bone68");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone50bone51 = _lucyrootall_bonebone2bone3bone4bone5bone41bone50.FindById<ContainerNode>("bone51");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone50bone51 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone50.FindById<ContainerNode>("bone51");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone52bone53 = _lucyrootall_bonebone2bone3bone4bone5bone41bone52.FindById<ContainerNode>("bone53");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone52bone53 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone52.FindById<ContainerNode>("bone53");
			this._lucyrootall_bonebone2bone3bone54bone55bone69bone70bone71 = _lucyrootall_bonebone2bone3bone54bone55bone69bone70.FindById<ContainerNode>("bone71");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone69bone70bone71 = _lucy_step4rootall_bonebone2bone3bone54bone55bone69bone70.FindById<ContainerNode>("bone71");
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone83bone84 = _lucyrootall_bonebone2bone3bone54bone55bone82bone83.FindById<ContainerNode>("bone84");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone83bone84 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone83.FindById<ContainerNode>("bone84");
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone85bone86 = _lucyrootall_bonebone2bone3bone54bone55bone82bone85.FindById<ContainerNode>("bone86");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone85bone86 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone85.FindById<ContainerNode>("bone86");
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone96bone97 = _lucyrootall_bonebone2bone3bone54bone55bone82bone96.FindById<ContainerNode>("bone97");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone96bone97 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone96.FindById<ContainerNode>("bone97");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone62bone63 = _lucyrootall_bonebone2bone3bone57bone58bone61bone62.FindById<ContainerNode>("bone63");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone62bone63 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone62.FindById<ContainerNode>("bone63");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone88bone89 = _lucyrootall_bonebone2bone3bone57bone58bone61bone88.FindById<ContainerNode>("bone89");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone88bone89 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone88.FindById<ContainerNode>("bone89");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone93bone94 = _lucyrootall_bonebone2bone3bone57bone58bone61bone93.FindById<ContainerNode>("bone94");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone93bone94 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone93.FindById<ContainerNode>("bone94");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone99bone100 = _lucyrootall_bonebone2bone3bone57bone58bone61bone99.FindById<ContainerNode>("bone100");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone99bone100 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone99.FindById<ContainerNode>("bone100");
			// "bone9" continues the line that runs "bone6", "bone7", "bone8" and ends three levels
			// later at "bone12".
			this._lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9 = _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8.FindById<ContainerNode>("bone9");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9 = _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8.FindById<ContainerNode>("bone9");
			this._lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16 = _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15.FindById<ContainerNode>("bone16");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16 = _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15.FindById<ContainerNode>("bone16");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24 = _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23.FindById<ContainerNode>("bone24");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23.FindById<ContainerNode>("bone24");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31.FindById<ContainerNode>("bone32");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31.FindById<ContainerNode>("bone32");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73.FindById<ContainerNode>("bone74");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73.FindById<ContainerNode>("bone74");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone42bone43bone44 = _lucyrootall_bonebone2bone3bone4bone5bone41bone42bone43.FindById<ContainerNode>("bone44");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42bone43bone44 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42bone43.FindById<ContainerNode>("bone44");
			// "bone98" is the deepest bone reached through "bone96" and "bone97", and no lookup
			// starts from it.
			this._lucyrootall_bonebone2bone3bone54bone55bone82bone96bone97bone98 = _lucyrootall_bonebone2bone3bone54bone55bone82bone96bone97.FindById<ContainerNode>("bone98");
			this._lucy_step4rootall_bonebone2bone3bone54bone55bone82bone96bone97bone98 = _lucy_step4rootall_bonebone2bone3bone54bone55bone82bone96bone97.FindById<ContainerNode>("bone98");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone88bone89bone90 = _lucyrootall_bonebone2bone3bone57bone58bone61bone88bone89.FindById<ContainerNode>("bone90");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone88bone89bone90 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone88bone89.FindById<ContainerNode>("bone90");
			this._lucyrootall_bonebone2bone3bone57bone58bone61bone93bone94bone95 = _lucyrootall_bonebone2bone3bone57bone58bone61bone93bone94.FindById<ContainerNode>("bone95");
			this._lucy_step4rootall_bonebone2bone3bone57bone58bone61bone93bone94bone95 = _lucy_step4rootall_bonebone2bone3bone57bone58bone61bone93bone94.FindById<ContainerNode>("bone95");
			// From here only the long lines still go deeper: through "bone10", "bone17", "bone25",
			// "bone33", "bone75" and "bone45". Each new line reads the field set two lines earlier
			// for the same subtree.
			this._lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10 = _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9.FindById<ContainerNode>("bone10");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10 = _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9.FindById<ContainerNode>("bone10");
			this._lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17 = _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16.FindById<ContainerNode>("bone17");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17 = _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16.FindById<ContainerNode>("bone17");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25 = _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24.FindById<ContainerNode>("bone25");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24.FindById<ContainerNode>("bone25");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32.FindById<ContainerNode>("bone33");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32.FindById<ContainerNode>("bone33");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74.FindById<ContainerNode>("bone75");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74.FindById<ContainerNode>("bone75");
			this._lucyrootall_bonebone2bone3bone4bone5bone41bone42bone43bone44bone45 = _lucyrootall_bonebone2bone3bone4bone5bone41bone42bone43bone44.FindById<ContainerNode>("bone45");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42bone43bone44bone45 = _lucy_step4rootall_bonebone2bone3bone4bone5bone41bone42bone43bone44.FindById<ContainerNode>("bone45");
			// After "bone45" and "bone12" are stored, those two lines have no further lookups. The
			// remaining levels continue only the "bone13", "bone22", "bone30" and "bone72" lines.
			this._lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11 = _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10.FindById<ContainerNode>("bone11");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11 = _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10.FindById<ContainerNode>("bone11");
			this._lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18 = _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17.FindById<ContainerNode>("bone18");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18 = _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17.FindById<ContainerNode>("bone18");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26 = _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25.FindById<ContainerNode>("bone26");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25.FindById<ContainerNode>("bone26");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33.FindById<ContainerNode>("bone34");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33.FindById<ContainerNode>("bone34");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75.FindById<ContainerNode>("bone76");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75.FindById<ContainerNode>("bone76");
			this._lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11bone12 = _lucyrootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11.FindById<ContainerNode>("bone12");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11bone12 = _lucy_step4rootall_bonebone2bone3bone4bone5bone6bone7bone8bone9bone10bone11.FindById<ContainerNode>("bone12");
			this._lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19 = _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18.FindById<ContainerNode>("bone19");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19 = _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18.FindById<ContainerNode>("bone19");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27 = _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26.FindById<ContainerNode>("bone27");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26.FindById<ContainerNode>("bone27");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34.FindById<ContainerNode>("bone35");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34.FindById<ContainerNode>("bone35");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76.FindById<ContainerNode>("bone77");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76.FindById<ContainerNode>("bone77");
			// "bone20" is the end of the line that starts at "bone13". Its field name lists every
			// bone id from "bone" down to "bone20" on that path.
			this._lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19bone20 = _lucyrootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19.FindById<ContainerNode>("bone20");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19bone20 = _lucy_step4rootall_bonebone2bone3bone4bone5bone13bone14bone15bone16bone17bone18bone19.FindById<ContainerNode>("bone20");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28 = _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27.FindById<ContainerNode>("bone28");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27.FindById<ContainerNode>("bone28");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35.FindById<ContainerNode>("bone36");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35.FindById<ContainerNode>("bone36");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77.FindById<ContainerNode>("bone78");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77.FindById<ContainerNode>("bone78");
			// "bone29" is the last bone looked up on the "bone22" line. After this, only the
			// "bone30" and "bone72" lines continue.
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28bone29 = _lucyrootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28.FindById<ContainerNode>("bone29");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28bone29 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone22bone23bone24bone25bone26bone27bone28.FindById<ContainerNode>("bone29");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36.FindById<ContainerNode>("bone37");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36.FindById<ContainerNode>("bone37");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78.FindById<ContainerNode>("bone79");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78.FindById<ContainerNode>("bone79");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37.FindById<ContainerNode>("bone38");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37.FindById<ContainerNode>("bone38");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79.FindById<ContainerNode>("bone80");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79.FindById<ContainerNode>("bone80");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38.FindById<ContainerNode>("bone39");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38.FindById<ContainerNode>("bone39");
			// "bone81" ends the "bone72" line. From here on, only the "bone30" line goes deeper.
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80bone81 = _lucyrootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80.FindById<ContainerNode>("bone81");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80bone81 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone72bone73bone74bone75bone76bone77bone78bone79bone80.FindById<ContainerNode>("bone81");
			// "bone40" is the tenth bone below "bone30" on this line. The following lookups
			// continue from it to "bone64", "bone65" and "bone66".
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39.FindById<ContainerNode>("bone40");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39.FindById<ContainerNode>("bone40");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40.FindById<ContainerNode>("bone64");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40.FindById<ContainerNode>("bone64");
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64.FindById<ContainerNode>("bone65");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64.FindById<ContainerNode>("bone65");
			// "bone66" is the deepest bone stored for either subtree. Its field name records the
			// entire path, and any deeper bone added later would need a line after this one,
			// reading this field.
			this._lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65bone66 = _lucyrootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65.FindById<ContainerNode>("bone66");
			this._lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65bone66 = _lucy_step4rootall_bonebone2bone3bone4bone5bone21bone30bone31bone32bone33bone34bone35bone36bone37bone38bone39bone40bone64bone65.FindById<ContainerNode>("bone66");
			// The base implementation is called only after every field in this method has been
			// assigned. Moving this call earlier would let the base logic run while these fields
			// still hold their default null.
			base.InitializeComponents();
		}
	}
}
