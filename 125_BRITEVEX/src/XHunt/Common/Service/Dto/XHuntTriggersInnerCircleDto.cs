/*
 * Lists trigger ids. The array defaults to an empty array, so a new instance starts non-null.
 */
using System;
using Core.Utils;

namespace BRITEVEX.XHunt.Common.Service.Dto
{
    public class XHuntTriggersInnerCircleDto
    {
        public XHuntTriggerInnerCircleDto[] triggers = Array<XHuntTriggerInnerCircleDto>.Empty;
    }

    public class XHuntTriggerInnerCircleDto
    {
        public string triggerId;
    }
}
