// Stand-in for the part of the runtime that its host uses to join services: building the
// operation a port set takes for a body and an action (as notifications are rebuilt), and the
// body type of an operation type. Used by stubs/DssHost's bridges.
using System;
using Microsoft.Ccr.Core;

namespace Microsoft.Dss.ServiceModel.Dssp
{
    public abstract partial class DsspOperation
    {
        /// <summary>The operation of <paramref name="portSet"/> that takes this body under this action, or null.</summary>
        public static DsspOperation CreateForPort(IPortSet portSet, object body, DsspActions action)
        {
            return ForPort(portSet, body, action);
        }

        /// <summary>The TBody of DsspOperation&lt;TBody, TResponse&gt; that the operation type derives from, or null.</summary>
        public static Type GetBodyType(Type operationType)
        {
            return BodyType(operationType);
        }
    }
}
