/*
 * Binds scene nodes to fields, once per call, when the control initialises its components.
 * Starting from _sceneObject it finds the "girlsAnimation" control node and its two children
 * "girlLeft" and "girlRight". It then repeats one identical set of lookups under each of them:
 * textured nodes are requested directly on the girl node, and a tree of container nodes is reached
 * step by step from that girl's "root". Each field name is the girl prefix followed by every id on
 * its lookup chain, and the lines are ordered so that a receiver is always assigned before it is
 * searched. Only after every field is set does control pass to base.InitializeComponents.
 */
using ContentSystem;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using System.Numerics;

namespace BRITEVEX.SilverLion.View.AdditionalResources
{
	public partial class SilverLionTapGameGirlsAnimView : SF.Common.UI.UIControlV3
	{
		/// <summary>
		/// The body is straight-line assignment with no branches, so it sets the same fields in the
		/// same order on every call. It makes 3 lookups for the shared control nodes, 202 for
		/// textured nodes (101 ids, each requested under both girls) and 498 for container nodes
		/// (249 ids, each under both girls). Calling it again repeats all 703 lookups and
		/// overwrites every field.
		/// </summary>
		protected override void InitializeComponents()
		{
			// This is the only lookup made on _sceneObject. Every later receiver descends from the
			// value stored here, so changing this id or its ControlNode type argument changes the
			// starting point of all the lookups that follow.
			this._girlsAnimation = _sceneObject.FindById<ControlNode>("girlsAnimation");
			// The two girl nodes are requested as siblings from the same receiver. From here on,
			// every id is requested twice: first on the Left field, then on the Right field in the
			// line just below. Keeping each Left line directly above its Right twin lets the two
			// sides be checked against each other line by line.
			this._girlLeft = _girlsAnimation.FindById<ControlNode>("girlLeft");
			this._girlRight = _girlsAnimation.FindById<ControlNode>("girlRight");
			// The same id "root" is requested on each girl, and the two results go to separate
			// fields that keep the girl prefix, so repeated scene ids never produce colliding
			// field names. All 249 container ids from here to the end hang off these two fields,
			// starting with the "bone" lookup further down.
			this._girlLeftroot = _girlLeft.FindById<ContainerNode>("root");
			this._girlRightroot = _girlRight.FindById<ContainerNode>("root");
			// From here down to the "bone" lookup, each textured node is requested directly on the
			// girl node, not through the container chain. These fields therefore carry only the
			// girl prefix and the id: _girlLeft plus "glow_r" gives _girlLeftglow_r. Where such a
			// node sits in the tree is not encoded in its field name.
			this._girlLeftglow_r = _girlLeft.FindById<TexturedSkinnerNode>("glow_r");
			this._girlRightglow_r = _girlRight.FindById<TexturedSkinnerNode>("glow_r");
			// Ids such as "1girl_glow" start with a digit, which a C# identifier cannot do.
			// Prefixing the girl name makes the field name legal, giving _girlLeft1girl_glow and
			// _girlRight1girl_glow. The "1girl_" and "2girl_" ids are still requested under both
			// girl nodes, so each girl gets a field for each of them.
			this._girlLeft1girl_glow = _girlLeft.FindById<TexturedSkinnerNode>("1girl_glow");
			this._girlRight1girl_glow = _girlRight.FindById<TexturedSkinnerNode>("1girl_glow");
			// Within this textured block the receiver is always _girlLeft or _girlRight, never
			// another textured field. No line in the block reads a value set by another line of
			// the block, unlike the container lines further down.
			this._girlLeft2girl_cloak_back = _girlLeft.FindById<TexturedSkinnerNode>("2girl_cloak_back");
			this._girlRight2girl_cloak_back = _girlRight.FindById<TexturedSkinnerNode>("2girl_cloak_back");
			// The type argument switches to TexturedMeshNode here, so the field has to be
			// assignable from that type. Changing the type argument therefore means changing the
			// field's type too. Only six ids in the method use this type: shadow_2, shadow_1,
			// 2girl_shield_pen3, 2girl_shield_pen2, 2girl_shield_pen1 and 2girl_shield_pen33.
			this._girlLeftshadow_2 = _girlLeft.FindById<TexturedMeshNode>("shadow_2");
			this._girlRightshadow_2 = _girlRight.FindById<TexturedMeshNode>("shadow_2");
			// shadow_1 is placed after shadow_2, but the order carries no dependency, because both
			// are requested on the girl node itself.
			this._girlLeftshadow_1 = _girlLeft.FindById<TexturedMeshNode>("shadow_1");
			this._girlRightshadow_1 = _girlRight.FindById<TexturedMeshNode>("shadow_1");
			// 2girl_cloak appears only after the shadow lookups, although 2girl_cloak_back came
			// earlier. The block follows no grouping by prefix, so searching for the literal id is
			// the reliable way to find its line.
			this._girlLeft2girl_cloak = _girlLeft.FindById<TexturedSkinnerNode>("2girl_cloak");
			this._girlRight2girl_cloak = _girlRight.FindById<TexturedSkinnerNode>("2girl_cloak");
			// The cloak ids come in several forms: 2girl_cloak_back, 2girl_cloak and 1girl_cloak.
			// All three are requested from both girl nodes, so each of them yields two fields.
			this._girlLeft1girl_cloak = _girlLeft.FindById<TexturedSkinnerNode>("1girl_cloak");
			this._girlRight1girl_cloak = _girlRight.FindById<TexturedSkinnerNode>("1girl_cloak");
			this._girlLeft2girl_hair_back = _girlLeft.FindById<TexturedSkinnerNode>("2girl_hair_back");
			this._girlRight2girl_hair_back = _girlRight.FindById<TexturedSkinnerNode>("2girl_hair_back");
			this._girlLefthand_r = _girlLeft.FindById<TexturedSkinnerNode>("hand_r");
			this._girlRighthand_r = _girlRight.FindById<TexturedSkinnerNode>("hand_r");
			// br_r_back and br2_r_back are textured ids requested on the girl node. "br_r" further
			// down is a container requested on body_head. These are different strings on different
			// receivers, so changing one leaves the other fields untouched.
			this._girlLeftbr_r_back = _girlLeft.FindById<TexturedSkinnerNode>("br_r_back");
			this._girlRightbr_r_back = _girlRight.FindById<TexturedSkinnerNode>("br_r_back");
			this._girlLeftbr2_r_back = _girlLeft.FindById<TexturedSkinnerNode>("br2_r_back");
			this._girlRightbr2_r_back = _girlRight.FindById<TexturedSkinnerNode>("br2_r_back");
			// stick opens a run of textured ids: stick, the two stic_brush ids, and stick_rope4
			// down to stick_rope1. The container ids with a "stick_bone" stem are requested
			// separately under bone and under arm_r_bone13, so these textured fields share no
			// lookup with those bones.
			this._girlLeftstick = _girlLeft.FindById<TexturedSkinnerNode>("stick");
			this._girlRightstick = _girlRight.FindById<TexturedSkinnerNode>("stick");
			// 1girl_stic_brush and 2girl_stic_brush are spelled "stic" exactly as the literal
			// passed to FindById. The field name repeats the literal, so renaming one without the
			// other breaks the naming pattern the rest of the method follows.
			this._girlLeft1girl_stic_brush = _girlLeft.FindById<TexturedSkinnerNode>("1girl_stic_brush");
			this._girlRight1girl_stic_brush = _girlRight.FindById<TexturedSkinnerNode>("1girl_stic_brush");
			this._girlLeft2girl_stic_brush = _girlLeft.FindById<TexturedSkinnerNode>("2girl_stic_brush");
			this._girlRight2girl_stic_brush = _girlRight.FindById<TexturedSkinnerNode>("2girl_stic_brush");
			// The stick_rope ids are requested in descending order, 4 down to 1. Each is searched
			// on the girl node, so the order is cosmetic, and the numeric suffix is part of the id
			// string rather than an index.
			this._girlLeftstick_rope4 = _girlLeft.FindById<TexturedSkinnerNode>("stick_rope4");
			this._girlRightstick_rope4 = _girlRight.FindById<TexturedSkinnerNode>("stick_rope4");
			this._girlLeftstick_rope3 = _girlLeft.FindById<TexturedSkinnerNode>("stick_rope3");
			this._girlRightstick_rope3 = _girlRight.FindById<TexturedSkinnerNode>("stick_rope3");
			// stick_rope2 and stick_rope1 close the rope run. Both pairs keep the Left line first
			// and the Right line second, as every pair below the girl lookups does.
			this._girlLeftstick_rope2 = _girlLeft.FindById<TexturedSkinnerNode>("stick_rope2");
			this._girlRightstick_rope2 = _girlRight.FindById<TexturedSkinnerNode>("stick_rope2");
			this._girlLeftstick_rope1 = _girlLeft.FindById<TexturedSkinnerNode>("stick_rope1");
			this._girlRightstick_rope1 = _girlRight.FindById<TexturedSkinnerNode>("stick_rope1");
			// eye2 is placed before eye. The container "eyess" under body_head is yet another id,
			// so these textured fields and that container field each need their own line if ids
			// change in the scene.
			this._girlLefteye2 = _girlLeft.FindById<TexturedSkinnerNode>("eye2");
			this._girlRighteye2 = _girlRight.FindById<TexturedSkinnerNode>("eye2");
			this._girlLefteye = _girlLeft.FindById<TexturedSkinnerNode>("eye");
			this._girlRighteye = _girlRight.FindById<TexturedSkinnerNode>("eye");
			// The pupil ids appear as 1girl_pupil1 and 1girl_pupil2, then 2girl_pupil2 before
			// 2girl_pupil1. The mismatch in order is harmless because no line here reads another's
			// result.
			this._girlLeft1girl_pupil1 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_pupil1");
			this._girlRight1girl_pupil1 = _girlRight.FindById<TexturedSkinnerNode>("1girl_pupil1");
			this._girlLeft1girl_pupil2 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_pupil2");
			this._girlRight1girl_pupil2 = _girlRight.FindById<TexturedSkinnerNode>("1girl_pupil2");
			// When a pupil id is added, its position within this block does not matter. What
			// matters is that both the Left and the Right line are present with the same literal
			// and type.
			this._girlLeft2girl_pupil2 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_pupil2");
			this._girlRight2girl_pupil2 = _girlRight.FindById<TexturedSkinnerNode>("2girl_pupil2");
			this._girlLeft2girl_pupil1 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_pupil1");
			this._girlRight2girl_pupil1 = _girlRight.FindById<TexturedSkinnerNode>("2girl_pupil1");
			// 2girl_hair3 and 2girl_hair2 are ordinary FindById lookups like their neighbours. The
			// pair that follows, for 2girl_hair1, is the exception.
			this._girlLeft2girl_hair3 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_hair3");
			this._girlRight2girl_hair3 = _girlRight.FindById<TexturedSkinnerNode>("2girl_hair3");
			this._girlLeft2girl_hair2 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_hair2");
			this._girlRight2girl_hair2 = _girlRight.FindById<TexturedSkinnerNode>("2girl_hair2");
			// This pair is the only one in the method that calls FindAllById instead of FindById.
			// The two fields therefore hold whatever FindAllById returns for "2girl_hair1", not a
			// FindById result, and code that uses them has to handle that return type. The related
			// ids 2girl_hair22 and 2girl_hair111 further down still go through FindById.
			this._girlLeft2girl_hair1 = _girlLeft.FindAllById<TexturedSkinnerNode>("2girl_hair1");
			this._girlRight2girl_hair1 = _girlRight.FindAllById<TexturedSkinnerNode>("2girl_hair1");
			// belt2cloth2 is placed before belt2cloth. belt33 and belt are requested later in the
			// block, each a separate id with its own pair of fields.
			this._girlLeftbelt2cloth2 = _girlLeft.FindById<TexturedSkinnerNode>("belt2cloth2");
			this._girlRightbelt2cloth2 = _girlRight.FindById<TexturedSkinnerNode>("belt2cloth2");
			this._girlLeftbelt2cloth = _girlLeft.FindById<TexturedSkinnerNode>("belt2cloth");
			this._girlRightbelt2cloth = _girlRight.FindById<TexturedSkinnerNode>("belt2cloth");
			// 1girl_body_pen12 and body are independent lookups on the girl node. The containers
			// body_1, body_2 and the other body_ ids are reached through root and bone instead.
			this._girlLeft1girl_body_pen12 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_body_pen12");
			this._girlRight1girl_body_pen12 = _girlRight.FindById<TexturedSkinnerNode>("1girl_body_pen12");
			// Because body is requested on the girl node, _girlLeftbody has no connection to
			// _girlLeftrootbonebone2body_1. The second is found five lookups deep, through root,
			// bone and bone2.
			this._girlLeftbody = _girlLeft.FindById<TexturedSkinnerNode>("body");
			this._girlRightbody = _girlRight.FindById<TexturedSkinnerNode>("body");
			// 2girl_head and 1girl_head are textured ids. The container "body_head", from which
			// many bone chains start, is a different id requested on body_nesk.
			this._girlLeft2girl_head = _girlLeft.FindById<TexturedSkinnerNode>("2girl_head");
			this._girlRight2girl_head = _girlRight.FindById<TexturedSkinnerNode>("2girl_head");
			this._girlLeft1girl_head = _girlLeft.FindById<TexturedSkinnerNode>("1girl_head");
			this._girlRight1girl_head = _girlRight.FindById<TexturedSkinnerNode>("1girl_head");
			// Four blink ids follow: blink2, blink1, blink22 and blink11. Each is a distinct
			// string, so blink22 is not a second result of blink2, and each becomes its own Left
			// and Right field.
			this._girlLeftblink2 = _girlLeft.FindById<TexturedSkinnerNode>("blink2");
			this._girlRightblink2 = _girlRight.FindById<TexturedSkinnerNode>("blink2");
			this._girlLeftblink1 = _girlLeft.FindById<TexturedSkinnerNode>("blink1");
			this._girlRightblink1 = _girlRight.FindById<TexturedSkinnerNode>("blink1");
			// blink22 and blink11 repeat the digits of blink2 and blink1, but they are requested
			// by their own literals. Nothing in the code links each pair.
			this._girlLeftblink22 = _girlLeft.FindById<TexturedSkinnerNode>("blink22");
			this._girlRightblink22 = _girlRight.FindById<TexturedSkinnerNode>("blink22");
			this._girlLeftblink11 = _girlLeft.FindById<TexturedSkinnerNode>("blink11");
			this._girlRightblink11 = _girlRight.FindById<TexturedSkinnerNode>("blink11");
			// The bracelet ids mix prefixes and numbers: 2girl_bracelet5, 2girl_bracelet6 and
			// 1girl_bracelet1. The leg bracelets, 1girl_bracelet_leg_r and 1girl_bracelet_leg_r2,
			// are requested later in the block.
			this._girlLeft2girl_bracelet5 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_bracelet5");
			this._girlRight2girl_bracelet5 = _girlRight.FindById<TexturedSkinnerNode>("2girl_bracelet5");
			this._girlLeft2girl_bracelet6 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_bracelet6");
			this._girlRight2girl_bracelet6 = _girlRight.FindById<TexturedSkinnerNode>("2girl_bracelet6");
			// 1girl_bracelet1 ends the first bracelet group. As in every pair of the block, the
			// Right line uses the same literal and type as the Left line above it.
			this._girlLeft1girl_bracelet1 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_bracelet1");
			this._girlRight1girl_bracelet1 = _girlRight.FindById<TexturedSkinnerNode>("1girl_bracelet1");
			// 2girl_plume and 1girl_plume are textured ids. The container chain from plum1 to
			// plum12 under body_1 uses different strings and is reached through the bone chain.
			this._girlLeft2girl_plume = _girlLeft.FindById<TexturedSkinnerNode>("2girl_plume");
			this._girlRight2girl_plume = _girlRight.FindById<TexturedSkinnerNode>("2girl_plume");
			this._girlLeft1girl_plume = _girlLeft.FindById<TexturedSkinnerNode>("1girl_plume");
			this._girlRight1girl_plume = _girlRight.FindById<TexturedSkinnerNode>("1girl_plume");
			this._girlLeftbelt33 = _girlLeft.FindById<TexturedSkinnerNode>("belt33");
			this._girlRightbelt33 = _girlRight.FindById<TexturedSkinnerNode>("belt33");
			this._girlLeftbelt = _girlLeft.FindById<TexturedSkinnerNode>("belt");
			this._girlRightbelt = _girlRight.FindById<TexturedSkinnerNode>("belt");
			// sholders_pen1_shadow and sholders_pen12 are requested here. The containers
			// body_sholderss_l and body_sholderss_r use a different spelling, so a text search for
			// one form will not find the other.
			this._girlLeftsholders_pen1_shadow = _girlLeft.FindById<TexturedSkinnerNode>("sholders_pen1_shadow");
			this._girlRightsholders_pen1_shadow = _girlRight.FindById<TexturedSkinnerNode>("sholders_pen1_shadow");
			this._girlLeftsholders_pen12 = _girlLeft.FindById<TexturedSkinnerNode>("sholders_pen12");
			this._girlRightsholders_pen12 = _girlRight.FindById<TexturedSkinnerNode>("sholders_pen12");
			// Six 2girl_singlet ids follow: 2girl_singlet_shadoww, 2girl_singlet, then
			// 2girl_singlet_pen5 down to 2girl_singlet_pen1. Each literal is passed to FindById
			// unchanged, so editing its spelling here alone changes which id is requested.
			this._girlLeft2girl_singlet_shadoww = _girlLeft.FindById<TexturedSkinnerNode>("2girl_singlet_shadoww");
			this._girlRight2girl_singlet_shadoww = _girlRight.FindById<TexturedSkinnerNode>("2girl_singlet_shadoww");
			this._girlLeft2girl_singlet = _girlLeft.FindById<TexturedSkinnerNode>("2girl_singlet");
			this._girlRight2girl_singlet = _girlRight.FindById<TexturedSkinnerNode>("2girl_singlet");
			// The 2girl_singlet_pen ids run from pen5 down to pen1. That is five literals with one
			// field per girl each, ten fields in total.
			this._girlLeft2girl_singlet_pen5 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_singlet_pen5");
			this._girlRight2girl_singlet_pen5 = _girlRight.FindById<TexturedSkinnerNode>("2girl_singlet_pen5");
			this._girlLeft2girl_singlet_pen4 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_singlet_pen4");
			this._girlRight2girl_singlet_pen4 = _girlRight.FindById<TexturedSkinnerNode>("2girl_singlet_pen4");
			this._girlLeft2girl_singlet_pen3 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_singlet_pen3");
			this._girlRight2girl_singlet_pen3 = _girlRight.FindById<TexturedSkinnerNode>("2girl_singlet_pen3");
			this._girlLeft2girl_singlet_pen2 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_singlet_pen2");
			this._girlRight2girl_singlet_pen2 = _girlRight.FindById<TexturedSkinnerNode>("2girl_singlet_pen2");
			this._girlLeft2girl_singlet_pen1 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_singlet_pen1");
			this._girlRight2girl_singlet_pen1 = _girlRight.FindById<TexturedSkinnerNode>("2girl_singlet_pen1");
			// 1girl_singlet and its five ropes, 1girl_singlet_rope5 down to 1girl_singlet_rope1,
			// use the same descending numbering as the stick_rope group. Each is a separate id
			// requested on the girl node.
			this._girlLeft1girl_singlet = _girlLeft.FindById<TexturedSkinnerNode>("1girl_singlet");
			this._girlRight1girl_singlet = _girlRight.FindById<TexturedSkinnerNode>("1girl_singlet");
			this._girlLeft1girl_singlet_rope5 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_singlet_rope5");
			this._girlRight1girl_singlet_rope5 = _girlRight.FindById<TexturedSkinnerNode>("1girl_singlet_rope5");
			this._girlLeft1girl_singlet_rope4 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_singlet_rope4");
			this._girlRight1girl_singlet_rope4 = _girlRight.FindById<TexturedSkinnerNode>("1girl_singlet_rope4");
			this._girlLeft1girl_singlet_rope3 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_singlet_rope3");
			this._girlRight1girl_singlet_rope3 = _girlRight.FindById<TexturedSkinnerNode>("1girl_singlet_rope3");
			// 1girl_singlet_rope2 and 1girl_singlet_rope1 end the singlet ropes. The rope ids
			// under stick and under 1girl_singlet share suffix numbers but are distinct strings.
			this._girlLeft1girl_singlet_rope2 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_singlet_rope2");
			this._girlRight1girl_singlet_rope2 = _girlRight.FindById<TexturedSkinnerNode>("1girl_singlet_rope2");
			this._girlLeft1girl_singlet_rope1 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_singlet_rope1");
			this._girlRight1girl_singlet_rope1 = _girlRight.FindById<TexturedSkinnerNode>("1girl_singlet_rope1");
			// The necklace pair uses the 2girl_ prefix first, then 1girl_, as many of the paired
			// ids in this block do. The prefix is part of the id, so both forms are requested from
			// each girl node.
			this._girlLeft2girl_necklace = _girlLeft.FindById<TexturedSkinnerNode>("2girl_necklace");
			this._girlRight2girl_necklace = _girlRight.FindById<TexturedSkinnerNode>("2girl_necklace");
			this._girlLeft1girl_necklace = _girlLeft.FindById<TexturedSkinnerNode>("1girl_necklace");
			this._girlRight1girl_necklace = _girlRight.FindById<TexturedSkinnerNode>("1girl_necklace");
			// 2girl_hair22 and 2girl_hair111 go through FindById like the rest of the block. Only
			// 2girl_hair1, above, uses FindAllById.
			this._girlLeft2girl_hair22 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_hair22");
			this._girlRight2girl_hair22 = _girlRight.FindById<TexturedSkinnerNode>("2girl_hair22");
			this._girlLeft2girl_hair111 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_hair111");
			this._girlRight2girl_hair111 = _girlRight.FindById<TexturedSkinnerNode>("2girl_hair111");
			// 1girl_hair2 and 1girl_hair are requested here, and 1girl_hair28 later among the cap
			// lookups. Like every textured line, 1girl_hair28 depends only on the girl node, so
			// its placement carries no dependency.
			this._girlLeft1girl_hair2 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_hair2");
			this._girlRight1girl_hair2 = _girlRight.FindById<TexturedSkinnerNode>("1girl_hair2");
			this._girlLeft1girl_hair = _girlLeft.FindById<TexturedSkinnerNode>("1girl_hair");
			this._girlRight1girl_hair = _girlRight.FindById<TexturedSkinnerNode>("1girl_hair");
			// The earring ids interleave prefixes: 1girl_earring2, 2girl_earring_shadow,
			// 1girl_earring, then 2girl_earring_pen3 to 2girl_earring_pen1, and finally
			// 2girl_earring. The container ear_bbone22 and the ear_pen ids below are different
			// strings requested under body_head.
			this._girlLeft1girl_earring2 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_earring2");
			this._girlRight1girl_earring2 = _girlRight.FindById<TexturedSkinnerNode>("1girl_earring2");
			this._girlLeft2girl_earring_shadow = _girlLeft.FindById<TexturedSkinnerNode>("2girl_earring_shadow");
			this._girlRight2girl_earring_shadow = _girlRight.FindById<TexturedSkinnerNode>("2girl_earring_shadow");
			this._girlLeft1girl_earring = _girlLeft.FindById<TexturedSkinnerNode>("1girl_earring");
			this._girlRight1girl_earring = _girlRight.FindById<TexturedSkinnerNode>("1girl_earring");
			// 2girl_earring_pen3 to pen1 run in descending order like the other pen groups, and
			// 2girl_earring itself comes after its pens.
			this._girlLeft2girl_earring_pen3 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_earring_pen3");
			this._girlRight2girl_earring_pen3 = _girlRight.FindById<TexturedSkinnerNode>("2girl_earring_pen3");
			this._girlLeft2girl_earring_pen2 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_earring_pen2");
			this._girlRight2girl_earring_pen2 = _girlRight.FindById<TexturedSkinnerNode>("2girl_earring_pen2");
			this._girlLeft2girl_earring_pen1 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_earring_pen1");
			this._girlRight2girl_earring_pen1 = _girlRight.FindById<TexturedSkinnerNode>("2girl_earring_pen1");
			this._girlLeft2girl_earring = _girlLeft.FindById<TexturedSkinnerNode>("2girl_earring");
			this._girlRight2girl_earring = _girlRight.FindById<TexturedSkinnerNode>("2girl_earring");
			// The shield ids start here, with 1girl_shield_shadow and then 1girl_shield_pen3 and
			// pen2 as skinner nodes. The 2girl_shield lookups switch between TexturedSkinnerNode
			// and TexturedMeshNode from one id to the next, so check the type argument line by
			// line when editing.
			this._girlLeft1girl_shield_shadow = _girlLeft.FindById<TexturedSkinnerNode>("1girl_shield_shadow");
			this._girlRight1girl_shield_shadow = _girlRight.FindById<TexturedSkinnerNode>("1girl_shield_shadow");
			this._girlLeft1girl_shield_pen3 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_shield_pen3");
			this._girlRight1girl_shield_pen3 = _girlRight.FindById<TexturedSkinnerNode>("1girl_shield_pen3");
			// 1girl_shield_pen2 is requested as a skinner node, whereas 2girl_shield_pen2 a few
			// lines below is requested as a mesh node. A line copied from one prefix to the other
			// has to keep its own type argument.
			this._girlLeft1girl_shield_pen2 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_shield_pen2");
			this._girlRight1girl_shield_pen2 = _girlRight.FindById<TexturedSkinnerNode>("1girl_shield_pen2");
			this._girlLeft2girl_shield_shadow = _girlLeft.FindById<TexturedSkinnerNode>("2girl_shield_shadow");
			this._girlRight2girl_shield_shadow = _girlRight.FindById<TexturedSkinnerNode>("2girl_shield_shadow");
			// 2girl_shield_pen3, pen2 and pen1 are requested as TexturedMeshNode, while
			// 2girl_shield_shadow just above is a skinner node. The related 2girl_shield_pen25,
			// 26, 27, 34 and 36 further down are skinner nodes again; of that later group only
			// 2girl_shield_pen33 is a mesh.
			this._girlLeft2girl_shield_pen3 = _girlLeft.FindById<TexturedMeshNode>("2girl_shield_pen3");
			this._girlRight2girl_shield_pen3 = _girlRight.FindById<TexturedMeshNode>("2girl_shield_pen3");
			this._girlLeft2girl_shield_pen2 = _girlLeft.FindById<TexturedMeshNode>("2girl_shield_pen2");
			this._girlRight2girl_shield_pen2 = _girlRight.FindById<TexturedMeshNode>("2girl_shield_pen2");
			// 2girl_shield_pen1 ends this run of three mesh lookups, and the lines that follow
			// return to TexturedSkinnerNode.
			this._girlLeft2girl_shield_pen1 = _girlLeft.FindById<TexturedMeshNode>("2girl_shield_pen1");
			this._girlRight2girl_shield_pen1 = _girlRight.FindById<TexturedMeshNode>("2girl_shield_pen1");
			// cap_pen4, cap_pen3 and cap_pen5 carry no 1girl_ or 2girl_ prefix; 1girl_cap_pen5 and
			// 2girl_cap_pen5 follow with one. All five are separate ids, each requested on both
			// girls.
			this._girlLeftcap_pen4 = _girlLeft.FindById<TexturedSkinnerNode>("cap_pen4");
			this._girlRightcap_pen4 = _girlRight.FindById<TexturedSkinnerNode>("cap_pen4");
			this._girlLeftcap_pen3 = _girlLeft.FindById<TexturedSkinnerNode>("cap_pen3");
			this._girlRightcap_pen3 = _girlRight.FindById<TexturedSkinnerNode>("cap_pen3");
			this._girlLeftcap_pen5 = _girlLeft.FindById<TexturedSkinnerNode>("cap_pen5");
			this._girlRightcap_pen5 = _girlRight.FindById<TexturedSkinnerNode>("cap_pen5");
			// 1girl_cap_pen5 and 2girl_cap_pen5 share a suffix with cap_pen5 above. The three
			// distinct literals give six fields.
			this._girlLeft1girl_cap_pen5 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_cap_pen5");
			this._girlRight1girl_cap_pen5 = _girlRight.FindById<TexturedSkinnerNode>("1girl_cap_pen5");
			this._girlLeft2girl_cap_pen5 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_cap_pen5");
			this._girlRight2girl_cap_pen5 = _girlRight.FindById<TexturedSkinnerNode>("2girl_cap_pen5");
			this._girlLeft1girl_hair28 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_hair28");
			this._girlRight1girl_hair28 = _girlRight.FindById<TexturedSkinnerNode>("1girl_hair28");
			// 2girl_cap_pen2, 1girl_cap_pen1, 1girl_cap_pen and cap close the cap-related textured
			// ids. The container tree under cap_bone7 is reached separately through the bone
			// chain.
			this._girlLeft2girl_cap_pen2 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_cap_pen2");
			this._girlRight2girl_cap_pen2 = _girlRight.FindById<TexturedSkinnerNode>("2girl_cap_pen2");
			this._girlLeft1girl_cap_pen1 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_cap_pen1");
			this._girlRight1girl_cap_pen1 = _girlRight.FindById<TexturedSkinnerNode>("1girl_cap_pen1");
			this._girlLeft1girl_cap_pen = _girlLeft.FindById<TexturedSkinnerNode>("1girl_cap_pen");
			this._girlRight1girl_cap_pen = _girlRight.FindById<TexturedSkinnerNode>("1girl_cap_pen");
			// cap is requested on the girl node directly, while the container cap_bone7 sits under
			// body_head, nine lookups below the girl node. The two fields share nothing but part
			// of the literal.
			this._girlLeftcap = _girlLeft.FindById<TexturedSkinnerNode>("cap");
			this._girlRightcap = _girlRight.FindById<TexturedSkinnerNode>("cap");
			// The leg bracelet pair is requested as r, then r2, and both use the 1girl_ prefix.
			this._girlLeft1girl_bracelet_leg_r = _girlLeft.FindById<TexturedSkinnerNode>("1girl_bracelet_leg_r");
			this._girlRight1girl_bracelet_leg_r = _girlRight.FindById<TexturedSkinnerNode>("1girl_bracelet_leg_r");
			this._girlLeft1girl_bracelet_leg_r2 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_bracelet_leg_r2");
			this._girlRight1girl_bracelet_leg_r2 = _girlRight.FindById<TexturedSkinnerNode>("1girl_bracelet_leg_r2");
			// 2girl_shield_pen25, pen26 and pen27 are skinner lookups. With 2girl_shield_pen33
			// right after them, the type argument changes to TexturedMeshNode for one id and back
			// again for pen34 and pen36.
			this._girlLeft2girl_shield_pen25 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_shield_pen25");
			this._girlRight2girl_shield_pen25 = _girlRight.FindById<TexturedSkinnerNode>("2girl_shield_pen25");
			this._girlLeft2girl_shield_pen26 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_shield_pen26");
			this._girlRight2girl_shield_pen26 = _girlRight.FindById<TexturedSkinnerNode>("2girl_shield_pen26");
			this._girlLeft2girl_shield_pen27 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_shield_pen27");
			this._girlRight2girl_shield_pen27 = _girlRight.FindById<TexturedSkinnerNode>("2girl_shield_pen27");
			// This is the last TexturedMeshNode lookup in the method. Every line after this pair
			// uses TexturedSkinnerNode or ContainerNode.
			this._girlLeft2girl_shield_pen33 = _girlLeft.FindById<TexturedMeshNode>("2girl_shield_pen33");
			this._girlRight2girl_shield_pen33 = _girlRight.FindById<TexturedMeshNode>("2girl_shield_pen33");
			// 2girl_shield_pen34 and pen36 return to TexturedSkinnerNode right after the pen33
			// mesh lookup, so here the type changes from one pair to the next.
			this._girlLeft2girl_shield_pen34 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_shield_pen34");
			this._girlRight2girl_shield_pen34 = _girlRight.FindById<TexturedSkinnerNode>("2girl_shield_pen34");
			this._girlLeft2girl_shield_pen36 = _girlLeft.FindById<TexturedSkinnerNode>("2girl_shield_pen36");
			this._girlRight2girl_shield_pen36 = _girlRight.FindById<TexturedSkinnerNode>("2girl_shield_pen36");
			// 1girl_shield_pen29 and 1girl_shield_pen1 come before the two base shield ids,
			// 1girl_shield and 2girl_shield, which end the textured block.
			this._girlLeft1girl_shield_pen29 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_shield_pen29");
			this._girlRight1girl_shield_pen29 = _girlRight.FindById<TexturedSkinnerNode>("1girl_shield_pen29");
			// 1girl_shield_pen1 has the same suffix as the mesh 2girl_shield_pen1 above, but it is
			// requested as TexturedSkinnerNode.
			this._girlLeft1girl_shield_pen1 = _girlLeft.FindById<TexturedSkinnerNode>("1girl_shield_pen1");
			this._girlRight1girl_shield_pen1 = _girlRight.FindById<TexturedSkinnerNode>("1girl_shield_pen1");
			this._girlLeft1girl_shield = _girlLeft.FindById<TexturedSkinnerNode>("1girl_shield");
			this._girlRight1girl_shield = _girlRight.FindById<TexturedSkinnerNode>("1girl_shield");
			// This is the last textured pair. The textured block needs the girl fields set above
			// it, but it has no ordering relation with the container block that follows, because
			// neither block reads the other's fields.
			this._girlLeft2girl_shield = _girlLeft.FindById<TexturedSkinnerNode>("2girl_shield");
			this._girlRight2girl_shield = _girlRight.FindById<TexturedSkinnerNode>("2girl_shield");
			// The container tree starts here. "bone" is searched on the root field, not on the
			// girl node, so this line must stay below the root lookups. From now on each receiver
			// is a field set by an earlier line, and the lines are sorted by depth, so every
			// receiver is assigned before use. A new child lookup has to go below its parent's
			// line.
			this._girlLeftrootbone = _girlLeftroot.FindById<ContainerNode>("bone");
			this._girlRightrootbone = _girlRightroot.FindById<ContainerNode>("bone");
			// bone2, bone16, bone17, bone18 and stick_bone29 are the five children searched on
			// bone, three lookups below the girl node. bone16 and bone18 are never used as
			// receivers in this method, so no later line depends on them.
			this._girlLeftrootbonebone2 = _girlLeftrootbone.FindById<ContainerNode>("bone2");
			this._girlRightrootbonebone2 = _girlRightrootbone.FindById<ContainerNode>("bone2");
			// bone17's only child, bone19, is searched later at depth four, so this line has to
			// stay above that one.
			this._girlLeftrootbonebone16 = _girlLeftrootbone.FindById<ContainerNode>("bone16");
			this._girlRightrootbonebone16 = _girlRightrootbone.FindById<ContainerNode>("bone16");
			this._girlLeftrootbonebone17 = _girlLeftrootbone.FindById<ContainerNode>("bone17");
			this._girlRightrootbonebone17 = _girlRightrootbone.FindById<ContainerNode>("bone17");
			this._girlLeftrootbonebone18 = _girlLeftrootbone.FindById<ContainerNode>("bone18");
			this._girlRightrootbonebone18 = _girlRightrootbone.FindById<ContainerNode>("bone18");
			// stick_bone29 starts the stick_bone branch. Four children are searched on it:
			// stick_bone30, 33, 36 and 39. Each of those heads a chain of three, for example 30,
			// 31, 32.
			this._girlLeftrootbonestick_bone29 = _girlLeftrootbone.FindById<ContainerNode>("stick_bone29");
			this._girlRightrootbonestick_bone29 = _girlRightrootbone.FindById<ContainerNode>("stick_bone29");
			// The children of bone2 start here. The field name is the full chain: _girlLeft, root,
			// bone, bone2 and body_1 joined into _girlLeftrootbonebone2body_1, four lookups below
			// the girl node. Reading the name left to right gives the receivers in the order they
			// were found.
			this._girlLeftrootbonebone2body_1 = _girlLeftrootbonebone2.FindById<ContainerNode>("body_1");
			this._girlRightrootbonebone2body_1 = _girlRightrootbonebone2.FindById<ContainerNode>("body_1");
			this._girlLeftrootbonebone2bone20 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone20");
			this._girlRightrootbonebone2bone20 = _girlRightrootbonebone2.FindById<ContainerNode>("bone20");
			this._girlLeftrootbonebone2bone21 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone21");
			this._girlRightrootbonebone2bone21 = _girlRightrootbonebone2.FindById<ContainerNode>("bone21");
			// body_ok_r and body_no_racurs are siblings searched on bone2. Neither is used as a
			// receiver later, unlike body_1, which heads the largest part of the tree.
			this._girlLeftrootbonebone2body_ok_r = _girlLeftrootbonebone2.FindById<ContainerNode>("body_ok_r");
			this._girlRightrootbonebone2body_ok_r = _girlRightrootbonebone2.FindById<ContainerNode>("body_ok_r");
			this._girlLeftrootbonebone2body_no_racurs = _girlLeftrootbonebone2.FindById<ContainerNode>("body_no_racurs");
			this._girlRightrootbonebone2body_no_racurs = _girlRightrootbonebone2.FindById<ContainerNode>("body_no_racurs");
			// bone4, bone26, bone28, bone54 and bone58 each get one child further down: bone23,
			// bone27, bone53, bone55 and bone59. bone20, bone21, bone56, bone57 and bone60 get
			// none in this method.
			this._girlLeftrootbonebone2bone4 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone4");
			this._girlRightrootbonebone2bone4 = _girlRightrootbonebone2.FindById<ContainerNode>("bone4");
			this._girlLeftrootbonebone2bone26 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone26");
			this._girlRightrootbonebone2bone26 = _girlRightrootbonebone2.FindById<ContainerNode>("bone26");
			this._girlLeftrootbonebone2bone28 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone28");
			this._girlRightrootbonebone2bone28 = _girlRightrootbonebone2.FindById<ContainerNode>("bone28");
			this._girlLeftrootbonebone2bone54 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone54");
			this._girlRightrootbonebone2bone54 = _girlRightrootbonebone2.FindById<ContainerNode>("bone54");
			this._girlLeftrootbonebone2bone56 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone56");
			this._girlRightrootbonebone2bone56 = _girlRightrootbonebone2.FindById<ContainerNode>("bone56");
			this._girlLeftrootbonebone2bone57 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone57");
			this._girlRightrootbonebone2bone57 = _girlRightrootbonebone2.FindById<ContainerNode>("bone57");
			this._girlLeftrootbonebone2bone58 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone58");
			this._girlRightrootbonebone2bone58 = _girlRightrootbonebone2.FindById<ContainerNode>("bone58");
			this._girlLeftrootbonebone2bone60 = _girlLeftrootbonebone2.FindById<ContainerNode>("bone60");
			this._girlRightrootbonebone2bone60 = _girlRightrootbonebone2.FindById<ContainerNode>("bone60");
			// bone19 is the only child searched on bone17. It sits at depth four and comes after
			// all of bone2's children, which works because it depends only on bone17, already set.
			this._girlLeftrootbonebone17bone19 = _girlLeftrootbonebone17.FindById<ContainerNode>("bone19");
			this._girlRightrootbonebone17bone19 = _girlRightrootbonebone17.FindById<ContainerNode>("bone19");
			// The four stick_bone children of stick_bone29 are found here, all from the same
			// receiver. The next links in these chains appear only after the depth-five lines for
			// the bone2 branches, following the depth ordering.
			this._girlLeftrootbonestick_bone29stick_bone30 = _girlLeftrootbonestick_bone29.FindById<ContainerNode>("stick_bone30");
			this._girlRightrootbonestick_bone29stick_bone30 = _girlRightrootbonestick_bone29.FindById<ContainerNode>("stick_bone30");
			this._girlLeftrootbonestick_bone29stick_bone33 = _girlLeftrootbonestick_bone29.FindById<ContainerNode>("stick_bone33");
			this._girlRightrootbonestick_bone29stick_bone33 = _girlRightrootbonestick_bone29.FindById<ContainerNode>("stick_bone33");
			this._girlLeftrootbonestick_bone29stick_bone36 = _girlLeftrootbonestick_bone29.FindById<ContainerNode>("stick_bone36");
			this._girlRightrootbonestick_bone29stick_bone36 = _girlRightrootbonestick_bone29.FindById<ContainerNode>("stick_bone36");
			this._girlLeftrootbonestick_bone29stick_bone39 = _girlLeftrootbonestick_bone29.FindById<ContainerNode>("stick_bone39");
			this._girlRightrootbonestick_bone29stick_bone39 = _girlRightrootbonestick_bone29.FindById<ContainerNode>("stick_bone39");
			// body_1 has three children: body_2, plum1 and body_cloth7. body_2 leads to
			// body_chest, the receiver for most of the deeper groups, so changing this pair's id
			// or type alters the starting point of most of the later lines.
			this._girlLeftrootbonebone2body_1body_2 = _girlLeftrootbonebone2body_1.FindById<ContainerNode>("body_2");
			this._girlRightrootbonebone2body_1body_2 = _girlRightrootbonebone2body_1.FindById<ContainerNode>("body_2");
			this._girlLeftrootbonebone2body_1plum1 = _girlLeftrootbonebone2body_1.FindById<ContainerNode>("plum1");
			this._girlRightrootbonebone2body_1plum1 = _girlRightrootbonebone2body_1.FindById<ContainerNode>("plum1");
			this._girlLeftrootbonebone2body_1body_cloth7 = _girlLeftrootbonebone2body_1.FindById<ContainerNode>("body_cloth7");
			this._girlRightrootbonebone2body_1body_cloth7 = _girlRightrootbonebone2body_1.FindById<ContainerNode>("body_cloth7");
			// These five pairs each add one depth-five bone under the bone2 children listed
			// earlier. None of the results is searched further.
			this._girlLeftrootbonebone2bone4bone23 = _girlLeftrootbonebone2bone4.FindById<ContainerNode>("bone23");
			this._girlRightrootbonebone2bone4bone23 = _girlRightrootbonebone2bone4.FindById<ContainerNode>("bone23");
			this._girlLeftrootbonebone2bone26bone27 = _girlLeftrootbonebone2bone26.FindById<ContainerNode>("bone27");
			this._girlRightrootbonebone2bone26bone27 = _girlRightrootbonebone2bone26.FindById<ContainerNode>("bone27");
			this._girlLeftrootbonebone2bone28bone53 = _girlLeftrootbonebone2bone28.FindById<ContainerNode>("bone53");
			this._girlRightrootbonebone2bone28bone53 = _girlRightrootbonebone2bone28.FindById<ContainerNode>("bone53");
			this._girlLeftrootbonebone2bone54bone55 = _girlLeftrootbonebone2bone54.FindById<ContainerNode>("bone55");
			this._girlRightrootbonebone2bone54bone55 = _girlRightrootbonebone2bone54.FindById<ContainerNode>("bone55");
			this._girlLeftrootbonebone2bone58bone59 = _girlLeftrootbonebone2bone58.FindById<ContainerNode>("bone59");
			this._girlRightrootbonebone2bone58bone59 = _girlRightrootbonebone2bone58.FindById<ContainerNode>("bone59");
			// These are the second links of the stick_bone chains. Each receiver was set in the
			// depth-four block, and the third links follow at depth six.
			this._girlLeftrootbonestick_bone29stick_bone30stick_bone31 = _girlLeftrootbonestick_bone29stick_bone30.FindById<ContainerNode>("stick_bone31");
			this._girlRightrootbonestick_bone29stick_bone30stick_bone31 = _girlRightrootbonestick_bone29stick_bone30.FindById<ContainerNode>("stick_bone31");
			this._girlLeftrootbonestick_bone29stick_bone33stick_bone34 = _girlLeftrootbonestick_bone29stick_bone33.FindById<ContainerNode>("stick_bone34");
			this._girlRightrootbonestick_bone29stick_bone33stick_bone34 = _girlRightrootbonestick_bone29stick_bone33.FindById<ContainerNode>("stick_bone34");
			// stick_bone37 and stick_bone40 are the second links of the last two stick chains,
			// each found on the depth-four field of its own chain.
			this._girlLeftrootbonestick_bone29stick_bone36stick_bone37 = _girlLeftrootbonestick_bone29stick_bone36.FindById<ContainerNode>("stick_bone37");
			this._girlRightrootbonestick_bone29stick_bone36stick_bone37 = _girlRightrootbonestick_bone29stick_bone36.FindById<ContainerNode>("stick_bone37");
			this._girlLeftrootbonestick_bone29stick_bone39stick_bone40 = _girlLeftrootbonestick_bone29stick_bone39.FindById<ContainerNode>("stick_bone40");
			this._girlRightrootbonestick_bone29stick_bone39stick_bone40 = _girlRightrootbonestick_bone29stick_bone39.FindById<ContainerNode>("stick_bone40");
			// body_chest, at depth six, is searched on body_2. It is the receiver for eight
			// sibling lookups at depth seven: body_nesk, body_sholderss_l, body_sholderss_r,
			// chest_ok_racurs, chest_no_racurs, bib, cloaak1 and 2girl_cloak_b.
			this._girlLeftrootbonebone2body_1body_2body_chest = _girlLeftrootbonebone2body_1body_2.FindById<ContainerNode>("body_chest");
			this._girlRightrootbonebone2body_1body_2body_chest = _girlRightrootbonebone2body_1body_2.FindById<ContainerNode>("body_chest");
			// plum1 has two children, plum2 and plum10. plum2 continues through plum3 to plum4,
			// which branches into plum5, plum6 and plum8. plum10 continues through plum11 to
			// plum12.
			this._girlLeftrootbonebone2body_1plum1plum2 = _girlLeftrootbonebone2body_1plum1.FindById<ContainerNode>("plum2");
			this._girlRightrootbonebone2body_1plum1plum2 = _girlRightrootbonebone2body_1plum1.FindById<ContainerNode>("plum2");
			this._girlLeftrootbonebone2body_1plum1plum10 = _girlLeftrootbonebone2body_1plum1.FindById<ContainerNode>("plum10");
			this._girlRightrootbonebone2body_1plum1plum10 = _girlRightrootbonebone2body_1plum1.FindById<ContainerNode>("plum10");
			// body_cloth7 branches into body_cloth3 and body_5. Each of these gets exactly one
			// child at depth seven, body_cloth4 and body_cloth6 respectively, and nothing is
			// searched below those.
			this._girlLeftrootbonebone2body_1body_cloth7body_cloth3 = _girlLeftrootbonebone2body_1body_cloth7.FindById<ContainerNode>("body_cloth3");
			this._girlRightrootbonebone2body_1body_cloth7body_cloth3 = _girlRightrootbonebone2body_1body_cloth7.FindById<ContainerNode>("body_cloth3");
			// body_5 sits beside body_cloth3 under body_cloth7 despite its body_ stem. Only the
			// receiver on the right of the line decides where a node is searched.
			this._girlLeftrootbonebone2body_1body_cloth7body_5 = _girlLeftrootbonebone2body_1body_cloth7.FindById<ContainerNode>("body_5");
			this._girlRightrootbonebone2body_1body_cloth7body_5 = _girlRightrootbonebone2body_1body_cloth7.FindById<ContainerNode>("body_5");
			// These are the last links of the four stick_bone chains, at depth six. None of these
			// fields is searched further.
			this._girlLeftrootbonestick_bone29stick_bone30stick_bone31stick_bone32 = _girlLeftrootbonestick_bone29stick_bone30stick_bone31.FindById<ContainerNode>("stick_bone32");
			this._girlRightrootbonestick_bone29stick_bone30stick_bone31stick_bone32 = _girlRightrootbonestick_bone29stick_bone30stick_bone31.FindById<ContainerNode>("stick_bone32");
			this._girlLeftrootbonestick_bone29stick_bone33stick_bone34stick_bone35 = _girlLeftrootbonestick_bone29stick_bone33stick_bone34.FindById<ContainerNode>("stick_bone35");
			this._girlRightrootbonestick_bone29stick_bone33stick_bone34stick_bone35 = _girlRightrootbonestick_bone29stick_bone33stick_bone34.FindById<ContainerNode>("stick_bone35");
			this._girlLeftrootbonestick_bone29stick_bone36stick_bone37stick_bone38 = _girlLeftrootbonestick_bone29stick_bone36stick_bone37.FindById<ContainerNode>("stick_bone38");
			this._girlRightrootbonestick_bone29stick_bone36stick_bone37stick_bone38 = _girlRightrootbonestick_bone29stick_bone36stick_bone37.FindById<ContainerNode>("stick_bone38");
			this._girlLeftrootbonestick_bone29stick_bone39stick_bone40stick_bone41 = _girlLeftrootbonestick_bone29stick_bone39stick_bone40.FindById<ContainerNode>("stick_bone41");
			this._girlRightrootbonestick_bone29stick_bone39stick_bone40stick_bone41 = _girlRightrootbonestick_bone29stick_bone39stick_bone40.FindById<ContainerNode>("stick_bone41");
			// body_nesk leads only to body_head, but body_head is the receiver for ten lookups at
			// depth nine. This short link is therefore part of the chain for every cap_bone, ear,
			// hair_head, visulka, br_l and br_r field.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_nesk = _girlLeftrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("body_nesk");
			this._girlRightrootbonebone2body_1body_2body_chestbody_nesk = _girlRightrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("body_nesk");
			// The two shoulder containers split here. body_sholderss_l gets ten children:
			// arm_l_bone9, plus body_sholderss_l2 through l18 in even numbers. body_sholderss_r
			// gets only arm_r_bone12.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l = _girlLeftrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("body_sholderss_l");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l = _girlRightrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("body_sholderss_l");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_r = _girlLeftrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("body_sholderss_r");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_r = _girlRightrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("body_sholderss_r");
			// chest_ok_racurs and chest_no_racurs are leaves in this method: they are fetched but
			// never used as receivers.
			this._girlLeftrootbonebone2body_1body_2body_chestchest_ok_racurs = _girlLeftrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("chest_ok_racurs");
			this._girlRightrootbonebone2body_1body_2body_chestchest_ok_racurs = _girlRightrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("chest_ok_racurs");
			this._girlLeftrootbonebone2body_1body_2body_chestchest_no_racurs = _girlLeftrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("chest_no_racurs");
			this._girlRightrootbonebone2body_1body_2body_chestchest_no_racurs = _girlRightrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("chest_no_racurs");
			// bib has five children, bib_pend1 to bib_pend5. Each of them gets one child whose id
			// repeats its digit, from bib_pend11 under bib_pend1 up to bib_pend55 under bib_pend5.
			this._girlLeftrootbonebone2body_1body_2body_chestbib = _girlLeftrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("bib");
			this._girlRightrootbonebone2body_1body_2body_chestbib = _girlRightrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("bib");
			// cloaak1 has four children: cloaak2, 6, 9 and 13. Their chains run to different
			// depths: cloaak2 to cloaak5, cloaak6 to cloaak8, cloaak9 to cloaak12, and cloaak13 to
			// cloaak14.
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1 = _girlLeftrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("cloaak1");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1 = _girlRightrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("cloaak1");
			// This id begins with a digit, so the field name reads ...body_chest2girl_cloak_b. The
			// id boundaries in such names cannot be read off the digits; the receiver on the right
			// of each line is the reliable guide to the chain.
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b = _girlLeftrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("2girl_cloak_b");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b = _girlRightrootbonebone2body_1body_2body_chest.FindById<ContainerNode>("2girl_cloak_b");
			// plum3 and plum11 extend the two plum branches one step each. Their receivers, plum2
			// and plum10, were set in the depth-six block.
			this._girlLeftrootbonebone2body_1plum1plum2plum3 = _girlLeftrootbonebone2body_1plum1plum2.FindById<ContainerNode>("plum3");
			this._girlRightrootbonebone2body_1plum1plum2plum3 = _girlRightrootbonebone2body_1plum1plum2.FindById<ContainerNode>("plum3");
			// plum11 is found on plum10 and leads only to plum12.
			this._girlLeftrootbonebone2body_1plum1plum10plum11 = _girlLeftrootbonebone2body_1plum1plum10.FindById<ContainerNode>("plum11");
			this._girlRightrootbonebone2body_1plum1plum10plum11 = _girlRightrootbonebone2body_1plum1plum10.FindById<ContainerNode>("plum11");
			this._girlLeftrootbonebone2body_1body_cloth7body_cloth3body_cloth4 = _girlLeftrootbonebone2body_1body_cloth7body_cloth3.FindById<ContainerNode>("body_cloth4");
			this._girlRightrootbonebone2body_1body_cloth7body_cloth3body_cloth4 = _girlRightrootbonebone2body_1body_cloth7body_cloth3.FindById<ContainerNode>("body_cloth4");
			this._girlLeftrootbonebone2body_1body_cloth7body_5body_cloth6 = _girlLeftrootbonebone2body_1body_cloth7body_5.FindById<ContainerNode>("body_cloth6");
			this._girlRightrootbonebone2body_1body_cloth7body_5body_cloth6 = _girlRightrootbonebone2body_1body_cloth7body_5.FindById<ContainerNode>("body_cloth6");
			// body_head, at depth eight, is found on body_nesk. Its field name already joins the
			// girl prefix and eight ids, and every deeper name on the head side starts with this
			// one as its prefix.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head = _girlLeftrootbonebone2body_1body_2body_chestbody_nesk.FindById<ContainerNode>("body_head");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head = _girlRightrootbonebone2body_1body_2body_chestbody_nesk.FindById<ContainerNode>("body_head");
			// arm_l_bone9 leads to arm_l_bone10 and then to shielddddds, the receiver for eight
			// children. The left shoulder's other children, body_sholderss_l2 to l18, each get
			// exactly one child numbered one higher.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("arm_l_bone9");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("arm_l_bone9");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l2");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l2");
			// body_sholderss_l4 through l18 continue the even-numbered sibling list on the same
			// receiver. Their odd-numbered children come in the depth-nine block.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l4");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l4");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l6");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l6");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l8");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l8");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l10");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l10");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l12");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l12");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l14");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l14");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l16");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l16");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l18");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l.FindById<ContainerNode>("body_sholderss_l18");
			// arm_r_bone12 is the only child searched on body_sholderss_r. Its child arm_r_bone13
			// is the receiver for brush_r_bone14 and four stick_bone lookups at depth ten.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_r.FindById<ContainerNode>("arm_r_bone12");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_r.FindById<ContainerNode>("arm_r_bone12");
			// bib_pend1 to bib_pend5 are siblings from one receiver, so their order among
			// themselves carries no dependency. Their single children come in the depth-nine
			// block.
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend1 = _girlLeftrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend1");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend1 = _girlRightrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend1");
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend2 = _girlLeftrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend2");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend2 = _girlRightrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend2");
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend3 = _girlLeftrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend3");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend3 = _girlRightrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend3");
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend4 = _girlLeftrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend4");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend4 = _girlRightrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend4");
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend5 = _girlLeftrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend5");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend5 = _girlRightrootbonebone2body_1body_2body_chestbib.FindById<ContainerNode>("bib_pend5");
			// The four cloaak children of cloaak1 are requested in ascending id order, the same
			// order in which their own children appear later.
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1.FindById<ContainerNode>("cloaak2");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2 = _girlRightrootbonebone2body_1body_2body_chestcloaak1.FindById<ContainerNode>("cloaak2");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak6 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1.FindById<ContainerNode>("cloaak6");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak6 = _girlRightrootbonebone2body_1body_2body_chestcloaak1.FindById<ContainerNode>("cloaak6");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1.FindById<ContainerNode>("cloaak9");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9 = _girlRightrootbonebone2body_1body_2body_chestcloaak1.FindById<ContainerNode>("cloaak9");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak13 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1.FindById<ContainerNode>("cloaak13");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak13 = _girlRightrootbonebone2body_1body_2body_chestcloaak1.FindById<ContainerNode>("cloaak13");
			// These names join ids that themselves start with digits: "2girl_cloak_b" plus
			// "2girl_cloak_b2" yields ...chest2girl_cloak_b2girl_cloak_b2. 2girl_cloak_b has three
			// children, b2, b6 and b11. Their chains run b2 to b5 and then b14, b6 to b10, and b11
			// to b13.
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b2 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b.FindById<ContainerNode>("2girl_cloak_b2");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b2 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b.FindById<ContainerNode>("2girl_cloak_b2");
			// 2girl_cloak_b6 and b11 are the other two children of 2girl_cloak_b, searched on the
			// same receiver as b2.
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b6 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b.FindById<ContainerNode>("2girl_cloak_b6");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b6 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b.FindById<ContainerNode>("2girl_cloak_b6");
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b11 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b.FindById<ContainerNode>("2girl_cloak_b11");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b11 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b.FindById<ContainerNode>("2girl_cloak_b11");
			// plum4 is found on plum3 and becomes the receiver for three depth-nine siblings:
			// plum5, plum6 and plum8. plum12 ends the plum10 branch.
			this._girlLeftrootbonebone2body_1plum1plum2plum3plum4 = _girlLeftrootbonebone2body_1plum1plum2plum3.FindById<ContainerNode>("plum4");
			this._girlRightrootbonebone2body_1plum1plum2plum3plum4 = _girlRightrootbonebone2body_1plum1plum2plum3.FindById<ContainerNode>("plum4");
			this._girlLeftrootbonebone2body_1plum1plum10plum11plum12 = _girlLeftrootbonebone2body_1plum1plum10plum11.FindById<ContainerNode>("plum12");
			this._girlRightrootbonebone2body_1plum1plum10plum11plum12 = _girlRightrootbonebone2body_1plum1plum10plum11.FindById<ContainerNode>("plum12");
			// body_head's ten children start here: cap_bone7, fase_ok_r, fase_no_racurs, eyess,
			// ear_bbone22, hair_head2, br_l, br_r, rr and ll. Of these, fase_ok_r, fase_no_racurs,
			// eyess, rr and ll are not searched further in this method.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("cap_bone7");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("cap_bone7");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headfase_ok_r = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("fase_ok_r");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headfase_ok_r = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("fase_ok_r");
			// fase_ok_r and fase_no_racurs are searched on body_head. chest_ok_racurs and
			// chest_no_racurs are on body_chest, and body_ok_r and body_no_racurs are on bone2, so
			// each of these ids has its own depth and receiver.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headfase_no_racurs = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("fase_no_racurs");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headfase_no_racurs = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("fase_no_racurs");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headeyess = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("eyess");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headeyess = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("eyess");
			// ear_bbone22 has four children: ear_pen1, ear_pen2, ear_pen3 and ear_bbone23. Each
			// ear_pen gets one child (ear_pen12, ear_pen22, ear_pen33), and ear_bbone23 continues
			// to ear_bbone24.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("ear_bbone22");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("ear_bbone22");
			// hair_head2 heads the deepest part of the tree. It has ten children (hair_head3, 9,
			// 13, 16, 21, 26, 32, 35, 39 and 44), each extended by further single lookups, and
			// hair_head39 also carries the visulka1 chain.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("hair_head2");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("hair_head2");
			// br_l and br_r each get a single child at depth ten, body_head3 and body_head5. The
			// similar textured ids br_r_back and br2_r_back were requested on the girl node
			// instead.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_l = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("br_l");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_l = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("br_l");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_r = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("br_r");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_r = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("br_r");
			// rr and ll are leaves: they are fetched here and never used as receivers.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headrr = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("rr");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headrr = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("rr");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headll = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("ll");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headll = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head.FindById<ContainerNode>("ll");
			// arm_l_bone10, at depth nine, is found on arm_l_bone9 and is the only receiver used
			// for shielddddds.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9.FindById<ContainerNode>("arm_l_bone10");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9.FindById<ContainerNode>("arm_l_bone10");
			// Each even-numbered body_sholderss_l child gets one child numbered one higher, so the
			// pairs run l2 to l3, l4 to l5, and so on up to l18 to l19. None of the odd ones is
			// searched further.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2body_sholderss_l3 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2.FindById<ContainerNode>("body_sholderss_l3");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2body_sholderss_l3 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2.FindById<ContainerNode>("body_sholderss_l3");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4body_sholderss_l5 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4.FindById<ContainerNode>("body_sholderss_l5");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4body_sholderss_l5 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4.FindById<ContainerNode>("body_sholderss_l5");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6body_sholderss_l7 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6.FindById<ContainerNode>("body_sholderss_l7");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6body_sholderss_l7 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6.FindById<ContainerNode>("body_sholderss_l7");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8body_sholderss_l9 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8.FindById<ContainerNode>("body_sholderss_l9");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8body_sholderss_l9 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8.FindById<ContainerNode>("body_sholderss_l9");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10body_sholderss_l11 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10.FindById<ContainerNode>("body_sholderss_l11");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10body_sholderss_l11 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10.FindById<ContainerNode>("body_sholderss_l11");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12body_sholderss_l13 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12.FindById<ContainerNode>("body_sholderss_l13");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12body_sholderss_l13 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12.FindById<ContainerNode>("body_sholderss_l13");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14body_sholderss_l15 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14.FindById<ContainerNode>("body_sholderss_l15");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14body_sholderss_l15 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14.FindById<ContainerNode>("body_sholderss_l15");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16body_sholderss_l17 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16.FindById<ContainerNode>("body_sholderss_l17");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16body_sholderss_l17 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16.FindById<ContainerNode>("body_sholderss_l17");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18body_sholderss_l19 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18.FindById<ContainerNode>("body_sholderss_l19");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18body_sholderss_l19 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18.FindById<ContainerNode>("body_sholderss_l19");
			// arm_r_bone13 extends the right shoulder chain. Its five children at depth ten are
			// brush_r_bone14 and stick_bone24, 25, 42 and 43; only brush_r_bone14 is searched
			// further, for brush_r_bone15.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12.FindById<ContainerNode>("arm_r_bone13");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12.FindById<ContainerNode>("arm_r_bone13");
			// These are the children of the five bib_pend nodes, each repeating its parent's
			// digit; bib_pend3, for instance, gets bib_pend33. All five are leaves.
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend1bib_pend11 = _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend1.FindById<ContainerNode>("bib_pend11");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend1bib_pend11 = _girlRightrootbonebone2body_1body_2body_chestbibbib_pend1.FindById<ContainerNode>("bib_pend11");
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend2bib_pend22 = _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend2.FindById<ContainerNode>("bib_pend22");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend2bib_pend22 = _girlRightrootbonebone2body_1body_2body_chestbibbib_pend2.FindById<ContainerNode>("bib_pend22");
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend3bib_pend33 = _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend3.FindById<ContainerNode>("bib_pend33");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend3bib_pend33 = _girlRightrootbonebone2body_1body_2body_chestbibbib_pend3.FindById<ContainerNode>("bib_pend33");
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend4bib_pend44 = _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend4.FindById<ContainerNode>("bib_pend44");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend4bib_pend44 = _girlRightrootbonebone2body_1body_2body_chestbibbib_pend4.FindById<ContainerNode>("bib_pend44");
			this._girlLeftrootbonebone2body_1body_2body_chestbibbib_pend5bib_pend55 = _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend5.FindById<ContainerNode>("bib_pend55");
			this._girlRightrootbonebone2body_1body_2body_chestbibbib_pend5bib_pend55 = _girlRightrootbonebone2body_1body_2body_chestbibbib_pend5.FindById<ContainerNode>("bib_pend55");
			// These are the third links of the cloaak chains. cloaak13's chain stops here at
			// cloaak14, while the other three continue.
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2.FindById<ContainerNode>("cloaak3");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2.FindById<ContainerNode>("cloaak3");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak6.FindById<ContainerNode>("cloaak7");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak6.FindById<ContainerNode>("cloaak7");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9.FindById<ContainerNode>("cloaak10");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9.FindById<ContainerNode>("cloaak10");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak13cloaak14 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak13.FindById<ContainerNode>("cloaak14");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak13cloaak14 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak13.FindById<ContainerNode>("cloaak14");
			// These are the third links of the 2girl_cloak_b chains. With the digit-led ids, the
			// name ...b22girl_cloak_b3 splits as "2girl_cloak_b2" followed by "2girl_cloak_b3".
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b3 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b2.FindById<ContainerNode>("2girl_cloak_b3");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b3 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b2.FindById<ContainerNode>("2girl_cloak_b3");
			// 2girl_cloak_b7 and b12 are the third links of the b6 and b11 chains, on receivers
			// set in the previous depth block.
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b7 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b6.FindById<ContainerNode>("2girl_cloak_b7");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b7 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b6.FindById<ContainerNode>("2girl_cloak_b7");
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b12 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b11.FindById<ContainerNode>("2girl_cloak_b12");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b12 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b11.FindById<ContainerNode>("2girl_cloak_b12");
			// plum4 gets three siblings here. plum5 is a leaf, while plum6 and plum8 each get one
			// child, plum7 and plum9.
			this._girlLeftrootbonebone2body_1plum1plum2plum3plum4plum5 = _girlLeftrootbonebone2body_1plum1plum2plum3plum4.FindById<ContainerNode>("plum5");
			this._girlRightrootbonebone2body_1plum1plum2plum3plum4plum5 = _girlRightrootbonebone2body_1plum1plum2plum3plum4.FindById<ContainerNode>("plum5");
			this._girlLeftrootbonebone2body_1plum1plum2plum3plum4plum6 = _girlLeftrootbonebone2body_1plum1plum2plum3plum4.FindById<ContainerNode>("plum6");
			this._girlRightrootbonebone2body_1plum1plum2plum3plum4plum6 = _girlRightrootbonebone2body_1plum1plum2plum3plum4.FindById<ContainerNode>("plum6");
			this._girlLeftrootbonebone2body_1plum1plum2plum3plum4plum8 = _girlLeftrootbonebone2body_1plum1plum2plum3plum4.FindById<ContainerNode>("plum8");
			this._girlRightrootbonebone2body_1plum1plum2plum3plum4plum8 = _girlRightrootbonebone2body_1plum1plum2plum3plum4.FindById<ContainerNode>("plum8");
			// cap_bone7 has six children: cap_bone8, 11, 14, 18, 22 and 29. cap_bone11 and
			// cap_bone22 each branch in two, so eight cap chains continue below this depth.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone8");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone8");
			// cap_bone11 and cap_bone14 are the second and third children of cap_bone7. cap_bone11
			// later gets two children, cap_bone12 and cap_bone32.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone11");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone11");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone14");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone14");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone18");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone18");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone22");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone22");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone29");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7.FindById<ContainerNode>("cap_bone29");
			// The ear_pen lookups all use ear_bbone22 as their receiver. ear_bbone23, at the end
			// of this group, is the fourth child and continues the ear_bbone chain.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22.FindById<ContainerNode>("ear_pen1");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22.FindById<ContainerNode>("ear_pen1");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22.FindById<ContainerNode>("ear_pen2");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22.FindById<ContainerNode>("ear_pen2");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22.FindById<ContainerNode>("ear_pen3");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22.FindById<ContainerNode>("ear_pen3");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22.FindById<ContainerNode>("ear_bbone23");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22.FindById<ContainerNode>("ear_bbone23");
			// The ten first links of hair_head2's branches are searched here, all on the same
			// receiver, at depth ten.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head3");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head3");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head9");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head9");
			// hair_head13 and hair_head16 are further first links under hair_head2. hair_head13
			// and hair_head32 get the shortest of the ten chains, three nodes each, ending at
			// hair_head15 and hair_head34.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head13");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head13");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head16");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head16");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head21");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head21");
			// hair_head26 heads the chain that reaches depth fifteen with hair_head31, the same
			// depth the hair_head3 chain reaches.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head26");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head26");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head32");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head32");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head35");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head35");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head39");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head39");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head44");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2.FindById<ContainerNode>("hair_head44");
			// body_head3 and body_head5 end the br_l and br_r chains. They reuse the body_head
			// stem but are separate lookups, made on br_l and br_r rather than on body_nesk.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_lbody_head3 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_l.FindById<ContainerNode>("body_head3");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_lbody_head3 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_l.FindById<ContainerNode>("body_head3");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_rbody_head5 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_r.FindById<ContainerNode>("body_head5");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_rbody_head5 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_r.FindById<ContainerNode>("body_head5");
			// shielddddds, at depth ten, is the receiver for eight children at the next depth. Its
			// name carries the whole left-arm chain through arm_l_bone10.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10.FindById<ContainerNode>("shielddddds");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10.FindById<ContainerNode>("shielddddds");
			// The five children of arm_r_bone13 are searched here. stick_bone24, 25, 42 and 43
			// share the stick_bone stem with the chain under bone, but they are found on a
			// different receiver.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("brush_r_bone14");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("brush_r_bone14");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone24 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("stick_bone24");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone24 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("stick_bone24");
			// stick_bone25 is a leaf. The stick_bone ids under arm_r_bone13 are 24, 25, 42 and 43,
			// and none of them has a child here.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone25 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("stick_bone25");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone25 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("stick_bone25");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone42 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("stick_bone42");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone42 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("stick_bone42");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone43 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("stick_bone43");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone43 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13.FindById<ContainerNode>("stick_bone43");
			// cloaak4, cloaak8 and cloaak11 extend three of the cloaak chains to depth ten.
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3.FindById<ContainerNode>("cloaak4");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3.FindById<ContainerNode>("cloaak4");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7cloaak8 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7.FindById<ContainerNode>("cloaak8");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7cloaak8 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7.FindById<ContainerNode>("cloaak8");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10.FindById<ContainerNode>("cloaak11");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10.FindById<ContainerNode>("cloaak11");
			// 2girl_cloak_b4, b8 and b13 extend the three 2girl_cloak_b chains to depth ten. b13
			// is the last link of the b11 chain.
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b4 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b3.FindById<ContainerNode>("2girl_cloak_b4");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b4 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b3.FindById<ContainerNode>("2girl_cloak_b4");
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b8 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b7.FindById<ContainerNode>("2girl_cloak_b8");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b8 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b7.FindById<ContainerNode>("2girl_cloak_b8");
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b122girl_cloak_b13 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b12.FindById<ContainerNode>("2girl_cloak_b13");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b122girl_cloak_b13 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b12.FindById<ContainerNode>("2girl_cloak_b13");
			// plum7 and plum9 are the deepest plum nodes, at depth ten, and both are leaves.
			this._girlLeftrootbonebone2body_1plum1plum2plum3plum4plum6plum7 = _girlLeftrootbonebone2body_1plum1plum2plum3plum4plum6.FindById<ContainerNode>("plum7");
			this._girlRightrootbonebone2body_1plum1plum2plum3plum4plum6plum7 = _girlRightrootbonebone2body_1plum1plum2plum3plum4plum6.FindById<ContainerNode>("plum7");
			this._girlLeftrootbonebone2body_1plum1plum2plum3plum4plum8plum9 = _girlLeftrootbonebone2body_1plum1plum2plum3plum4plum8.FindById<ContainerNode>("plum9");
			this._girlRightrootbonebone2body_1plum1plum2plum3plum4plum8plum9 = _girlRightrootbonebone2body_1plum1plum2plum3plum4plum8.FindById<ContainerNode>("plum9");
			// These are the eight second links of the cap chains, at depth eleven. cap_bone12 and
			// cap_bone32 share the receiver cap_bone11, and cap_bone23 and cap_bone26 share
			// cap_bone22.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8.FindById<ContainerNode>("cap_bone9");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8.FindById<ContainerNode>("cap_bone9");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11.FindById<ContainerNode>("cap_bone12");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11.FindById<ContainerNode>("cap_bone12");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11.FindById<ContainerNode>("cap_bone32");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11.FindById<ContainerNode>("cap_bone32");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14.FindById<ContainerNode>("cap_bone15");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14.FindById<ContainerNode>("cap_bone15");
			// cap_bone19 and cap_bone23 are found on cap_bone18 and cap_bone22, and each continues
			// two more steps.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18.FindById<ContainerNode>("cap_bone19");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18.FindById<ContainerNode>("cap_bone19");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22.FindById<ContainerNode>("cap_bone23");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22.FindById<ContainerNode>("cap_bone23");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22.FindById<ContainerNode>("cap_bone26");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22.FindById<ContainerNode>("cap_bone26");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29.FindById<ContainerNode>("cap_bone30");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29.FindById<ContainerNode>("cap_bone30");
			// ear_pen12, ear_pen22 and ear_pen33 end the three ear_pen chains, and ear_bbone24
			// ends the ear_bbone chain. None of them is a receiver later.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1ear_pen12 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1.FindById<ContainerNode>("ear_pen12");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1ear_pen12 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1.FindById<ContainerNode>("ear_pen12");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2ear_pen22 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2.FindById<ContainerNode>("ear_pen22");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2ear_pen22 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2.FindById<ContainerNode>("ear_pen22");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3ear_pen33 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3.FindById<ContainerNode>("ear_pen33");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3ear_pen33 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3.FindById<ContainerNode>("ear_pen33");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23ear_bbone24 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23.FindById<ContainerNode>("ear_bbone24");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23ear_bbone24 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23.FindById<ContainerNode>("ear_bbone24");
			// These are the second links of the hair_head branches. Each of the ten first links
			// gets one child here, and hair_head39 also gets visulka1, giving eleven lookups per
			// girl at depth eleven.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3.FindById<ContainerNode>("hair_head4");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3.FindById<ContainerNode>("hair_head4");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9.FindById<ContainerNode>("hair_head10");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9.FindById<ContainerNode>("hair_head10");
			// hair_head14 and hair_head17 extend the hair_head13 and hair_head16 chains.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13.FindById<ContainerNode>("hair_head14");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13.FindById<ContainerNode>("hair_head14");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16.FindById<ContainerNode>("hair_head17");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16.FindById<ContainerNode>("hair_head17");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21.FindById<ContainerNode>("hair_head22");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21.FindById<ContainerNode>("hair_head22");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26.FindById<ContainerNode>("hair_head27");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26.FindById<ContainerNode>("hair_head27");
			// hair_head33 and hair_head36 are the second links of the hair_head32 and hair_head35
			// chains.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32.FindById<ContainerNode>("hair_head33");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32.FindById<ContainerNode>("hair_head33");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35.FindById<ContainerNode>("hair_head36");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35.FindById<ContainerNode>("hair_head36");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39.FindById<ContainerNode>("hair_head40");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39.FindById<ContainerNode>("hair_head40");
			// visulka1 is the second child of hair_head39, beside hair_head40. Its chain runs
			// visulka1, visulka12, visulka13, visulka14, each found on the one before.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39.FindById<ContainerNode>("visulka1");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39.FindById<ContainerNode>("visulka1");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44.FindById<ContainerNode>("hair_head45");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44.FindById<ContainerNode>("hair_head45");
			// These are the eight children of shielddddds, in the order 2, 20, 6, 8, 10, 21, 16,
			// 18. The order follows no numeric sort, and since all share one receiver it carries
			// no dependency.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds2");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds2");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds20");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds20");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds6");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds6");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds8");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds8");
			// shielddddds10 and shielddddds21 share the receiver shielddddds. shielddddds21 is the
			// only one of the eight with two children.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds10");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds10");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds21");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds21");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds16");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds16");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds18");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds.FindById<ContainerNode>("shielddddds18");
			// brush_r_bone15 is the last link of the right-arm brush chain and a leaf.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14brush_r_bone15 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14.FindById<ContainerNode>("brush_r_bone15");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14brush_r_bone15 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14.FindById<ContainerNode>("brush_r_bone15");
			// cloaak5 and cloaak12 end the cloaak2 and cloaak9 chains at depth eleven.
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4cloaak5 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4.FindById<ContainerNode>("cloaak5");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4cloaak5 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4.FindById<ContainerNode>("cloaak5");
			this._girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11cloaak12 = _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11.FindById<ContainerNode>("cloaak12");
			this._girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11cloaak12 = _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11.FindById<ContainerNode>("cloaak12");
			// 2girl_cloak_b5 and b9 are at depth eleven. b5 then gets b14 and b9 gets b10 at depth
			// twelve, which ends both chains.
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b5 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b4.FindById<ContainerNode>("2girl_cloak_b5");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b5 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b4.FindById<ContainerNode>("2girl_cloak_b5");
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b9 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b8.FindById<ContainerNode>("2girl_cloak_b9");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b9 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b8.FindById<ContainerNode>("2girl_cloak_b9");
			// These are the third links of the cap chains, at depth twelve. cap_bone10,
			// cap_bone13, cap_bone33 and cap_bone31 are leaves, while cap_bone16, 20, 24 and 27
			// continue one step more.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9cap_bone10 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9.FindById<ContainerNode>("cap_bone10");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9cap_bone10 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9.FindById<ContainerNode>("cap_bone10");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12cap_bone13 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12.FindById<ContainerNode>("cap_bone13");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12cap_bone13 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12.FindById<ContainerNode>("cap_bone13");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32cap_bone33 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32.FindById<ContainerNode>("cap_bone33");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32cap_bone33 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32.FindById<ContainerNode>("cap_bone33");
			// cap_bone16 and cap_bone20 carry the cap_bone14 and cap_bone18 chains to depth
			// twelve; each gets one more child at depth thirteen.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15.FindById<ContainerNode>("cap_bone16");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15.FindById<ContainerNode>("cap_bone16");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19.FindById<ContainerNode>("cap_bone20");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19.FindById<ContainerNode>("cap_bone20");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23.FindById<ContainerNode>("cap_bone24");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23.FindById<ContainerNode>("cap_bone24");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26.FindById<ContainerNode>("cap_bone27");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26.FindById<ContainerNode>("cap_bone27");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30cap_bone31 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30.FindById<ContainerNode>("cap_bone31");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30cap_bone31 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30.FindById<ContainerNode>("cap_bone31");
			// These are the third links of the hair_head branches, at depth twelve. hair_head15
			// and hair_head34 are the only leaves at this depth, and hair_head41 branches into
			// hair_head42 and hair_head49.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4.FindById<ContainerNode>("hair_head5");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4.FindById<ContainerNode>("hair_head5");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10.FindById<ContainerNode>("hair_head11");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10.FindById<ContainerNode>("hair_head11");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14hair_head15 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14.FindById<ContainerNode>("hair_head15");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14hair_head15 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14.FindById<ContainerNode>("hair_head15");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17.FindById<ContainerNode>("hair_head18");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17.FindById<ContainerNode>("hair_head18");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22.FindById<ContainerNode>("hair_head23");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22.FindById<ContainerNode>("hair_head23");
			// hair_head28 continues the hair_head26 chain, which goes on to hair_head31.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27.FindById<ContainerNode>("hair_head28");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27.FindById<ContainerNode>("hair_head28");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33hair_head34 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33.FindById<ContainerNode>("hair_head34");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33hair_head34 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33.FindById<ContainerNode>("hair_head34");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36.FindById<ContainerNode>("hair_head37");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36.FindById<ContainerNode>("hair_head37");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40.FindById<ContainerNode>("hair_head41");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40.FindById<ContainerNode>("hair_head41");
			// visulka12 is searched on visulka1 and continues the visulka chain.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1.FindById<ContainerNode>("visulka12");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1.FindById<ContainerNode>("visulka12");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45.FindById<ContainerNode>("hair_head46");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45.FindById<ContainerNode>("hair_head46");
			// These are the depth-twelve links below shielddddds. shielddddds2 gets 3, 20 gets 4,
			// 6 gets 7, 8 gets 9 and 10 gets 11; 21 branches into 12 and 14; 16 gets 17 and 18
			// gets 19.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2shielddddds3 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2.FindById<ContainerNode>("shielddddds3");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2shielddddds3 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2.FindById<ContainerNode>("shielddddds3");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20.FindById<ContainerNode>("shielddddds4");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20.FindById<ContainerNode>("shielddddds4");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6shielddddds7 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6.FindById<ContainerNode>("shielddddds7");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6shielddddds7 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6.FindById<ContainerNode>("shielddddds7");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8shielddddds9 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8.FindById<ContainerNode>("shielddddds9");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8shielddddds9 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8.FindById<ContainerNode>("shielddddds9");
			// shielddddds11 ends the shielddddds10 chain. shielddddds12 and 14 start the two
			// branches under shielddddds21.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10shielddddds11 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10.FindById<ContainerNode>("shielddddds11");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10shielddddds11 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10.FindById<ContainerNode>("shielddddds11");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21.FindById<ContainerNode>("shielddddds12");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21.FindById<ContainerNode>("shielddddds12");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21.FindById<ContainerNode>("shielddddds14");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21.FindById<ContainerNode>("shielddddds14");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16shielddddds17 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16.FindById<ContainerNode>("shielddddds17");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16shielddddds17 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16.FindById<ContainerNode>("shielddddds17");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18shielddddds19 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18.FindById<ContainerNode>("shielddddds19");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18shielddddds19 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18.FindById<ContainerNode>("shielddddds19");
			// 2girl_cloak_b14 hangs under 2girl_cloak_b5, even though its number is higher than
			// that of b13 on another chain. The number in an id says nothing about its position;
			// the receiver on each line is what fixes the chain.
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b52girl_cloak_b14 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b5.FindById<ContainerNode>("2girl_cloak_b14");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b52girl_cloak_b14 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b5.FindById<ContainerNode>("2girl_cloak_b14");
			this._girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b92girl_cloak_b10 = _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b9.FindById<ContainerNode>("2girl_cloak_b10");
			this._girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b92girl_cloak_b10 = _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b9.FindById<ContainerNode>("2girl_cloak_b10");
			// The four cap chains still open end here at depth thirteen, with cap_bone17, 21, 25
			// and 28.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16cap_bone17 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16.FindById<ContainerNode>("cap_bone17");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16cap_bone17 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16.FindById<ContainerNode>("cap_bone17");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20cap_bone21 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20.FindById<ContainerNode>("cap_bone21");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20cap_bone21 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20.FindById<ContainerNode>("cap_bone21");
			// cap_bone25 and cap_bone28 end the two cap_bone22 branches.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24cap_bone25 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24.FindById<ContainerNode>("cap_bone25");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24cap_bone25 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24.FindById<ContainerNode>("cap_bone25");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27cap_bone28 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27.FindById<ContainerNode>("cap_bone28");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27cap_bone28 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27.FindById<ContainerNode>("cap_bone28");
			// These are the depth-thirteen hair links. hair_head42 and hair_head49 are both
			// searched on hair_head41, so two fields share one receiver and their names differ
			// only in the last id.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5.FindById<ContainerNode>("hair_head6");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5.FindById<ContainerNode>("hair_head6");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11hair_head12 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11.FindById<ContainerNode>("hair_head12");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11hair_head12 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11.FindById<ContainerNode>("hair_head12");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18.FindById<ContainerNode>("hair_head19");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18.FindById<ContainerNode>("hair_head19");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23.FindById<ContainerNode>("hair_head24");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23.FindById<ContainerNode>("hair_head24");
			// hair_head29 is found on hair_head28 and is the receiver for hair_head30 at depth
			// fourteen.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28.FindById<ContainerNode>("hair_head29");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28.FindById<ContainerNode>("hair_head29");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37hair_head38 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37.FindById<ContainerNode>("hair_head38");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37hair_head38 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37.FindById<ContainerNode>("hair_head38");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41.FindById<ContainerNode>("hair_head42");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41.FindById<ContainerNode>("hair_head42");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41.FindById<ContainerNode>("hair_head49");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41.FindById<ContainerNode>("hair_head49");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12.FindById<ContainerNode>("visulka13");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12.FindById<ContainerNode>("visulka13");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46.FindById<ContainerNode>("hair_head47");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46.FindById<ContainerNode>("hair_head47");
			// shielddddds5, 13 and 15 are the deepest shield containers, at depth thirteen. They
			// end the chains through shielddddds4, 12 and 14.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4shielddddds5 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4.FindById<ContainerNode>("shielddddds5");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4shielddddds5 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4.FindById<ContainerNode>("shielddddds5");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12shielddddds13 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12.FindById<ContainerNode>("shielddddds13");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12shielddddds13 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12.FindById<ContainerNode>("shielddddds13");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14shielddddds15 = _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14.FindById<ContainerNode>("shielddddds15");
			this._girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14shielddddds15 = _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14.FindById<ContainerNode>("shielddddds15");
			// These are the depth-fourteen hair links: hair_head7, 20, 25, 30, 43, 50, visulka14
			// and 48. Only hair_head7 and hair_head30 are searched further.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6.FindById<ContainerNode>("hair_head7");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6.FindById<ContainerNode>("hair_head7");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19hair_head20 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19.FindById<ContainerNode>("hair_head20");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19hair_head20 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19.FindById<ContainerNode>("hair_head20");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24hair_head25 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24.FindById<ContainerNode>("hair_head25");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24hair_head25 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24.FindById<ContainerNode>("hair_head25");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29.FindById<ContainerNode>("hair_head30");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29.FindById<ContainerNode>("hair_head30");
			// hair_head43 and hair_head50 end the two branches under hair_head41, found on
			// hair_head42 and hair_head49 respectively.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42hair_head43 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42.FindById<ContainerNode>("hair_head43");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42hair_head43 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42.FindById<ContainerNode>("hair_head43");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49hair_head50 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49.FindById<ContainerNode>("hair_head50");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49hair_head50 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49.FindById<ContainerNode>("hair_head50");
			// visulka14 is the last visulka link, fourteen lookups below the girl node.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13visulka14 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13.FindById<ContainerNode>("visulka14");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13visulka14 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13.FindById<ContainerNode>("visulka14");
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47hair_head48 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47.FindById<ContainerNode>("hair_head48");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47hair_head48 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47.FindById<ContainerNode>("hair_head48");
			// hair_head8 and hair_head31 are the deepest nodes in the method, fifteen lookups
			// below each girl node. The hair_head8 chain runs hair_head2, 3, 4, 5, 6, 7, 8, each a
			// single child of the one before.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7hair_head8 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7.FindById<ContainerNode>("hair_head8");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7hair_head8 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7.FindById<ContainerNode>("hair_head8");
			// For hair_head31 the chain is root, bone, bone2, body_1, body_2, body_chest,
			// body_nesk, body_head, hair_head2, hair_head26, 27, 28, 29, 30 and 31. That is
			// exactly the sequence of ids joined after _girlRight in the field name.
			this._girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30hair_head31 = _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30.FindById<ContainerNode>("hair_head31");
			this._girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30hair_head31 = _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30.FindById<ContainerNode>("hair_head31");

			// This call runs only after every field above has been assigned, so code reached from
			// the base implementation that reads these fields sees them set. Moving the call
			// earlier would run it while the fields below it are still unassigned.
			base.InitializeComponents();
		}
	}
}
