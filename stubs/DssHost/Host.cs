// Stand-in for the runtime's host: loads the service assemblies of its folder (registering each
// transforms class), creates the services that manifests list with their initial state read from
// the store, sets [EmbeddedResource] fields, joins [Partner] ports by contract and creation policy
// (directly, or through a bridge when the partner port is another assembly's proxy), starts the
// services and serves their HttpGet/HttpPost pages on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Runtime.Loader;
using System.Threading;
using System.Xml.Serialization;
using Microsoft.Ccr.Core;
using Microsoft.Dss.Core;
using Microsoft.Dss.Core.Attributes;
using Microsoft.Dss.Core.Transforms;
using Microsoft.Dss.ServiceModel.Dssp;
using Microsoft.Dss.Services.SubscriptionManager;
using ServiceBase = Microsoft.Dss.ServiceModel.DsspServiceBase.DsspServiceBase;

namespace DssHost
{
    /// <summary>An alternate port of a running service.</summary>
    public sealed class AlternatePort
    {
        internal FieldInfo Field;
        internal ServiceBase Instance;

        public string Contract { get; internal set; }
        /// <summary>The path the port is served at (its own path, or the service path followed by it when that is taken).</summary>
        public string Path { get; internal set; }
        public IPortSet Port { get { return Field.GetValue(Instance) as IPortSet; } }
    }

    /// <summary>A service the host created.</summary>
    public sealed class RunningService
    {
        internal FieldInfo MainField;
        internal ManifestService Entry;

        public string Contract { get; internal set; }
        public string Path { get; internal set; }
        public string Uri { get; internal set; }
        public Type ServiceType { get; internal set; }
        public ServiceBase Instance { get; internal set; }
        public string StoreFile { get; internal set; }
        public bool Started { get; internal set; }
        public bool Failed { get; internal set; }
        public List<AlternatePort> AlternatePorts { get; } = new List<AlternatePort>();
        public IPortSet MainPort { get { return MainField == null ? null : MainField.GetValue(Instance) as IPortSet; } }

        public override string ToString()
        {
            return Path + " (" + Contract + ")";
        }
    }

    public class Host : IDisposable
    {
        const BindingFlags InstanceFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly object _registerLock = new object();
        static readonly HashSet<Type> _registeredTransforms = new HashSet<Type>();
        static readonly HashSet<string> _probeDirectories = new HashSet<string>(StringComparer.Ordinal);
        static bool _resolvingHooked;

        readonly object _lock = new object();
        readonly List<RunningService> _services = new List<RunningService>();
        readonly Dictionary<string, List<Type>> _serviceTypes = new Dictionary<string, List<Type>>(StringComparer.OrdinalIgnoreCase);
        readonly HashSet<Assembly> _assemblies = new HashSet<Assembly>();
        HttpServer _http;
        Func<string, Type, IPortSet> _resolver;

        /// <summary>Where the service assemblies are loaded from; default the host's base directory.</summary>
        public string BaseDirectory { get; set; } = AppContext.BaseDirectory;
        string _workingDirectory;

        /// <summary>
        /// Where store/ and manifest-relative paths are taken from; default the current directory.
        /// When set, Start also makes it the process's current directory, since the services open
        /// COM&lt;n&gt; (and other relative paths) from there.
        /// </summary>
        public string WorkingDirectory
        {
            get { return _workingDirectory ?? Directory.GetCurrentDirectory(); }
            set { _workingDirectory = value == null ? null : System.IO.Path.GetFullPath(value); }
        }
        /// <summary>Where the host logs; default the console.</summary>
        public TextWriter Log { get; set; } = Console.Out;
        /// <summary>How long an HTTP request waits for the service's answer.</summary>
        public TimeSpan HttpTimeout { get; set; } = TimeSpan.FromSeconds(10);
        /// <summary>False to start no HTTP listener.</summary>
        public bool ServeHttp { get; set; } = true;

        public int Port { get; private set; }
        public string BaseUri { get { return "http://127.0.0.1:" + Port; } }
        public bool IsRunning { get; private set; }

        public IReadOnlyList<RunningService> Services
        {
            get { lock (_lock) return _services.ToList(); }
        }

        public IReadOnlyCollection<Assembly> LoadedAssemblies
        {
            get { lock (_lock) return _assemblies.ToList(); }
        }

