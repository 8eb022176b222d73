using System;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.PetBook.BookComponents
{
    /// <summary>A book component present only when the book's config names it; the book controller runs it as a child controller.</summary>
    public interface IOptionalBookComponent : IControllerBase, IDisposable
    {
    }
}
