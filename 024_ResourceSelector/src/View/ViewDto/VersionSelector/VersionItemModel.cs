/*
 * Version row data; the selector popups display and filter by the inherited Name only.
 */
using System;
using ResourceSelector.View.ViewDto.SimpleSelector;

namespace ResourceSelector.View.ViewDto.VersionSelector
{
    public class VersionItemModel : SelectItemModel
    {
        public string Version;
        public string Locale;
        public DateTime Created;
    }
}