        internal void Write(string message)
        {
            string line = "[" + DateTime.Now.ToString("HH:mm:ss.fff") + "] host: " + message;
            var log = Log;
            if (log == null)
                return;
            lock (log)
                log.WriteLine(line);
        }

        #region Start and stop
        /// <summary>
        /// Loads the assemblies, creates, joins and starts the services the manifests list (in order),
        /// then serves HTTP on 127.0.0.1:<paramref name="port"/> (0 picks a free port). Returns once
        /// every service has started.
        /// </summary>
        public void Start(int port, params string[] manifests)
        {
            if (IsRunning)
                throw new InvalidOperationException("The host is already running.");
            // Port 0 picks a free loopback port. The runtime's host listens on an HTTP port and
            // also on a separate DSSP TCP port, but this stub opens only the HTTP listener, on
            // 127.0.0.1.
            Port = port > 0 ? port : FreePort();
            if (_workingDirectory != null && !string.Equals(System.IO.Path.GetFullPath(Directory.GetCurrentDirectory()).TrimEnd('/'), _workingDirectory.TrimEnd('/'), StringComparison.Ordinal))
            {
                Directory.SetCurrentDirectory(_workingDirectory);
                Write("current directory: " + _workingDirectory);
            }
            var loaded = (manifests ?? new string[0]).Select(m => Manifest.Load(FullPath(m))).ToList();
            Write("manifests: " + string.Join(", ", loaded.Select(m => m.File)));

            LoadAssemblies(loaded.SelectMany(m => m.Assemblies.Select(a => new KeyValuePair<string, string>(a, m.File))));

            _resolver = Resolve;
            ServiceEnvironment.Resolver = _resolver;
            IsRunning = true;
            try
            {
                StartServices(loaded);
            }
            catch (Exception)
            {
                Stop();
                throw;
            }
            Write("running: " + string.Join(", ", Services.Select(s => s.Path)));
        }

        void StartServices(List<Manifest> loaded)
        {
            // HTTP first, so that a port in use fails before any service opens its devices.
            if (ServeHttp)
            {
                _http = new HttpServer(this, Port);
                _http.Start();
                Write("HTTP listening on " + BaseUri + "/");
            }

            // 1. Create every service a manifest lists.
            var listed = new List<RunningService>();
            foreach (var manifest in loaded)
            {
                foreach (var entry in manifest.Services)
                {
                    var type = FindServiceType(entry.Contract);
                    if (type == null)
                    {
                        Write("no service of contract " + entry.Contract + " is loaded; skipped");
                        continue;
                    }
                    if (!AllowsMultiple(type) && Services.Any(s => s.ServiceType == type))
                    {
                        Write(type.FullName + " allows one instance only; the manifest entry " + entry.Contract + (entry.Path == null ? "" : " at " + entry.Path) + " is skipped");
                        continue;
                    }
                    var info = Create(type, entry.Contract, entry);
                    if (info != null)
                        listed.Add(info);
                }
            }

            // 2. Join their partners in order; partners created on demand start before the service that needed them.
            var startOrder = new List<RunningService>();
            foreach (var info in listed)
            {
                JoinPartners(info, startOrder, new HashSet<RunningService>());
                startOrder.Add(info);
            }

            // 3. Start them.
            foreach (var info in startOrder)
                StartOne(info);
        }

        /// <summary>Stops HTTP and drops every service (DsspDefaultDrop where it has the port).</summary>
        public void Stop()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            try { _http?.Stop(); } catch (Exception e) { Write("HTTP stop: " + e.Message); }
            _http = null;
            var waits = new List<ManualResetEventSlim>();
            foreach (var info in Services.AsEnumerable().Reverse())
            {
                try
                {
                    IPortSet main = info.MainPort;
                    if (main == null || !PortHelpers.HasExact(main, typeof(DsspDefaultDrop)))
                        continue;
                    var drop = new DsspDefaultDrop(new DropRequestType());
                    var done = new ManualResetEventSlim();
                    PortHelpers.ReceiveAny(drop.ResponsePort, _ => done.Set());
                    main.PostUnknownType(drop);
                    waits.Add(done);
                }
                catch (Exception e)
                {
                    Write("drop " + info.Path + ": " + e.Message);
                }
            }
            DateTime until = DateTime.UtcNow.AddSeconds(2);
            foreach (var w in waits)
                w.Wait(Max(TimeSpan.Zero, until - DateTime.UtcNow));
            if (ServiceEnvironment.Resolver == _resolver)
                ServiceEnvironment.Resolver = null;
            lock (_lock)
                _services.Clear();
            Write("stopped");
        }

