/*
 * Loads a scene resource of text nodes and exposes its strings in two ways. InitializeComponents
 * finds the "SkuTexts" control node in the scene and then binds each public field to the bitmap
 * text node under it with the matching id. GetTexts does not use those fields: it walks the whole
 * scene tree and returns a fresh map from node id to rendered text. Fields are only populated once
 * InitializeComponents has run. GetTexts reads whatever text the nodes hold at the moment it is
 * called.
 */
using ContentSystem.Scenes;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common.UI;
using System.Collections.Generic;

namespace BRITEVEX.SkuHandler.View
{
     /// <summary>
     /// The attribute ties this control to the scene file path given here, along with a constructor
     /// mode and scene format version. The ids looked up in InitializeComponents must exist in that
     /// scene, so renaming a node there means changing the matching string below.
     /// </summary>
     [SceneResource("Sku/Texts/sceneSkuTexts.object", ScreenConstructor.Child, SceneVersion.V3)]
     public class SkuTextsView : UIControlV3
     {
          /// <summary>
          /// Parent node for every other field; it is assigned first in InitializeComponents
          /// because each later lookup searches beneath it rather than from the scene root.
          /// </summary>
          public ControlNode _skuTexts;
          /// <summary>
          /// Each BitmapTextNode field corresponds to one FindById call with the same name, apart
          /// from a capitalised first letter, for example _puzzleCard and "PuzzleCard". Adding a
          /// field without a matching lookup leaves it null.
          /// </summary>
          public BitmapTextNode _slotoCards_Min_Amount_Of_Stars;
          public BitmapTextNode _puzzleCard;
          public BitmapTextNode _silverLionHero;
          public BitmapTextNode _gameManiaForPeriod;
          /// <summary>
          /// For the numeric-suffixed fields the lookup id keeps the lowercase "skuTexts_" prefix
          /// exactly, for example "skuTexts_200032", unlike most other ids, which start with a
          /// capital.
          /// </summary>
          public BitmapTextNode _skuTexts_200032;
          public BitmapTextNode _wolfHero;
          public BitmapTextNode _wildCard;
          public BitmapTextNode _slotoCards;
          /// <summary>
          /// Bound to the id "text_HR", which is also lowercase-first, unlike its neighbours.
          /// </summary>
          public BitmapTextNode _text_HR;
          public BitmapTextNode _skuTexts_200055;
          public BitmapTextNode _skuTexts_146;
          public BitmapTextNode _skuTexts_200041;
          public BitmapTextNode _skuTexts_10002;
          public BitmapTextNode _skuTexts_115;
          public BitmapTextNode _starDiceFullName;
          public BitmapTextNode _levelBoomFullName;
          public BitmapTextNode _bonanzaFullName;
          public BitmapTextNode _starWildBag;
          /// <summary>
          /// From here on, fields come in groups of six that share a stem and end in many, few,
          /// two, one, zero and other. These match the six plural category names of the Unicode
          /// CLDR plural rules, so each group holds one text node per category for a single item
          /// kind.
          /// </summary>
          public BitmapTextNode _numDoorsTickets_many;
          public BitmapTextNode _numDoorsTickets_few;
          public BitmapTextNode _numDoorsTickets_two;
          public BitmapTextNode _numDoorsTickets_one;
          public BitmapTextNode _numDoorsTickets_zero;
          public BitmapTextNode _numDoorsTickets_other;
          public BitmapTextNode _numShinyWands_many;
          public BitmapTextNode _numShinyWands_few;
          public BitmapTextNode _numShinyWands_two;
          public BitmapTextNode _numShinyWands_one;
          public BitmapTextNode _numShinyWands_zero;
          public BitmapTextNode _numShinyWands_other;
          public BitmapTextNode _numShinyCards_many;
          public BitmapTextNode _numShinyCards_few;
          public BitmapTextNode _numShinyCards_two;
          public BitmapTextNode _numShinyCards_one;
          public BitmapTextNode _numShinyCards_zero;
          public BitmapTextNode _numShinyCards_other;
          public BitmapTextNode _numClanPoints_many;
          public BitmapTextNode _numClanPoints_few;
          public BitmapTextNode _numClanPoints_two;
          public BitmapTextNode _numClanPoints_one;
          public BitmapTextNode _numClanPoints_zero;
          public BitmapTextNode _numClanPoints_other;
          public BitmapTextNode _numSpins_many;
          public BitmapTextNode _numSpins_few;
          public BitmapTextNode _numSpins_two;
          public BitmapTextNode _numSpins_one;
          public BitmapTextNode _numSpins_zero;
          public BitmapTextNode _numSpins_other;
          public BitmapTextNode _numSeasonSafeCoins_many;
          public BitmapTextNode _numSeasonSafeCoins_few;
          public BitmapTextNode _numSeasonSafeCoins_two;
          public BitmapTextNode _numSeasonSafeCoins_one;
          public BitmapTextNode _numSeasonSafeCoins_zero;
          public BitmapTextNode _numSeasonSafeCoins_other;
          public BitmapTextNode _numTimeToppers_many;
          public BitmapTextNode _numTimeToppers_few;
          public BitmapTextNode _numTimeToppers_two;
          public BitmapTextNode _numTimeToppers_one;
          public BitmapTextNode _numTimeToppers_zero;
          public BitmapTextNode _numTimeToppers_other;
          /// <summary>
          /// This group declares zero and other before two and one, unlike the other groups. The
          /// order has no effect because each field is assigned by its own id lookup.
          /// </summary>
          public BitmapTextNode _numHints_many;
          public BitmapTextNode _numHints_few;
          public BitmapTextNode _numHints_zero;
          public BitmapTextNode _numHints_other;
          public BitmapTextNode _numHints_two;
          public BitmapTextNode _numHints_one;
          public BitmapTextNode _numExtraPicks_many;
          public BitmapTextNode _numExtraPicks_few;
          public BitmapTextNode _numExtraPicks_two;
          public BitmapTextNode _numExtraPicks_one;
          public BitmapTextNode _numExtraPicks_zero;
          public BitmapTextNode _numExtraPicks_other;
          public BitmapTextNode _numDiceRolls_many;
          public BitmapTextNode _numDiceRolls_few;
          public BitmapTextNode _numDiceRolls_two;
          public BitmapTextNode _numDiceRolls_one;
          public BitmapTextNode _numDiceRolls_zero;
          public BitmapTextNode _numDiceRolls_other;
          public BitmapTextNode _numDashPoints_many;
          public BitmapTextNode _numDashPoints_few;
          public BitmapTextNode _numDashPoints_two;
          public BitmapTextNode _numDashPoints_one;
          public BitmapTextNode _numDashPoints_zero;
          public BitmapTextNode _numDashPoints_other;
          public BitmapTextNode _numClubPoints_many;
          public BitmapTextNode _numClubPoints_few;
          public BitmapTextNode _numClubPoints_two;
          public BitmapTextNode _numClubPoints_one;
          public BitmapTextNode _numClubPoints_zero;
          public BitmapTextNode _numClubPoints_other;
          public BitmapTextNode _numFunPoints_many;
          public BitmapTextNode _numFunPoints_few;
          public BitmapTextNode _numFunPoints_two;
          public BitmapTextNode _numFunPoints_one;
          public BitmapTextNode _numFunPoints_zero;
          public BitmapTextNode _numFunPoints_other;
          public BitmapTextNode _numGems_many;
          public BitmapTextNode _numGems_few;
          public BitmapTextNode _numGems_two;
          public BitmapTextNode _numGems_one;
          public BitmapTextNode _numGems_zero;
          public BitmapTextNode _numGems_other;
          public BitmapTextNode _numCoins_many;
          public BitmapTextNode _numCoins_few;
          public BitmapTextNode _numCoins_two;
          public BitmapTextNode _numCoins_one;
          public BitmapTextNode _numCoins_zero;
          public BitmapTextNode _numCoins_other;

