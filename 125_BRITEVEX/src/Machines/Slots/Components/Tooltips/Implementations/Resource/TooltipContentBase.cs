/*
 * Shared base for tooltip content backed by a scene control node named by ResourceId. Subclasses
 * decide how that node is found through the virtual Tooltip property, and size, animations and
 * text all read it. Loading finishes at once and disposal releases nothing.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Components.Tooltips.Contracts;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Resource
{
    public abstract class TooltipContentBase : ITooltipContent
    {
        protected readonly string ResourceId;
        protected ControlNode TooltipContent;
        protected AbstractNode Canvas;
        /// <summary>
        /// Subclasses override or assign this to locate the node, and every other member reads the
        /// node only through it.
        /// </summary>
        protected virtual ControlNode Tooltip
        {
            get => TooltipContent;
            set => TooltipContent = value;
        }

        protected TooltipContentBase(string resourceId)
        {
            ResourceId = resourceId;
        }

        /// <summary>
        /// Read through the virtual property, so a lazy subclass performs its lookup here if it has
        /// not already.
        /// </summary>
        public Rectangle Size => Tooltip.BoundingRect;

        public virtual void Initialize(TooltipInitializeContext initializeContext)
        {
            Canvas = initializeContext.Canvas;
        }

        public AbstractIntervalAction GetWaitStateAnimation(string state)
        {
            // The lambda reads Tooltip.StateMachine when the action runs, not when it is created.
            return new WaitStateAction(state, new StateMachineSource(() => Tooltip.StateMachine));
        }

        public AbstractIntervalAction GetChangeStateAnimation(string state)
        {
            return new ChangeStateAction(state, () => Tooltip.StateMachine, false);
        }

        public void SetInfo(ITooltipDto dto)
        {
            // Null or empty text lists leave the tooltip unchanged.
            if (dto.Texts != null && dto.Texts.Any())
            {
                var items = Tooltip.GetAllChildByPattern<ContainerNode>("item_{0}");
                // With item_N children, each child gets the text at the same index. Without them,
                // the whole tooltip shows the first text.
                if (items.Count > 0)
                {
                    for (var i = 0; i < items.Count; i++)
                    {
                        items[i].ChangeText(dto.Texts[i]);
                    }
                }
                else
                {
                    Tooltip.ChangeText(dto.Texts[0]);
                }
            }
        }
        
        public Task Load() => Task.FromResult(true);

        public void Dispose()
        {
        }
    }
}
