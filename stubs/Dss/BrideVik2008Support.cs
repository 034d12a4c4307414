// Stand-in for the namespaces of the runtime that the 2008 sensor and actuator services (BrideVik.Y2008 and its proxy)
// import but take no type from: one empty placeholder type in each, so that the using directives
// compile; and the constructor's Create request built with its response port typed as the
// PortSet of CreateResponse and Fault (Microsoft.Dss.Services.Constructor), as two BrideVik.Y2008.Proxy proxies call it.
using Microsoft.Ccr.Core;
using Microsoft.Dss.ServiceModel.Dssp;
using W3C.Soap;

namespace Microsoft.Dss.Services.Constructor
{
    public partial class Create
    {
        public Create(ServiceInfoType body, PortSet<CreateResponse, Fault> responsePort) : base(body, (DsspResponsePort<CreateResponse>)responsePort) { }
    }
}
namespace Microsoft.Dss.Core.Proxy
{
    public static partial class CoreProxyPlaceholder { }
}

namespace Microsoft.Dss.Services.ServiceModelTransforms
{
    public static partial class ServiceModelTransformsPlaceholder { }
}

namespace Microsoft.Dss.ServiceModel.DsspServiceBase.Partners
{
    public static partial class PartnersPlaceholder { }
}

namespace W3C.Xml
{
    public static partial class XmlPlaceholder { }
}

namespace W3C.Xml.Schema
{
    public static partial class XmlSchemaPlaceholder { }
}

namespace Microsoft.Ccr.Core.Arbiters
{
    public static partial class ArbitersPlaceholder { }
}

namespace Microsoft.Dss.Core.Exceptions
{
    public static partial class ExceptionsPlaceholder { }
}

namespace Microsoft.Dss.Core.Diagnostics
{
    public static partial class DiagnosticsPlaceholder { }
}

namespace Microsoft.Dss.Core.Transactions
{
    public static partial class TransactionsPlaceholder { }
}

namespace Microsoft.Dss.ServiceModel.Dssp.Attributes
{
    public static partial class DsspAttributesPlaceholder { }
}

namespace Microsoft.Dss.Runtime
{
    public static partial class RuntimePlaceholder { }
}
