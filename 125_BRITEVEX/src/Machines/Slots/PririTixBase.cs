/*
 * Abstract catalogue that maps game ids to lazily built SlotData and holds protocol version tables
 * that subclasses can give to their slot entries. The constructor stores its dependencies and then
 * calls GetSlots, whose dictionary becomes the lookup that IsSupported and GetSlotData read. A
 * SlotData is built only when GetSlotData first asks for its id, and Lazy keeps that instance for
 * later calls. Dispose empties the lookup, after which every id is unsupported.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Bind;
using ArtEngine.Base.ArtEngine.Loader;

namespace BRITEVEX.Machines.Slots
{
    public abstract class PririTixBase : IPririTix, IPririTixInfo
    {
        protected readonly ISlotIdComparer _idComparer;
        protected readonly ComponentFactory _controllerContext;
        protected readonly ISlotContextInitializer _contextInitializer;
        protected readonly ConfigLoader _streamJson;

        /// <summary>
        /// Tables of message name to version number, whose type fits the protocolVersionMap
        /// parameter of SlotData. All seven contain progressiveFeature, checkpoint,
        /// reSpinTriggered, reSpin and reSpinFinished, and they differ in their extra keys and in
        /// reSpin, which is 3 in _versions3, _versions5, _versions6 and _versions7 and 2 elsewhere.
        /// </summary>
        protected readonly Dictionary<string, int> _versions1 = new Dictionary<string, int>
        {
            {"progressiveFeature", 2},
            {"checkpoint", 2},
            {"reSpinTriggered", 2},
            {"reSpin", 2},
            {"reSpinFinished",2},
        };

        protected readonly Dictionary<string, int> _versions2 = new Dictionary<string, int>
        {
            {"progressiveFeature", 2},
            {"checkpoint", 2},
            {"reSpinTriggered", 2},
            {"reSpin", 2},
            {"reSpinFinished",2},
            {"mysteryIcon", 2},
            {"iconReplacement",2 },
            {"winFreeSpinsModeId", 2},
        };

        protected readonly Dictionary<string, int> _versions3 = new Dictionary<string, int>
        {
            {"progressiveFeature", 2},
            {"checkpoint", 2},
            {"reSpinTriggered", 2},
            {"reSpin", 3},
            {"reSpinFinished", 2},
            {"iconReplacement",2},
            {"winJackpot", 2},
            {"winCoins",2 },
        };

        protected readonly Dictionary<string, int> _versions4 = new Dictionary<string, int>
        {
            {"progressiveFeature", 2},
            {"checkpoint", 2},
            {"reSpinTriggered", 2},
            {"reSpin", 2},
            {"reSpinFinished", 2},
            {"mysteryIcon", 2},
            {"iconReplacement", 2},
            {"combination", 2},
            {"winJackpot", 2},
            {"winCoins",2 },
        };

        protected readonly Dictionary<string, int> _versions5 = new Dictionary<string, int>
        {
            {"progressiveFeature", 2},
            {"checkpoint", 2},
            {"reSpinTriggered", 2},
            {"reSpin", 3},
            {"reSpinFinished", 2},
            {"mysteryIcon", 2},
            {"iconReplacement",2 },
            {"combination", 2},
            {"winJackpot", 2},
            {"winCoins",2 },
            { "winFreeSpinsModeId",2 }
        };

        protected readonly Dictionary<string, int> _versions6 = new Dictionary<string, int>
        {
            {"progressiveFeature", 2},
            {"checkpoint", 2},
            {"reSpinTriggered", 2},
            {"reSpin", 3},
            {"reSpinFinished", 2},
            {"mysteryIcon", 2},
            {"iconReplacement", 2},
            {"combination", 2},
            {"winJackpot", 2},
            {"winCoins", 2},
            { "winFreeSpinsModeId", 2 },
            { "collectible", 2 },
        };

        protected readonly Dictionary<string, int> _versions7 = new Dictionary<string, int>
        {
            { "progressiveFeature", 2 },
            { "progressReset", 2 },
            { "checkpoint", 2 },
            { "reSpinTriggered", 2 },
            { "reSpin", 3 },
            { "reSpinFinished", 2 },
            { "mysteryIcon", 2 },
            { "iconReplacement", 2 },
            { "combination", 2 },
            { "winJackpot", 2 },
            { "winCoins", 2 },
            { "winFreeSpinsModeId", 2 },
            { "collectible", 2 },
            { "accumulatedWin", 1}
        };

        protected PririTixBase(ComponentFactory controllerContext, ISlotIdComparer idComparer, 
            ISlotContextInitializer contextInitializer, ConfigLoader streamJson = null)
        {
            _idComparer = idComparer;
            _controllerContext = controllerContext;
            _contextInitializer = contextInitializer;
            _streamJson = streamJson;
            // Init runs last, after all four fields are assigned, so GetSlots can use them; fields
            // that a derived constructor sets are not yet assigned while GetSlots runs.
            Init();
        }

        /// <summary>
        /// GetSlots replaces this dictionary during construction; the empty one exists only before
        /// that.
        /// </summary>
        private Dictionary<int, Lazy<SlotData>> _slots = new Dictionary<int, Lazy<SlotData>>();

        private void Init()
        {
            _slots = GetSlots();
        }

        /// <summary>
        /// Adds to the current lookup; an id that is already present makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        protected void AddSlot(int id, Lazy<SlotData> lazyData)
        {
            _slots.Add(id, lazyData);
        }

        public virtual bool IsSupported(int gameId)
        {
            return _slots.ContainsKey(gameId);
        }

        public virtual BRITEVEX.Machines.Bind.ISlotData GetSlotData(int gameId)
        {
            Lazy<SlotData> e;
            // Lazy builds the SlotData on the first request for this id and returns that same
            // instance afterwards.
            if (_slots.TryGetValue(gameId, out e))
            {
                return e.Value;
            }

            // An unknown id, or any id after Dispose, throws here; for example, id 5 gives "Slot
            // #5 is not implemented".
            throw new NotSupportedException(
                    string.Format("Slot #{0} is not implemented", gameId));
        }
        
        /// <summary>
        /// Returns the map from id to lazy SlotData that becomes the lookup; it is called once,
        /// from the base constructor.
        /// </summary>
        protected abstract Dictionary<int, Lazy<SlotData>> GetSlots();

        public void Dispose()
        {
            _slots.Clear();
        }
    }
}
