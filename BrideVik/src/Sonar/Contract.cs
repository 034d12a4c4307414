/*
 * Holds the identifier that names this service's DSS contract.
 */
namespace BrideVik.Sonar {
    public sealed class Contract
    {
        public const string Identifier = "http://schemas.ixrelix.com/2011/09/bridevik.sonar.html";

        public Contract () { }
    }
}
