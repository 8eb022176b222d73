/*
 * A partial UIControlV3 subclass whose SceneResource attribute names
 * TappingGame/SilverLion/PremiumRaundContent/sceneGirls.object, with ScreenConstructor.Generated
 * and SceneVersion.VersionV1, and whose body holds only public node-reference fields. Every field
 * except _girlsAnimation has a twin: the Left and Right names differ only in that side token, and
 * the Left one comes first. The field types are ControlNode, ContainerNode, TexturedSkinnerNode
 * and TexturedMeshNode, written through the V3 alias, plus two IReadOnlyCollection fields. These
 * declarations give no field a value, so each reference starts as null until something assigns it.
 */
using System.Collections.Generic;
using SF.Common.UI;
using ContentSystem.Scenes;
using V3 = Monosyne.Scene.V3;

namespace BRITEVEX.SilverLion.View.AdditionalResources
{
    [SceneResource("TappingGame/SilverLion/PremiumRaundContent/sceneGirls.object", ScreenConstructor.Generated, SceneVersion.VersionV1)]
    public partial class SilverLionTapGameGirlsAnimView : UIControlV3
    {
        /// <summary>
        /// The only field with no Left/Right twin. It shares the ControlNode type with _girlLeft
        /// and _girlRight, and no other field in the class has that type, so these three are the
        /// only ControlNode references the view exposes.
        /// </summary>
        public V3.ControlNode _girlsAnimation;
        /// <summary>
        /// From here on, the token right after _girl splits every name into two mirror sets. To
        /// reach the same element on the other side, keep the suffix and swap the token, as with
        /// _girlLeftbody and _girlRightbody. The fields are public and not readonly, so any code
        /// holding the view can read them or replace them.
        /// </summary>
        public V3.ControlNode _girlLeft;
        public V3.ControlNode _girlRight;
        /// <summary>
        /// These ContainerNode fields are their own references. _girlLeftroot and the longer
        /// _girlLeftrootbone declared further down are separate fields with separate names, and
        /// each must be set on its own.
        /// </summary>
        public V3.ContainerNode _girlLeftroot;
        public V3.ContainerNode _girlRightroot;
        /// <summary>
        /// In this run of TexturedSkinnerNode and TexturedMeshNode fields, a name is the side token
        /// plus one label, such as glow_r. Unlike the rootbone fields later, no name here extends
        /// another field's name. Labels must be used exactly as written.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeftglow_r;
        public V3.TexturedSkinnerNode _girlRightglow_r;
        /// <summary>
        /// glow_r and 1girl_glow are distinct labels, and only the second carries a 1girl token.
        /// Nothing in the declarations links the two, so code that wants both glow nodes must name
        /// both fields.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_glow;
        public V3.TexturedSkinnerNode _girlRight1girl_glow;
        /// <summary>
        /// 2girl_cloak_back is a single-node label. The similar 2girl_cloak_b appears only inside
        /// the long ContainerNode names below, so the two strings match different fields.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_cloak_back;
        public V3.TexturedSkinnerNode _girlRight2girl_cloak_back;
        /// <summary>
        /// The two shadow labels are the first TexturedMeshNode fields, placed among
        /// TexturedSkinnerNode ones. A field's node kind is known only from its own declared type,
        /// not from where it sits in the list. No field has an initializer, so the order (shadow_2
        /// before shadow_1) has no effect at run time.
        /// </summary>
        public V3.TexturedMeshNode _girlLeftshadow_2;
        public V3.TexturedMeshNode _girlRightshadow_2;
        public V3.TexturedMeshNode _girlLeftshadow_1;
        public V3.TexturedMeshNode _girlRightshadow_1;
        /// <summary>
        /// For a label with both tokens, each side carries two fields, so cloak-style labels add up
        /// to four: _girlLeft2girl_cloak, _girlRight2girl_cloak, _girlLeft1girl_cloak and
        /// _girlRight1girl_cloak. Changing one girl's cloak on both sides means touching two of
        /// them.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_cloak;
        public V3.TexturedSkinnerNode _girlRight2girl_cloak;
        public V3.TexturedSkinnerNode _girlLeft1girl_cloak;
        public V3.TexturedSkinnerNode _girlRight1girl_cloak;
        /// <summary>
        /// The hair labels are numbered in several unrelated ways: 2girl_hair_back, 2girl_hair3,
        /// 2girl_hair2, the collection 2girl_hair1, 2girl_hair22, 2girl_hair111, 1girl_hair2,
        /// 1girl_hair and 1girl_hair28. Each is a separate field, and none is derived from another.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_hair_back;
        public V3.TexturedSkinnerNode _girlRight2girl_hair_back;
        /// <summary>
        /// hand_r, br_r_back and br2_r_back have neither a 1girl nor a 2girl token. Each of these
        /// labels therefore has exactly one Left and one Right field.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLefthand_r;
        public V3.TexturedSkinnerNode _girlRighthand_r;
        public V3.TexturedSkinnerNode _girlLeftbr_r_back;
        public V3.TexturedSkinnerNode _girlRightbr_r_back;
        public V3.TexturedSkinnerNode _girlLeftbr2_r_back;
        public V3.TexturedSkinnerNode _girlRightbr2_r_back;
        /// <summary>
        /// The stick labels run stick, 1girl_stic_brush, 2girl_stic_brush, and then stick_rope4
        /// down to stick_rope1. Both brush labels spell stic without the k, so a search for
        /// stick_brush finds neither. None of these names shares a prefix with the stick_bone
        /// ContainerNode names further down.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeftstick;
        public V3.TexturedSkinnerNode _girlRightstick;
        public V3.TexturedSkinnerNode _girlLeft1girl_stic_brush;
        public V3.TexturedSkinnerNode _girlRight1girl_stic_brush;
        public V3.TexturedSkinnerNode _girlLeft2girl_stic_brush;
        public V3.TexturedSkinnerNode _girlRight2girl_stic_brush;
        public V3.TexturedSkinnerNode _girlLeftstick_rope4;
        public V3.TexturedSkinnerNode _girlRightstick_rope4;
        public V3.TexturedSkinnerNode _girlLeftstick_rope3;
        public V3.TexturedSkinnerNode _girlRightstick_rope3;
        public V3.TexturedSkinnerNode _girlLeftstick_rope2;
        public V3.TexturedSkinnerNode _girlRightstick_rope2;
        public V3.TexturedSkinnerNode _girlLeftstick_rope1;
        public V3.TexturedSkinnerNode _girlRightstick_rope1;
        /// <summary>
        /// eye2 and eye come before the four pupil fields. The pupil digits run in a different
        /// order per token: 1girl has pupil1 then pupil2, while 2girl has pupil2 then pupil1.
        /// Copying one block onto the other needs care with the digits.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLefteye2;
        public V3.TexturedSkinnerNode _girlRighteye2;
        public V3.TexturedSkinnerNode _girlLefteye;
        public V3.TexturedSkinnerNode _girlRighteye;
        public V3.TexturedSkinnerNode _girlLeft1girl_pupil1;
        public V3.TexturedSkinnerNode _girlRight1girl_pupil1;
        public V3.TexturedSkinnerNode _girlLeft1girl_pupil2;
        public V3.TexturedSkinnerNode _girlRight1girl_pupil2;
        public V3.TexturedSkinnerNode _girlLeft2girl_pupil2;
        public V3.TexturedSkinnerNode _girlRight2girl_pupil2;
        public V3.TexturedSkinnerNode _girlLeft2girl_pupil1;
        public V3.TexturedSkinnerNode _girlRight2girl_pupil1;
        /// <summary>
        /// 2girl_hair3 and 2girl_hair2 each hold one TexturedSkinnerNode, while the next label,
        /// 2girl_hair1, is a collection. The number in a hair label does not tell which kind of
        /// field it is.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_hair3;
        public V3.TexturedSkinnerNode _girlRight2girl_hair3;
        public V3.TexturedSkinnerNode _girlLeft2girl_hair2;
        public V3.TexturedSkinnerNode _girlRight2girl_hair2;
        /// <summary>
        /// These are the only collection-typed fields, which is why System.Collections.Generic is
        /// imported. IReadOnlyCollection&lt;T&gt; offers Count and enumeration, with no indexer and
        /// no Add, so its nodes are read with foreach. A null field and an empty collection are
        /// different states: foreach over null throws a NullReferenceException, while over an empty
        /// collection it runs zero times.
        /// </summary>
        public IReadOnlyCollection<V3.TexturedSkinnerNode> _girlLeft2girl_hair1;
        public IReadOnlyCollection<V3.TexturedSkinnerNode> _girlRight2girl_hair1;
        /// <summary>
        /// belt2cloth2 and belt2cloth have no token and differ only by the trailing 2. belt33 and
        /// belt further down work the same way, so the full label has to be matched, not a prefix.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeftbelt2cloth2;
        public V3.TexturedSkinnerNode _girlRightbelt2cloth2;
        public V3.TexturedSkinnerNode _girlLeftbelt2cloth;
        public V3.TexturedSkinnerNode _girlRightbelt2cloth;
        /// <summary>
        /// 1girl_body_pen12 and body are single nodes. A text search for body also hits many of the
        /// ContainerNode names below that contain body_1, body_2, body_chest and so on.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_body_pen12;
        public V3.TexturedSkinnerNode _girlRight1girl_body_pen12;
        public V3.TexturedSkinnerNode _girlLeftbody;
        public V3.TexturedSkinnerNode _girlRightbody;
        /// <summary>
        /// The order of 1girl and 2girl labels changes through the list; here 2girl_head comes
        /// before 1girl_head. Position is no guide to which token a field carries.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_head;
        public V3.TexturedSkinnerNode _girlRight2girl_head;
        public V3.TexturedSkinnerNode _girlLeft1girl_head;
        public V3.TexturedSkinnerNode _girlRight1girl_head;
        /// <summary>
        /// The four blink labels, blink2, blink1, blink22 and blink11, each give one field per
        /// side. blink22 and blink11 are names of their own, not longer forms of blink2 and blink1.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeftblink2;
        public V3.TexturedSkinnerNode _girlRightblink2;
        public V3.TexturedSkinnerNode _girlLeftblink1;
        public V3.TexturedSkinnerNode _girlRightblink1;
        public V3.TexturedSkinnerNode _girlLeftblink22;
        public V3.TexturedSkinnerNode _girlRightblink22;
        public V3.TexturedSkinnerNode _girlLeftblink11;
        public V3.TexturedSkinnerNode _girlRightblink11;
        /// <summary>
        /// 2girl_bracelet5 and 2girl_bracelet6 come before 1girl_bracelet1. The two leg bracelets
        /// are declared far below, among the cap and shield fields, so this block does not hold
        /// every bracelet.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_bracelet5;
        public V3.TexturedSkinnerNode _girlRight2girl_bracelet5;
        public V3.TexturedSkinnerNode _girlLeft2girl_bracelet6;
        public V3.TexturedSkinnerNode _girlRight2girl_bracelet6;
        public V3.TexturedSkinnerNode _girlLeft1girl_bracelet1;
        public V3.TexturedSkinnerNode _girlRight1girl_bracelet1;
        /// <summary>
        /// The plume fields end in e. The spelling plum, without the e, appears only in the
        /// rootbone ContainerNode names (plum1 to plum12), so a search for plume misses those.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_plume;
        public V3.TexturedSkinnerNode _girlRight2girl_plume;
        public V3.TexturedSkinnerNode _girlLeft1girl_plume;
        public V3.TexturedSkinnerNode _girlRight1girl_plume;
        /// <summary>
        /// belt33 and belt carry no token. Together with belt2cloth2 and belt2cloth above, that
        /// gives four belt-prefixed labels per side.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeftbelt33;
        public V3.TexturedSkinnerNode _girlRightbelt33;
        public V3.TexturedSkinnerNode _girlLeftbelt;
        public V3.TexturedSkinnerNode _girlRightbelt;
        /// <summary>
        /// This block spells the label sholders, while the rootbone names spell it sholderss. Each
        /// spelling must be typed as it stands to reach its own fields.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeftsholders_pen1_shadow;
        public V3.TexturedSkinnerNode _girlRightsholders_pen1_shadow;
        public V3.TexturedSkinnerNode _girlLeftsholders_pen12;
        public V3.TexturedSkinnerNode _girlRightsholders_pen12;
        /// <summary>
        /// 2girl_singlet_shadoww ends in a doubled w. It is followed by 2girl_singlet and then
        /// singlet_pen5 counting down to singlet_pen1.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_singlet_shadoww;
        public V3.TexturedSkinnerNode _girlRight2girl_singlet_shadoww;
        public V3.TexturedSkinnerNode _girlLeft2girl_singlet;
        public V3.TexturedSkinnerNode _girlRight2girl_singlet;
        public V3.TexturedSkinnerNode _girlLeft2girl_singlet_pen5;
        public V3.TexturedSkinnerNode _girlRight2girl_singlet_pen5;
        public V3.TexturedSkinnerNode _girlLeft2girl_singlet_pen4;
        public V3.TexturedSkinnerNode _girlRight2girl_singlet_pen4;
        public V3.TexturedSkinnerNode _girlLeft2girl_singlet_pen3;
        public V3.TexturedSkinnerNode _girlRight2girl_singlet_pen3;
        public V3.TexturedSkinnerNode _girlLeft2girl_singlet_pen2;
        public V3.TexturedSkinnerNode _girlRight2girl_singlet_pen2;
        public V3.TexturedSkinnerNode _girlLeft2girl_singlet_pen1;
        public V3.TexturedSkinnerNode _girlRight2girl_singlet_pen1;
        /// <summary>
        /// The 1girl singlet block has the same shape as the 2girl one, with rope in place of pen:
        /// 1girl_singlet, then rope5 down to rope1. There is no 1girl shadow label to go with
        /// 2girl_singlet_shadoww.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_singlet;
        public V3.TexturedSkinnerNode _girlRight1girl_singlet;
        public V3.TexturedSkinnerNode _girlLeft1girl_singlet_rope5;
        public V3.TexturedSkinnerNode _girlRight1girl_singlet_rope5;
        public V3.TexturedSkinnerNode _girlLeft1girl_singlet_rope4;
        public V3.TexturedSkinnerNode _girlRight1girl_singlet_rope4;
        public V3.TexturedSkinnerNode _girlLeft1girl_singlet_rope3;
        public V3.TexturedSkinnerNode _girlRight1girl_singlet_rope3;
        public V3.TexturedSkinnerNode _girlLeft1girl_singlet_rope2;
        public V3.TexturedSkinnerNode _girlRight1girl_singlet_rope2;
        public V3.TexturedSkinnerNode _girlLeft1girl_singlet_rope1;
        public V3.TexturedSkinnerNode _girlRight1girl_singlet_rope1;
        /// <summary>
        /// One necklace label per token, times two sides, gives four necklace fields.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_necklace;
        public V3.TexturedSkinnerNode _girlRight2girl_necklace;
        public V3.TexturedSkinnerNode _girlLeft1girl_necklace;
        public V3.TexturedSkinnerNode _girlRight1girl_necklace;
        /// <summary>
        /// 2girl_hair22 and 2girl_hair111 repeat digits from 2girl_hair2 and 2girl_hair1 but are
        /// separate single-node fields. 2girl_hair1 is a collection and 2girl_hair111 is a
        /// TexturedSkinnerNode, so code written for one does not fit the other's declared type.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_hair22;
        public V3.TexturedSkinnerNode _girlRight2girl_hair22;
        public V3.TexturedSkinnerNode _girlLeft2girl_hair111;
        public V3.TexturedSkinnerNode _girlRight2girl_hair111;
        public V3.TexturedSkinnerNode _girlLeft1girl_hair2;
        public V3.TexturedSkinnerNode _girlRight1girl_hair2;
        public V3.TexturedSkinnerNode _girlLeft1girl_hair;
        public V3.TexturedSkinnerNode _girlRight1girl_hair;
        /// <summary>
        /// The earring labels mix tokens: 1girl_earring2, 2girl_earring_shadow, 1girl_earring,
        /// 2girl_earring_pen3 down to pen1, then 2girl_earring. Only the 2girl token has pen and
        /// shadow variants. The ear_pen names among the ContainerNode fields are a different set.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_earring2;
        public V3.TexturedSkinnerNode _girlRight1girl_earring2;
        public V3.TexturedSkinnerNode _girlLeft2girl_earring_shadow;
        public V3.TexturedSkinnerNode _girlRight2girl_earring_shadow;
        public V3.TexturedSkinnerNode _girlLeft1girl_earring;
        public V3.TexturedSkinnerNode _girlRight1girl_earring;
        public V3.TexturedSkinnerNode _girlLeft2girl_earring_pen3;
        public V3.TexturedSkinnerNode _girlRight2girl_earring_pen3;
        public V3.TexturedSkinnerNode _girlLeft2girl_earring_pen2;
        public V3.TexturedSkinnerNode _girlRight2girl_earring_pen2;
        public V3.TexturedSkinnerNode _girlLeft2girl_earring_pen1;
        public V3.TexturedSkinnerNode _girlRight2girl_earring_pen1;
        public V3.TexturedSkinnerNode _girlLeft2girl_earring;
        public V3.TexturedSkinnerNode _girlRight2girl_earring;
        /// <summary>
        /// Every 1girl shield label is a TexturedSkinnerNode: shadow, pen3 and pen2 here, and
        /// pen29, pen1 and plain shield further down.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_shield_shadow;
        public V3.TexturedSkinnerNode _girlRight1girl_shield_shadow;
        public V3.TexturedSkinnerNode _girlLeft1girl_shield_pen3;
        public V3.TexturedSkinnerNode _girlRight1girl_shield_pen3;
        public V3.TexturedSkinnerNode _girlLeft1girl_shield_pen2;
        public V3.TexturedSkinnerNode _girlRight1girl_shield_pen2;
        public V3.TexturedSkinnerNode _girlLeft2girl_shield_shadow;
        public V3.TexturedSkinnerNode _girlRight2girl_shield_shadow;
        /// <summary>
        /// 2girl_shield_pen3, pen2 and pen1 are TexturedMeshNode, while the 1girl fields with the
        /// same pen numbers are TexturedSkinnerNode. Read each field's type from its own
        /// declaration, not from its twin under the other token.
        /// </summary>
        public V3.TexturedMeshNode _girlLeft2girl_shield_pen3;
        public V3.TexturedMeshNode _girlRight2girl_shield_pen3;
        public V3.TexturedMeshNode _girlLeft2girl_shield_pen2;
        public V3.TexturedMeshNode _girlRight2girl_shield_pen2;
        public V3.TexturedMeshNode _girlLeft2girl_shield_pen1;
        public V3.TexturedMeshNode _girlRight2girl_shield_pen1;
        /// <summary>
        /// Each side has three separate fields ending in cap_pen5: cap_pen5, 1girl_cap_pen5 and
        /// 2girl_cap_pen5. cap_pen4, cap_pen3 and plain cap carry no token.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeftcap_pen4;
        public V3.TexturedSkinnerNode _girlRightcap_pen4;
        public V3.TexturedSkinnerNode _girlLeftcap_pen3;
        public V3.TexturedSkinnerNode _girlRightcap_pen3;
        public V3.TexturedSkinnerNode _girlLeftcap_pen5;
        public V3.TexturedSkinnerNode _girlRightcap_pen5;
        public V3.TexturedSkinnerNode _girlLeft1girl_cap_pen5;
        public V3.TexturedSkinnerNode _girlRight1girl_cap_pen5;
        public V3.TexturedSkinnerNode _girlLeft2girl_cap_pen5;
        public V3.TexturedSkinnerNode _girlRight2girl_cap_pen5;
        /// <summary>
        /// 1girl_hair28 is declared in the middle of the cap labels, not with the other hair
        /// labels. Scanning only the hair block misses it.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_hair28;
        public V3.TexturedSkinnerNode _girlRight1girl_hair28;
        public V3.TexturedSkinnerNode _girlLeft2girl_cap_pen2;
        public V3.TexturedSkinnerNode _girlRight2girl_cap_pen2;
        public V3.TexturedSkinnerNode _girlLeft1girl_cap_pen1;
        public V3.TexturedSkinnerNode _girlRight1girl_cap_pen1;
        /// <summary>
        /// 1girl_cap_pen, with no digit, and 1girl_cap_pen1 are different fields. Dropping or
        /// adding the 1 switches to the other node.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_cap_pen;
        public V3.TexturedSkinnerNode _girlRight1girl_cap_pen;
        public V3.TexturedSkinnerNode _girlLeftcap;
        public V3.TexturedSkinnerNode _girlRightcap;
        /// <summary>
        /// The two leg bracelets, 1girl_bracelet_leg_r and 1girl_bracelet_leg_r2, have no 2girl
        /// twins in this list.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_bracelet_leg_r;
        public V3.TexturedSkinnerNode _girlRight1girl_bracelet_leg_r;
        public V3.TexturedSkinnerNode _girlLeft1girl_bracelet_leg_r2;
        public V3.TexturedSkinnerNode _girlRight1girl_bracelet_leg_r2;
        /// <summary>
        /// The 2girl_shield_pen labels split by type. pen25, pen26, pen27, pen34 and pen36 are
        /// TexturedSkinnerNode. pen33, declared among them, is TexturedMeshNode, like pen3, pen2
        /// and pen1 above. That gives four mesh and five skinner pen fields under the 2girl token.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_shield_pen25;
        public V3.TexturedSkinnerNode _girlRight2girl_shield_pen25;
        public V3.TexturedSkinnerNode _girlLeft2girl_shield_pen26;
        public V3.TexturedSkinnerNode _girlRight2girl_shield_pen26;
        public V3.TexturedSkinnerNode _girlLeft2girl_shield_pen27;
        public V3.TexturedSkinnerNode _girlRight2girl_shield_pen27;
        public V3.TexturedMeshNode _girlLeft2girl_shield_pen33;
        public V3.TexturedMeshNode _girlRight2girl_shield_pen33;
        public V3.TexturedSkinnerNode _girlLeft2girl_shield_pen34;
        public V3.TexturedSkinnerNode _girlRight2girl_shield_pen34;
        public V3.TexturedSkinnerNode _girlLeft2girl_shield_pen36;
        public V3.TexturedSkinnerNode _girlRight2girl_shield_pen36;
        /// <summary>
        /// 1girl_shield_pen29 and 1girl_shield_pen1 continue the 1girl numbering. 1girl_shield_pen1
        /// is a TexturedSkinnerNode, while 2girl_shield_pen1 is a TexturedMeshNode.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft1girl_shield_pen29;
        public V3.TexturedSkinnerNode _girlRight1girl_shield_pen29;
        public V3.TexturedSkinnerNode _girlLeft1girl_shield_pen1;
        public V3.TexturedSkinnerNode _girlRight1girl_shield_pen1;
        public V3.TexturedSkinnerNode _girlLeft1girl_shield;
        public V3.TexturedSkinnerNode _girlRight1girl_shield;
        /// <summary>
        /// 2girl_shield is the last single-label field. Every field after it is a ContainerNode
        /// whose name continues with rootbone after the side token.
        /// </summary>
        public V3.TexturedSkinnerNode _girlLeft2girl_shield;
        public V3.TexturedSkinnerNode _girlRight2girl_shield;
        /// <summary>
        /// From here each name is a chain with no separators. It starts with rootbone, and each
        /// name repeats a shorter field's whole name and adds one label. For example,
        /// _girlLeftrootbonebone2 is _girlLeftrootbone plus bone2, and _girlLeftrootbonebone2body_1
        /// is that name plus body_1. A label is whatever a name adds to the shorter one. The fields
        /// are grouped by how many labels follow rootbone, fewest first; this group has one label
        /// each: bone2, bone16, bone17, bone18 and stick_bone29.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbone;
        public V3.ContainerNode _girlRightrootbone;
        public V3.ContainerNode _girlLeftrootbonebone2;
        public V3.ContainerNode _girlRightrootbonebone2;
        public V3.ContainerNode _girlLeftrootbonebone16;
        public V3.ContainerNode _girlRightrootbonebone16;
        public V3.ContainerNode _girlLeftrootbonebone17;
        public V3.ContainerNode _girlRightrootbonebone17;
        public V3.ContainerNode _girlLeftrootbonebone18;
        public V3.ContainerNode _girlRightrootbonebone18;
        public V3.ContainerNode _girlLeftrootbonestick_bone29;
        public V3.ContainerNode _girlRightrootbonestick_bone29;
        /// <summary>
        /// Names with two labels after rootbone start here. bone2 gains thirteen labels: body_1,
        /// bone20, bone21, body_ok_r, body_no_racurs, bone4, bone26, bone28, bone54, bone56,
        /// bone57, bone58 and bone60. bone17 gains bone19, and no name extends bone16 or bone18.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1;
        public V3.ContainerNode _girlRightrootbonebone2body_1;
        public V3.ContainerNode _girlLeftrootbonebone2bone20;
        public V3.ContainerNode _girlRightrootbonebone2bone20;
        public V3.ContainerNode _girlLeftrootbonebone2bone21;
        public V3.ContainerNode _girlRightrootbonebone2bone21;
        /// <summary>
        /// body_ok_r and body_no_racurs sit side by side under bone2. The same ok/no pairing comes
        /// back as chest_ok_racurs with chest_no_racurs, and as fase_ok_r with fase_no_racurs. The
        /// ok label is spelled ok_r twice and ok_racurs once, and each name must be written as it
        /// stands.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_ok_r;
        public V3.ContainerNode _girlRightrootbonebone2body_ok_r;
        public V3.ContainerNode _girlLeftrootbonebone2body_no_racurs;
        public V3.ContainerNode _girlRightrootbonebone2body_no_racurs;
        /// <summary>
        /// Of the numbered bone labels under bone2, only bone4, bone26, bone28, bone54 and bone58
        /// go further. Each gains exactly one label (bone23, bone27, bone53, bone55 and bone59),
        /// and none of those goes deeper.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2bone4;
        public V3.ContainerNode _girlRightrootbonebone2bone4;
        public V3.ContainerNode _girlLeftrootbonebone2bone26;
        public V3.ContainerNode _girlRightrootbonebone2bone26;
        public V3.ContainerNode _girlLeftrootbonebone2bone28;
        public V3.ContainerNode _girlRightrootbonebone2bone28;
        public V3.ContainerNode _girlLeftrootbonebone2bone54;
        public V3.ContainerNode _girlRightrootbonebone2bone54;
        public V3.ContainerNode _girlLeftrootbonebone2bone56;
        public V3.ContainerNode _girlRightrootbonebone2bone56;
        public V3.ContainerNode _girlLeftrootbonebone2bone57;
        public V3.ContainerNode _girlRightrootbonebone2bone57;
        public V3.ContainerNode _girlLeftrootbonebone2bone58;
        public V3.ContainerNode _girlRightrootbonebone2bone58;
        public V3.ContainerNode _girlLeftrootbonebone2bone60;
        public V3.ContainerNode _girlRightrootbonebone2bone60;
        public V3.ContainerNode _girlLeftrootbonebone17bone19;
        public V3.ContainerNode _girlRightrootbonebone17bone19;
        /// <summary>
        /// stick_bone29 branches into stick_bone30, 33, 36 and 39. Each branch grows by one number
        /// per step to a three-step line: 30-31-32, 33-34-35, 36-37-38 and 39-40-41. The longer
        /// name for a step is the shorter name with the next stick_boneN appended.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone30;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone30;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone33;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone33;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone36;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone36;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone39;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone39;
        /// <summary>
        /// Three labels after rootbone. body_1 splits into body_2, plum1 and body_cloth7, and every
        /// name with five or more labels extends one of these three. The stick_bone lines reach
        /// their middle step in this same group.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2;
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_cloth7;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_cloth7;
        /// <summary>
        /// The bone2 lines that reach this length end here: bone4bone23, bone26bone27,
        /// bone28bone53, bone54bone55 and bone58bone59. Each pair of numbers is two labels joined
        /// together, not a single number.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2bone4bone23;
        public V3.ContainerNode _girlRightrootbonebone2bone4bone23;
        public V3.ContainerNode _girlLeftrootbonebone2bone26bone27;
        public V3.ContainerNode _girlRightrootbonebone2bone26bone27;
        public V3.ContainerNode _girlLeftrootbonebone2bone28bone53;
        public V3.ContainerNode _girlRightrootbonebone2bone28bone53;
        public V3.ContainerNode _girlLeftrootbonebone2bone54bone55;
        public V3.ContainerNode _girlRightrootbonebone2bone54bone55;
        public V3.ContainerNode _girlLeftrootbonebone2bone58bone59;
        public V3.ContainerNode _girlRightrootbonebone2bone58bone59;
        /// <summary>
        /// stick_bone31, 34, 37 and 40 sit three labels after rootbone. Their names repeat
        /// stick_bone29 and the first step of the line, as in stick_bone29stick_bone30stick_bone31.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone30stick_bone31;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone30stick_bone31;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone33stick_bone34;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone33stick_bone34;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone36stick_bone37;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone36stick_bone37;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone39stick_bone40;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone39stick_bone40;
        /// <summary>
        /// Four labels. body_2 gives body_chest, plum1 splits into plum2 and plum10, and
        /// body_cloth7 splits into body_cloth3 and body_5.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest;
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum2;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum2;
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum10;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum10;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_cloth7body_cloth3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_cloth7body_cloth3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_cloth7body_5;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_cloth7body_5;
        /// <summary>
        /// stick_bone32, 35, 38 and 41 end the four stick_bone29 lines, since no longer name
        /// extends them.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone30stick_bone31stick_bone32;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone30stick_bone31stick_bone32;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone33stick_bone34stick_bone35;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone33stick_bone34stick_bone35;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone36stick_bone37stick_bone38;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone36stick_bone37stick_bone38;
        public V3.ContainerNode _girlLeftrootbonestick_bone29stick_bone39stick_bone40stick_bone41;
        public V3.ContainerNode _girlRightrootbonestick_bone29stick_bone39stick_bone40stick_bone41;
        /// <summary>
        /// Five labels. body_chest fans out into eight: body_nesk, body_sholderss_l,
        /// body_sholderss_r, chest_ok_racurs, chest_no_racurs, bib, cloaak1 and 2girl_cloak_b.
        /// Every name with nine or more labels extends one of these, and the two chest labels are
        /// not extended at all.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_nesk;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_nesk;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_l;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_l;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_r;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_r;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestchest_ok_racurs;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestchest_ok_racurs;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestchest_no_racurs;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestchest_no_racurs;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbib;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbib;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b;
        /// <summary>
        /// plum3 and plum11 continue the plum2 and plum10 lines. body_cloth4 and body_cloth6 end
        /// the two body_cloth7 lines, since no longer name extends either.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum2plum3;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum2plum3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum10plum11;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum10plum11;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_cloth7body_cloth3body_cloth4;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_cloth7body_cloth3body_cloth4;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_cloth7body_5body_cloth6;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_cloth7body_5body_cloth6;
        /// <summary>
        /// Six labels. body_nesk gains body_head. body_sholderss_l gains arm_l_bone9 and nine
        /// even-numbered labels, and body_sholderss_r gains arm_r_bone12. bib gains five pend
        /// labels, cloaak1 gains four and 2girl_cloak_b gains three. plum3 and plum11 gain plum4
        /// and plum12.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_head;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_head;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9;
        /// <summary>
        /// The even labels body_sholderss_l2 to l18 are each extended once, by the next odd number.
        /// For example, l2 becomes body_sholderss_l2body_sholderss_l3, and l18 becomes
        /// l18body_sholderss_l19. None of these goes further.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18;
        /// <summary>
        /// arm_r_bone12 is the only label under body_sholderss_r. It leads to arm_r_bone13, which
        /// holds the brush and stick_bone labels of that arm.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12;
        /// <summary>
        /// bib_pend1 to bib_pend5 are each extended once by the same digit doubled. bib_pend1
        /// becomes bib_pend1bib_pend11, and bib_pend5 becomes bib_pend5bib_pend55. Neither level
        /// goes deeper.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend1;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend1;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend2;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend2;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend4;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend4;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend5;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend5;
        /// <summary>
        /// cloaak, with a doubled a, is a different label from the cloak in the single-node fields.
        /// cloaak1 branches into cloaak2, 6, 9 and 13, and these lines run 2-3-4-5, 6-7-8,
        /// 9-10-11-12 and 13-14.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak6;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak6;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak13;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak13;
        /// <summary>
        /// Here the label itself starts with a digit, which blurs the joins.
        /// ..._chest2girl_cloak_b2girl_cloak_b2 is body_chest, then 2girl_cloak_b, then
        /// 2girl_cloak_b2. The three branches b2, b6 and b11 grow as b2-b3-b4-b5-b14,
        /// b6-b7-b8-b9-b10 and b11-b12-b13.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b2;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b2;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b6;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b6;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b11;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b11;
        /// <summary>
        /// plum4 and plum12 are the fifth label of their plum lines. plum12 ends its line, while
        /// plum4 splits again at the next length.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum2plum3plum4;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum2plum3plum4;
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum10plum11plum12;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum10plum11plum12;
        /// <summary>
        /// Seven labels. body_head fans out into ten: cap_bone7, fase_ok_r, fase_no_racurs, eyess,
        /// ear_bbone22, hair_head2, br_l, br_r, rr and ll. Only cap_bone7, ear_bbone22, hair_head2,
        /// br_l and br_r are extended.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headfase_ok_r;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headfase_ok_r;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headfase_no_racurs;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headfase_no_racurs;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headeyess;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headeyess;
        /// <summary>
        /// ear_bbone22 has a double b. It gains ear_pen1, ear_pen2, ear_pen3 and ear_bbone23, and
        /// each of those gains one more label at the next length.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22;
        /// <summary>
        /// Ten names extend hair_head2 by one label: hair_head3, 9, 13, 16, 21, 26, 32, 35, 39 and
        /// 44. These hair_head ContainerNode names have no link by name to the single-node hair
        /// labels above.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2;
        /// <summary>
        /// br_l and br_r each gain one label that contains body_head again.
        /// ..._body_headbr_lbody_head3 is body_head, then br_l, then body_head3; it is not a second
        /// body_head step.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_l;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_l;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_r;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_r;
        /// <summary>
        /// rr and ll, like eyess, fase_ok_r and fase_no_racurs, are not extended by any longer
        /// name.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headrr;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headrr;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headll;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headll;
        /// <summary>
        /// arm_l_bone10 continues arm_l_bone9. It is the only way into the shielddddds labels,
        /// which make up the left-arm part of the long names.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2body_sholderss_l3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l2body_sholderss_l3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4body_sholderss_l5;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l4body_sholderss_l5;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6body_sholderss_l7;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l6body_sholderss_l7;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8body_sholderss_l9;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l8body_sholderss_l9;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10body_sholderss_l11;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l10body_sholderss_l11;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12body_sholderss_l13;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l12body_sholderss_l13;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14body_sholderss_l15;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l14body_sholderss_l15;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16body_sholderss_l17;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l16body_sholderss_l17;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18body_sholderss_l19;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_lbody_sholderss_l18body_sholderss_l19;
        /// <summary>
        /// arm_r_bone13 continues arm_r_bone12 and leads to brush_r_bone14 and four stick_bone
        /// labels, numbered 24, 25, 42 and 43.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13;
        /// <summary>
        /// This is the second and last level of the bib lines: bib_pend11, 22, 33, 44 and 55, each
        /// following the bib_pend label with the matching single digit.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend1bib_pend11;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend1bib_pend11;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend2bib_pend22;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend2bib_pend22;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend3bib_pend33;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend3bib_pend33;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend4bib_pend44;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend4bib_pend44;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbibbib_pend5bib_pend55;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbibbib_pend5bib_pend55;
        /// <summary>
        /// cloaak3, 7, 10 and 14 are the seventh label. cloaak14 ends its line here, while the
        /// other three go on.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak13cloaak14;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak13cloaak14;
        /// <summary>
        /// One more cloak_b step joins labels as b22girl. ..._cloak_b22girl_cloak_b3 is
        /// 2girl_cloak_b2 followed by 2girl_cloak_b3, with the 2 ending one label and starting the
        /// next.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b7;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b7;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b12;
        /// <summary>
        /// plum4 splits into plum5, plum6 and plum8. plum5 ends here, while plum6 and plum8 each
        /// gain one more label.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum2plum3plum4plum5;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum2plum3plum4plum5;
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum2plum3plum4plum6;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum2plum3plum4plum6;
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum2plum3plum4plum8;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum2plum3plum4plum8;
        /// <summary>
        /// Eight labels. cap_bone7 gains cap_bone8, 11, 14, 18, 22 and 29. cap_bone11 and
        /// cap_bone22 each split again later, so the cap lines run 7-8-9-10, 7-11-12-13,
        /// 7-11-32-33, 7-14-15-16-17, 7-18-19-20-21, 7-22-23-24-25, 7-22-26-27-28 and 7-29-30-31.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29;
        /// <summary>
        /// The ear lines are short. ear_pen1, 2 and 3 become ear_pen12, 22 and 33, and ear_bbone23
        /// becomes ear_bbone24. None goes further.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23;
        /// <summary>
        /// The number of the first hair_head label of each line gives where that line starts. The
        /// lines run 3 to 8, 9 to 12, 13 to 15, 16 to 20, 21 to 25, 26 to 31, 32 to 34, 35 to 38
        /// and 44 to 48, and 39 to 43 with a side branch 41-49-50 and a visulka line.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44;
        /// <summary>
        /// body_head3 under br_l and body_head5 under br_r end their lines. There are no body_head
        /// labels numbered 1, 2 or 4 in these names.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_lbody_head3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_lbody_head3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headbr_rbody_head5;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headbr_rbody_head5;
        /// <summary>
        /// shielddddds is spelled with five d's and then s, and each label under it repeats that
        /// spelling with a number. For example, ...arm_l_bone10shielddddds followed by shielddddds2
        /// gives shieldddddsshielddddds2.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shielddddds;
        /// <summary>
        /// The stick_bone numbers under arm_r_bone13 (24, 25, 42, 43) do not overlap the 29 to 41
        /// used under rootbone's stick_bone29, so a number picks out one arm or the other. Only
        /// brush_r_bone14 is extended, once, to brush_r_bone15.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone24;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone24;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone25;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone25;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone42;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone42;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone43;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13stick_bone43;
        /// <summary>
        /// cloaak4, 8 and 11 are the eighth label. cloaak8 ends here, while cloaak4 and cloaak11
        /// each gain one more.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7cloaak8;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak6cloaak7cloaak8;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11;
        /// <summary>
        /// At this length the joins read b32girl, b72girl and b122girl. The digits before 2girl
        /// belong to the previous label (b3, b7, b12), so the new labels are b4, b8 and b13.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b4;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b4;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b8;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b8;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b122girl_cloak_b13;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b112girl_cloak_b122girl_cloak_b13;
        /// <summary>
        /// plum7 under plum6 and plum9 under plum8 are the deepest plum labels. No longer name
        /// extends any plum line beyond them.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum2plum3plum4plum6plum7;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum2plum3plum4plum6plum7;
        public V3.ContainerNode _girlLeftrootbonebone2body_1plum1plum2plum3plum4plum8plum9;
        public V3.ContainerNode _girlRightrootbonebone2body_1plum1plum2plum3plum4plum8plum9;
        /// <summary>
        /// Nine labels. This group holds the third cap step (including the extra branches
        /// cap_bone32 and cap_bone26), the ear ends, the fourth hair step, the shielddddds numbers,
        /// brush_r_bone15 and the cloak ends.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12;
        /// <summary>
        /// cap_bone11 has two children, cap_bone12 and cap_bone32. The 32 does not continue the
        /// 11-12 numbering, and each child has exactly one longer name.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1ear_pen12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen1ear_pen12;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2ear_pen22;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen2ear_pen22;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3ear_pen33;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_pen3ear_pen33;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23ear_bbone24;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headear_bbone22ear_bbone23ear_bbone24;
        /// <summary>
        /// Each hair line gains one number here. For example, the hair_head3 line becomes
        /// ...hair_head3hair_head4, and the hair_head44 line becomes ...hair_head44hair_head45.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40;
        /// <summary>
        /// visulka1 sits under hair_head39 next to hair_head40. Its own line runs visulka1,
        /// visulka12, visulka13 and visulka14.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45;
        /// <summary>
        /// The labels under shielddddds are declared in the order 2, 20, 6, 8, 10, 21, 16, 18, not
        /// by number. shielddddds21 is the only one with two children (12 and 14); each of the
        /// others has one.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18;
        /// <summary>
        /// brush_r_bone15 is the last brush label. The brush line has exactly two steps, 14 and 15.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14brush_r_bone15;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_rarm_r_bone12arm_r_bone13brush_r_bone14brush_r_bone15;
        /// <summary>
        /// cloaak5 ends the cloaak2 line and cloaak12 ends the cloaak9 line. Both names repeat
        /// every cloaak label from cloaak1 down.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4cloaak5;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak2cloaak3cloaak4cloaak5;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11cloaak12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestcloaak1cloaak9cloaak10cloaak11cloaak12;
        /// <summary>
        /// cloak_b5 and cloak_b9 are the ninth label. Each gains one last label at the next length,
        /// b14 and b10, which break the counting order.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b5;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b5;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b9;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b9;
        /// <summary>
        /// Ten labels. This group holds the fourth cap step (10, 13, 33, 16, 20, 24, 27, 31), the
        /// fifth hair step, the shielddddds pairs and the last cloak_b labels.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9cap_bone10;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone8cap_bone9cap_bone10;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12cap_bone13;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone12cap_bone13;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32cap_bone33;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone11cap_bone32cap_bone33;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30cap_bone31;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone29cap_bone30cap_bone31;
        /// <summary>
        /// The fifth hair step ends the lines starting at 13, 32 and others that stop at this
        /// length. hair_head15 and hair_head34 are not extended further.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14hair_head15;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head13hair_head14hair_head15;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33hair_head34;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head32hair_head33hair_head34;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46;
        /// <summary>
        /// Under shielddddds the pairs are 2-3, 20-4, 6-7, 8-9, 10-11, 21-12, 21-14, 16-17 and
        /// 18-19. The second number is usually, but not always, one more than the first, as 20-4
        /// and 21-12 show.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2shielddddds3;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds2shielddddds3;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6shielddddds7;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds6shielddddds7;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8shielddddds9;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds8shielddddds9;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10shielddddds11;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds10shielddddds11;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16shielddddds17;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds16shielddddds17;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18shielddddds19;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds18shielddddds19;
        /// <summary>
        /// cloak_b14 after b5 and cloak_b10 after b9 are the deepest cloak_b labels. Each name
        /// repeats the 2girl_cloak_b prefix at every step, six times in all.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b52girl_cloak_b14;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b22girl_cloak_b32girl_cloak_b42girl_cloak_b52girl_cloak_b14;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b92girl_cloak_b10;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chest2girl_cloak_b2girl_cloak_b62girl_cloak_b72girl_cloak_b82girl_cloak_b92girl_cloak_b10;
        /// <summary>
        /// Eleven labels. cap_bone17, 21, 25 and 28 end the four longest cap lines. No cap name is
        /// longer than these.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16cap_bone17;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone14cap_bone15cap_bone16cap_bone17;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20cap_bone21;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone18cap_bone19cap_bone20cap_bone21;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24cap_bone25;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone23cap_bone24cap_bone25;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27cap_bone28;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headcap_bone7cap_bone22cap_bone26cap_bone27cap_bone28;
        /// <summary>
        /// The sixth hair step. hair_head6, 12, 19, 24, 29, 38, 42 and 47 and visulka13 each repeat
        /// their whole line from hair_head2 onward.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11hair_head12;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head9hair_head10hair_head11hair_head12;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37hair_head38;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head35hair_head36hair_head37hair_head38;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42;
        /// <summary>
        /// hair_head41 is the only hair label with two children, hair_head42 and hair_head49. The
        /// 49 branch continues one more step, to hair_head50.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47;
        /// <summary>
        /// shielddddds5, 13 and 15 end the only shield lines with three steps. The other shield
        /// lines end at their second step.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4shielddddds5;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds20shielddddds4shielddddds5;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12shielddddds13;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds12shielddddds13;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14shielddddds15;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_sholderss_larm_l_bone9arm_l_bone10shieldddddsshielddddds21shielddddds14shielddddds15;
        /// <summary>
        /// Twelve labels. hair_head7, 20, 25, 30, 43, 50 and 48 and visulka14 are the last steps of
        /// most hair lines. Only the lines through 7 and 30 go one step further.
        /// </summary>
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19hair_head20;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head16hair_head17hair_head18hair_head19hair_head20;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24hair_head25;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head21hair_head22hair_head23hair_head24hair_head25;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42hair_head43;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head42hair_head43;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49hair_head50;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39hair_head40hair_head41hair_head49hair_head50;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13visulka14;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head39visulka1visulka12visulka13visulka14;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47hair_head48;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head44hair_head45hair_head46hair_head47hair_head48;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7hair_head8;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head3hair_head4hair_head5hair_head6hair_head7hair_head8;
        public V3.ContainerNode _girlLeftrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30hair_head31;
        public V3.ContainerNode _girlRightrootbonebone2body_1body_2body_chestbody_neskbody_headhair_head2hair_head26hair_head27hair_head28hair_head29hair_head30hair_head31;
    }
}
