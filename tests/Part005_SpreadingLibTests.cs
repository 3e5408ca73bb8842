using System.Collections.Generic;
using SpreadingLib;
using Xunit;

namespace Tests
{
    public class Part005_SpreadingLibTests
    {
        [Fact]
        public void HandlerAddedThroughProviderReceivesEventsUntilRemoved()
        {
            var seen = new List<string>();
            _ISliderATLEvents_ScrollEventHandler onScroll = (o, pos) => seen.Add("scroll " + pos);
            _ISliderATLEvents_ChangeEventHandler onChange = (o, pos) => seen.Add("change " + pos);
            using (var slider = new SliderControlStandIn())
            {
                slider.Scroll += onScroll;
                slider.Change += onChange;
                // Each event has its own sink, so one handler per event gives two.
                Assert.Equal(2, slider.AdvisedSinks);
                slider.RaiseScroll(3);
                slider.RaiseChange(4);

                slider.Scroll -= onScroll;
                // A removed handler gets nothing: scroll 5 is missed while change 6 arrives.
                slider.RaiseScroll(5);
                slider.RaiseChange(6);
                Assert.Equal(new[] { "scroll 3", "change 4", "change 6" }, seen);
                Assert.Equal(1, slider.AdvisedSinks);

                // The last handler: the connection point is let go, and a new handler fetches it again.
                slider.Change -= onChange;
                // Raising with no handler left records nothing.
                slider.RaiseChange(7);
                Assert.Equal(0, slider.AdvisedSinks);
                // The first handler after that advises a sink again.
                slider.Scroll += onScroll;
                slider.RaiseScroll(8);
                Assert.Equal(new[] { "scroll 3", "change 4", "change 6", "scroll 8" }, seen);
            }
        }

        [Fact]
        public void DisposeUnadvisesEverySink()
        {
            var slider = new SliderControlStandIn();
            int calls = 0;
            slider.Scroll += (o, pos) => calls++;
            slider.Scroll += (o, pos) => calls++;
            // Dispose unadvises the sinks while handlers are still attached. Raising afterwards
            // calls none of them and does not throw.
            slider.Dispose();
            slider.RaiseScroll(1);
            Assert.Equal(0, calls);
            Assert.Equal(0, slider.AdvisedSinks);
        }
    }
}
