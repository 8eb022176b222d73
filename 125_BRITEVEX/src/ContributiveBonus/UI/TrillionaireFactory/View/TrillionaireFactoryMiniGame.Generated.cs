/*
 * Binds the mini-game's scene to typed fields by looking up each node by its string id, so the
 * rest of the class can reach the wheel, its eight sectors, the progress bar, buttons, render
 * targets, sound-named nodes and the rigged character without searching again. The one method
 * walks the scene tree from the top down. A few nodes come straight from _sceneObject, most start
 * from _main, and deeper nodes are searched inside a field that an earlier line has already
 * filled. The order of the lines is therefore a dependency order, and the base
 * InitializeComponents runs only after every field is assigned.
 */
namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
	using Monosyne;
	using Monosyne.Scene.V3;
	using Monosyne.Scene.V3.Widgets;
	using SF.Common.UI;

	public partial class TrillionaireFactoryMiniGame
	{
		/// <summary>
		/// Each lookup names the node type it expects, such as ControlNode, ContainerNode,
		/// ButtonNode, ProgressBarNode, BitmapTextNode, RenderTargetNode or TexturedSkinnerNode, so
		/// the fields can be used with those types. A lookup never depends on a field assigned
		/// later in the method.
		/// </summary>
		protected override void InitializeComponents()
		{
			// _main has to be assigned first, because every lookup below except the next five
			// searches inside it or inside one of its descendants.
			_main = _sceneObject.FindById<ControlNode>("main");
			// This node and the other four sound-named nodes up to _background_sound are searched
			// from _sceneObject, not from _main, so they are resolved from the whole scene.
			_sound_ticker_0 = _sceneObject.FindById<ControlNode>("sound_ticker_0");
			_anticipation_sound = _sceneObject.FindById<ControlNode>("anticipation_sound");
			_sound_ticker_1 = _sceneObject.FindById<ControlNode>("sound_ticker_1");
			_sound_ticker_2 = _sceneObject.FindById<ControlNode>("sound_ticker_2");
			_background_sound = _sceneObject.FindById<ControlNode>("background_sound");
			// From here on, each search is scoped to _main, so an id only has to be unique within
			// that subtree for these lookups.
			_wheel_bg = _main.FindById<ControlNode>("wheel_bg");
			// _wheel_fun is fetched as a ContainerNode because it becomes the search root for the
			// sectors node and the eight sector containers further down.
			_wheel_fun = _main.FindById<ContainerNode>("wheel_fun");
			_default_lights = _main.FindById<ControlNode>("default_lights");
			_additional_sectors = _main.FindById<ControlNode>("additional_sectors");
			// Typed as ProgressBarNode, and later used as the parent for the progress background,
			// start animation, info button, amount text, stage node and percent text.
			_progress_bar = _main.FindById<ProgressBarNode>("progress_bar");
			// Forty indicator nodes, numbered 0 to 39, each get their own field. They are looked
			// up one by one, not as a collection.
			_indicator_anim_0 = _main.FindById<ControlNode>("indicator_anim_0");
			_indicator_anim_1 = _main.FindById<ControlNode>("indicator_anim_1");
			_indicator_anim_2 = _main.FindById<ControlNode>("indicator_anim_2");
			_indicator_anim_3 = _main.FindById<ControlNode>("indicator_anim_3");
			_indicator_anim_4 = _main.FindById<ControlNode>("indicator_anim_4");
			_indicator_anim_5 = _main.FindById<ControlNode>("indicator_anim_5");
			_indicator_anim_6 = _main.FindById<ControlNode>("indicator_anim_6");
			_indicator_anim_7 = _main.FindById<ControlNode>("indicator_anim_7");
			_indicator_anim_8 = _main.FindById<ControlNode>("indicator_anim_8");
			_indicator_anim_9 = _main.FindById<ControlNode>("indicator_anim_9");
			_indicator_anim_10 = _main.FindById<ControlNode>("indicator_anim_10");
			_indicator_anim_11 = _main.FindById<ControlNode>("indicator_anim_11");
			_indicator_anim_12 = _main.FindById<ControlNode>("indicator_anim_12");
			_indicator_anim_13 = _main.FindById<ControlNode>("indicator_anim_13");
			_indicator_anim_14 = _main.FindById<ControlNode>("indicator_anim_14");
			_indicator_anim_15 = _main.FindById<ControlNode>("indicator_anim_15");
			_indicator_anim_16 = _main.FindById<ControlNode>("indicator_anim_16");
			_indicator_anim_17 = _main.FindById<ControlNode>("indicator_anim_17");
			_indicator_anim_18 = _main.FindById<ControlNode>("indicator_anim_18");
			_indicator_anim_19 = _main.FindById<ControlNode>("indicator_anim_19");
			_indicator_anim_20 = _main.FindById<ControlNode>("indicator_anim_20");
			_indicator_anim_21 = _main.FindById<ControlNode>("indicator_anim_21");
			_indicator_anim_22 = _main.FindById<ControlNode>("indicator_anim_22");
			_indicator_anim_23 = _main.FindById<ControlNode>("indicator_anim_23");
			_indicator_anim_24 = _main.FindById<ControlNode>("indicator_anim_24");
			_indicator_anim_25 = _main.FindById<ControlNode>("indicator_anim_25");
			_indicator_anim_26 = _main.FindById<ControlNode>("indicator_anim_26");
			_indicator_anim_27 = _main.FindById<ControlNode>("indicator_anim_27");
			_indicator_anim_28 = _main.FindById<ControlNode>("indicator_anim_28");
			_indicator_anim_29 = _main.FindById<ControlNode>("indicator_anim_29");
			_indicator_anim_30 = _main.FindById<ControlNode>("indicator_anim_30");
			_indicator_anim_31 = _main.FindById<ControlNode>("indicator_anim_31");
			_indicator_anim_32 = _main.FindById<ControlNode>("indicator_anim_32");
			_indicator_anim_33 = _main.FindById<ControlNode>("indicator_anim_33");
			_indicator_anim_34 = _main.FindById<ControlNode>("indicator_anim_34");
			_indicator_anim_35 = _main.FindById<ControlNode>("indicator_anim_35");
			_indicator_anim_36 = _main.FindById<ControlNode>("indicator_anim_36");
			_indicator_anim_37 = _main.FindById<ControlNode>("indicator_anim_37");
			_indicator_anim_38 = _main.FindById<ControlNode>("indicator_anim_38");
			_indicator_anim_39 = _main.FindById<ControlNode>("indicator_anim_39");
			// _ledy is the parent for every Girl_ skinned mesh found below, and for the root
			// container that holds the bone hierarchy.
			_ledy = _main.FindById<ControlNode>("ledy");
			_lady_states = _main.FindById<ControlNode>("lady_states");
			// This is only the container. The button inside it, btn_backToGame, is resolved
			// further down once this field is set.
			_btn_back_to_game = _main.FindById<ControlNode>("btn_back_to_game");
			_btn = _main.FindById<ButtonNode>("btn");
			_btn_states = _main.FindById<ControlNode>("btn_states");
			_lights_states = _main.FindById<ControlNode>("lights_states");
			// The render targets are looked up in the order 1, 0, 2, 3. Sibling order does not
			// matter here, because each one is only needed before its own render_N child is
			// resolved.
			_render_target_1 = _main.FindById<RenderTargetNode>("render_target_1");
			_render_target_0 = _main.FindById<RenderTargetNode>("render_target_0");
			_render_target_2 = _main.FindById<RenderTargetNode>("render_target_2");
			_render_target_3 = _main.FindById<RenderTargetNode>("render_target_3");
			_win_sector_anim = _main.FindById<ControlNode>("win_sector_anim");
			_tooltip = _main.FindById<ControlNode>("tooltip");
			// This is the first lookup that uses a child of _main as its root, so it has to come
			// after _wheel_fun is assigned above.
			_sectors = _wheel_fun.FindById<ControlNode>("sectors");
			// The sectors are fetched as ContainerNode, from 7 down to 0, because each is later
			// searched for its own funPoint text.
			_sector_7 = _wheel_fun.FindById<ContainerNode>("sector_7");
			_sector_6 = _wheel_fun.FindById<ContainerNode>("sector_6");
			_sector_5 = _wheel_fun.FindById<ContainerNode>("sector_5");
			_sector_4 = _wheel_fun.FindById<ContainerNode>("sector_4");
			_sector_3 = _wheel_fun.FindById<ContainerNode>("sector_3");
			_sector_2 = _wheel_fun.FindById<ContainerNode>("sector_2");
			_sector_1 = _wheel_fun.FindById<ContainerNode>("sector_1");
			_sector_0 = _wheel_fun.FindById<ContainerNode>("sector_0");
			// The jackpot, added, name and tooltip text nodes are searched inside
			// _additional_sectors, not directly in _main.
			_shadow = _additional_sectors.FindById<ControlNode>("shadow");
			_jp_txt = _additional_sectors.FindById<BitmapTextNode>("jp_txt");
			_added = _additional_sectors.FindById<BitmapTextNode>("added");
			_name_txt = _additional_sectors.FindById<BitmapTextNode>("name_txt");
			_txtToolIt = _additional_sectors.FindById<BitmapTextNode>("txtToolIt");
			// These six lookups depend on _progress_bar, which is assigned above. The stage node
			// found here is searched again later for txt_stage.
			_progress_bg = _progress_bar.FindById<ControlNode>("progress_bg");
			_startAnim = _progress_bar.FindById<ControlNode>("startAnim");
			_i_btn = _progress_bar.FindById<ButtonNode>("i_btn");
			_txt_amount = _progress_bar.FindById<BitmapTextNode>("txt_amount");
			_stage = _progress_bar.FindById<ControlNode>("stage");
			_points_percent = _progress_bar.FindById<BitmapTextNode>("points_percent");
			// _root is a ContainerNode so it can serve as the start of the bone chain: root, then
			// position_bone, then Girl_Body.
			_root = _ledy.FindById<ContainerNode>("root");
			// The skinned meshes hang directly under _ledy. Many of their ids, such as Girl_Body,
			// Girl_Hand_right and Girl_tongue, reappear later as ContainerNode bones under other
			// parents.
			_girl_Leg_right = _ledy.FindById<TexturedSkinnerNode>("Girl_Leg_right");
			_girl_Legs_left = _ledy.FindById<TexturedSkinnerNode>("Girl_Legs_left");
			_girl_hair_back = _ledy.FindById<TexturedSkinnerNode>("Girl_hair_back");
			_girl_Hand_right = _ledy.FindById<TexturedSkinnerNode>("Girl_Hand_right");
			_girl_Hand_right2 = _ledy.FindById<TexturedSkinnerNode>("Girl_Hand_right2");
			_girl_Body = _ledy.FindById<TexturedSkinnerNode>("Girl_Body");
			_girl_dress = _ledy.FindById<TexturedSkinnerNode>("Girl_dress");
			_girl_Hand_left = _ledy.FindById<TexturedSkinnerNode>("Girl_Hand_left");
			_girl_eye_L = _ledy.FindById<TexturedSkinnerNode>("Girl_eye_L");
			_girl_eye_R = _ledy.FindById<TexturedSkinnerNode>("Girl_eye_R");
			_girl_tongue = _ledy.FindById<TexturedSkinnerNode>("Girl_tongue");
			_girl_teeth_top = _ledy.FindById<TexturedSkinnerNode>("Girl_teeth_top");
			_girl_teeth_bot = _ledy.FindById<TexturedSkinnerNode>("Girl_teeth_bot");
			_girl_face = _ledy.FindById<TexturedSkinnerNode>("Girl_face");
			_girl_face_VO = _ledy.FindById<TexturedSkinnerNode>("Girl_face_VO");
			_girl_eyelashes_R = _ledy.FindById<TexturedSkinnerNode>("Girl_eyelashes_R");
			_girl_eyelashes_L = _ledy.FindById<TexturedSkinnerNode>("Girl_eyelashes_L");
			_girl_hair_Lok_LB = _ledy.FindById<TexturedSkinnerNode>("Girl_hair_Lok_LB");
			_girl_hair_Front = _ledy.FindById<TexturedSkinnerNode>("Girl_hair_Front");
			_girl_jewels_R = _ledy.FindById<TexturedSkinnerNode>("Girl_jewels_R");
			_girl_jewels_L = _ledy.FindById<TexturedSkinnerNode>("Girl_jewels_L");
			_girl_hair_Lok_R = _ledy.FindById<TexturedSkinnerNode>("Girl_hair_Lok_R");
			_girl_hair_Lok_LT = _ledy.FindById<TexturedSkinnerNode>("Girl_hair_Lok_LT");
			// This is the real button inside the back-to-game container. Its field name differs
			// from the container's only by spelling and case.
			_btn_backToGame = _btn_back_to_game.FindById<ButtonNode>("btn_backToGame");
			// Each render target is searched for its own render_N child, so render_1 is looked up
			// only under render_target_1.
			_render_1 = _render_target_1.FindById<ControlNode>("render_1");
			_render_0 = _render_target_0.FindById<ControlNode>("render_0");
			_render_2 = _render_target_2.FindById<ControlNode>("render_2");
			_render_3 = _render_target_3.FindById<ControlNode>("render_3");
			// This is the only lookup that uses FindAllById, not FindById. The same id is also
			// fetched as a single ContainerNode under the left jewels bone further down.
			_ledyGirl_Spark = _ledy.FindAllById<TexturedMeshNode>("Girl_Spark");
			// This has to come after _stage is set from _progress_bar. It is the first of the
			// second-level lookups under a node found earlier in the method.
			_txt_stage = _stage.FindById<BitmapTextNode>("txt_stage");
			// This starts the bone hierarchy. Each following level searches the field set one
			// level up, so the chain runs root, position_bone, Girl_Body, and on down.
			_position_bone = _root.FindById<ContainerNode>("position_bone");
			// Every sector holds a child with the same id, funPoint. Scoping each search to its
			// own sector container gives eight separate text nodes, and each field name carries
			// its sector's prefix.
			_sector_7funPoint = _sector_7.FindById<BitmapTextNode>("funPoint");
			_sector_6funPoint = _sector_6.FindById<BitmapTextNode>("funPoint");
			_sector_5funPoint = _sector_5.FindById<BitmapTextNode>("funPoint");
			_sector_4funPoint = _sector_4.FindById<BitmapTextNode>("funPoint");
			_sector_3funPoint = _sector_3.FindById<BitmapTextNode>("funPoint");
			_sector_2funPoint = _sector_2.FindById<BitmapTextNode>("funPoint");
			_sector_1funPoint = _sector_1.FindById<BitmapTextNode>("funPoint");
			_sector_0funPoint = _sector_0.FindById<BitmapTextNode>("funPoint");
			// Girl_Body is looked up again here as a ContainerNode under position_bone, separate
			// from the skinned mesh with the same id under _ledy. The parent is prefixed to the
			// field name to keep the two apart.
			_position_boneGirl_Body = _position_bone.FindById<ContainerNode>("Girl_Body");
			// Girl_Body2 and Girl_Body9 both hang under the Girl_Body bone. The upper body goes on
			// through Body2 and Body3, and the legs through Body9.
			_girl_Body2 = _position_boneGirl_Body.FindById<ContainerNode>("Girl_Body2");
			_girl_Body9 = _position_boneGirl_Body.FindById<ContainerNode>("Girl_Body9");
			_girl_Body3 = _girl_Body2.FindById<ContainerNode>("Girl_Body3");
			// The leg bones reuse the ids of the leg skinned meshes, so their fields carry the
			// _girl_Body9 prefix to stay apart from _girl_Legs_left and _girl_Leg_right.
			_girl_Body9Girl_Legs_left = _girl_Body9.FindById<ContainerNode>("Girl_Legs_left");
			_girl_Body9Girl_Leg_right = _girl_Body9.FindById<ContainerNode>("Girl_Leg_right");
			// Neck, Body5, Body6 and Boobs are all children of Girl_Body3. Body5 leads to the left
			// hand chain and Body6 to the right hand chain.
			_girl_Neck = _girl_Body3.FindById<ContainerNode>("Girl_Neck");
			_girl_Body5 = _girl_Body3.FindById<ContainerNode>("Girl_Body5");
			_girl_Body6 = _girl_Body3.FindById<ContainerNode>("Girl_Body6");
			_girl_Boobs = _girl_Body3.FindById<ContainerNode>("Girl_Boobs");
			_girl_Legs_left2 = _girl_Body9Girl_Legs_left.FindById<ContainerNode>("Girl_Legs_left2");
			_girl_Leg_right2 = _girl_Body9Girl_Leg_right.FindById<ContainerNode>("Girl_Leg_right2");
			// Girl_Face, with a capital F, is a bone under the neck. It is separate from the
			// skinned mesh Girl_face, which is resolved under _ledy with a different case.
			_girl_Face = _girl_Neck.FindById<ContainerNode>("Girl_Face");
			_girl_Bant = _girl_Neck.FindById<ContainerNode>("Girl_Bant");
			_girl_Body5Girl_Hand_left = _girl_Body5.FindById<ContainerNode>("Girl_Hand_left");
			_girl_Body6Girl_Hand_right = _girl_Body6.FindById<ContainerNode>("Girl_Hand_right");
			_girl_Body7 = _girl_Boobs.FindById<ContainerNode>("Girl_Body7");
			_girl_Body8 = _girl_Boobs.FindById<ContainerNode>("Girl_Body8");
			// The face splits into a center control branch, for the eyes and eyebrows, and a
			// left-right control branch, for the jewels, front hair and the face4 chain.
			_girl_face_center_control = _girl_Face.FindById<ContainerNode>("Girl_face_center_control");
			_girl_face_LR_control = _girl_Face.FindById<ContainerNode>("Girl_face_LR_control");
			_girl_FaceGirl_teeth_top = _girl_Face.FindById<ContainerNode>("Girl_teeth_top");
			_girl_FaceGirl_teeth_bot = _girl_Face.FindById<ContainerNode>("Girl_teeth_bot");
			_girl_FaceGirl_tongue = _girl_Face.FindById<ContainerNode>("Girl_tongue");
			_girl_Hand_left2 = _girl_Body5Girl_Hand_left.FindById<ContainerNode>("Girl_Hand_left2");
			_girl_Hand_rightGirl_Hand_right2 = _girl_Body6Girl_Hand_right.FindById<ContainerNode>("Girl_Hand_right2");
			// The center control branch is searched for Girl_face11, which later leads to the
			// eyebrow control, and for the eye control node.
			_girl_face11 = _girl_face_center_control.FindById<ContainerNode>("Girl_face11");
			_girl_Eyes_Control = _girl_face_center_control.FindById<ContainerNode>("Girl_Eyes_Control");
			_girl_face4 = _girl_face_LR_control.FindById<ContainerNode>("Girl_face4");
			_girl_face_LR_controlGirl_jewels_R = _girl_face_LR_control.FindById<ContainerNode>("Girl_jewels_R");
			_girl_face_LR_controlGirl_jewels_L = _girl_face_LR_control.FindById<ContainerNode>("Girl_jewels_L");
			_girl_face_LR_controlGirl_hair_Front = _girl_face_LR_control.FindById<ContainerNode>("Girl_hair_Front");
			// The hand bones are resolved as nested chains. For example, left3 fans out to left4,
			// left7, left10 and left13, and each of these goes two levels deeper, to left6, left9,
			// left12 and left15.
			_girl_Hand_left3 = _girl_Hand_left2.FindById<ContainerNode>("Girl_Hand_left3");
			_girl_Hand_right3 = _girl_Hand_rightGirl_Hand_right2.FindById<ContainerNode>("Girl_Hand_right3");
			_girl_Hand_right6 = _girl_Hand_rightGirl_Hand_right2.FindById<ContainerNode>("Girl_Hand_right6");
			// The eyebrow control can only be found after Girl_face11, because it is searched
			// inside that node, not inside the face itself.
			_girl_face_eyebrows_control = _girl_face11.FindById<ContainerNode>("Girl_face_eyebrows_control");
			_girl_face5 = _girl_face4.FindById<ContainerNode>("Girl_face5");
			_girl_jewels_R2 = _girl_face_LR_controlGirl_jewels_R.FindById<ContainerNode>("Girl_jewels_R2");
			_girl_Spark2 = _girl_face_LR_controlGirl_jewels_R.FindById<ContainerNode>("Girl_Spark2");
			_girl_jewels_L2 = _girl_face_LR_controlGirl_jewels_L.FindById<ContainerNode>("Girl_jewels_L2");
			_girl_Spark = _girl_face_LR_controlGirl_jewels_L.FindById<ContainerNode>("Girl_Spark");
			_girl_hair_Front2 = _girl_face_LR_controlGirl_hair_Front.FindById<ContainerNode>("Girl_hair_Front2");
			_girl_hair_Front6 = _girl_face_LR_controlGirl_hair_Front.FindById<ContainerNode>("Girl_hair_Front6");
			_girl_hair_FrontGirl_hair_Lok_LT = _girl_face_LR_controlGirl_hair_Front.FindById<ContainerNode>("Girl_hair_Lok_LT");
			_girl_hair_FrontGirl_hair_Lok_R = _girl_face_LR_controlGirl_hair_Front.FindById<ContainerNode>("Girl_hair_Lok_R");
			// These four lookups all search Girl_Hand_left3, so they can run in any order among
			// themselves, but all must follow the line that assigns _girl_Hand_left3.
			_girl_Hand_left4 = _girl_Hand_left3.FindById<ContainerNode>("Girl_Hand_left4");
			_girl_Hand_left7 = _girl_Hand_left3.FindById<ContainerNode>("Girl_Hand_left7");
			_girl_Hand_left10 = _girl_Hand_left3.FindById<ContainerNode>("Girl_Hand_left10");
			_girl_Hand_left13 = _girl_Hand_left3.FindById<ContainerNode>("Girl_Hand_left13");
			_girl_Hand_right4 = _girl_Hand_right3.FindById<ContainerNode>("Girl_Hand_right4");
			_girl_Hand_right7 = _girl_Hand_right6.FindById<ContainerNode>("Girl_Hand_right7");
			_girl_face6 = _girl_face5.FindById<ContainerNode>("Girl_face6");
			// The hair chains go one level per line, for example Front2, Front3, Front4, Front5.
			// Each line searches the result of the line before it at that depth.
			_girl_hair_Front3 = _girl_hair_Front2.FindById<ContainerNode>("Girl_hair_Front3");
			_girl_hair_Front7 = _girl_hair_Front6.FindById<ContainerNode>("Girl_hair_Front7");
			_girl_hair_Lok_LT2 = _girl_hair_FrontGirl_hair_Lok_LT.FindById<ContainerNode>("Girl_hair_Lok_LT2");
			_girl_hair_Lok_LT5 = _girl_hair_FrontGirl_hair_Lok_LT.FindById<ContainerNode>("Girl_hair_Lok_LT5");
			_girl_hair_Lok_R2 = _girl_hair_FrontGirl_hair_Lok_R.FindById<ContainerNode>("Girl_hair_Lok_R2");
			// From here the lookups go depth by depth, not chain by chain. Each level's lines come
			// only after all the parents they need are assigned.
			_girl_Hand_left5 = _girl_Hand_left4.FindById<ContainerNode>("Girl_Hand_left5");
			_girl_Hand_left8 = _girl_Hand_left7.FindById<ContainerNode>("Girl_Hand_left8");
			_girl_Hand_left11 = _girl_Hand_left10.FindById<ContainerNode>("Girl_Hand_left11");
			_girl_Hand_left14 = _girl_Hand_left13.FindById<ContainerNode>("Girl_Hand_left14");
			_girl_Hand_right5 = _girl_Hand_right4.FindById<ContainerNode>("Girl_Hand_right5");
			_girl_face7 = _girl_face6.FindById<ContainerNode>("Girl_face7");
			_girl_hair_Front4 = _girl_hair_Front3.FindById<ContainerNode>("Girl_hair_Front4");
			_girl_hair_Front8 = _girl_hair_Front7.FindById<ContainerNode>("Girl_hair_Front8");
			_girl_hair_Lok_LT3 = _girl_hair_Lok_LT2.FindById<ContainerNode>("Girl_hair_Lok_LT3");
			_girl_hair_Lok_LT6 = _girl_hair_Lok_LT5.FindById<ContainerNode>("Girl_hair_Lok_LT6");
			_girl_hair_Lok_R3 = _girl_hair_Lok_R2.FindById<ContainerNode>("Girl_hair_Lok_R3");
			_girl_Hand_left6 = _girl_Hand_left5.FindById<ContainerNode>("Girl_Hand_left6");
			_girl_Hand_left9 = _girl_Hand_left8.FindById<ContainerNode>("Girl_Hand_left9");
			_girl_Hand_left12 = _girl_Hand_left11.FindById<ContainerNode>("Girl_Hand_left12");
			_girl_Hand_left15 = _girl_Hand_left14.FindById<ContainerNode>("Girl_Hand_left15");
			// The face chain keeps going one node deep per level, from face6 through face10. The
			// bottom-left hair lock is then found under face10.
			_girl_face8 = _girl_face7.FindById<ContainerNode>("Girl_face8");
			_girl_hair_Front5 = _girl_hair_Front4.FindById<ContainerNode>("Girl_hair_Front5");
			_girl_hair_Lok_LT4 = _girl_hair_Lok_LT3.FindById<ContainerNode>("Girl_hair_Lok_LT4");
			_girl_hair_Lok_LT7 = _girl_hair_Lok_LT6.FindById<ContainerNode>("Girl_hair_Lok_LT7");
			_girl_hair_Lok_R4 = _girl_hair_Lok_R3.FindById<ContainerNode>("Girl_hair_Lok_R4");
			_girl_face9 = _girl_face8.FindById<ContainerNode>("Girl_face9");
			_girl_face10 = _girl_face9.FindById<ContainerNode>("Girl_face10");
			// The hair lock id reappears under face10 as a bone. The prefix in the field name
			// keeps it apart from the skinned mesh _girl_hair_Lok_LB under _ledy.
			_girl_face10Girl_hair_Lok_LB = _girl_face10.FindById<ContainerNode>("Girl_hair_Lok_LB");
			_girl_hair_Lok_LB2 = _girl_face10Girl_hair_Lok_LB.FindById<ContainerNode>("Girl_hair_Lok_LB2");
			_girl_hair_Lok_LB3 = _girl_hair_Lok_LB2.FindById<ContainerNode>("Girl_hair_Lok_LB3");
			// This runs last, after every field above is assigned, so any code reached through the
			// base implementation finds them already set.
			base.InitializeComponents();
		}
	}
}
