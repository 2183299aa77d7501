/*
 * Stand-in for the label application (see README): one automation object. It answers the
 * library's IDispatch calls by dispid from its kind's member table: it reads the native VARIANT
 * arguments, runs the member, writes by-reference answers back into their slots, and turns a
 * failure into an error HRESULT with its text (and the application's last error). It keeps the
 * values written to it, the items of a collection, and the event sinks that callers advise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Fenritor.Obtadex.Interfaces;
using DISPPARAMS = System.Runtime.InteropServices.ComTypes.DISPPARAMS;
using EXCEPINFO = System.Runtime.InteropServices.ComTypes.EXCEPINFO;

namespace Lppx2
{
    /// <summary>A failure the application reports: the code goes to GetLastError, the text to the caller.</summary>
    public class HostException : Exception
    {
        public readonly int Code;

        public HostException(int code, string message) : base(message) { Code = code; }
    }

    public class AutomationObject : IDispatch, IConnectionPointContainer
    {
        private const ushort DispatchMethod = 1, DispatchPut = 4, ByRefVariant = 0x400C;
        private const int DispEMemberNotFound = unchecked((int)0x80020003);
        private const int DispEUnknownName = unchecked((int)0x80020006);
        private const int DispEException = unchecked((int)0x80020009);
        private const int DispEBadIndex = unchecked((int)0x8002000B);
        private static readonly int VariantSize = Environment.Is64BitProcess ? 24 : 16;

        public readonly Kind Kind;
        public readonly Application App;
        public readonly AutomationObject Parent;
        public readonly Dictionary<int, object> Values = new Dictionary<int, object>();
        public readonly List<AutomationObject> Items = new List<AutomationObject>();
        /// <summary>What a kind keeps beyond its property values (a table's rows, a list's strings).</summary>
        public object Data;
        private readonly List<ConnectionPoint> _connectionPoints = new List<ConnectionPoint>();

        public AutomationObject(string kind, AutomationObject parent)
        {
            Kind = Kind.Get(kind);
            Parent = parent;
            App = parent?.App ?? (Application)this;
        }

        public string Name
        {
            get { return Get<string>(Kind.NameId); }
            set { Write(Kind.NameId, value); }
        }

        public T Get<T>(int id)
        {
            return (T)Read(id);
        }

        /// <summary>A kept value, a child created on first read, or what a method answers without arguments.</summary>
        public object Read(int id)
        {
            if (Values.TryGetValue(id, out var value))
                return value;
            var member = Member(id);
            if (member.Call != null)
                return member.Call(this, new object[0]);
            if (member.ChildKind != null)
                return Values[id] = new AutomationObject(member.ChildKind, this);
            return member.Type == typeof(string) ? "" : member.Type.IsValueType ? Activator.CreateInstance(member.Type) : null;
        }

        public void Write(int id, object value)
        {
            var type = Member(id).Type;
            Values[id] = value == null || type == typeof(object) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private Member Member(int id)
        {
            return Kind.Members.TryGetValue(id, out var member) ? member : throw new HostException(1, Kind.Name + " has no member " + id);
        }

        /// <summary>The item at a 1-based index or with a name; a missing one fails.</summary>
        public AutomationObject Item(object key)
        {
            var item = key is string name
                ? Items.FirstOrDefault(i => string.Equals(i.Name, name, StringComparison.OrdinalIgnoreCase))
                : Convert.ToInt32(key) >= 1 && Convert.ToInt32(key) <= Items.Count ? Items[Convert.ToInt32(key) - 1] : null;
            return item ?? throw new HostException(1, Kind.Name + " has no item " + key);
        }

        public AutomationObject AddItem(string kind, string name)
        {
            var item = new AutomationObject(kind, this);
            if (item.Kind.NameId >= 0)
                item.Name = string.IsNullOrEmpty(name) ? kind + (Items.Count + 1) : name;
            Items.Add(item);
            return item;
        }

        /// <summary>A string list that callers read by name through Count and Item.</summary>
        public AutomationObject Strings(IEnumerable<string> values)
        {
            return new AutomationObject("Strings", this) { Data = values.ToList() };
        }

        #region IDispatch

        public int GetTypeInfoCount(out int typeInfoCount)
        {
            typeInfoCount = 0;
            return 0;
        }

        public int GetTypeInfo(int typeInfoIndex, int lcid, out ITypeInfo typeInfo)
        {
            // No type information: GetTypeInfoCount answers 0, so every index is out of range.
            typeInfo = null;
            return DispEBadIndex;
        }

        public int GetDispId(ref Guid riid, ref string name, int nameCount, int lcid, out int dispId)
        {
            var member = Kind.Find(name);
            dispId = member?.Id ?? -1;
            return member == null ? DispEUnknownName : 0;
        }

        public int Invoke(int dispIdMember, ref Guid riid, uint lcid, ushort wFlags, ref DISPPARAMS pDispParams, out object pVarResult, ref EXCEPINFO pExcepInfo, out uint pArgErr)
        {
            pVarResult = null;
            pArgErr = 0;
            if (!Kind.Members.TryGetValue(dispIdMember, out var member))
            {
                pExcepInfo.bstrDescription = Kind.Name + " has no member " + dispIdMember;
                return DispEMemberNotFound;
            }
            // Arguments arrive last-first; a by-reference one points at its value, and its answer goes into its
            // own slot, which is what the caller reads back (Mono reads no VT_BYREF|VT_VARIANT: NOTES.md).
            var args = new object[pDispParams.cArgs];
            var answers = new IntPtr[args.Length];
            for (int slot = 0; slot < args.Length; slot++)
            {
                var variant = pDispParams.rgvarg + slot * VariantSize;
                int index = args.Length - 1 - slot;
                if ((ushort)Marshal.ReadInt16(variant) == ByRefVariant)
                    variant = Marshal.ReadIntPtr(answers[index] = variant, 8);
                args[index] = Marshal.GetObjectForNativeVariant(variant);
            }
            // A method call starts with no last error; the error it reports is shown as a message (MsgBoxInvoked, answered OK).
            bool clears = wFlags == DispatchMethod && member.Call != null && !App.KeepsLastError(this, dispIdMember);
            try
            {
                if (clears)
                    App.LastError = 0;
                pVarResult = Run(member, wFlags, args);
                Kinds.Touch(this, wFlags, member);
                for (int i = 0; i < args.Length; i++)
                {
                    if (answers[i] != IntPtr.Zero)
                        Marshal.GetNativeVariantForObject(args[i], answers[i]);
                }
                if (clears && App.LastError != 0)
                    App.Raise(5, 1, (int)App.LastError, App.LastMessage);
                return 0;
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                App.Fail((e as HostException)?.Code ?? 1, e.Message);
                App.Raise(5, 1, (int)App.LastError, e.Message);
                pExcepInfo.bstrDescription = e.Message;
                pExcepInfo.scode = DispEException;
                return DispEException;
            }
        }

        private object Run(Member member, ushort flags, object[] args)
        {
            if (flags == DispatchPut)
            {
                if (member.Put != null)
                    member.Put(this, args[args.Length - 1]);
                else
                    Write(member.Id, args[args.Length - 1]);
                return null;
            }
            if (member.Call != null)
                return member.Call(this, args);
            return Read(member.Id);
        }

        #endregion

        #region Events

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            var iid = riid;
            var point = _connectionPoints.FirstOrDefault(p => p.Iid == iid);
            if (point == null)
                _connectionPoints.Add(point = new ConnectionPoint(this, iid));
            ppCP = point;
        }

        /// <summary>
        /// Calls each advised sink's method that carries the dispid, as COM does for a dispinterface
        /// sink; by-reference arguments (a Cancel) come back in args. Nothing is raised while the
        /// application's events are disabled.
        /// </summary>
        public object[] Raise(int dispId, params object[] args)
        {
            if (!App.Get<bool>(Application.DispEnableEvents))
                return args;
            foreach (var point in _connectionPoints)
            {
                foreach (var sink in point.Sinks.Values.ToList())
                {
                    var method = sink.GetType().GetInterfaces()
                        .Where(i => i.GUID == point.Iid)
                        .SelectMany(i => i.GetMethods())
                        .FirstOrDefault(m => m.GetCustomAttribute<DispIdAttribute>()?.Value == dispId);
                    method?.Invoke(sink, args);
                }
            }
            return args;
        }

        private sealed class ConnectionPoint : IConnectionPoint
        {
            public readonly Guid Iid;
            public readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            private readonly AutomationObject _container;
            private int _lastCookie;

            public ConnectionPoint(AutomationObject container, Guid iid)
            {
                _container = container;
                Iid = iid;
            }

            public void GetConnectionInterface(out Guid pIID) { pIID = Iid; }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = _container; }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                Sinks[pdwCookie = ++_lastCookie] = pUnkSink;
            }

            public void Unadvise(int dwCookie) { Sinks.Remove(dwCookie); }

            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
        }

        #endregion
    }
}
