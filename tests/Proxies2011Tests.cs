using Xunit;
using gpio = BrideVik.Gpio.Proxy;

namespace Tests
{
    public class BrideVik2011ProxyFixture : HostFixture
    {
        public BrideVik2011ProxyFixture() : base("bridevik2011.manifest.xml") { }
    }

    /// <summary>A call through a 2011 proxy port (014) reaches the 2011 service (013) through its transforms (015).</summary>
    public class Proxies2011Tests : IClassFixture<BrideVik2011ProxyFixture>
    {
        readonly BrideVik2011ProxyFixture _f;

        public Proxies2011Tests(BrideVik2011ProxyFixture fixture)
        {
            _f = fixture;
        }

        [Fact]
        public void GetThroughTheProxyReturnsTheProxyState()
        {
            var port = _f.Host.GetPort<gpio.IxtaDexOperations>("http://schemas.ixrelix.com/2011/09/bridevik.gpio.html");
            var get = new gpio.Get();
            port.Post(get);
            Assert.IsType<gpio.IxtaDexPinArrayState>(HostFixture.Wait(get.ResponsePort));
        }
    }
}
