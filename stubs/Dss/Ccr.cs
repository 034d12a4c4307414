// Stand-in for the runtime's message-passing core (Microsoft.Ccr.Core): ports that queue
// messages, receivers (one-shot and persistent), Choice, iterators that resume when the receiver
// they yielded fires, Interleave with exclusive, concurrent and teardown groups, MultiplePortReceive.
// Written from the callers in this repository; only the members they use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Ccr.Core
{
    public delegate void Handler();
    public delegate void Handler<T0>(T0 parameter0);
    public delegate void Handler<T0, T1>(T0 parameter0, T1 parameter1);
    public delegate IEnumerator<ITask> IteratorHandler();
    public delegate IEnumerator<ITask> IteratorHandler<T0>(T0 parameter0);

    public interface ITask
    {
        void Execute();
    }

    public interface IPort
    {
        void PostUnknownType(object item);
        bool TryPostUnknownType(object item);
    }

    public interface IPortSet : IPort
    {
        ICollection<IPort> Ports { get; }
    }

    /// <summary>The single lock that makes posting, receiving and arbitration atomic.</summary>
    internal static class CcrLock
    {
        internal static readonly object Sync = new object();

        internal static void Run(Action work)
        {
            // Work goes to the .NET thread pool, and an exception it throws is only written to
            // standard error. The CCR itself runs tasks on the threads of the Dispatcher behind a
            // DispatcherQueue.
            ThreadPool.UnsafeQueueUserWorkItem(_ =>
            {
                try { work(); }
                catch (Exception e) { Console.Error.WriteLine("[ccr] handler failed: " + e); }
            }, null);
        }

        /// <summary>Runs an iterator step by step: each yielded receiver is armed and resumes it when it fires.</summary>
        internal static void RunIterator(IEnumerator<ITask> iterator, Action done)
        {
            while (true)
            {
                ITask current;
                try
                {
                    if (iterator == null || !iterator.MoveNext())
                    {
                        done?.Invoke();
                        return;
                    }
                    current = iterator.Current;
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("[ccr] iterator failed: " + e);
                    done?.Invoke();
                    return;
                }
                if (current is ReceiverTask receiver)
                {
                    receiver.Arm(null, () => RunIterator(iterator, done));
                    return;
                }
                current?.Execute();
            }
        }
    }

    public partial class Port<T> : IPort
    {
        internal readonly LinkedList<T> Items = new LinkedList<T>();
        internal readonly List<Receiver<T>> Receivers = new List<Receiver<T>>();

        public virtual void Post(T item)
        {
            lock (CcrLock.Sync)
            {
                foreach (var receiver in Receivers.ToArray())
                {
                    if (receiver.Offer(item))
                        return;
                }
                Items.AddLast(item);
            }
        }

        public void PostUnknownType(object item)
        {
            if (!TryPostUnknownType(item))
                throw new InvalidCastException("Port<" + typeof(T).Name + "> cannot take " + (item == null ? "null" : item.GetType().Name));
        }

        public bool TryPostUnknownType(object item)
        {
            if (item is T t || (item == null && default(T) == null))
            {
                Post((T)item);
                return true;
            }
            return false;
        }

        public int ItemCount
        {
            get { lock (CcrLock.Sync) return Items.Count; }
        }

        /// <summary>Takes the oldest item, or default when the port is empty.</summary>
        public virtual T Test()
        {
            lock (CcrLock.Sync)
            {
                if (Items.Count == 0)
                    return default(T);
                T item = Items.First.Value;
                Items.RemoveFirst();
                return item;
            }
        }

        public virtual bool Test(out T item)
        {
            lock (CcrLock.Sync)
            {
                item = default(T);
                if (Items.Count == 0)
                    return false;
                item = Items.First.Value;
                Items.RemoveFirst();
                return true;
            }
        }

        public static implicit operator T(Port<T> port)
        {
            return port.Test();
        }

        internal void Attach(Receiver<T> receiver)
        {
            lock (CcrLock.Sync)
            {
                Receivers.Add(receiver);
                var node = Items.First;
                while (node != null && receiver.Alive)
                {
                    var next = node.Next;
                    if (receiver.Offer(node.Value))
                        Items.Remove(node);
                    else if (receiver.Peek && receiver.Fired)
                        break;
                    node = next;
                }
            }
        }

        internal void Detach(Receiver<T> receiver)
        {
            lock (CcrLock.Sync)
                Receivers.Remove(receiver);
        }
    }

    /// <summary>Base of every arbiter that can be activated or yielded from an iterator.</summary>
    public abstract partial class ReceiverTask : ITask
    {
        internal Interleave Guard;
        internal bool Exclusive;
        internal bool Teardown;

        /// <summary>Arms the receiver; <paramref name="parent"/> arbitrates between siblings, <paramref name="continuation"/> runs after the handler.</summary>
        internal abstract void Arm(Choice parent, Action continuation);
        internal abstract void Retire();

        public void Execute()
        {
            Arm(null, null);
        }
    }

    public partial class Receiver<T> : ReceiverTask
    {
        readonly Port<T> _port;
        readonly Predicate<T> _predicate;
        readonly Handler<T> _handler;
        readonly IteratorHandler<T> _iterator;
        internal readonly bool Persistent;
        internal bool Peek;
        internal bool Alive;
        internal bool Fired;
        Choice _parent;
        Action _continuation;

        internal Receiver(bool persist, Port<T> port, Predicate<T> predicate, Handler<T> handler, IteratorHandler<T> iterator)
        {
            Persistent = persist;
            _port = port;
            _predicate = predicate;
            _handler = handler;
            _iterator = iterator;
        }

        internal override void Arm(Choice parent, Action continuation)
        {
            _parent = parent;
            _continuation = continuation;
            Alive = true;
            _port.Attach(this);
        }

        internal override void Retire()
        {
            Alive = false;
            _port.Detach(this);
        }

        /// <summary>Called under the lock: true when the item is taken.</summary>
        internal bool Offer(T item)
        {
            if (!Alive)
                return false;
            if (_predicate != null && !_predicate(item))
                return false;
            if (_parent != null)
            {
                if (!_parent.TryFire())
                    return false;
            }
            else if (!Persistent)
            {
                Retire();
            }
            Fired = true;
            Action continuation = _continuation;
            Dispatch(item, continuation);
            return !Peek;
        }

        void Dispatch(T item, Action continuation)
        {
            Interleave guard = Guard;
            if (guard != null)
            {
                guard.Schedule(this, done => Invoke(item, () => { done(); continuation?.Invoke(); }));
                return;
            }
            CcrLock.Run(() => Invoke(item, continuation));
        }

        void Invoke(T item, Action done)
        {
            if (_iterator != null)
            {
                IEnumerator<ITask> it = null;
                try { it = _iterator(item); }
                catch (Exception e) { Console.Error.WriteLine("[ccr] handler failed: " + e); }
                CcrLock.RunIterator(it, done);
                return;
            }
            try
            {
                _handler?.Invoke(item);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("[ccr] handler failed: " + e);
            }
            done?.Invoke();
        }
    }

    /// <summary>Fires the first of its branches that receives; the others are retired.</summary>
    public partial class Choice : ReceiverTask
    {
        readonly ReceiverTask[] _branches;
        bool _fired;

        public Choice(params ReceiverTask[] branches)
        {
            _branches = branches;
        }

        internal override void Arm(Choice parent, Action continuation)
        {
            _fired = false;
            foreach (var branch in _branches)
            {
                if (_fired)
                    break;
                branch.Guard = Guard;
                branch.Exclusive = Exclusive;
                branch.Arm(this, continuation);
            }
        }

        internal bool TryFire()
        {
            if (_fired)
                return false;
            _fired = true;
            foreach (var branch in _branches)
                branch.Retire();
            return true;
        }

        internal override void Retire()
        {
            foreach (var branch in _branches)
                branch.Retire();
        }
    }

    /// <summary>Waits for one item on each of its ports, then hands them over together.</summary>
    public partial class MultipleItemReceiver<T> : ReceiverTask
    {
        readonly bool _persist;
        readonly Port<T>[] _ports;
        readonly Handler<T[]> _handler;
        T[] _items;
        int _count;
        Receiver<T>[] _receivers;

        internal MultipleItemReceiver(bool persist, Port<T>[] ports, Handler<T[]> handler)
        {
            _persist = persist;
            _ports = ports;
            _handler = handler;
        }

        internal override void Arm(Choice parent, Action continuation)
        {
            _items = new T[_ports.Length];
            _count = 0;
            _receivers = new Receiver<T>[_ports.Length];
            for (int i = 0; i < _ports.Length; i++)
            {
                int index = i;
                _receivers[i] = new Receiver<T>(false, _ports[i], null, item =>
                {
                    bool all;
                    lock (CcrLock.Sync)
                    {
                        _items[index] = item;
                        all = ++_count == _ports.Length;
                    }
                    if (all)
                    {
                        _handler(_items);
                        if (_persist)
                            Arm(null, null);
                        continuation?.Invoke();
                    }
                }, null);
                _receivers[i].Arm(null, null);
            }
        }

        internal override void Retire()
        {
            if (_receivers != null)
                foreach (var receiver in _receivers)
                    receiver.Retire();
        }
    }

    public partial class ReceiverGroup
    {
        internal readonly ReceiverTask[] Branches;

        protected ReceiverGroup(ReceiverTask[] branches)
        {
            Branches = branches ?? new ReceiverTask[0];
        }
    }

    public partial class ExclusiveReceiverGroup : ReceiverGroup
    {
        public ExclusiveReceiverGroup(params ReceiverTask[] branches) : base(branches) { }
    }

    public partial class ConcurrentReceiverGroup : ReceiverGroup
    {
        public ConcurrentReceiverGroup(params ReceiverTask[] branches) : base(branches) { }
    }

    public partial class TeardownReceiverGroup : ReceiverGroup
    {
        public TeardownReceiverGroup(params ReceiverTask[] branches) : base(branches) { }
    }

    /// <summary>
    /// Runs exclusive handlers one at a time and with nothing else of the interleave; concurrent
    /// handlers run together while no exclusive one runs. An iterator handler holds its slot until
    /// it ends. A teardown handler is exclusive and retires the whole interleave.
    /// </summary>
    public partial class Interleave : ReceiverTask
    {
        readonly List<ReceiverTask> _receivers = new List<ReceiverTask>();
        readonly Queue<KeyValuePair<ReceiverTask, Action<Action>>> _pending = new Queue<KeyValuePair<ReceiverTask, Action<Action>>>();
        int _readers;
        bool _writer;
        bool _armed;
        bool _tornDown;

        public Interleave(ExclusiveReceiverGroup exclusive, ConcurrentReceiverGroup concurrent)
            : this(new TeardownReceiverGroup(), exclusive, concurrent)
        {
        }

        public Interleave(TeardownReceiverGroup teardown, ExclusiveReceiverGroup exclusive, ConcurrentReceiverGroup concurrent)
        {
            Add(teardown, true, true);
            Add(exclusive, true, false);
            Add(concurrent, false, false);
        }

        void Add(ReceiverGroup group, bool exclusive, bool teardown)
        {
            if (group == null)
                return;
            foreach (var receiver in group.Branches)
            {
                receiver.Guard = this;
                receiver.Exclusive = exclusive;
                receiver.Teardown = teardown;
                _receivers.Add(receiver);
                if (_armed)
                    receiver.Arm(null, null);
            }
        }

        /// <summary>Adds the groups of another interleave to this one, under this one's rules.</summary>
        public void CombineWith(Interleave other)
        {
            lock (CcrLock.Sync)
            {
                foreach (var receiver in other._receivers)
                {
                    receiver.Guard = this;
                    _receivers.Add(receiver);
                    if (_armed)
                        receiver.Arm(null, null);
                }
                other._receivers.Clear();
            }
        }

        internal override void Arm(Choice parent, Action continuation)
        {
            lock (CcrLock.Sync)
            {
                _armed = true;
                foreach (var receiver in _receivers.ToArray())
                    receiver.Arm(null, null);
            }
        }

        internal override void Retire()
        {
            lock (CcrLock.Sync)
            {
                _tornDown = true;
                foreach (var receiver in _receivers)
                    receiver.Retire();
            }
        }

        internal void Schedule(ReceiverTask receiver, Action<Action> work)
        {
            lock (CcrLock.Sync)
            {
                if (_tornDown)
                    return;
                _pending.Enqueue(new KeyValuePair<ReceiverTask, Action<Action>>(receiver, work));
                Pump();
            }
        }

        void Pump()
        {
            while (_pending.Count > 0)
            {
                var next = _pending.Peek();
                bool exclusive = next.Key.Exclusive;
                if (exclusive ? (_writer || _readers > 0) : _writer)
                    return;
                _pending.Dequeue();
                if (exclusive)
                    _writer = true;
                else
                    _readers++;
                bool teardown = next.Key.Teardown;
                CcrLock.Run(() => next.Value(() => Release(exclusive, teardown)));
            }
        }

        void Release(bool exclusive, bool teardown)
        {
            lock (CcrLock.Sync)
            {
                if (exclusive)
                    _writer = false;
                else
                    _readers--;
                if (teardown)
                    Retire();
                else
                    Pump();
            }
        }
    }

    public static partial class Arbiter
    {
        public static Receiver<T> Receive<T>(bool persist, Port<T> port, Handler<T> handler)
        {
            return new Receiver<T>(persist, port, null, handler, null);
        }

        public static Receiver<T> Receive<T>(bool persist, Port<T> port, Handler<T> handler, Predicate<T> predicate)
        {
            return new Receiver<T>(persist, port, predicate, handler, null);
        }

        public static Receiver<T> ReceiveWithIterator<T>(bool persist, Port<T> port, IteratorHandler<T> handler)
        {
            return new Receiver<T>(persist, port, null, null, handler);
        }

        public static Choice Choice(params ReceiverTask[] receivers)
        {
            return new Choice(receivers);
        }

        public static Choice Choice<T0, T1>(PortSet<T0, T1> resultPort, Handler<T0> handler0, Handler<T1> handler1)
        {
            return new Choice(Receive(false, resultPort.P0, handler0), Receive(false, resultPort.P1, handler1));
        }

        public static Interleave Interleave(TeardownReceiverGroup teardown, ExclusiveReceiverGroup exclusive, ConcurrentReceiverGroup concurrent)
        {
            return new Interleave(teardown, exclusive, concurrent);
        }

        public static Interleave Interleave(ExclusiveReceiverGroup exclusive, ConcurrentReceiverGroup concurrent)
        {
            return new Interleave(exclusive, concurrent);
        }

        public static MultipleItemReceiver<T> MultiplePortReceive<T>(bool persist, Port<T>[] ports, Handler<T[]> handler)
        {
            return new MultipleItemReceiver<T>(persist, ports, handler);
        }

        /// <summary>
        /// The queue argument is ignored. Each task is executed at once on the calling thread, so a
        /// receiver is armed before Activate returns and may already take an item queued on its
        /// port. Any other task runs inline. The CCR itself enqueues the tasks on the given
        /// DispatcherQueue.
        /// </summary>
        public static void Activate(DispatcherQueue queue, params ITask[] tasks)
        {
            foreach (var task in tasks)
                task?.Execute();
        }
    }

    /// <summary>Tasks run on the thread pool; the queue only names where they were sent.</summary>
    public partial class DispatcherQueue
    {
    }

    public partial class SuccessResult
    {
        public static readonly SuccessResult Instance = new SuccessResult();
    }

    public partial class SuccessFailurePort : PortSet<SuccessResult, Exception>
    {
    }

    public partial class EmptyValue
    {
        public static readonly EmptyValue SharedInstance = new EmptyValue();
    }
}