          /// <summary>
          /// Only forwards to the base; no nodes are looked up here, so every field stays null
          /// until InitializeComponents runs.
          /// </summary>
          public SkuTextsView(ContainerNode rootNode, IHierarchicContentManager contentManager)
              : base(rootNode, contentManager)
          {
          }

          /// <summary>
          /// Returns a new dictionary on every call, so callers may change it without affecting the
          /// scene or later results. The keys are node ids found anywhere below the scene root, not
          /// just under _skuTexts, and the values are the current renderer text. Example: a scene
          /// whose only text nodes are "NumGems_one" showing "1 gem" and an unnamed node showing
          /// "x" yields one entry, "NumGems_one" mapped to "1 gem"; the unnamed node is skipped.
          /// </summary>
          public Dictionary<string, string> GetTexts()
          {
               var texts = new Dictionary<string, string>();
               // The search starts from the root's children, so the scene root node itself is
               // never tested as a text node.
               FindTextNodes(texts, _sceneObject.Children);
               return texts;
          }

          /// <summary>
          /// Depth-first recursive walk that fills the caller's dictionary in place. Each child's
          /// subtree is searched before the child itself is tested, so a node is always recorded
          /// after all of its descendants. If two qualifying nodes share an id, the last one
          /// visited wins. Example: a text node "A" with text "a" whose descendant also has id "A"
          /// with text "b" ends with "A" mapped to "a", because the parent is written second. Among
          /// siblings with the same id, the later sibling wins. Recursion depth equals the depth of
          /// the tree.
          /// </summary>
          private void FindTextNodes(Dictionary<string, string> texts, IReadOnlyList<AbstractNode> children)
          {
               // if we found an empty list do not continue search
               if (children.Count == 0) return;

               // Check all children objects for Text Nodes
               foreach (var child in children)
               {
                    // Continue search for Text node in this children
                    FindTextNodes(texts, child.Children);

                    // Select children with type TextRenderer
                    var textNode = child as AbstractTextRendererNode;

                    // A node is recorded only when all three tests pass: it has a non-empty id, it
                    // is a text renderer node, and its text is non-empty. Text made only of spaces
                    // still passes because IsNullOrEmpty does not trim. The id is tested on child
                    // but read from textNode below; both refer to the same object, so the values
                    // agree.
                    if(string.IsNullOrEmpty(child.Id) == false && 
                         textNode != null &&
                         string.IsNullOrEmpty(textNode.TextRenderer.Text) == false)
                    {
                         // Indexer assignment replaces an existing key instead of throwing, which
                         // gives the last-visited-wins rule for duplicate ids.
                         texts[textNode.Id] = textNode.TextRenderer.Text;
                    }
               }
          }

