/*
 * Tests the event bus that the app container supplies, in three ways. Plain events reach only
 * subscribers whose topic, name and payload type all match. A request is answered by its single
 * responder. A command is found through a binder and run through a proxy. Each test starts its own
 * TestApp and disposes it at the end. Number is the payload for requests and commands and
 * serializes to a dictionary under the key "value".
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;
using EventBus.Request.Exceptions;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// xUnit does not run tests in the same named collection in parallel, so these tests and the
    /// bridge tests never share the app at the same time.
    /// </summary>
    [Collection("App")]
    public class EventBusTests
    {
        private class Number : IFastSerializable, IFastDeserializable
        {
            public int Value;

            public IDictionary<string, object> Serialize() => new Dictionary<string, object> { { "value", Value } };

            /// <summary>
            /// The cast unboxes, so it throws if the key is missing or the value is not a boxed
            /// int.
            /// </summary>
            public void Deserialize(IDictionary<string, object> data) => Value = (int)data["value"];
        }

        private class Doubler : EventBusCommand<Number>
        {
            public Doubler(ResponseWithTopic responseWithTopic, IEventBusService busService) : base(responseWithTopic, busService)
            {
            }

            protected override Task ProcessCommand(Number param)
            {
                // The command reports through Result rather than a return value, so 21 in gives 42
                // out, as the command test checks.
                Result = new Number { Value = param.Value * 2 };
                return Task.CompletedTask;
            }
        }

        private class DoublerBinder : BaseCommandBinder
        {
            public DoublerBinder(IEventBusSubscriber subscriber) : base(subscriber)
            {
            }

            /// <summary>
            /// This is the only binding, so any other name on Tests, such as Triple, has no command
            /// behind it.
            /// </summary>
            public override IEnumerable<CommandBinding> Bindings { get; } =
                new[] { new CommandBinding("Tests", "Double", typeof(Doubler), "Doubled") };
        }

        [Fact]
        public void The_container_gives_one_bus_that_delivers_events_by_name_and_payload_type()
        {
            using (var app = TestApp.Start())
            {
                var bus = app.Resolve<IEventBusService>();
                // Resolving twice gives the same instance, so the bus is shared across the
                // container.
                Assert.Same(bus, app.Resolve<IEventBusService>());
                var received = new List<string>();
                using (bus.Subscribe<string>("Tests", "Said", received.Add))
                {
                    bus.Publish("Tests", "Said", "hello");
                    // The payload is an int and the subscriber is typed for string, so this event
                    // is not delivered.
                    bus.Publish("Tests", "Said", 42);
                    bus.Publish("Tests", "Other", "ignored");
                }
                // Disposing the subscription token removes the handler, so this event is not
                // collected.
                bus.Publish("Tests", "Said", "after unsubscribe");

                Assert.Equal(new[] { "hello" }, received);
            }
        }

        [Fact]
        public async Task A_request_is_answered_by_its_one_responder_and_fails_without_one()
        {
            using (var app = TestApp.Start())
            {
                var bus = app.Resolve<IEventBusService>();
                using (bus.SubscribeRequest<Number, Number>("Tests", "Square",
                           (n, cts) => Task.FromResult(new Number { Value = n.Value * n.Value })))
                {
                    // The responder squares the value, so 7 gives 49.
                    var answer = await bus.PublishRequest<Number>("Tests", "Square", new Number { Value = 7 }).Task;
                    Assert.Equal(49, answer.Value);
                }

                // The responder was disposed, so the request fails synchronously at the call
                // rather than through its task.
                Assert.Throws<EventBusNoSubscribersException>(() => bus.PublishRequest<Number>("Tests", "Square", new Number { Value = 7 }));
            }
        }

        [Fact]
        public async Task A_bound_command_runs_through_the_commands_proxy_and_replies_with_its_result()
        {
            // The child scope adds Doubler and its binder only for this test, and they go away
            // when the scope is disposed.
            using (var app = TestApp.Start())
            using (var scope = app.Container.BeginLifetimeScope(b =>
                   {
                       b.RegisterType<Doubler>();
                       b.RegisterType<DoublerBinder>().As<IEventBusCommandsBinder>().SingleInstance();
                   }))
            {
                // BindAll must run before Execute, or the proxy finds no command for Double.
                scope.Resolve<IEventBusCommandsBinder>().BindAll();
                var proxy = scope.Resolve<EventBusCommandsProxy<Number, Number>>();

                // The five-second limit turns a missing reply into a timeout failure instead of a
                // hung test.
                var result = await proxy.Execute("Tests", "Double", new Number { Value = 21 }).WaitAsync(System.TimeSpan.FromSeconds(5));

                Assert.Equal(42, result.Value);
                // Unlike a request with no responder, an unbound command fails through the
                // returned task, hence ThrowsAsync.
                await Assert.ThrowsAsync<BindingException>(() => proxy.Execute("Tests", "Triple", new Number()));
            }
        }
    }
}
