// Stand-in for the runtime's attributes (Microsoft.Dss.Core.Attributes): contracts, data
// contracts, service ports, partners, initial state, embedded resources and service handlers.
// The host reads them to create, join and serve the services.
using System;

namespace Microsoft.Dss.Core.Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
    public partial class DataContractAttribute : Attribute
    {
        public string Namespace { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public partial class DataMemberAttribute : Attribute
    {
        public int Order { get; set; }
        public bool IsRequired { get; set; }
        public string Name { get; set; }
        public bool XmlOmitNamespace { get; set; }
        public bool XmlOmitDefaultValue { get; set; }
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Property)]
    public partial class DataMemberConstructorAttribute : Attribute
    {
        public int Order { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public partial class ContractAttribute : Attribute
    {
        public ContractAttribute(string contract) { Contract = contract; }
        public string Contract { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class AlternateContractAttribute : Attribute
    {
        public AlternateContractAttribute(string contract) { Contract = contract; }
        public string Contract { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
    public partial class DssCategoryAttribute : Attribute
    {
        public DssCategoryAttribute(string category) { Category = category; }
        public string Category { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
    public partial class ServicePortAttribute : Attribute
    {
        public ServicePortAttribute() { }
        public ServicePortAttribute(string path) { Path = path; }
        public string Path { get; set; }
        public bool AllowMultipleInstances { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public partial class AlternateServicePortAttribute : Attribute
    {
        public AlternateServicePortAttribute() { }
        public AlternateServicePortAttribute(string path) { Path = path; }
        public string Path { get; set; }
        public bool AllowMultipleInstances { get; set; }
        public string AlternateContract { get; set; }
    }

    public enum PartnerCreationPolicy
    {
        UseExisting,
        UseExistingOrCreate,
        CreateAlways,
        UsePartnerListEntry,
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public partial class PartnerAttribute : Attribute
    {
        public PartnerAttribute() { }
        public PartnerAttribute(string name) { Name = name; }
        public string Name { get; set; }
        public string Contract { get; set; }
        public PartnerCreationPolicy CreationPolicy { get; set; }
        public bool Optional { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public partial class InitialStatePartnerAttribute : Attribute
    {
        public bool Optional { get; set; }
        public string ServiceUri { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public partial class ServiceStateAttribute : Attribute
    {
        public string StateTransform { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public partial class EmbeddedResourceAttribute : Attribute
    {
        public EmbeddedResourceAttribute(string resource) { Resource = resource; }
        public string Resource { get; private set; }
    }

    public enum ServiceHandlerBehavior
    {
        Concurrent,
        Exclusive,
        Teardown,
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public partial class ServiceHandlerAttribute : Attribute
    {
        public ServiceHandlerAttribute() : this(ServiceHandlerBehavior.Concurrent) { }
        public ServiceHandlerAttribute(ServiceHandlerBehavior behavior) { ServiceHandlerBehavior = behavior; }
        public ServiceHandlerAttribute(ServiceHandlerBehavior behavior, string portFieldName) { ServiceHandlerBehavior = behavior; PortFieldName = portFieldName; }
        public ServiceHandlerBehavior ServiceHandlerBehavior { get; set; }
        public string PortFieldName { get; set; }
    }

    public enum DssServiceDeclaration
    {
        DssService,
        Proxy,
        Transform,
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public partial class ServiceDeclarationAttribute : Attribute
    {
        public ServiceDeclarationAttribute(DssServiceDeclaration declaration) { Declaration = declaration; }
        public DssServiceDeclaration Declaration { get; private set; }
    }
}
