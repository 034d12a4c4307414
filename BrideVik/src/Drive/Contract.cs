/*
 * Declares the drive contract's identifier as one constant string inside a sealed class that has
 * no other members.
 */
using System.Diagnostics.CodeAnalysis;

using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.DsspHttp;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.ServiceModel.DsspServiceBase;
using submgr = Microsoft.Dss.Services.SubscriptionManager;

using drive = BrideVik.Drive;

namespace BrideVik.Drive
{
    public sealed class Contract
    {
        /// <summary>
        /// Being a const, this value is copied into every assembly that references it at compile
        /// time, so changing it requires rebuilding those assemblies.
        /// </summary>
        public const string Identifier = "http://schemas.ixrelix.com/robotics/2011/09/bridevik.drive.html";
    }
}
