/*
 * Declares the constant contract identifier string for the encoder service namespace.
 */
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.ServiceModel.Dssp;

namespace BrideVik.Encoder
{
    public sealed class Contract
        {
            /// <summary>
            /// A const value is copied into referencing assemblies when they compile.
            /// </summary>
            public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.encoder.html";
        }
}
