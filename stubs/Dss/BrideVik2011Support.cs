// Stand-in for the runtime members the 2011 sensor and actuator services (BrideVik) use: the
// subscription manager's proxy contract identifier (Microsoft.Dss.Services.SubscriptionManager.Proxy,
// the same contract as the subscription manager itself), and one empty placeholder type in each
// namespace that the services import but take no type from, so that the using directives compile.
namespace Microsoft.Dss.Services.SubscriptionManager.Proxy
{
    public static partial class Contract
    {
        public const string Identifier = Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier;
    }
}

namespace Microsoft.Dss.ServiceModel.Dssp.Utilities
{
    public static partial class DsspUtilitiesPlaceholder { }
}

namespace Microsoft.Dss.Services.Directory
{
    public static partial class DirectoryPlaceholder { }
}

namespace Microsoft.Ccr.Core
{
    /// <summary>The CCR service base's empty handler, for replies that need no action.</summary>
    public partial class CcrServiceBase
    {
        public static void EmptyHandler<T>(T item) { }
    }

    public partial class PortSet<T0, T1>
    {
        /// <summary>A one-shot Choice between the two ports' handlers.</summary>
        public Choice Choice(Handler<T0> handler0, Handler<T1> handler1)
        {
            return Arbiter.Choice(this, handler0, handler1);
        }
    }
}

namespace Microsoft.Dss.ServiceModel.DsspServiceBase
{
    using Microsoft.Ccr.Core;
    using Microsoft.Dss.ServiceModel.Dssp;

    public partial class DsspServiceBase
    {
        protected static void EmptyHandler<T>(T item) { }

        /// <summary>The default Drop answer: replies that the service is dropped.</summary>
        protected void DefaultDropHandler(DsspDefaultDrop drop)
        {
            drop.ResponsePort.Post(DefaultDropResponseType.Instance);
        }
    }
}
