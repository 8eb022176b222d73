/*
 * Builds the table that maps each numeric slot id to a deferred factory producing that slot's
 * SlotData, which PririTixBase receives through the GetSlots override. Each entry takes one of two
 * paths. One path builds a SlotEngine.SlotEngine from the shared ConfigLoader, with the id as a
 * string, and runs it through Execute. The other wraps a SlotComponents class directly in SlotData
 * with a SlotParams and an optional third argument. Every factory reads the same inherited state:
 * the controller context, the context initializer, the loader and the shared _versions fields.
 * Nothing is built when the table is made; a slot's components, context and parameters are created
 * the first time its Lazy value is read.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using ReelsEngine;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Games.Game015;
using BRITEVEX.Machines.Games.Game017;
using BRITEVEX.Machines.Games.Game040;
using BRITEVEX.Machines.Games.Game049;
using BRITEVEX.Machines.Games.Game265;
using BRITEVEX.Machines.Games.Game296;
using BRITEVEX.Machines.Games.Game322;
using BRITEVEX.Machines.Games.Game366;
using BRITEVEX.Machines.Games.Game367;
using BRITEVEX.Machines.Games.Game372;
using BRITEVEX.Machines.Games.Game374;
using BRITEVEX.Machines.Games.Game376;
using BRITEVEX.Machines.Games.Game382;
using BRITEVEX.Machines.Games.Game384;
using BRITEVEX.Machines.Games.Game385;
using BRITEVEX.Machines.Games.Game386;
using BRITEVEX.Machines.Games.Game390;
using BRITEVEX.Machines.Games.Game391;
using BRITEVEX.Machines.Games.Game392;
using BRITEVEX.Machines.Games.Game394;
using BRITEVEX.Machines.Games.Game395.Slot;
using BRITEVEX.Machines.Games.Game396;
using BRITEVEX.Machines.Games.Game398;
using BRITEVEX.Machines.Games.Game399;
using BRITEVEX.Machines.Games.Game400;
using BRITEVEX.Machines.Games.Game403;
using BRITEVEX.Machines.Games.Game404.Slot;
using BRITEVEX.Machines.Games.Game405;
using BRITEVEX.Machines.Games.Game406.Slot;
using BRITEVEX.Machines.Games.Game407;
using BRITEVEX.Machines.Games.Game408;
using BRITEVEX.Machines.Games.Game411.Slot;
using BRITEVEX.Machines.Games.Game413;
using BRITEVEX.Machines.Games.Game414;
using BRITEVEX.Machines.Games.Game415;
using BRITEVEX.Machines.Games.Game416;
using BRITEVEX.Machines.Games.Game417;
using BRITEVEX.Machines.Games.Game418;
using BRITEVEX.Machines.Games.Game419;
using BRITEVEX.Machines.Games.Game420;
using BRITEVEX.Machines.Games.Game421;
using BRITEVEX.Machines.Games.Game422;
using BRITEVEX.Machines.Games.Game423;
using BRITEVEX.Machines.Games.Game424;
using BRITEVEX.Machines.Games.Game425;
using BRITEVEX.Machines.Games.Game426;
using BRITEVEX.Machines.Games.Game427;
using BRITEVEX.Machines.Games.Game428;
using BRITEVEX.Machines.Games.Game429;
using BRITEVEX.Machines.Games.Game430;
using BRITEVEX.Machines.Games.Game431;
using BRITEVEX.Machines.Games.Game432;
using BRITEVEX.Machines.Games.Game433;
using BRITEVEX.Machines.Games.Game434;
using BRITEVEX.Machines.Games.Game435;
using BRITEVEX.Machines.Games.Game437;
using BRITEVEX.Machines.Games.Game438;
using BRITEVEX.Machines.Games.Game439;
using BRITEVEX.Machines.Games.Game440;
using BRITEVEX.Machines.Games.Game441;
using BRITEVEX.Machines.Games.Game442;
using BRITEVEX.Machines.Games.Game443;
using BRITEVEX.Machines.Games.Game444;
using BRITEVEX.Machines.Games.Game447;
using BRITEVEX.Machines.Games.Game448;
using BRITEVEX.Machines.Games.Game449;
using BRITEVEX.Machines.Games.Game450;
using BRITEVEX.Machines.Games.Game451;
using BRITEVEX.Machines.Games.Game452;
using BRITEVEX.Machines.Games.Game453;
using BRITEVEX.Machines.Games.Game454;
using BRITEVEX.Machines.Games.Game456;
using BRITEVEX.Machines.Games.Game457;
using BRITEVEX.Machines.Games.Game458;
using BRITEVEX.Machines.Games.Game460;
using BRITEVEX.Machines.Games.Game461;
using BRITEVEX.Machines.Games.Game462;
using BRITEVEX.Machines.Games.Game463;
using BRITEVEX.Machines.Games.Game464;
using BRITEVEX.Machines.Games.Game465;
using BRITEVEX.Machines.Games.Game466;
using BRITEVEX.Machines.Games.Game467;
using BRITEVEX.Machines.Games.Game468;
using BRITEVEX.Machines.Games.Game469;
using BRITEVEX.Machines.Games.Game470;
using BRITEVEX.Machines.Games.Game472;
using BRITEVEX.Machines.Games.Game473;
using BRITEVEX.Machines.Games.Game474;
using BRITEVEX.Machines.Games.Game475;
using BRITEVEX.Machines.Games.Game476;
using BRITEVEX.Machines.Games.Game477;
using BRITEVEX.Machines.Games.Game478;
using BRITEVEX.Machines.Games.Game479;
using BRITEVEX.Machines.Games.Game480;
using BRITEVEX.Machines.Games.Game481;
using BRITEVEX.Machines.Games.Game482;
using BRITEVEX.Machines.Games.Game484;
using BRITEVEX.Machines.Games.Game485;
using BRITEVEX.Machines.Games.Game486;
using BRITEVEX.Machines.Games.Game487;
using BRITEVEX.Machines.Games.Game488;
using BRITEVEX.Machines.Games.Game489;
using BRITEVEX.Machines.Games.Game490;
using BRITEVEX.Machines.Games.Game491;
using BRITEVEX.Machines.Games.Game492;
using BRITEVEX.Machines.Games.Game493;
using BRITEVEX.Machines.Games.Game494;
using BRITEVEX.Machines.Games.Game495;
using BRITEVEX.Machines.Games.Game496;
using BRITEVEX.Machines.Games.Game497;
using BRITEVEX.Machines.Games.Game498;
using BRITEVEX.Machines.Games.Game499;
using BRITEVEX.Machines.Games.Game500;
using BRITEVEX.Machines.Games.Game501;
using BRITEVEX.Machines.Games.Game502;
using BRITEVEX.Machines.Games.Game503;
using BRITEVEX.Machines.Games.Game504;
using BRITEVEX.Machines.Games.Game506;
using BRITEVEX.Machines.Games.Game507;
using BRITEVEX.Machines.Games.Game509;
using BRITEVEX.Machines.Games.Game510;
using BRITEVEX.Machines.Games.Game511;
using BRITEVEX.Machines.Games.Game513;
using BRITEVEX.Machines.Games.Game514;
using BRITEVEX.Machines.Games.Game515;
using BRITEVEX.Machines.Games.Game516;
using BRITEVEX.Machines.Games.Game517;
using BRITEVEX.Machines.Games.Game518;
using BRITEVEX.Machines.Games.Game519;
using BRITEVEX.Machines.Games.Game520;
using BRITEVEX.Machines.Games.Game521;
using BRITEVEX.Machines.Games.Game523;
using BRITEVEX.Machines.Games.Game529;
using BRITEVEX.Machines.Games.Game533;
using BRITEVEX.Machines.MfeSlotGames.Game13487;
using BRITEVEX.Machines.MfeSlotGames.Game13488;
using BRITEVEX.Machines.MfeSlotGames.Game13497;
using BRITEVEX.Machines.MfeSlotGames.Game13522;
using BRITEVEX.Machines.Shared;
using BRITEVEX.Machines.Slots;
using Core.Utils;
using BRITEVEX.Machines.Slots.Games.Game297;
using BRITEVEX.Machines.Slots.Games.Game381;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Reels;
using BRITEVEX.Machines.SlotEngine.Builders;

namespace BRITEVEX.Machines
{
  /// <summary>
  /// Adds no state of its own. Every field it reads is declared outside this class, since none is
  /// declared here: _idComparer, _streamJson, _controllerContext, _contextInitializer and the
  /// _versions fields.
  /// </summary>
  public class PririTixSm : PririTixBase
  {
    #region ctor

    /// <summary>
    /// Forwards all four arguments to the PririTixBase constructor unchanged and in the same order,
    /// and does nothing else, so any null checks or storage of these values happen in the base, not
    /// here.
    /// </summary>
    public PririTixSm(ComponentFactory controllerContext, ISlotIdComparer idComparer, Slots.Components.Infra.ISlotContextInitializer contextInitializer, ConfigLoader streamJson)
      : base(controllerContext, idComparer, contextInitializer, streamJson)
    {
    }

    #endregion

    #region Overrides of PririTixBase

    /// <summary>
    /// Returns a new dictionary with fresh Lazy wrappers on every call, so a slot built through one
    /// returned dictionary is not reused by the next; to build each slot once, a caller must keep
    /// one dictionary. Several keys borrow another id's components class with identical SlotParams
    /// and _versions field: 415 builds SlotComponents382, 416 SlotComponents405, 417
    /// SlotComponents406 and 422 SlotComponents414. Each Lazy still runs its own factory, so these
    /// keys get separate component and context instances.
    /// </summary>
    protected override Dictionary<int, Lazy<SlotData>> GetSlots()
    {
      // The collection initializer calls Add for each entry, so a key that _idComparer treats as
      // equal to an earlier one throws ArgumentException as soon as GetSlots runs, not when the
      // slot is used. Each Lazy is made with the factory-only constructor, so only one thread runs
      // the factory; if it throws, that exception is cached and rethrown on every later read of
      // Value. For SlotEngine entries, the string given as the second argument equals the key in
      // every case, for example key 413 with "413", so keep the two equal when adding one.
      return new Dictionary<int, Lazy<SlotData>>(_idComparer)
        {
          {
            3, new Lazy<SlotData>(() =>
              new SlotEngine.SlotEngine(_streamJson, "3", _versions1, new SlotParams(3, 5, new []{2}))
                .Execute(_controllerContext, _contextInitializer.Create(false), null, null))
          },
          {7, new Lazy<SlotData>(() =>
            new SlotEngine.SlotEngine(_streamJson, "7", _versions1, new SlotParams(3, 5, new []{2}))
              .Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {11, new Lazy<SlotData>(() =>
            new SlotEngine.SlotEngine(_streamJson, "11", _versions1, new SlotParams(3, 5, new []{2}))
              .Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {15, new Lazy<SlotData>(() => new SlotData(new SlotComponents15(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new[] {2})))},
          {17, new Lazy<SlotData>(() => new SlotData(new SlotComponents17(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new[] {2})))},
          {23, new Lazy<SlotData>(()=>
            new SlotEngine.SlotEngine(_streamJson, "23", _versions2, new SlotParams(3, 5, new []{2}))
              .Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {40, new Lazy<SlotData>(() => new SlotData(new SlotComponents40(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new[] {2})))},
          {49, new Lazy<SlotData>(()=>new SlotData(new SlotComponents49(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{3})))},
          {265, new Lazy<SlotData>(() => new SlotData(new SlotComponents265(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2,3})))},
          {296, new Lazy<SlotData>(() => new SlotData(new SlotComponents296(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2}, null, new List<LongIcon> { new LongIcon(5, 2),new LongIcon(6, 2),new LongIcon(7, 2),new LongIcon(8, 2),new LongIcon(9, 2) })))},
          {385, new Lazy<SlotData>(() => new SlotData(new SlotComponents297(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2})))},
          {322, new Lazy<SlotData>(() => new SlotData(new SlotComponents322(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 5, new []{2,3,13,14}, new [] {0})))},
          {366,new Lazy<SlotData>(() =>
          {
            // Each factory calls _contextInitializer.Create inside the lambda, so the context is
            // made on first access and belongs to that one slot. Most entries pass false. Ids 429,
            // 439, 440, 442, 456, 464, 481, 488, 496, 13488 and 13497 pass true, so an entry
            // copied as a template must carry the right flag.
            var components = new SlotComponents366(_controllerContext, _contextInitializer.Create(false));
            // The third array {0, 2, 3} holds the same numbers as the first argument of the three
            // Stack entries in the sixth argument, each Stack(n, 4, 1), so changing one list
            // leaves the other out of step. Stack values go into a List<Symbol>, so Stack must be
            // convertible to Symbol; no other entry in the table uses Stack.
            var @params = new SlotParams(4, 6, new[] {0, 2, 3}, new[] {1}, null, new List<Symbol>
            {
              new Stack(0, 4, 1),
              new Stack(2, 4, 1),
              new Stack(3, 4, 1)
            });
            // The third SlotData argument here is an inline dictionary, not one of the shared
            // _versions fields, and it is rebuilt on every factory run, so editing it affects only
            // key 366. The same two keys, both mapped to 2, are also written inline for 372, 374,
            // 376, 381, 384, 386, 390, 391, 394, 395, 396, 398, 479, 495 and 521.
            return new SlotData(components, @params, new Dictionary<string, int>
            {
              { "progressiveFeature", 2 },
              { "checkpoint", 2 }
            });
          })},
          {367, new Lazy<SlotData>(()=> new SlotData(new SlotComponents367(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 5, new []{2,12,14,15,16,17,18,19,20,21,22}, new[] {1}, null, null, false, new []{0}), _versions1))},
          {372, new Lazy<SlotData>(() => new SlotData(new SlotComponents372(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, null, null, null, false, null, null, 0, 1, -1, true, true), new Dictionary<string, int>
            {
              { "progressiveFeature", 2 },
              { "checkpoint", 2 }
            }))},
          {374, new Lazy<SlotData>(() => new SlotData(new SlotComponents374(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2}, new[] {1}), new Dictionary<string, int>
            {
              { "progressiveFeature", 2 },
              { "checkpoint", 2 }
            }))},
          {376, new Lazy<SlotData>(()=> new SlotData(new SlotComponents376(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, null, null, null, false, new []{19}, null, 0, 1, -1, true), new Dictionary<string, int>
          {
            { "progressiveFeature", 2 },
            { "checkpoint", 2 }
          }))},
          {381, new Lazy<SlotData>(()=>
          {
            // SlotComponents381 comes from the Slots.Games.Game381 namespace rather than Games. So
            // does SlotComponents297, which key 385 builds. A key and its class number need not
            // match, so find a slot by key, not by class name.
            var components = new SlotComponents381(_controllerContext, _contextInitializer.Create(false));
            // Each of the five numbers in the third array {3, 16, 17, 26, 27} reappears as the
            // first argument of one Symbol in the sixth argument, every one with second argument 3
            // and third argument 1. The fourth array {1, 18} shares no number with either list.
            var @params = new SlotParams(3, 5, new[] {3, 16, 17, 26, 27}, new[] {1, 18}, null, new List<Symbol>
            {
              new Symbol(3, 3, 1),
              new Symbol(16, 3, 1),
              new Symbol(17, 3, 1),
              new Symbol(26, 3, 1),
              new Symbol(27, 3, 1)
            });
            // The block lambda must end in a return so the Lazy has a value to cache. Like 366,
            // this id gets its own inline two-key dictionary instead of a shared _versions field.
            return new SlotData(components, @params, new Dictionary<string, int>
            {
              {"progressiveFeature", 2},
              {"checkpoint", 2}
            });
          })},
          {382, new Lazy<SlotData>(()=> new SlotData(new SlotComponents382(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {384, new Lazy<SlotData>(()=> new SlotData(new SlotComponents384(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 5), new Dictionary<string, int>
            {
              { "progressiveFeature", 2 },
              { "checkpoint", 2 }
            }))},
          {386,new Lazy<SlotData>(()=>
          {
            // Like 366 and 381, this entry uses a block lambda so the components, parameters and
            // dictionary can be built as separate statements; all of it still runs only on the
            // first read of key 386's Value.
            var components = new SlotComponents386(_controllerContext, _contextInitializer.Create(false));
            // Each of the nine Symbol entries uses 3 and 1 as its second and third arguments, the
            // same pair as 381's list, whereas 404, 423, 457, 486 and 514 use 2 and 1 in those
            // places.
            var @params = new SlotParams(3, 5, new []{2, 28, 29, 30, 31, 32, 33, 34, 35, 36}, new[] {1, 14, 15}, null, new List<Symbol>
            {
              new Symbol(2, 3, 1),
              new Symbol(16, 3, 1),
              new Symbol(30, 3, 1),
              new Symbol(31, 3, 1),
              new Symbol(32, 3, 1),
              new Symbol(33, 3, 1),
              new Symbol(34, 3, 1),
              new Symbol(35, 3, 1),
              new Symbol(36, 3, 1)
            });
            // Returns the same inline progressiveFeature and checkpoint pair as 366 and 381, both
            // set to 2, so this id is not tied to any _versions field.
            return new SlotData(components, @params, new Dictionary<string, int>
            {
              {"progressiveFeature", 2},
              {"checkpoint", 2}
            });
          })},
          {390, new Lazy<SlotData>(()=> new SlotData(new SlotComponents390(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, null, null, null, false, null, null, 0, 1, -1, true), new Dictionary<string, int>
          {
            {"progressiveFeature", 2},
            {"checkpoint", 2}
          }))},
          {391, new Lazy<SlotData>(()=> new SlotData(new SlotComponents391(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{16, 31, 46, 61, 76},
            new[] {4, 19, 34, 49, 64, 17, 32, 47, 62, 77}), new Dictionary<string, int>
            {
              {"progressiveFeature", 2},
              {"checkpoint", 2}
            }))},
          {392, new Lazy<SlotData>(()=> new SlotData(new SlotComponents392(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2})))},
          {394, new Lazy<SlotData>(()=> new SlotData(new SlotComponents394(_controllerContext, _contextInitializer.Create(false)), new SlotParams(5, 5, new []{2}, new [] {0}), new Dictionary<string, int>
            {
              { "progressiveFeature", 2 },
              { "checkpoint", 2 }
            }))},
          {395, new Lazy<SlotData>(() => new SlotData(new SlotComponents395(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 6, new []{2,3}, new[] {0,1,17}, null, null, false, Core.Utils.Array<int>.Empty), new Dictionary<string, int>
            {
              { "progressiveFeature", 2 },
              { "checkpoint", 2 }
            }))},
          {396, new Lazy<SlotData>(()=> new SlotData(new SlotComponents396(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, new []{2}, new [] {1}, null, null, false, null, null, 0, 1, -1, true), new Dictionary<string, int>
          {
            { "progressiveFeature", 2 },
            { "checkpoint", 2 }
          }))},
          {398, new Lazy<SlotData>(()=>new SlotData(new SlotComponents398(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2,19,20,21}, new []{1}, null, null, false, new []{0}), new Dictionary<string, int>
          {
            { "progressiveFeature", 2 },
            { "checkpoint", 2 }
          }))},
          {399, new Lazy<SlotData>(()=> new SlotData(new SlotComponents399(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{3,4}, new []{1,13,14,18,19}), _versions1))},
          {400, new Lazy<SlotData>(()=> new SlotData(new SlotComponents400(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2,15,16,19,21,23}, null, null, new List<Symbol>
          {
            new Symbol(2, 3, 1),
            new Symbol(21, 3, 1)
          }), _versions2))},
          {403,new Lazy<SlotData>(()=>
          {
            // The 485 entry repeats this body value for value, with SlotComponents485 in place of
            // SlotComponents403, so a change meant for both ids must be made in both places.
            var components = new SlotComponents403(_controllerContext, _contextInitializer.Create(false));
            // These locals only name the positional arguments; passing the literals 4 and 5
            // straight into SlotParams would build the same value.
            int payLineToCalcWin = 4;
            int payLinesCount = 5;
            // Declared before scattersIndices but passed after it: the call below gives
            // scattersIndices third and wildIndices fourth. Swapping the two names in the call
            // would exchange the lists without any compile error, since both are int[].
            var wildIndices = new[]{1,16};
            // The array-initializer declaration and new[] give the same result here, a
            // four-element int[] {20, 21, 22, 23}.
            int[] scattersIndices = {20,21,22,23};
            // Only four arguments are passed, so every later SlotParams parameter comes from its
            // default or a shorter overload, unlike the fourteen-argument calls used by entries
            // such as 372 and 376.
            var @params = new SlotParams(payLineToCalcWin, payLinesCount, scattersIndices,wildIndices);
            // Pairs the parameters with the shared _versions2 field, which 23, 400, 411, 414, 419,
            // 422, 484, 485 and 517 also receive.
            return new SlotData(components, @params, _versions2);
          })},
          {404,new Lazy<SlotData>(()=>
          {
            // Key 404 is close to 423, 457, 486 and 514: it has the same first two values, the
            // same third array {2} and the same twelve Symbol entries. Its fourth array {0, 1, 21}
            // lacks the 17 that the others include, so copying a body between these ids changes
            // that array.
            var components = new SlotComponents404(_controllerContext, _contextInitializer.Create(false));
            // As in 403, the locals only name positional arguments; 6 and 5 match the bare
            // literals that 423 passes in the same places.
            int payLineToCalcWin = 6;
            int payLinesCount = 5;
            // The number 21 appears both in this array and as the first argument of the first
            // Symbol below, so one number is listed in two places and both must be kept in mind
            // when editing either.
            var wildIndices = new[]{0,1,21};
            var scattersIndices = new[]{2};
            // The fifth argument is null and the sixth is a List<Symbol> of twelve entries, one
            // for each n from 21 to 32 (32 − 21 + 1 = 12), each built as Symbol(n, 2, 1).
            var @params = new SlotParams(payLineToCalcWin, payLinesCount, scattersIndices,wildIndices, null,new List<Symbol>()
            {
              new Symbol(21,2,1),
              new Symbol(22,2,1),
              new Symbol(23,2,1),
              new Symbol(24,2,1),
              new Symbol(25,2,1),
              new Symbol(26,2,1),
              new Symbol(27,2,1),
              new Symbol(28,2,1),
              new Symbol(29,2,1),
              new Symbol(30,2,1),
              new Symbol(31,2,1),
              new Symbol(32,2,1)
            });
            // Uses _versions5, the field also passed by 418, 421, 423, 424, 425, 427, 429, 430,
            // 457, 462, 464, 465, 473, 486, 500, 501 and 514, so all of them receive the same
            // object.
            return new SlotData(components, @params, _versions5);
          })},
          {405,new Lazy<SlotData>(()=> new SlotData(new SlotComponents405(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {406,new Lazy<SlotData>(()=> new SlotData(new SlotComponents406(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {407,new Lazy<SlotData>(()=> new SlotData(new SlotComponents407(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, null, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {408,new Lazy<SlotData>(()=>new SlotData(new SlotComponents408(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, null, null, null, new List<Symbol>
          {
            new Symbol(16, 2, 1),
            new Symbol(17, 2, 1)
          }),_versions4))},
          {411,new Lazy<SlotData>(()=>new SlotData(new SlotComponents411(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 5, new []{2,20,21,22,23,24,25,26,27,28,29,30,31,32,33,34,35,36,37,38,39,40,41}, new []{1,15}), _versions2))},
          {413,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "413", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {414,new Lazy<SlotData>(()=> new SlotData(new SlotComponents414(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2,13}, null, null, false, null, null, 0, 1, -1, true), _versions2))},
          {415,new Lazy<SlotData>(()=> new SlotData(new SlotComponents382(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {416,new Lazy<SlotData>(()=> new SlotData(new SlotComponents405(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {417,new Lazy<SlotData>(()=> new SlotData(new SlotComponents406(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {418,new Lazy<SlotData>(()=> new SlotData(new SlotComponents418(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, null, null, null, false, null, null, 0, 1, -1, true), _versions5))},
          {419,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "419", _versions2).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.IndianEagleDataBuilder, null))},
          {420,new Lazy<SlotData>(()=> new SlotData(new SlotComponents420(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {421,new Lazy<SlotData>(()=> new SlotData(new SlotComponents421(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, null, null, null, false, null, null, 0, 1, -1, true), _versions5))},
          {422,new Lazy<SlotData>(()=> new SlotData(new SlotComponents414(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2,13}, null, null, false, null, null, 0, 1, -1, true), _versions2))},
          {423,new Lazy<SlotData>(()=>
          {
            // Keys 423, 457, 486 and 514 build SlotParams from identical values and differ only in
            // the components class. 486 writes its first four arguments through named locals,
            // while the others pass literals.
            var components = new SlotComponents423(_controllerContext, _contextInitializer.Create(false));
            // Here 17 and 21 both sit in the fourth array, and 21 also opens the Symbol list. That
            // list runs from 21 through 32, with second argument 2 and third argument 1 on each
            // entry.
            var @params = new SlotParams(6, 5, new []{2}, new[] {0,1,17,21}, null, new List<Symbol>
            {
              new Symbol(21,2,1),
              new Symbol(22,2,1),
              new Symbol(23,2,1),
              new Symbol(24,2,1),
              new Symbol(25,2,1),
              new Symbol(26,2,1),
              new Symbol(27,2,1),
              new Symbol(28,2,1),
              new Symbol(29,2,1),
              new Symbol(30,2,1),
              new Symbol(31,2,1),
              new Symbol(32,2,1)
            });
            // Returns with _versions5, as the matching 457, 486 and 514 entries do.
            return new SlotData(components, @params, _versions5);
          })},
          {424,new Lazy<SlotData>(()=> new SlotData(new SlotComponents424(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions5))},
          {425,new Lazy<SlotData>(()=> new SlotData(new SlotComponents425(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, new []{2},new []{1}, null, null, false, null, null, 0, 1, -1, true), _versions5))},
          {426,new Lazy<SlotData>(()=> new SlotData(new SlotComponents426(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions4))},
          {427,new Lazy<SlotData>(()=> new SlotData(new SlotComponents427(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions5))},
          {428,new Lazy<SlotData>(()=> new SlotData(new SlotComponents428(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions6))},
          {430,new Lazy<SlotData>(()=> new SlotData(new SlotComponents430(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions5))},
          {432,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "432", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {435,new Lazy<SlotData>(()=> new SlotData(new SlotComponents435(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions6))},
          {429,new Lazy<SlotData>(()=> new SlotData(new SlotComponents429(_controllerContext, _contextInitializer.Create(true)), new SlotParams(-1, -1, new []{2},new []{1, 26}, null, null, false, null, null, 0, 1, -1, true), _versions5))},
          {431,new Lazy<SlotData>(()=> new SlotData(new SlotComponents431(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions1))},
          {434,new Lazy<SlotData>(()=> new SlotData(new SlotComponents434(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {433,new Lazy<SlotData>(()=> new SlotData(new SlotComponents433(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions6))},
          {437,new Lazy<SlotData>(()=> new SlotData(new SlotComponents437(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {438,new Lazy<SlotData>(()=> new SlotData(new SlotComponents438(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions6))},
          {439,new Lazy<SlotData>(()=> new SlotData(new SlotComponents439(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions6))},
          {440,new Lazy<SlotData>(()=> new SlotData(new SlotComponents440(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions7))},
          {441,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "441", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {442,new Lazy<SlotData>(()=> new SlotData(new SlotComponents442(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions7))},
          {443,new Lazy<SlotData>(()=> new SlotData(new SlotComponents443(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {444,new Lazy<SlotData>(()=> new SlotData(new SlotComponents444(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {447,new Lazy<SlotData>(()=> new SlotData(new SlotComponents447(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {448,new Lazy<SlotData>(()=> new SlotData(new SlotComponents448(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions1))},
          {449,new Lazy<SlotData>(()=> new SlotData(new SlotComponents449(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions1))},
          {450,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "450", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {451,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "451", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {452,new Lazy<SlotData>(()=> new SlotData(new SlotComponents452(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {453,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "453", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {454,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "454", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.CalaveraExpressDataBuilder, null))},
          {456,new Lazy<SlotData>(()=> new SlotData(new SlotComponents456(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions7))},
          {457,new Lazy<SlotData>(()=>
          {
            // Entries built through SlotEngine.SlotEngine pass four arguments to Execute: the
            // controller context, a new context, a data builder and null. Most pass null as the
            // builder. Keys 419, 454, 470, 476, 494, 499, 517, 529 and 533 pass a
            // DataBuilderRegistry field instead. The pairs 419 and 517, 454 and 494, and 529 and
            // 533 each share one builder. Keys 419 and 517 also leave out the SlotParams
            // constructor argument that the other SlotEngine entries give.
            var components = new SlotComponents457(_controllerContext, _contextInitializer.Create(false));
            // Same literals as the 423 entry. The body is written out again rather than shared, so
            // each copy is edited separately.
            var @params = new SlotParams(6, 5, new []{2}, new[] {0,1,17,21}, null, new List<Symbol>
            {
              new Symbol(21,2,1),
              new Symbol(22,2,1),
              new Symbol(23,2,1),
              new Symbol(24,2,1),
              new Symbol(25,2,1),
              new Symbol(26,2,1),
              new Symbol(27,2,1),
              new Symbol(28,2,1),
              new Symbol(29,2,1),
              new Symbol(30,2,1),
              new Symbol(31,2,1),
              new Symbol(32,2,1)
            });
            // Hands SlotData the components, the parameters and _versions5, in that order. Entries
            // such as 392, 482 and 523 call SlotData with only the first two.
            return new SlotData(components, @params, _versions5);
          })},
          {458,new Lazy<SlotData>(()=> new SlotData(new SlotComponents458(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {460,new Lazy<SlotData>(()=> new SlotData(new SlotComponents460(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions1))},
          {462,new Lazy<SlotData>(()=> new SlotData(new SlotComponents462(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions5))},
          {463,new Lazy<SlotData>(()=> new SlotData(new SlotComponents463(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, null, null, null, new List<Symbol>
            {
              new Symbol(16, 2, 1),
              new Symbol(17, 2, 1)
            }), _versions4))},
          {464,new Lazy<SlotData>(()=> new SlotData(new SlotComponents464(_controllerContext, _contextInitializer.Create(true)), new SlotParams(-1, -1, new []{2},new []{1, 26}, null, null, false, null, null, 0, 1, -1, true), _versions5))},
          {465,new Lazy<SlotData>(()=> new SlotData(new SlotComponents465(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions5))},
          {466,new Lazy<SlotData>(()=> new SlotData(new SlotComponents466(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {467,new Lazy<SlotData>(()=> new SlotData(new SlotComponents467(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions6))},
          {468,new Lazy<SlotData>(()=> new SlotData(new SlotComponents468(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {469,new Lazy<SlotData>(()=> new SlotData(new SlotComponents469(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {470,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "470", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.HappyPawsProgressiveDataBuilder, null))},
          {461,new Lazy<SlotData>(()=> new SlotData(new SlotComponents461(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {472,new Lazy<SlotData>(()=> new SlotData(new SlotComponents472(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {473,new Lazy<SlotData>(()=> new SlotData(new SlotComponents473(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions5))},
          {474,new Lazy<SlotData>(()=> new SlotData(new SlotComponents474(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {475,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "475", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {477,new Lazy<SlotData>(()=> new SlotData(new SlotComponents477(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {476,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "476", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.MirrorMeDataBuilder, null))},
          {478,new Lazy<SlotData>(()=> new SlotData(new SlotComponents478(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {479,new Lazy<SlotData>(()=> new SlotData(new SlotComponents479(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, new[]{2}, new[]{1}, null, null, false, null, null, 0, 1, -1, true), new Dictionary<string, int>{{ "progressiveFeature", 2 },{ "checkpoint", 2 } }))},
          {480,new Lazy<SlotData>(()=> new SlotData(new SlotComponents480(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {481,new Lazy<SlotData>(()=> new SlotData(new SlotComponents481(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions7))},
          {482,new Lazy<SlotData>(()=> new SlotData(new SlotComponents482(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2})))},
          {484,new Lazy<SlotData>(()=> new SlotData(new SlotComponents484(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2,15,16,19,21,23}, null, null, new List<Symbol>
          {
            new Symbol(2, 3, 1),
            new Symbol(21, 3, 1)
          }), _versions2))},
          {485,new Lazy<SlotData>(()=>
          {
            // Mirrors the 403 entry: the parameters and _versions2 are identical, and only the
            // components class changes.
            var components = new SlotComponents485(_controllerContext, _contextInitializer.Create(false));
            int payLineToCalcWin = 4;
            int payLinesCount = 5;
            var wildIndices = new[]{1,16};
            int[] scattersIndices = {20,21,22,23};
            // As in 403, scattersIndices goes third and wildIndices fourth; the order of the
            // declarations above does not matter, but the order in this call does.
            var @params = new SlotParams(payLineToCalcWin, payLinesCount, scattersIndices,wildIndices);
            return new SlotData(components, @params, _versions2);
          })},
          {486,new Lazy<SlotData>(()=>
          {
            // Builds the same SlotParams values as 423, only with named locals, and pairs them
            // with the same _versions5.
            var components = new SlotComponents486(_controllerContext, _contextInitializer.Create(false));
            int payLineToCalcWin = 6;
            int payLinesCount = 5;
            // This array includes 17, which the otherwise similar 404 entry leaves out.
            var wildIndices = new[]{0,1,17,21};
            var scattersIndices = new[]{2};
            // The null fifth argument must stay in place so that the twelve-entry Symbol list
            // lands in sixth position; dropping it would shift the list into the wrong parameter.
            var @params = new SlotParams(payLineToCalcWin, payLinesCount, scattersIndices,wildIndices, null,new List<Symbol>()
            {
              new Symbol(21,2,1),
              new Symbol(22,2,1),
              new Symbol(23,2,1),
              new Symbol(24,2,1),
              new Symbol(25,2,1),
              new Symbol(26,2,1),
              new Symbol(27,2,1),
              new Symbol(28,2,1),
              new Symbol(29,2,1),
              new Symbol(30,2,1),
              new Symbol(31,2,1),
              new Symbol(32,2,1)
            });
            // Shares _versions5 with the other entries of this shape, 404, 423, 457 and 514.
            return new SlotData(components, @params, _versions5);
          })},
          {487,new Lazy<SlotData>(()=>
          {
            // This entry and 13487 pass isShuffle by name. The named argument lets the call skip
            // every optional parameter between the sixth and isShuffle, which keep their defaults.
            var components = new SlotComponents487(_controllerContext, _contextInitializer.Create(false));
            // Both numbers in the third array {3, 18} reappear as Symbol(3, 3, 1) and Symbol(18,
            // 3, 1). The trailing comma after the last Symbol is legal in a C# collection
            // initializer and adds no entry.
            var @params = new SlotParams(3,5, new []{3,18},new []{2},null, new List<Symbol>()
            {
              new Symbol(3,3,1),
              new Symbol(18,3,1),
            }, isShuffle:true);
            // This inline dictionary has thirteen keys, each mapped to 2, against the two-key form
            // used by 366 and others. Key 13487 repeats the same thirteen keys in its own literal,
            // so a key added to one is not added to the other.
            return new SlotData(components, @params, new Dictionary<string, int>
            {
              {"progressiveFeature", 2},
              {"progressReset", 2},
              {"checkpoint", 2},
              {"reSpinTriggered", 2},
              {"reSpin", 2},
              {"reSpinFinished", 2},
              {"mysteryIcon", 2},
              {"iconReplacement", 2},
              {"combination", 2},
              {"winJackpot", 2},
              {"winCoins", 2},
              {"winFreeSpinsModeId", 2},
              {"collectible", 2}
            });
          })},
          {488,new Lazy<SlotData>(()=> new SlotData(new SlotComponents488(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions7))},
          {489,new Lazy<SlotData>(()=> new SlotData(new SlotComponents489(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {13488,new Lazy<SlotData>(()=> new SlotData(new SlotComponents13488(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions7))},
          {490,new Lazy<SlotData>(()=> new SlotData(new SlotComponents490(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {491,new Lazy<SlotData>(()=> new SlotData(new SlotComponents491(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {492,new Lazy<SlotData>(()=> new SlotData(new SlotComponents492(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {493,new Lazy<SlotData>(()=> new SlotData(new SlotComponents493(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions1))},
          {494,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "494", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.CalaveraExpressDataBuilder, null))},
          {495,new Lazy<SlotData>(()=> new SlotData(new SlotComponents495(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{1},new []{13}), new Dictionary<string, int>{{ "progressiveFeature", 2 },{ "checkpoint", 2 } }))},
          {496,new Lazy<SlotData>(()=> new SlotData(new SlotComponents496(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions7))},
          {497,new Lazy<SlotData>(()=> new SlotData(new SlotComponents497(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {13497,new Lazy<SlotData>(()=> new SlotData(new SlotComponents13497(_controllerContext, _contextInitializer.Create(true)), SlotParams.MultiEngine, _versions7))},
          {498,new Lazy<SlotData>(()=> new SlotData(new SlotComponents498(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, null, null, null, new List<Symbol>
          {
            new Symbol(16, 3, 1),
            new Symbol(17, 3, 1)
          }), _versions4))},
          {499,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "499", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.CubsAndJoeysDataBuilder, null))},
          {500,new Lazy<SlotData>(()=> new SlotData(new SlotComponents500(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, null, null, null, false, null, null, 0, 1, -1, true), _versions5))},
          {501,new Lazy<SlotData>(()=> new SlotData(new SlotComponents501( _controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, null, null, null, false, null, null, 0, 1, -1, true), _versions5))},
          {502,new Lazy<SlotData>(()=> new SlotData(new SlotComponents502(_controllerContext, _contextInitializer.Create(false), new SweetToothConfiguration()), SlotParams.MultiEngine, _versions7))},
          {503,new Lazy<SlotData>(()=> new SlotData(new SlotComponents503(_controllerContext, _contextInitializer.Create(false), new GetMeAStoryConfiguration()), SlotParams.MultiEngine, _versions7))},
          {504,new Lazy<SlotData>(()=> new SlotData(new SlotComponents504(_controllerContext, _contextInitializer.Create(false)), new SlotParams(-1, -1, null, new []{2}, null, null, false, null, null, 0, 1, -1, true), _versions1))},
          {13487,new Lazy<SlotData>(()=>
          {
            // Keys above ten thousand (13487, 13488, 13497 and 13522) use classes from the
            // MfeSlotGames namespaces. Key 13487 sits between 504 and 506, and 13488 between 489
            // and 490. Their place in the initializer has no effect, because entries are found by
            // key.
            var components = new SlotComponents13487(_controllerContext, _contextInitializer.Create(false));
            // Same call shape as 487, but the third array holds only {3}, with the one matching
            // Symbol(3, 3, 1); the fourth array {2} and isShuffle: true are unchanged.
            var @params = new SlotParams(3,5, new []{3},new []{2},null, new List<Symbol>()
            {
              new Symbol(3,3,1),
            }, isShuffle:true);
            // Same thirteen keys as the 487 dictionary, built afresh for this id; writing the
            // constructor with or without empty parentheses makes no difference in C#.
            return new SlotData(components, @params, new Dictionary<string, int>()
            {
              {"progressiveFeature", 2},
              {"progressReset", 2},
              {"checkpoint", 2},
              {"reSpinTriggered", 2},
              {"reSpin", 2},
              {"reSpinFinished", 2},
              {"mysteryIcon", 2},
              {"iconReplacement", 2},
              {"combination", 2},
              {"winJackpot", 2},
              {"winCoins", 2},
              {"winFreeSpinsModeId", 2},
              {"collectible", 2}
            });
          })},
          {506,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "506", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {507,new Lazy<SlotData>(()=> new SlotData(new SlotComponents507(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {509,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "509", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {510,new Lazy<SlotData>(()=> new SlotData(new SlotComponents510(_controllerContext, _contextInitializer.Create(false), new WickedHeistConstants()), SlotParams.MultiEngine, _versions7))},
          {511,new Lazy<SlotData>(()=> new SlotData(new SlotComponents511(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {513,new Lazy<SlotData>(()=> new SlotData(new SlotComponents513(_controllerContext, _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {514,new Lazy<SlotData>(()=>
          {
            // Some components constructors take an extra object built inline. Keys 502, 503, 510,
            // 516, 518 and 13522 pass it after the context, while 520 passes its configuration
            // second and the context third. Copying one of these calls to another class must
            // follow that class's own argument order.
            var components = new SlotComponents514(_controllerContext, _contextInitializer.Create(false));
            // Apart from the components class, identical to 423 and 457. The trailing comma in new
            // []{2,} is legal in a C# array initializer and still gives the one-element array {2}.
            var @params = new SlotParams(6, 5, new []{2,}, new[] {0,1,17,21}, null, new List<Symbol>
            {
              new Symbol(21,2,1),
              new Symbol(22,2,1),
              new Symbol(23,2,1),
              new Symbol(24,2,1),
              new Symbol(25,2,1),
              new Symbol(26,2,1),
              new Symbol(27,2,1),
              new Symbol(28,2,1),
              new Symbol(29,2,1),
              new Symbol(30,2,1),
              new Symbol(31,2,1),
              new Symbol(32,2,1)
            });
            // Returns with _versions5 like its look-alikes. Key 519 just below passes an explicit
            // null in this third position, while 482 and 523 leave it out.
            return new SlotData(components, @params, _versions5);
          })},
          {515,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "515", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), null, null))},
          {516,new Lazy<SlotData>(()=> new SlotData(new SlotComponents516(_controllerContext, _contextInitializer.Create(false), new Episodes2Configuration()), SlotParams.MultiEngine, _versions7))},
          {517,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "517", _versions2).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.IndianEagleDataBuilder, null))},
          {518,new Lazy<SlotData>(()=> new SlotData(new SlotComponents518(_controllerContext, _contextInitializer.Create(false), new WitchinWinsConfiguration()), SlotParams.MultiEngine, _versions7))},
          {519, new Lazy<SlotData>(()=> new SlotData(new SlotComponents519(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new []{2}),null))},
          {520,new Lazy<SlotData>(()=> new SlotData(new SlotComponents520(_controllerContext, new SlotComponents520Configuration(), _contextInitializer.Create(false)), SlotParams.MultiEngine, _versions7))},
          {521,new Lazy<SlotData>(()=> new SlotData(new SlotComponents521(_controllerContext, _contextInitializer.Create(false)), new SlotParams(4, 6, new []{2,3}, new[] {0,1,17}, null, null, false, Core.Utils.Array<int>.Empty), new Dictionary<string, int>
          {
            { "progressiveFeature", 2 },
            { "checkpoint", 2 }
          }))},
          {13522,new Lazy<SlotData>(()=> new SlotData(new SlotComponents13522(_controllerContext, _contextInitializer.Create(false), new SlotoHeroesSilverLionConfiguration()), SlotParams.MultiEngine, _versions7))},
          {523,new Lazy<SlotData>(()=> new SlotData(new SlotComponents523(_controllerContext, _contextInitializer.Create(false)), new SlotParams(3, 5, new[] {2})))},
          {529,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "529", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.KingOfTheNorthDataBuilder, null))},
          {533,new Lazy<SlotData>(()=> new SlotEngine.SlotEngine(_streamJson, "533", _versions7, SlotParams.MultiEngine).Execute(_controllerContext, _contextInitializer.Create(false), DataBuilderRegistry.KingOfTheNorthDataBuilder, null))},
        };
    }

    #endregion
  }
}
