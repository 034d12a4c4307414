using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Services.Constructor;
using IxreLix.Proxy;
using System.Xml.Serialization;
using dssp = Microsoft.Dss.ServiceModel.Dssp;
