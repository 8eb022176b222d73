/*
 * Checks the pachinko pin tooltip that the running app's factory builds. Each test starts its own
 * app, makes a bare pin node and gets a tooltip whose show and hide callbacks append "show" or
 * "hide" to a list. Touches, hovers, screen touches and enable, disable and dispose calls all run
 * on the host. The list is then compared whole, so a duplicate open or close appears as an extra
 * entry.
 */
using System.Collections.Generic;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Pachinko.API.Tooltip;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 085's pin tooltip as a pachinko pin makes it (PachinkoPinTooltip.Factory from the running program): the
    /// player opens it by touching the pin or hovering over it, and closes it by touching anywhere else or moving
    /// the pointer away.
    /// </summary>
    [Collection("App")]
    public sealed class PachinkoApiTests
    {
        /// <summary>
        /// The pin is never added to a scene; events reach it only through the direct calls the
        /// tests make.
        /// </summary>
        private static (WidgetNode Pin, IPachinkoPinTooltip Tooltip, List<string> Shown) LayPin(TestApp app)
        {
            var shown = new List<string>();
            var pin = new WidgetNode(app.Game) { Id = "pin_3" };
            var tooltip = app.Resolve<PachinkoPinTooltip.Factory>()(pin, () => shown.Add("show"), () => shown.Add("hide"));
            return (pin, tooltip, shown);
        }

        [Fact]
        public void Touching_the_pin_opens_the_tooltip_and_a_touch_elsewhere_closes_it()
        {
            using (var app = TestApp.Start())
            {
                var (pin, tooltip, shown) = LayPin(app);
                var screen = app.Resolve<TouchHooks>();

                app.Host.Run(() => pin.Touch(new TouchEvent()));
                // The second touch on an already open tooltip adds no second "show".
                app.Host.Run(() => pin.Touch(new TouchEvent()));
                Assert.Equal(new[] { "show" }, shown);

                app.Host.Run(screen.Touch);
                // Two screen touches yield a single "hide".
                app.Host.Run(screen.Touch);
                Assert.Equal(new[] { "show", "hide" }, shown);

                // Only the touch that lands on the pin opens it, not the rest of a press.
                app.Host.Run(() => pin.Touch(new UpEvent()));
                Assert.Equal(new[] { "show", "hide" }, shown);
                tooltip.Dispose();
            }
        }

        [Fact]
        public void Hovering_opens_the_tooltip_and_moving_away_closes_it()
        {
            using (var app = TestApp.Start())
            {
                var (pin, tooltip, shown) = LayPin(app);

                app.Host.Run(() => pin.RaiseEvent(new HoverEvent(true)));
                // A repeated hover with the same value changes nothing; only the first true and
                // the first false count.
                app.Host.Run(() => pin.RaiseEvent(new HoverEvent(true)));
                app.Host.Run(() => pin.RaiseEvent(new HoverEvent(false)));
                app.Host.Run(() => pin.RaiseEvent(new HoverEvent(false)));

                Assert.Equal(new[] { "show", "hide" }, shown);
                tooltip.Dispose();
            }
        }

        [Fact]
        public void Disabling_closes_an_open_tooltip_and_a_disposed_one_stays_off()
        {
            using (var app = TestApp.Start())
            {
                var (pin, tooltip, shown) = LayPin(app);

                app.Host.Run(() => pin.Touch(new TouchEvent()));
                // Disabling adds the "hide" for the open tooltip, and the touch that follows is
                // ignored.
                app.Host.Run(tooltip.Disable);
                app.Host.Run(() => pin.Touch(new TouchEvent()));
                Assert.Equal(new[] { "show", "hide" }, shown);

                // Enabled twice, it still opens once per touch.
                app.Host.Run(tooltip.Enable);
                app.Host.Run(tooltip.Enable);
                app.Host.Run(() => pin.Touch(new TouchEvent()));
                Assert.Equal(new[] { "show", "hide", "show" }, shown);

                app.Host.Run(tooltip.Dispose);
                // Enable after Dispose does not bring the tooltip back, so neither the touch nor
                // the screen touch adds anything.
                app.Host.Run(tooltip.Enable);
                app.Host.Run(() => pin.Touch(new TouchEvent()));
                app.Host.Run(app.Resolve<TouchHooks>().Touch);
                Assert.Equal(new[] { "show", "hide", "show", "hide" }, shown);
            }
        }
    }
}
