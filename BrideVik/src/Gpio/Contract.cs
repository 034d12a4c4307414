/*
 * Holds the contract identifier string for this service, exposed as the compile-time constant
 * Identifier.
 */
using W3C.Soap;
using System.Xml.Serialization;
using System.Security.Permissions;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core.DsspHttp;

namespace BrideVik.Gpio {
    public sealed class Contract {

        // URL of the service contract.
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.gpio.html";
    }
}