          /// <summary>
          /// Binds every field by exact id. _skuTexts is resolved from the scene object, and every
          /// other node is resolved beneath _skuTexts, so that line must stay first. Each field is
          /// assigned independently, so the order of the remaining lines does not matter.
          /// </summary>
          protected override void InitializeComponents()
          {
               // The container is looked up with its capitalised id "SkuTexts". The
               // numeric-suffixed ids further down use a lowercase "skuTexts_" prefix, so the two
               // spellings are not interchangeable.
               _skuTexts = _sceneObject.FindById<ControlNode>("SkuTexts");
               _slotoCards_Min_Amount_Of_Stars = _skuTexts.FindById<BitmapTextNode>("SlotoCards_Min_Amount_Of_Stars");
               _puzzleCard = _skuTexts.FindById<BitmapTextNode>("PuzzleCard");
               _silverLionHero = _skuTexts.FindById<BitmapTextNode>("SilverLionHero");
               _gameManiaForPeriod = _skuTexts.FindById<BitmapTextNode>("GameManiaForPeriod");
               _skuTexts_200032 = _skuTexts.FindById<BitmapTextNode>("skuTexts_200032");
               _wolfHero = _skuTexts.FindById<BitmapTextNode>("WolfHero");
               _wildCard = _skuTexts.FindById<BitmapTextNode>("WildCard");
               _slotoCards = _skuTexts.FindById<BitmapTextNode>("SlotoCards");
               _text_HR = _skuTexts.FindById<BitmapTextNode>("text_HR");
               _skuTexts_200055 = _skuTexts.FindById<BitmapTextNode>("skuTexts_200055");
               _skuTexts_146 = _skuTexts.FindById<BitmapTextNode>("skuTexts_146");
               _skuTexts_200041 = _skuTexts.FindById<BitmapTextNode>("skuTexts_200041");
               _skuTexts_10002 = _skuTexts.FindById<BitmapTextNode>("skuTexts_10002");
               _skuTexts_115 = _skuTexts.FindById<BitmapTextNode>("skuTexts_115");
               _starDiceFullName = _skuTexts.FindById<BitmapTextNode>("StarDiceFullName");
               _levelBoomFullName = _skuTexts.FindById<BitmapTextNode>("LevelBoomFullName");
               _bonanzaFullName = _skuTexts.FindById<BitmapTextNode>("BonanzaFullName");
               _starWildBag = _skuTexts.FindById<BitmapTextNode>("StarWildBag");
               // The plural groups start here. Each group makes six lookups whose ids are the stem
               // plus the category suffix, for example "NumDoorsTickets" plus "_many" gives
               // "NumDoorsTickets_many".
               _numDoorsTickets_many = _skuTexts.FindById<BitmapTextNode>("NumDoorsTickets_many");
               _numDoorsTickets_few = _skuTexts.FindById<BitmapTextNode>("NumDoorsTickets_few");
               _numDoorsTickets_two = _skuTexts.FindById<BitmapTextNode>("NumDoorsTickets_two");
               _numDoorsTickets_one = _skuTexts.FindById<BitmapTextNode>("NumDoorsTickets_one");
               _numDoorsTickets_zero = _skuTexts.FindById<BitmapTextNode>("NumDoorsTickets_zero");
               _numDoorsTickets_other = _skuTexts.FindById<BitmapTextNode>("NumDoorsTickets_other");
               _numShinyWands_many = _skuTexts.FindById<BitmapTextNode>("NumShinyWands_many");
               _numShinyWands_few = _skuTexts.FindById<BitmapTextNode>("NumShinyWands_few");
               _numShinyWands_two = _skuTexts.FindById<BitmapTextNode>("NumShinyWands_two");
               _numShinyWands_one = _skuTexts.FindById<BitmapTextNode>("NumShinyWands_one");
               _numShinyWands_zero = _skuTexts.FindById<BitmapTextNode>("NumShinyWands_zero");
               _numShinyWands_other = _skuTexts.FindById<BitmapTextNode>("NumShinyWands_other");
               _numShinyCards_many = _skuTexts.FindById<BitmapTextNode>("NumShinyCards_many");
               _numShinyCards_few = _skuTexts.FindById<BitmapTextNode>("NumShinyCards_few");
               _numShinyCards_two = _skuTexts.FindById<BitmapTextNode>("NumShinyCards_two");
               _numShinyCards_one = _skuTexts.FindById<BitmapTextNode>("NumShinyCards_one");
               _numShinyCards_zero = _skuTexts.FindById<BitmapTextNode>("NumShinyCards_zero");
               _numShinyCards_other = _skuTexts.FindById<BitmapTextNode>("NumShinyCards_other");
               _numClanPoints_many = _skuTexts.FindById<BitmapTextNode>("NumClanPoints_many");
               _numClanPoints_few = _skuTexts.FindById<BitmapTextNode>("NumClanPoints_few");
               _numClanPoints_two = _skuTexts.FindById<BitmapTextNode>("NumClanPoints_two");
               _numClanPoints_one = _skuTexts.FindById<BitmapTextNode>("NumClanPoints_one");
               _numClanPoints_zero = _skuTexts.FindById<BitmapTextNode>("NumClanPoints_zero");
               _numClanPoints_other = _skuTexts.FindById<BitmapTextNode>("NumClanPoints_other");
               _numSpins_many = _skuTexts.FindById<BitmapTextNode>("NumSpins_many");
               _numSpins_few = _skuTexts.FindById<BitmapTextNode>("NumSpins_few");
               _numSpins_two = _skuTexts.FindById<BitmapTextNode>("NumSpins_two");
               _numSpins_one = _skuTexts.FindById<BitmapTextNode>("NumSpins_one");
               _numSpins_zero = _skuTexts.FindById<BitmapTextNode>("NumSpins_zero");
               _numSpins_other = _skuTexts.FindById<BitmapTextNode>("NumSpins_other");
               _numSeasonSafeCoins_many = _skuTexts.FindById<BitmapTextNode>("NumSeasonSafeCoins_many");
               _numSeasonSafeCoins_few = _skuTexts.FindById<BitmapTextNode>("NumSeasonSafeCoins_few");
               _numSeasonSafeCoins_two = _skuTexts.FindById<BitmapTextNode>("NumSeasonSafeCoins_two");
               _numSeasonSafeCoins_one = _skuTexts.FindById<BitmapTextNode>("NumSeasonSafeCoins_one");
               _numSeasonSafeCoins_zero = _skuTexts.FindById<BitmapTextNode>("NumSeasonSafeCoins_zero");
               _numSeasonSafeCoins_other = _skuTexts.FindById<BitmapTextNode>("NumSeasonSafeCoins_other");
               _numTimeToppers_many = _skuTexts.FindById<BitmapTextNode>("NumTimeToppers_many");
               _numTimeToppers_few = _skuTexts.FindById<BitmapTextNode>("NumTimeToppers_few");
               _numTimeToppers_two = _skuTexts.FindById<BitmapTextNode>("NumTimeToppers_two");
               _numTimeToppers_one = _skuTexts.FindById<BitmapTextNode>("NumTimeToppers_one");
               _numTimeToppers_zero = _skuTexts.FindById<BitmapTextNode>("NumTimeToppers_zero");
               _numTimeToppers_other = _skuTexts.FindById<BitmapTextNode>("NumTimeToppers_other");
               // The hint lines follow the same shuffled zero-other-two-one order as their field
               // declarations. Each id still matches its own field.
               _numHints_many = _skuTexts.FindById<BitmapTextNode>("NumHints_many");
               _numHints_few = _skuTexts.FindById<BitmapTextNode>("NumHints_few");
               _numHints_zero = _skuTexts.FindById<BitmapTextNode>("NumHints_zero");
               _numHints_other = _skuTexts.FindById<BitmapTextNode>("NumHints_other");
               _numHints_two = _skuTexts.FindById<BitmapTextNode>("NumHints_two");
               _numHints_one = _skuTexts.FindById<BitmapTextNode>("NumHints_one");
               _numExtraPicks_many = _skuTexts.FindById<BitmapTextNode>("NumExtraPicks_many");
               _numExtraPicks_few = _skuTexts.FindById<BitmapTextNode>("NumExtraPicks_few");
               _numExtraPicks_two = _skuTexts.FindById<BitmapTextNode>("NumExtraPicks_two");
               _numExtraPicks_one = _skuTexts.FindById<BitmapTextNode>("NumExtraPicks_one");
               _numExtraPicks_zero = _skuTexts.FindById<BitmapTextNode>("NumExtraPicks_zero");
               _numExtraPicks_other = _skuTexts.FindById<BitmapTextNode>("NumExtraPicks_other");
               _numDiceRolls_many = _skuTexts.FindById<BitmapTextNode>("NumDiceRolls_many");
               _numDiceRolls_few = _skuTexts.FindById<BitmapTextNode>("NumDiceRolls_few");
               _numDiceRolls_two = _skuTexts.FindById<BitmapTextNode>("NumDiceRolls_two");
               _numDiceRolls_one = _skuTexts.FindById<BitmapTextNode>("NumDiceRolls_one");
               _numDiceRolls_zero = _skuTexts.FindById<BitmapTextNode>("NumDiceRolls_zero");
               _numDiceRolls_other = _skuTexts.FindById<BitmapTextNode>("NumDiceRolls_other");
               _numDashPoints_many = _skuTexts.FindById<BitmapTextNode>("NumDashPoints_many");
               _numDashPoints_few = _skuTexts.FindById<BitmapTextNode>("NumDashPoints_few");
               _numDashPoints_two = _skuTexts.FindById<BitmapTextNode>("NumDashPoints_two");
               _numDashPoints_one = _skuTexts.FindById<BitmapTextNode>("NumDashPoints_one");
               _numDashPoints_zero = _skuTexts.FindById<BitmapTextNode>("NumDashPoints_zero");
               _numDashPoints_other = _skuTexts.FindById<BitmapTextNode>("NumDashPoints_other");
               _numClubPoints_many = _skuTexts.FindById<BitmapTextNode>("NumClubPoints_many");
               _numClubPoints_few = _skuTexts.FindById<BitmapTextNode>("NumClubPoints_few");
               _numClubPoints_two = _skuTexts.FindById<BitmapTextNode>("NumClubPoints_two");
               _numClubPoints_one = _skuTexts.FindById<BitmapTextNode>("NumClubPoints_one");
               _numClubPoints_zero = _skuTexts.FindById<BitmapTextNode>("NumClubPoints_zero");
               _numClubPoints_other = _skuTexts.FindById<BitmapTextNode>("NumClubPoints_other");
               _numFunPoints_many = _skuTexts.FindById<BitmapTextNode>("NumFunPoints_many");
               _numFunPoints_few = _skuTexts.FindById<BitmapTextNode>("NumFunPoints_few");
               _numFunPoints_two = _skuTexts.FindById<BitmapTextNode>("NumFunPoints_two");
               _numFunPoints_one = _skuTexts.FindById<BitmapTextNode>("NumFunPoints_one");
               _numFunPoints_zero = _skuTexts.FindById<BitmapTextNode>("NumFunPoints_zero");
               _numFunPoints_other = _skuTexts.FindById<BitmapTextNode>("NumFunPoints_other");
               _numGems_many = _skuTexts.FindById<BitmapTextNode>("NumGems_many");
               _numGems_few = _skuTexts.FindById<BitmapTextNode>("NumGems_few");
               _numGems_two = _skuTexts.FindById<BitmapTextNode>("NumGems_two");
               _numGems_one = _skuTexts.FindById<BitmapTextNode>("NumGems_one");
               _numGems_zero = _skuTexts.FindById<BitmapTextNode>("NumGems_zero");
               _numGems_other = _skuTexts.FindById<BitmapTextNode>("NumGems_other");
               // This is the final plural group. A new group needs six fields and six lookups like
               // these, with ids that exist under SkuTexts in the scene.
               _numCoins_many = _skuTexts.FindById<BitmapTextNode>("NumCoins_many");
               _numCoins_few = _skuTexts.FindById<BitmapTextNode>("NumCoins_few");
               _numCoins_two = _skuTexts.FindById<BitmapTextNode>("NumCoins_two");
               _numCoins_one = _skuTexts.FindById<BitmapTextNode>("NumCoins_one");
               _numCoins_zero = _skuTexts.FindById<BitmapTextNode>("NumCoins_zero");
               _numCoins_other = _skuTexts.FindById<BitmapTextNode>("NumCoins_other");
               // The base step is called only after every field has been assigned, so anything it
               // does runs with this class's nodes already bound.
               base.InitializeComponents();
          }
     }
}
