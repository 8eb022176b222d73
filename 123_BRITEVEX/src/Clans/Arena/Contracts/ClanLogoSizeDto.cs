/*
 * Reads a logo width and height from a payload; each value must be a boxed Int32 or the unboxing
 * cast throws.
 */
using System;
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Clans.Arena.Contracts
{
    public class ClanLogoSizeDto : IFastDeserializable
    {
        public void Deserialize(IDictionary<string, object> data)
        {
            Width = (Int32)data["Width"];
            Height = (Int32)data["Height"];
        }

        public int Width;
        public int Height;
    }
}
