// Stand-in for the framework's controller resource marker (SF.Common.Controllers.Infra.AdditionalResourceAttribute):
// the resources class a controller needs besides its own (only kept: the stand-in scenes are all at hand).
using System;

namespace SF.Common.Controllers.Infra
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class AdditionalResourceAttribute : Attribute
    {
        public AdditionalResourceAttribute(Type resources)
        {
            Resources = resources;
        }

        public Type Resources { get; }
    }
}
