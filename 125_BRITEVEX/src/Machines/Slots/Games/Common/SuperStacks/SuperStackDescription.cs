/*
 * Result of a super-stack detection: a rectangle in reel cells, the icon it represents, a
 * multiplier, its own cells and any extra matching cells. Both lists are created by the
 * constructor and can only be replaced from inside the class.
 */
using System.Collections.Generic;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common.SuperStacks
{
    public class SuperStackDescription
    {
        public Point Position;
        public Size Size;

        public int IconId;
        public int Multiplier;

        public List<IconInfo> AdditionalIcons { get; private set; }
        public List<IconInfo> StackIcons { get; private set; }

        public SuperStackDescription()
        {
            AdditionalIcons = new List<IconInfo>();
            StackIcons = new List<IconInfo>();
        }

        /// <summary>
        /// Does the SuperStack have a productive size
        /// </summary>
        public bool IsValid
        {
            // Detectors return a description with Size left unset when nothing is found, which is
            // what this comparison with Size.Empty separates.
            get { return !Size.Equals(Size.Empty); }
        }
    }
}
