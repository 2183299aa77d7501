/*
 * Stand-in for the label application (see README): the member table of one kind of automation
 * object. A member is a kept property (a value of a fixed type, a plain default before it is
 * written), a child object created on first read, or a method with its own behaviour. The tables
 * themselves are declared per kind in the Kinds.*.cs files.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lppx2
{
    public delegate object Call(AutomationObject self, object[] args);

    public sealed class Member
    {
        public int Id;
        public string Name;
        public Type Type;
        public string ChildKind;
        public Call Call;
        public Action<AutomationObject, object> Put;
    }

    public sealed class Kind
    {
        private static readonly Dictionary<string, Kind> All = new Dictionary<string, Kind>();
        private static readonly Dictionary<char, Type> Types = new Dictionary<char, Type>
        {
            ['b'] = typeof(bool), ['i'] = typeof(int), ['s'] = typeof(short), ['u'] = typeof(uint),
            ['f'] = typeof(float), ['l'] = typeof(long), ['S'] = typeof(string), ['o'] = typeof(object),
            ['D'] = typeof(object),
            ['m'] = typeof(decimal),
        };

        public readonly string Name;
        public readonly Dictionary<int, Member> Members = new Dictionary<int, Member>();
        /// <summary>The dispid of the name by which a collection finds this kind's items.</summary>
        public int NameId = -1;

        private Kind(string name) { Name = name; }

        public static Kind Get(string name)
        {
            lock (All)
            {
                if (All.Count == 0)
                    Kinds.Declare();
                return All.TryGetValue(name, out var kind) ? kind : throw new ArgumentException("Unknown object kind " + name);
            }
        }

        public static Kind Declare(string name)
        {
            var kind = new Kind(name);
            All[name] = kind;
            return kind;
        }

        /// <summary>Kept properties, written as "id Name type; ..." with the type letters of host-object-model.md.</summary>
        public Kind Props(string table)
        {
            foreach (var entry in table.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = entry.Trim().Split(' ');
                Add(new Member { Id = int.Parse(parts[0]), Name = parts[1], Type = Types[parts[2][0]] });
            }
            return this;
        }

        public Kind Child(int id, string name, string kind = null)
        {
            return Add(new Member { Id = id, Name = name, ChildKind = kind ?? name, Type = typeof(object) });
        }

        public Kind Method(int id, string name, Call call)
        {
            return Add(new Member { Id = id, Name = name, Call = call, Type = typeof(object) });
        }

        /// <summary>Behaviour when a kept property is written; the behaviour keeps the value itself.</summary>
        public Kind OnPut(int id, Action<AutomationObject, object> put)
        {
            Members[id].Put = put;
            return this;
        }

        /// <summary>The kept property whose value is the name a collection finds an item by.</summary>
        public Kind Named(int nameId)
        {
            NameId = nameId;
            return this;
        }

        /// <summary>Count, Item (1-based index or name), Add and Remove over the object's items.</summary>
        public Kind Collection(int countId, Type countType, int itemId, int addId = 0, int removeId = 0, string itemKind = null)
        {
            Method(countId, "Count", (o, a) => Convert.ChangeType(o.Items.Count, countType));
            Method(itemId, "Item", (o, a) => o.Item(a[0]));
            if (addId != 0)
                Method(addId, "Add", (o, a) => o.AddItem(itemKind, a.Length > 0 ? a[0] as string : null));
            if (removeId != 0)
                Method(removeId, "Remove", (o, a) => { o.Items.Remove(o.Item(a[0])); return null; });
            return this;
        }

        private Kind Add(Member member)
        {
            Members[member.Id] = member;
            return this;
        }

        public Member Find(string name)
        {
            return Members.Values.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
