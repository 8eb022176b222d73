using System;
using System.Collections.Generic;
using System.Linq;
using AppleId;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 014's fallback for devices without Sign in with Apple, as the started program holds it: the stub is one of the
    /// program's IAppleId services (the device's native sign-in, where there is one, stays the default); it is not
    /// available and refuses to authenticate without reporting any outcome.
    /// </summary>
    [Collection("App")]
    public sealed class AppleIdTests
    {
        [Fact]
        public void Without_a_native_sign_in_the_stub_is_not_available_and_refuses_to_sign_in()
        {
            using (var app = TestApp.Start())
            {
                var appleId = app.Resolve<IEnumerable<IAppleId>>().OfType<AppleIdStub>().Single();
                var outcomes = 0;
                appleId.Authenticated += _ => outcomes++;
                appleId.AuthenticationFailed += _ => outcomes++;
                appleId.AuthenticationCanceled += _ => outcomes++;

                Assert.False(appleId.IsAvailable);
                Assert.Throws<NotSupportedException>(() => appleId.Authenticate("apple-user-1"));
                Assert.Equal(0, outcomes);
            }
        }
    }
}
