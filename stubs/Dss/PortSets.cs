// Stand-in for the runtime's PortSet types (Microsoft.Ccr.Core): a set of typed ports, one per
// message type, posting each message to the port of its type. Generated for 1 to 20 types.
using System;
using System.Collections.Generic;

namespace Microsoft.Ccr.Core
{
    public partial class PortSet : IPortSet
    {
        internal IPort[] PortsTable = new IPort[0];

        public ICollection<IPort> Ports { get { return PortsTable; } }

        public void PostUnknownType(object item)
        {
            if (!TryPostUnknownType(item))
                throw new InvalidCastException(GetType().Name + " has no port for " + (item == null ? "null" : item.GetType().Name));
        }

        public bool TryPostUnknownType(object item)
        {
            if (item == null)
                return false;
            foreach (var port in PortsTable)
                if (port.GetType().GetGenericArguments()[0] == item.GetType())
                    return port.TryPostUnknownType(item);
            foreach (var port in PortsTable)
                if (port.GetType().GetGenericArguments()[0].IsInstanceOfType(item))
                    return port.TryPostUnknownType(item);
            return false;
        }

        /// <summary>Takes the oldest item of type T from the port of that type, or default.</summary>
        public T Test<T>()
        {
            foreach (var port in PortsTable)
                if (port is Port<T> typed)
                    return typed.Test();
            return default(T);
        }
    }

    public partial class PortSet<T0> : PortSet
    {
        Port<T0> _p0;

        public PortSet()
        {
            _p0 = new Port<T0>();
            PortsTable = new IPort[] { _p0 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0> portSet) { return portSet._p0; }
    }

    public partial class PortSet<T0, T1> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            PortsTable = new IPort[] { _p0, _p1 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            PortsTable = new IPort[] { _p0, _p1 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1> portSet) { return portSet._p1; }
        public static implicit operator T0(PortSet<T0, T1> portSet) { return portSet._p0.Test(); }
        public static implicit operator T1(PortSet<T0, T1> portSet) { return portSet._p1.Test(); }

        /// <summary>A Choice that fires when either port holds an item; the item is left for the caller to take.</summary>
        public static implicit operator Choice(PortSet<T0, T1> portSet)
        {
            var first = Arbiter.Receive(false, portSet._p0, delegate(T0 item) { });
            var second = Arbiter.Receive(false, portSet._p1, delegate(T1 item) { });
            first.Peek = true;
            second.Peek = true;
            return new Choice(first, second);
        }

        public Choice Choice()
        {
            return this;
        }
    }

    public partial class PortSet<T0, T1, T2> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            PortsTable = new IPort[] { _p0, _p1, _p2 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            PortsTable = new IPort[] { _p0, _p1, _p2 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2> portSet) { return portSet._p2; }
    }

