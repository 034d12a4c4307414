// Stand-in for the runtime host's manifest, in a plain format of its own:
//   <Manifest>
//     <Assembly file="More.dll" />                       (optional, loaded from the host's folder)
//     <Service contract="..." path="/x" state="store/X.xml">
//       <Partner name="VEX" contract="..." service="/fenrotec" />
//     </Service>
//   </Manifest>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DssHost
{
    /// <summary>A Partner entry: points the partner of that name at a service path and/or a contract.</summary>
    public sealed class ManifestPartner
    {
        public string Name { get; set; }
        public string Contract { get; set; }
        public string Service { get; set; }
    }

    /// <summary>A Service entry: the contract to create, optional path and state file, partner entries.</summary>
    public sealed class ManifestService
    {
        public string Contract { get; set; }
        public string Path { get; set; }
        public string State { get; set; }
        public List<ManifestPartner> Partners { get; } = new List<ManifestPartner>();
        public string ManifestFile { get; set; }

        /// <summary>The partner entry for a [Partner] name: exact, else ignoring case, else by the part after the last ':' or '/'.</summary>
        public ManifestPartner FindPartner(string name)
        {
            if (name == null)
                return null;
            return Partners.FirstOrDefault(p => p.Name == name)
                ?? Partners.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? Partners.FirstOrDefault(p => p.Name != null && string.Equals(Tail(p.Name), Tail(name), StringComparison.OrdinalIgnoreCase));
        }

        static string Tail(string name)
        {
            int i = Math.Max(name.LastIndexOf(':'), name.LastIndexOf('/'));
            return i < 0 ? name : name.Substring(i + 1);
        }
    }

    public sealed class Manifest
    {
        public string File { get; private set; }
        public List<ManifestService> Services { get; } = new List<ManifestService>();
        public List<string> Assemblies { get; } = new List<string>();

        public static Manifest Load(string file)
        {
            var manifest = new Manifest { File = file };
            XDocument doc = XDocument.Load(file);
            foreach (XElement e in doc.Root.DescendantsAndSelf())
            {
                string name = e.Name.LocalName;
                if (Is(name, "Assembly"))
                {
                    string f = Attr(e, "file") ?? Attr(e, "name") ?? (string.IsNullOrWhiteSpace(e.Value) ? null : e.Value.Trim());
                    if (f != null)
                        manifest.Assemblies.Add(f);
                }
                else if (Is(name, "Service"))
                {
                    var service = new ManifestService
                    {
                        Contract = Attr(e, "contract"),
                        Path = Attr(e, "path"),
                        State = Attr(e, "state"),
                        ManifestFile = file,
                    };
                    if (string.IsNullOrWhiteSpace(service.Contract))
                        throw new InvalidDataException(file + ": a Service entry has no contract.");
                    string assembly = Attr(e, "assembly");
                    if (assembly != null)
                        manifest.Assemblies.Add(assembly);
                    foreach (XElement p in e.Elements().Where(x => Is(x.Name.LocalName, "Partner")))
                    {
                        service.Partners.Add(new ManifestPartner
                        {
                            Name = Attr(p, "name"),
                            Contract = Attr(p, "contract"),
                            Service = Attr(p, "service"),
                        });
                    }
                    manifest.Services.Add(service);
                }
            }
            return manifest;
        }

        static bool Is(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        static string Attr(XElement e, string name)
        {
            XAttribute a = e.Attributes().FirstOrDefault(x => Is(x.Name.LocalName, name));
            return a == null || string.IsNullOrWhiteSpace(a.Value) ? null : a.Value.Trim();
        }
    }
}