        public void Dispose()
        {
            Stop();
        }

        static TimeSpan Max(TimeSpan a, TimeSpan b)
        {
            return a > b ? a : b;
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        string FullPath(string path)
        {
            return System.IO.Path.IsPathRooted(path) ? path : System.IO.Path.GetFullPath(System.IO.Path.Combine(WorkingDirectory, path));
        }
        #endregion

        #region Assemblies
        void LoadAssemblies(IEnumerable<KeyValuePair<string, string>> named)
        {
            var files = new List<string>();
            if (Directory.Exists(BaseDirectory))
                files.AddRange(Directory.GetFiles(BaseDirectory, "*.dll").OrderBy(f => f, StringComparer.Ordinal));
            foreach (var pair in named)
            {
                string file = FindAssemblyFile(pair.Key, pair.Value);
                if (file == null)
                    Write("assembly " + pair.Key + " (named in " + pair.Value + ") not found");
                else if (!files.Contains(file))
                    files.Add(file);
            }
            HookResolving(BaseDirectory);
            foreach (string file in files)
            {
                if (!ReferencesRuntime(file))
                    continue;
                try
                {
                    HookResolving(System.IO.Path.GetDirectoryName(file));
                    Assembly assembly = LoadAssembly(file);
                    lock (_lock)
                        _assemblies.Add(assembly);
                }
                catch (Exception e)
                {
                    Write("cannot load " + file + ": " + e.Message);
                }
            }
            foreach (Assembly assembly in LoadedAssemblies.OrderBy(a => a.GetName().Name, StringComparer.Ordinal))
                Scan(assembly);
        }

        string FindAssemblyFile(string name, string manifestFile)
        {
            string file = name.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".exe", StringComparison.OrdinalIgnoreCase) ? name : name + ".dll";
            var candidates = new List<string>();
            if (System.IO.Path.IsPathRooted(file))
                candidates.Add(file);
            else
            {
                candidates.Add(System.IO.Path.Combine(BaseDirectory, file));
                candidates.Add(System.IO.Path.Combine(BaseDirectory, System.IO.Path.GetFileName(file)));
                candidates.Add(System.IO.Path.Combine(WorkingDirectory, file));
                if (manifestFile != null)
                    candidates.Add(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(manifestFile), file));
            }
            return candidates.Select(System.IO.Path.GetFullPath).FirstOrDefault(File.Exists);
        }

        /// <summary>True when the file is an assembly that references the runtime (read without loading it).</summary>
        static bool ReferencesRuntime(string file)
        {
            try
            {
                using (var stream = File.OpenRead(file))
                using (var pe = new PEReader(stream))
                {
                    if (!pe.HasMetadata)
                        return false;
                    MetadataReader md = pe.GetMetadataReader();
                    if (!md.IsAssembly)
                        return false;
                    foreach (var handle in md.AssemblyReferences)
                    {
                        var reference = md.GetAssemblyReference(handle);
                        if (md.GetString(reference.Name) == "Microsoft.Dss.Runtime")
                            return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        static Assembly LoadAssembly(string file)
        {
            AssemblyName name = AssemblyName.GetAssemblyName(file);
            try
            {
                return Assembly.Load(name);
            }
            catch (Exception)
            {
                return AssemblyLoadContext.Default.LoadFromAssemblyPath(System.IO.Path.GetFullPath(file));
            }
        }

        static void HookResolving(string directory)
        {
            lock (_registerLock)
            {
                if (directory != null)
                    _probeDirectories.Add(System.IO.Path.GetFullPath(directory));
                if (_resolvingHooked)
                    return;
                _resolvingHooked = true;
            }
            AssemblyLoadContext.Default.Resolving += (context, name) =>
            {
                string[] dirs;
                lock (_registerLock)
                    dirs = _probeDirectories.ToArray();
                foreach (string dir in dirs)
                {
                    string candidate = System.IO.Path.Combine(dir, name.Name + ".dll");
                    if (File.Exists(candidate))
                        return context.LoadFromAssemblyPath(candidate);
                }
                return null;
            };
        }

        static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        void Scan(Assembly assembly)
        {
            foreach (Type type in SafeTypes(assembly))
            {
                try
                {
                    if (type.IsAbstract || !type.IsClass)
                        continue;
                    if (typeof(TransformBase).IsAssignableFrom(type) && type != typeof(TransformBase))
                    {
                        RegisterTransforms(type);
                        continue;
                    }
                    if (!typeof(ServiceBase).IsAssignableFrom(type))
                        continue;
                    var contract = type.GetCustomAttribute<ContractAttribute>(false);
                    if (contract == null || string.IsNullOrWhiteSpace(contract.Contract))
                        continue;
                    lock (_lock)
                    {
                        List<Type> list;
                        if (!_serviceTypes.TryGetValue(contract.Contract.Trim(), out list))
                            _serviceTypes[contract.Contract.Trim()] = list = new List<Type>();
                        if (!list.Contains(type))
                        {
                            list.Add(type);
                            if (list.Count > 1)
                                Write("several services of contract " + contract.Contract + ": " + string.Join(", ", list.Select(t => t.FullName)) + "; the first is used");
                        }
                    }
                }
                catch (Exception e)
                {
                    Write("scanning " + type.FullName + ": " + e.Message);
                }
            }
        }

        void RegisterTransforms(Type type)
        {
            lock (_registerLock)
            {
                if (!_registeredTransforms.Add(type))
                    return;
            }
            MethodInfo register = type.GetMethod("Register", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, Type.EmptyTypes, null);
            if (register == null)
            {
                Write("transforms " + type.FullName + " has no static Register()");
                return;
            }
            try
            {
                register.Invoke(null, null);
                Write("transforms registered: " + type.FullName);
            }
            catch (Exception e)
            {
                Write("transforms " + type.FullName + ".Register failed: " + (e.InnerException ?? e).Message);
            }
        }

        Type FindServiceType(string contract)
        {
            lock (_lock)
            {
                List<Type> list;
                return contract != null && _serviceTypes.TryGetValue(contract.Trim(), out list) && list.Count > 0 ? list[0] : null;
            }
        }
        #endregion

        #region Creating services
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(ServiceBase) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(InstanceFields))
                    yield return f;
        }

        static FieldInfo MainPortField(Type type)
        {
            var fields = Fields(type).ToList();
            return fields.FirstOrDefault(f => f.GetCustomAttribute<ServicePortAttribute>() != null)
                ?? fields.FirstOrDefault(f => typeof(IPortSet).IsAssignableFrom(f.FieldType) && f.FieldType.GetCustomAttribute<ServicePortAttribute>() != null
                    && f.GetCustomAttribute<PartnerAttribute>() == null && f.GetCustomAttribute<AlternateServicePortAttribute>() == null);
        }

        static bool AllowsMultiple(Type type)
        {
            var field = MainPortField(type);
            var attr = field == null ? null : field.GetCustomAttribute<ServicePortAttribute>() ?? field.FieldType.GetCustomAttribute<ServicePortAttribute>();
            return attr != null && attr.AllowMultipleInstances;
        }

        internal static string NormalizePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return null;
            path = path.Trim();
            if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri;
                if (System.Uri.TryCreate(path, UriKind.Absolute, out uri))
                    path = uri.AbsolutePath;
            }
            path = path.Replace('\\', '/');
            if (!path.StartsWith("/"))
                path = "/" + path;
            while (path.Length > 1 && path.EndsWith("/"))
                path = path.Substring(0, path.Length - 1);
            return path;
        }

        bool PathTaken(string path)
        {
            lock (_lock)
                return _services.Any(s => string.Equals(s.Path, path, StringComparison.OrdinalIgnoreCase)
                    || s.AlternatePorts.Any(a => string.Equals(a.Path, path, StringComparison.OrdinalIgnoreCase)));
        }

        string UniquePath(string path)
        {
            if (!PathTaken(path))
                return path;
            for (int n = 2; ; n++)
                if (!PathTaken(path + "-" + n))
                    return path + "-" + n;
        }

        /// <summary>Creates a service (not started): its initial state, resources and ports; partners are joined later.</summary>
        RunningService Create(Type type, string contract, ManifestService entry)
        {
            FieldInfo mainField = MainPortField(type);
            var mainAttr = mainField == null ? null : mainField.GetCustomAttribute<ServicePortAttribute>() ?? mainField.FieldType.GetCustomAttribute<ServicePortAttribute>();
            string path = NormalizePath(entry == null ? null : entry.Path)
                ?? NormalizePath(mainAttr == null ? null : mainAttr.Path)
                ?? "/" + type.Name.ToLowerInvariant();
            path = UniquePath(path);
            string uri = BaseUri + path;

            ServiceBase instance;
            try
            {
                var creation = new DsspServiceCreationPort { Info = new ServiceInfoType(contract, uri) };
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(DsspServiceCreationPort) }, null);
                if (ctor != null)
                    instance = (ServiceBase)ctor.Invoke(new object[] { creation });
                else
                {
                    ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                    if (ctor == null)
                        throw new MissingMethodException(type.FullName + " has no constructor taking a DsspServiceCreationPort");
                    instance = (ServiceBase)ctor.Invoke(null);
                }
            }
            catch (Exception e)
            {
                Write("cannot create " + type.FullName + " (" + contract + "): " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
                return null;
            }

            var info = new RunningService
            {
                Contract = contract,
                Path = path,
                Uri = uri,
                ServiceType = type,
                Instance = instance,
                MainField = mainField,
                Entry = entry,
            };
            if (mainField == null)
                Write(type.FullName + " has no [ServicePort] field");

            LoadInitialState(info);
            SetEmbeddedResources(info);

            lock (_lock)
                _services.Add(info);

            // Alternate ports: at their own path when free, else under the service path.
            foreach (var field in Fields(type))
            {
                var alt = field.GetCustomAttribute<AlternateServicePortAttribute>();
                if (alt == null)
                    continue;
                string altPath = NormalizePath(alt.Path) ?? "/" + field.Name.TrimStart('_').ToLowerInvariant();
                string servedAt = PathTaken(altPath) ? UniquePath(path == "/" ? altPath : path + altPath) : altPath;
                string altContract = alt.AlternateContract;
                if (string.IsNullOrWhiteSpace(altContract))
                    altContract = type.GetCustomAttributes<AlternateContractAttribute>().Select(a => a.Contract).FirstOrDefault();
                lock (_lock)
                    info.AlternatePorts.Add(new AlternatePort { Field = field, Instance = instance, Contract = altContract, Path = servedAt });
            }
            Write("created " + type.FullName + " at " + path + " (" + contract + ")"
                + (info.AlternatePorts.Count == 0 ? "" : "; alternate " + string.Join(", ", info.AlternatePorts.Select(a => a.Path + " (" + a.Contract + ")"))));
            return info;
        }

        /// <summary>The store file that /mountpoint/store/X names: store/X under the working directory.</summary>
        string StorePath(string serviceUri)
        {
            string p = serviceUri.Trim().Replace('\\', '/');
            if (p.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || p.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Uri uri;
                if (System.Uri.TryCreate(p, UriKind.Absolute, out uri))
                    p = uri.AbsolutePath;
            }
            // In this stub /mountpoint/ maps to the working directory, while the runtime maps it
            // to its installation folder; a bare name with no slash is read as a file under
            // store/.
            const string mount = "/mountpoint/";
            if (p.StartsWith(mount, StringComparison.OrdinalIgnoreCase))
                p = p.Substring(mount.Length);
            else if (p.StartsWith("mountpoint/", StringComparison.OrdinalIgnoreCase))
                p = p.Substring("mountpoint/".Length);
            else if (!p.Contains('/'))
                p = "store/" + p;
            p = p.TrimStart('/');
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(WorkingDirectory, p));
        }

        /// <summary>The file itself, or the one of its folder whose name differs only in case.</summary>
        static string ExistingFile(string file)
        {
            if (File.Exists(file))
                return file;
            string dir = System.IO.Path.GetDirectoryName(file);
            if (dir == null || !Directory.Exists(dir))
                return null;
            string name = System.IO.Path.GetFileName(file);
            return Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(System.IO.Path.GetFileName(f), name, StringComparison.OrdinalIgnoreCase));
        }

        void LoadInitialState(RunningService info)
        {
            foreach (var field in Fields(info.ServiceType))
            {
                var attr = field.GetCustomAttribute<InitialStatePartnerAttribute>();
                if (attr == null)
                    continue;
                string file = info.Entry != null && info.Entry.State != null
                    ? FullPath(info.Entry.State)
                    : string.IsNullOrWhiteSpace(attr.ServiceUri) ? null : StorePath(attr.ServiceUri);
                if (file == null)
                {
                    Write(info.Path + ": [InitialStatePartner] " + field.Name + " names no file");
                    continue;
                }
                string existing = ExistingFile(file);
                info.StoreFile = existing ?? file;
                info.Instance.StoreFile = info.StoreFile;
                if (existing == null)
                {
                    Write(info.Path + ": no state file " + file + "; " + field.Name + " keeps its initial value");
                    continue;
                }
                try
                {
                    object state;
                    using (var stream = File.OpenRead(existing))
                        state = new XmlSerializer(field.FieldType).Deserialize(stream);
                    field.SetValue(info.Instance, state);
                    Write(info.Path + ": state read from " + existing);
                }
                catch (Exception e)
                {
                    Write(info.Path + ": cannot read state " + existing + " as " + field.FieldType.FullName + ": " + Flatten(e) + "; " + field.Name + " keeps its initial value");
                }
            }
        }

        static string Flatten(Exception e)
        {
            var parts = new List<string>();
            for (var x = e; x != null; x = x.InnerException)
                parts.Add(x.Message);
            return string.Join(" → ", parts);
        }

        void SetEmbeddedResources(RunningService info)
        {
            foreach (var field in Fields(info.ServiceType))
            {
                var attr = field.GetCustomAttribute<EmbeddedResourceAttribute>();
                if (attr == null)
                    continue;
                if (field.FieldType == typeof(string))
                    field.SetValue(info.Instance, attr.Resource);
                if (ResourceFinder.Find(info.ServiceType.Assembly, attr.Resource, LoadedAssemblies) == null)
                    Write(info.Path + ": embedded resource " + attr.Resource + " not found (pages are answered as XML)");
            }
        }
        #endregion

        #region Partners
        /// <summary>A running service (created by this host) whose main or alternate contract is this one.</summary>
        RunningService FindByContract(string contract, RunningService except)
        {
            if (contract == null)
                return null;
            var all = Services.Where(s => s != except).ToList();
            return all.FirstOrDefault(s => SameContract(s.Contract, contract))
                ?? all.FirstOrDefault(s => s.AlternatePorts.Any(a => SameContract(a.Contract, contract)))
                ?? all.FirstOrDefault(s => s.ServiceType.GetCustomAttributes<AlternateContractAttribute>().Any(a => SameContract(a.Contract, contract)));
        }

        static bool SameContract(string a, string b)
        {
            return a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A service by its path or URI (also an alternate port's path), or null.</summary>
        RunningService FindByPath(string pathOrUri, out AlternatePort alternate)
        {
            alternate = null;
            string path = NormalizePath(pathOrUri);
            if (path == null)
                return null;
            foreach (var s in Services)
            {
                if (string.Equals(s.Path, path, StringComparison.OrdinalIgnoreCase))
                    return s;
            }
            foreach (var s in Services)
            {
                foreach (var a in s.AlternatePorts)
                {
                    if (string.Equals(a.Path, path, StringComparison.OrdinalIgnoreCase))
                    {
                        alternate = a;
                        return s;
                    }
                }
            }
            return null;
        }

        /// <summary>The port of the service that serves the contract: the main port, or the alternate port of that contract.</summary>
        static IPortSet PortFor(RunningService service, string contract)
        {
            if (contract != null && !SameContract(service.Contract, contract))
            {
                var alt = service.AlternatePorts.FirstOrDefault(a => SameContract(a.Contract, contract));
                if (alt != null && alt.Port != null)
                    return alt.Port;
            }
            return service.MainPort;
        }

        void JoinPartners(RunningService info, List<RunningService> startOrder, HashSet<RunningService> joining)
        {
            if (!joining.Add(info))
                return;
            foreach (var field in Fields(info.ServiceType))
            {
                var attr = field.GetCustomAttributes<PartnerAttribute>().FirstOrDefault();
                if (attr == null)
                    continue;
                string name = attr.Name ?? field.Name;
                try
                {
                    JoinPartner(info, field, attr, name, startOrder, joining);
                }
                catch (Exception e)
                {
                    Write(info.Path + ": partner " + name + " not joined: " + Flatten(e));
                }
            }
        }

        void JoinPartner(RunningService info, FieldInfo field, PartnerAttribute attr, string name, List<RunningService> startOrder, HashSet<RunningService> joining)
        {
            string contract = attr.Contract;

            // The subscription manager: each service has its own, and the port serves itself.
            if (SameContract(contract, Microsoft.Dss.Services.SubscriptionManager.Contract.Identifier) || typeof(SubscriptionManagerPort).IsAssignableFrom(field.FieldType))
            {
                // In the runtime the subscription manager partner is a service created for the
                // subscribing service. In this stub the field only gets a new
                // SubscriptionManagerPort when it is null, and that port handles subscriptions
                // itself.
                if (field.GetValue(info.Instance) == null && typeof(SubscriptionManagerPort).IsAssignableFrom(field.FieldType))
                    field.SetValue(info.Instance, Activator.CreateInstance(field.FieldType));
                return;
            }

            ManifestPartner entry = info.Entry == null ? null : info.Entry.FindPartner(name);
            if (entry != null && entry.Contract != null)
                contract = entry.Contract;

            RunningService target = null;
            AlternatePort alternate = null;
            if (entry != null && entry.Service != null)
            {
                target = FindByPath(entry.Service, out alternate);
                if (target == null)
                    Write(info.Path + ": partner " + name + ": the manifest names " + entry.Service + ", which is not running");
            }
            if (target == null)
            {
                switch (attr.CreationPolicy)
                {
                    case PartnerCreationPolicy.UsePartnerListEntry:
                        if (entry == null)
                            Write(info.Path + ": partner " + name + " is UsePartnerListEntry but the manifest has no Partner entry for it; looking for a running " + contract);
                        target = FindByContract(contract, info);
                        break;
                    case PartnerCreationPolicy.UseExisting:
                        target = FindByContract(contract, info);
                        break;
                    default:
                        // UseExistingOrCreate: the running one, else a new one. CreateAlways: a new one,
                        // except of a service that allows one instance only (then the running one).
                        Type type = FindServiceType(contract);
                        if (attr.CreationPolicy != PartnerCreationPolicy.CreateAlways || type == null || !AllowsMultiple(type))
                            target = FindByContract(contract, info);
                        if (target == null)
                        {
                            if (type == null)
                            {
                                Write(info.Path + ": partner " + name + ": no service of contract " + contract + " is loaded to create");
                                break;
                            }
                            target = Create(type, contract, null);
                            if (target != null)
                            {
                                Write(info.Path + ": partner " + name + ": created " + target.Path + " (" + attr.CreationPolicy + ")");
                                JoinPartners(target, startOrder, joining);
                                startOrder.Add(target);
                            }
                        }
                        break;
                }
            }
            if (target == null)
            {
                Write(info.Path + ": partner " + name + " (" + contract + ", " + attr.CreationPolicy + ") not joined: no such service" + (attr.Optional ? " (optional)" : ""));
                return;
            }

            IPortSet port = alternate != null ? alternate.Port : PortFor(target, contract);
            if (port == null)
            {
                Write(info.Path + ": partner " + name + ": " + target.Path + " has no port");
                return;
            }
            string how = Join(info.Instance, field, port);
            if (how == null)
                return;
            info.Instance.ServiceInfo.PartnerList.Add(new PartnerType(name, contract) { Service = target.Uri });
            Write(info.Path + ": partner " + name + " joined to " + target.Path + " (" + how + ")");
        }

        /// <summary>Sets the field to the port, or bridges the field's own port set to it. Returns how, or null.</summary>
        string Join(object instance, FieldInfo field, IPortSet port)
        {
            Type fieldType = field.FieldType;
            if (fieldType.IsInstanceOfType(port))
            {
                field.SetValue(instance, port);
                return "same port " + port.GetType().FullName;
            }
            if (!typeof(IPortSet).IsAssignableFrom(fieldType))
            {
                Write("partner field " + field.DeclaringType.Name + "." + field.Name + " of type " + fieldType.FullName + " is no port set; not joined");
                return null;
            }
            var proxy = field.GetValue(instance) as IPortSet;
            if (proxy == null)
            {
                proxy = (IPortSet)Activator.CreateInstance(fieldType);
                field.SetValue(instance, proxy);
            }
            PortBridge.Connect(proxy, port, Write);
            return "bridge " + fieldType.FullName + " → " + port.GetType().FullName;
        }
        #endregion

        void StartOne(RunningService info)
        {
            if (info.Started || info.Failed)
                return;
            try
            {
                info.Instance.StartService();
                info.Started = true;
                Write("started " + info.Path);
            }
            catch (Exception e)
            {
                info.Failed = true;
                Write("start of " + info.Path + " failed: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e));
            }
        }

        #region Lookup
        /// <summary>A service by contract (main, then alternate), by path (or URI) or by service type name.</summary>
        public RunningService FindService(string contractOrPath)
        {
            AlternatePort alternate;
            return FindByContract(contractOrPath, null)
                ?? FindByPath(contractOrPath, out alternate)
                ?? Services.FirstOrDefault(s => s.ServiceType.FullName == contractOrPath || s.ServiceType.Name == contractOrPath);
        }

        /// <summary>The service's instance, by contract, path or type name.</summary>
        public ServiceBase GetService(string contractOrPath)
        {
            var s = FindService(contractOrPath);
            return s == null ? null : s.Instance;
        }

        /// <summary>The main port of the service with this contract or path.</summary>
        public IPortSet GetMainPort(string contractOrPath)
        {
            var s = FindService(contractOrPath);
            return s == null ? null : s.MainPort;
        }

        /// <summary>
        /// An alternate port: by its contract or path; or, given a service, the alternate port of that
        /// contract (the first when <paramref name="alternateContract"/> is null).
        /// </summary>
        public IPortSet GetAlternatePort(string contractOrPath, string alternateContract = null)
        {
            if (alternateContract == null)
            {
                AlternatePort byPath;
                var s = FindByPath(contractOrPath, out byPath);
                if (byPath != null)
                    return byPath.Port;
                foreach (var service in Services)
                    foreach (var a in service.AlternatePorts)
                        if (SameContract(a.Contract, contractOrPath))
                            return a.Port;
                return s == null ? null : s.AlternatePorts.Select(a => a.Port).FirstOrDefault();
            }
            var target = FindService(contractOrPath);
            var alt = target == null ? null : target.AlternatePorts.FirstOrDefault(a => SameContract(a.Contract, alternateContract));
            return alt == null ? null : alt.Port;
        }

        /// <summary>
        /// A port set of type T joined to the service with this contract or path: its main or
        /// alternate port when it is a T, else a new T bridged to the port of that contract.
        /// </summary>
        public T GetPort<T>(string contractOrPath) where T : class, IPortSet, new()
        {
            var s = FindService(contractOrPath);
            if (s == null)
                return null;
            return Resolve(s, contractOrPath, typeof(T)) as T;
        }

        /// <summary>ServiceEnvironment.Resolver: a service address → its port set of the requested type.</summary>
        IPortSet Resolve(string address, Type type)
        {
            AlternatePort alternate;
            var s = FindByPath(address, out alternate) ?? FindByContract(address, null);
            if (s == null)
            {
                Write("resolve: no service at " + address);
                return null;
            }
            if (alternate != null && type.IsInstanceOfType(alternate.Port))
                return alternate.Port;
            return Resolve(s, address, type);
        }

        IPortSet Resolve(RunningService s, string contractOrPath, Type type)
        {
            if (type == null)
                return s.MainPort;
            if (type.IsInstanceOfType(s.MainPort))
                return s.MainPort;
            foreach (var a in s.AlternatePorts)
                if (type.IsInstanceOfType(a.Port))
                    return a.Port;
            if (!typeof(IPortSet).IsAssignableFrom(type) || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null)
                return null;
            IPortSet target = PortFor(s, contractOrPath);
            var proxy = (IPortSet)Activator.CreateInstance(type);
            PortBridge.Connect(proxy, target, Write);
            return proxy;
        }
        #endregion

        internal RunningService FindForHttp(string path, out IPortSet port)
        {
            port = null;
            path = NormalizePath(path) ?? "/";
            var services = Services;
            // Exact path first, then the longest path the request is under.
            var candidates = new List<KeyValuePair<string, Func<IPortSet>>>();
            var owners = new Dictionary<string, RunningService>(StringComparer.OrdinalIgnoreCase);
            foreach (var s in services)
            {
                var captured = s;
                candidates.Add(new KeyValuePair<string, Func<IPortSet>>(s.Path, () => captured.MainPort));
                owners[s.Path] = s;
                foreach (var a in s.AlternatePorts)
                {
                    var alt = a;
                    candidates.Add(new KeyValuePair<string, Func<IPortSet>>(a.Path, () => alt.Port));
                    owners[a.Path] = s;
                }
            }
            var match = candidates.FirstOrDefault(c => string.Equals(c.Key, path, StringComparison.OrdinalIgnoreCase));
            if (match.Key == null)
                match = candidates.Where(c => c.Key != "/" && path.StartsWith(c.Key + "/", StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(c => c.Key.Length).FirstOrDefault();
            if (match.Key == null)
                return null;
            port = match.Value();
            return owners[match.Key];
        }
    }
}