    public partial class PortSet<T0, T1, T2, T3> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3> portSet) { return portSet._p3; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4> portSet) { return portSet._p4; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5> portSet) { return portSet._p5; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6> portSet) { return portSet._p6; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7> portSet) { return portSet._p7; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8> portSet) { return portSet._p8; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9> portSet) { return portSet._p9; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> portSet) { return portSet._p10; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> portSet) { return portSet._p11; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;
        Port<T12> _p12;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            _p12 = new Port<T12>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11, Port<T12> parameter12)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            _p12 = parameter12;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p11; }
        public Port<T12> P12 { get { return _p12; } }
        public virtual void Post(T12 item) { _p12.Post(item); }
        public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> portSet) { return portSet._p12; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;
        Port<T12> _p12;
        Port<T13> _p13;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            _p12 = new Port<T12>();
            _p13 = new Port<T13>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11, Port<T12> parameter12, Port<T13> parameter13)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            _p12 = parameter12;
            _p13 = parameter13;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p11; }
        public Port<T12> P12 { get { return _p12; } }
        public virtual void Post(T12 item) { _p12.Post(item); }
        public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p12; }
        public Port<T13> P13 { get { return _p13; } }
        public virtual void Post(T13 item) { _p13.Post(item); }
        public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13> portSet) { return portSet._p13; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;
        Port<T12> _p12;
        Port<T13> _p13;
        Port<T14> _p14;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            _p12 = new Port<T12>();
            _p13 = new Port<T13>();
            _p14 = new Port<T14>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11, Port<T12> parameter12, Port<T13> parameter13, Port<T14> parameter14)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            _p12 = parameter12;
            _p13 = parameter13;
            _p14 = parameter14;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p11; }
        public Port<T12> P12 { get { return _p12; } }
        public virtual void Post(T12 item) { _p12.Post(item); }
        public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p12; }
        public Port<T13> P13 { get { return _p13; } }
        public virtual void Post(T13 item) { _p13.Post(item); }
        public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p13; }
        public Port<T14> P14 { get { return _p14; } }
        public virtual void Post(T14 item) { _p14.Post(item); }
        public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14> portSet) { return portSet._p14; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;
        Port<T12> _p12;
        Port<T13> _p13;
        Port<T14> _p14;
        Port<T15> _p15;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            _p12 = new Port<T12>();
            _p13 = new Port<T13>();
            _p14 = new Port<T14>();
            _p15 = new Port<T15>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11, Port<T12> parameter12, Port<T13> parameter13, Port<T14> parameter14, Port<T15> parameter15)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            _p12 = parameter12;
            _p13 = parameter13;
            _p14 = parameter14;
            _p15 = parameter15;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p11; }
        public Port<T12> P12 { get { return _p12; } }
        public virtual void Post(T12 item) { _p12.Post(item); }
        public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p12; }
        public Port<T13> P13 { get { return _p13; } }
        public virtual void Post(T13 item) { _p13.Post(item); }
        public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p13; }
        public Port<T14> P14 { get { return _p14; } }
        public virtual void Post(T14 item) { _p14.Post(item); }
        public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p14; }
        public Port<T15> P15 { get { return _p15; } }
        public virtual void Post(T15 item) { _p15.Post(item); }
        public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15> portSet) { return portSet._p15; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;
        Port<T12> _p12;
        Port<T13> _p13;
        Port<T14> _p14;
        Port<T15> _p15;
        Port<T16> _p16;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            _p12 = new Port<T12>();
            _p13 = new Port<T13>();
            _p14 = new Port<T14>();
            _p15 = new Port<T15>();
            _p16 = new Port<T16>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15, _p16 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11, Port<T12> parameter12, Port<T13> parameter13, Port<T14> parameter14, Port<T15> parameter15, Port<T16> parameter16)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            _p12 = parameter12;
            _p13 = parameter13;
            _p14 = parameter14;
            _p15 = parameter15;
            _p16 = parameter16;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15, _p16 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p11; }
        public Port<T12> P12 { get { return _p12; } }
        public virtual void Post(T12 item) { _p12.Post(item); }
        public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p12; }
        public Port<T13> P13 { get { return _p13; } }
        public virtual void Post(T13 item) { _p13.Post(item); }
        public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p13; }
        public Port<T14> P14 { get { return _p14; } }
        public virtual void Post(T14 item) { _p14.Post(item); }
        public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p14; }
        public Port<T15> P15 { get { return _p15; } }
        public virtual void Post(T15 item) { _p15.Post(item); }
        public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p15; }
        public Port<T16> P16 { get { return _p16; } }
        public virtual void Post(T16 item) { _p16.Post(item); }
        public static implicit operator Port<T16>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16> portSet) { return portSet._p16; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;
        Port<T12> _p12;
        Port<T13> _p13;
        Port<T14> _p14;
        Port<T15> _p15;
        Port<T16> _p16;
        Port<T17> _p17;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            _p12 = new Port<T12>();
            _p13 = new Port<T13>();
            _p14 = new Port<T14>();
            _p15 = new Port<T15>();
            _p16 = new Port<T16>();
            _p17 = new Port<T17>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15, _p16, _p17 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11, Port<T12> parameter12, Port<T13> parameter13, Port<T14> parameter14, Port<T15> parameter15, Port<T16> parameter16, Port<T17> parameter17)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            _p12 = parameter12;
            _p13 = parameter13;
            _p14 = parameter14;
            _p15 = parameter15;
            _p16 = parameter16;
            _p17 = parameter17;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15, _p16, _p17 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p11; }
        public Port<T12> P12 { get { return _p12; } }
        public virtual void Post(T12 item) { _p12.Post(item); }
        public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p12; }
        public Port<T13> P13 { get { return _p13; } }
        public virtual void Post(T13 item) { _p13.Post(item); }
        public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p13; }
        public Port<T14> P14 { get { return _p14; } }
        public virtual void Post(T14 item) { _p14.Post(item); }
        public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p14; }
        public Port<T15> P15 { get { return _p15; } }
        public virtual void Post(T15 item) { _p15.Post(item); }
        public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p15; }
        public Port<T16> P16 { get { return _p16; } }
        public virtual void Post(T16 item) { _p16.Post(item); }
        public static implicit operator Port<T16>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p16; }
        public Port<T17> P17 { get { return _p17; } }
        public virtual void Post(T17 item) { _p17.Post(item); }
        public static implicit operator Port<T17>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17> portSet) { return portSet._p17; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;
        Port<T12> _p12;
        Port<T13> _p13;
        Port<T14> _p14;
        Port<T15> _p15;
        Port<T16> _p16;
        Port<T17> _p17;
        Port<T18> _p18;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            _p12 = new Port<T12>();
            _p13 = new Port<T13>();
            _p14 = new Port<T14>();
            _p15 = new Port<T15>();
            _p16 = new Port<T16>();
            _p17 = new Port<T17>();
            _p18 = new Port<T18>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15, _p16, _p17, _p18 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11, Port<T12> parameter12, Port<T13> parameter13, Port<T14> parameter14, Port<T15> parameter15, Port<T16> parameter16, Port<T17> parameter17, Port<T18> parameter18)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            _p12 = parameter12;
            _p13 = parameter13;
            _p14 = parameter14;
            _p15 = parameter15;
            _p16 = parameter16;
            _p17 = parameter17;
            _p18 = parameter18;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15, _p16, _p17, _p18 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p11; }
        public Port<T12> P12 { get { return _p12; } }
        public virtual void Post(T12 item) { _p12.Post(item); }
        public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p12; }
        public Port<T13> P13 { get { return _p13; } }
        public virtual void Post(T13 item) { _p13.Post(item); }
        public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p13; }
        public Port<T14> P14 { get { return _p14; } }
        public virtual void Post(T14 item) { _p14.Post(item); }
        public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p14; }
        public Port<T15> P15 { get { return _p15; } }
        public virtual void Post(T15 item) { _p15.Post(item); }
        public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p15; }
        public Port<T16> P16 { get { return _p16; } }
        public virtual void Post(T16 item) { _p16.Post(item); }
        public static implicit operator Port<T16>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p16; }
        public Port<T17> P17 { get { return _p17; } }
        public virtual void Post(T17 item) { _p17.Post(item); }
        public static implicit operator Port<T17>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p17; }
        public Port<T18> P18 { get { return _p18; } }
        public virtual void Post(T18 item) { _p18.Post(item); }
        public static implicit operator Port<T18>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18> portSet) { return portSet._p18; }
    }

    public partial class PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> : PortSet
    {
        Port<T0> _p0;
        Port<T1> _p1;
        Port<T2> _p2;
        Port<T3> _p3;
        Port<T4> _p4;
        Port<T5> _p5;
        Port<T6> _p6;
        Port<T7> _p7;
        Port<T8> _p8;
        Port<T9> _p9;
        Port<T10> _p10;
        Port<T11> _p11;
        Port<T12> _p12;
        Port<T13> _p13;
        Port<T14> _p14;
        Port<T15> _p15;
        Port<T16> _p16;
        Port<T17> _p17;
        Port<T18> _p18;
        Port<T19> _p19;

        public PortSet()
        {
            _p0 = new Port<T0>();
            _p1 = new Port<T1>();
            _p2 = new Port<T2>();
            _p3 = new Port<T3>();
            _p4 = new Port<T4>();
            _p5 = new Port<T5>();
            _p6 = new Port<T6>();
            _p7 = new Port<T7>();
            _p8 = new Port<T8>();
            _p9 = new Port<T9>();
            _p10 = new Port<T10>();
            _p11 = new Port<T11>();
            _p12 = new Port<T12>();
            _p13 = new Port<T13>();
            _p14 = new Port<T14>();
            _p15 = new Port<T15>();
            _p16 = new Port<T16>();
            _p17 = new Port<T17>();
            _p18 = new Port<T18>();
            _p19 = new Port<T19>();
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15, _p16, _p17, _p18, _p19 };
        }

        public PortSet(Port<T0> parameter0, Port<T1> parameter1, Port<T2> parameter2, Port<T3> parameter3, Port<T4> parameter4, Port<T5> parameter5, Port<T6> parameter6, Port<T7> parameter7, Port<T8> parameter8, Port<T9> parameter9, Port<T10> parameter10, Port<T11> parameter11, Port<T12> parameter12, Port<T13> parameter13, Port<T14> parameter14, Port<T15> parameter15, Port<T16> parameter16, Port<T17> parameter17, Port<T18> parameter18, Port<T19> parameter19)
        {
            _p0 = parameter0;
            _p1 = parameter1;
            _p2 = parameter2;
            _p3 = parameter3;
            _p4 = parameter4;
            _p5 = parameter5;
            _p6 = parameter6;
            _p7 = parameter7;
            _p8 = parameter8;
            _p9 = parameter9;
            _p10 = parameter10;
            _p11 = parameter11;
            _p12 = parameter12;
            _p13 = parameter13;
            _p14 = parameter14;
            _p15 = parameter15;
            _p16 = parameter16;
            _p17 = parameter17;
            _p18 = parameter18;
            _p19 = parameter19;
            PortsTable = new IPort[] { _p0, _p1, _p2, _p3, _p4, _p5, _p6, _p7, _p8, _p9, _p10, _p11, _p12, _p13, _p14, _p15, _p16, _p17, _p18, _p19 };
        }

        public Port<T0> P0 { get { return _p0; } }
        public virtual void Post(T0 item) { _p0.Post(item); }
        public static implicit operator Port<T0>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p0; }
        public Port<T1> P1 { get { return _p1; } }
        public virtual void Post(T1 item) { _p1.Post(item); }
        public static implicit operator Port<T1>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p1; }
        public Port<T2> P2 { get { return _p2; } }
        public virtual void Post(T2 item) { _p2.Post(item); }
        public static implicit operator Port<T2>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p2; }
        public Port<T3> P3 { get { return _p3; } }
        public virtual void Post(T3 item) { _p3.Post(item); }
        public static implicit operator Port<T3>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p3; }
        public Port<T4> P4 { get { return _p4; } }
        public virtual void Post(T4 item) { _p4.Post(item); }
        public static implicit operator Port<T4>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p4; }
        public Port<T5> P5 { get { return _p5; } }
        public virtual void Post(T5 item) { _p5.Post(item); }
        public static implicit operator Port<T5>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p5; }
        public Port<T6> P6 { get { return _p6; } }
        public virtual void Post(T6 item) { _p6.Post(item); }
        public static implicit operator Port<T6>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p6; }
        public Port<T7> P7 { get { return _p7; } }
        public virtual void Post(T7 item) { _p7.Post(item); }
        public static implicit operator Port<T7>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p7; }
        public Port<T8> P8 { get { return _p8; } }
        public virtual void Post(T8 item) { _p8.Post(item); }
        public static implicit operator Port<T8>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p8; }
        public Port<T9> P9 { get { return _p9; } }
        public virtual void Post(T9 item) { _p9.Post(item); }
        public static implicit operator Port<T9>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p9; }
        public Port<T10> P10 { get { return _p10; } }
        public virtual void Post(T10 item) { _p10.Post(item); }
        public static implicit operator Port<T10>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p10; }
        public Port<T11> P11 { get { return _p11; } }
        public virtual void Post(T11 item) { _p11.Post(item); }
        public static implicit operator Port<T11>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p11; }
        public Port<T12> P12 { get { return _p12; } }
        public virtual void Post(T12 item) { _p12.Post(item); }
        public static implicit operator Port<T12>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p12; }
        public Port<T13> P13 { get { return _p13; } }
        public virtual void Post(T13 item) { _p13.Post(item); }
        public static implicit operator Port<T13>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p13; }
        public Port<T14> P14 { get { return _p14; } }
        public virtual void Post(T14 item) { _p14.Post(item); }
        public static implicit operator Port<T14>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p14; }
        public Port<T15> P15 { get { return _p15; } }
        public virtual void Post(T15 item) { _p15.Post(item); }
        public static implicit operator Port<T15>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p15; }
        public Port<T16> P16 { get { return _p16; } }
        public virtual void Post(T16 item) { _p16.Post(item); }
        public static implicit operator Port<T16>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p16; }
        public Port<T17> P17 { get { return _p17; } }
        public virtual void Post(T17 item) { _p17.Post(item); }
        public static implicit operator Port<T17>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p17; }
        public Port<T18> P18 { get { return _p18; } }
        public virtual void Post(T18 item) { _p18.Post(item); }
        public static implicit operator Port<T18>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p18; }
        public Port<T19> P19 { get { return _p19; } }
        public virtual void Post(T19 item) { _p19.Post(item); }
        public static implicit operator Port<T19>(PortSet<T0, T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16, T17, T18, T19> portSet) { return portSet._p19; }
    }

}
