// Stand-in for the runtime's SOAP and addressing types (W3C.Soap, W3C.Addressing): the Fault a
// failed operation answers with, built from an exception or from a code, subcode and reason.
using System;
using System.Xml;

namespace W3C.Soap
{
    /// <summary>
    /// Only Receiver and Sender exist in this stub, while SOAP 1.2 also defines the fault codes
    /// VersionMismatch, MustUnderstand and DataEncodingUnknown.
    /// </summary>
    public enum FaultCodes
    {
        Receiver,
        Sender,
    }

    public partial class ReasonText
    {
        public string Value;
        public string Lang = "en-US";
    }

    public partial class Subcode
    {
        public XmlQualifiedName Value;
    }

    public partial class FaultCode
    {
        public FaultCodes Value;
        public Subcode Subcode;
    }

    public partial class Fault
    {
        public FaultCode Code = new FaultCode();
        public ReasonText[] Reason = new ReasonText[0];
        public string Detail;

        public static Fault FromException(Exception exception)
        {
            return new Fault
            {
                Code = new FaultCode { Value = FaultCodes.Receiver },
                Reason = new[] { new ReasonText { Value = exception.Message } },
                Detail = exception.GetType().FullName,
            };
        }

        public static Fault FromCodeSubcodeReason(FaultCodes code, XmlQualifiedName subcode, string reason)
        {
            return new Fault
            {
                Code = new FaultCode { Value = code, Subcode = new Subcode { Value = subcode } },
                Reason = new[] { new ReasonText { Value = reason } },
            };
        }

        public override string ToString()
        {
            return Reason != null && Reason.Length > 0 ? Reason[0].Value : "Fault";
        }
    }
}

namespace W3C.Addressing
{
    public partial class EndpointReference
    {
        public string Address;
    }
}
