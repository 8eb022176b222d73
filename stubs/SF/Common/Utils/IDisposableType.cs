// Stand-in for the framework's disposable contract (SF.Common.Utils.IDisposableType), which DisposableType implements.
using System;

namespace SF.Common.Utils
{
    public interface IDisposableType : IDisposable
    {
    }
}
