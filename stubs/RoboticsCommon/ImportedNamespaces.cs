// Stand-in for the namespaces of the generic robotics library that the callers import but take
// no type from (and RoboticsCommon.Proxy, named after this library's assembly, which one caller
// imports the same way): one empty placeholder type in each, so that the using directives compile.
namespace Microsoft.Robotics.Services.Proxy
{
    public static partial class ServicesProxyPlaceholder { }
}

namespace Microsoft.Robotics.Services.Contract
{
    public static partial class ServicesContractPlaceholder { }
}

namespace Microsoft.Robotics.Services.DataSetPart.Proxy
{
    public static partial class DataSetPartPlaceholder { }
}

namespace Microsoft.Robotics.Services.Simulation.Physics.Proxy
{
    public static partial class SimulationPhysicsPlaceholder { }
}

namespace Microsoft.Robotics.Common
{
    public static partial class CommonPlaceholder { }
}

namespace Microsoft.Robotics.Common.Proxy
{
    public static partial class CommonProxyPlaceholder { }
}

namespace Microsoft.Robotics.Common.Utilities
{
    public static partial class CommonUtilitiesPlaceholder { }
}

namespace Microsoft.Robotics.Numerics
{
    public static partial class NumericsPlaceholder { }
}

namespace RoboticsCommon.Proxy
{
    public static partial class RoboticsCommonProxyPlaceholder { }
}
