/*
 * Stand-in for the label application (see README): a document's variables. Each kind of variable
 * lives in its own collection (FreeVariables, Counters, ...); Variables answers over all of them.
 * A value that changes raises the document's Change event. A free variable has a pick list of values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fenritor.Obtadex;

namespace Lppx2
{
    public static partial class Kinds
    {
        public const int VarName = 1, VarValue = 2, VarDataSource = 3;

        /// <summary>Each data source type: the child of Variables that holds it, and its kind.</summary>
        private static readonly Dictionary<DataSourceType, (int Child, string Collection, string Kind)> VariableKinds = new Dictionary<DataSourceType, (int, string, string)>
        {
            [DataSourceType.Free] = (1, "FreeVariables", "Free"), [DataSourceType.Form] = (2, "FormVariables", "Free"),
            [DataSourceType.Database] = (3, "DatabaseVariables", "Free"), [DataSourceType.Counter] = (4, "Counters", "Counter"),
            [DataSourceType.Formula] = (5, "Formulas", "Formula"), [DataSourceType.TableLookup] = (6, "TableLookups", "TableLookup"),
            [DataSourceType.Date] = (7, "Dates", "DateTime"),
        };

        private static void Variables()
        {
            var variables = Kind.Declare("Variables")
                .Method(8, "Count", (o, a) => (short)AllVariables(o.Parent).Count())
                .Method(11, "Item", (o, a) => FindVariable(o.Parent, a[0]))
                .Method(12, "Add", (o, a) => AddVariable(o.Parent, (DataSourceType)Convert.ToInt32(a[0]), a[1] as string))
                .Method(13, "Remove", (o, a) => { var v = FindVariable(o.Parent, a[0]); v.Parent.Items.Remove(v); return null; });

            foreach (var type in VariableKinds)
            {
                variables.Child(type.Value.Child, type.Value.Collection);
                Kind.Declare(type.Value.Collection).Collection(1, typeof(short), 4, 0, 6)
                    .ItemsByName(4, enumErrorCode.lppxErrorVariableNotFound)
                    .Method(5, "Add", (o, a) => AddVariable(o.Parent.Parent, type.Key, a[0] as string));
            }

            const string counter = "257 Increment S; 258 ISO b; 259 BaseType s; 260 TriggerMode i; 261 TriggerParameter o; 262 CustomSet S; 263 MaxValue S; "
                + "264 ResetToValue S; 265 Prefix S; 266 Suffix S; 267 PadCharacter S; 268 DecimalUse b; 269 NumberOfDecimals s; 270 DecimalSeparator S; "
                + "271 ThousandSeparator S; 272 LabelCopies i; 273 OutputMask S; 274 AccumulatorFile S; 275 IncludeInLogFile b; 276 SharedCounter b; "
                + "277 ValuesInDecimalBase b; 278 PadLength i; 513 CounterUse b";
            var own = new Dictionary<string, string>
            {
                ["Counter"] = counter,
                ["Free"] = counter + "; 514 FormOrder s; 515 FormPrompt S; 516 DisplayInForm b; 517 InputMask S; 518 Shared b; 521 FromAFile b; 522 FileName S; "
                    + "523 ClearAfterPrint b; 524 RestoreAfterPrinting b; 525 UpdateAfterPrinting b; 526 InputMiniLength s; 527 Required b; 528 PickListUse b; "
                    + "529 ValueFromPickList b; 530 SkipSpaces b; 531 RestoreValue S; 532 PortWatch S; 533 PortWatchDevicesPath S",
                ["Formula"] = counter + "; 514 Expression S; 518 Type s",
                ["TableLookup"] = counter + "; 514 DatabaseSource S; 515 TableName S; 516 ResultField S; 522 DatabaseType i; 525 FieldSeparator S; 526 Query S; "
                    + "527 RecordSeparator S; 528 RelevantRecords i; 534 ConnectionString S",
                ["DateTime"] = "257 Device b; 258 Format S; 259 IncludeInLogFile b; 260 OffsetValue i; 261 OffsetUnit s; 262 OffsetVariableName S; 263 OffsetVariableObject o; 264 Type s",
            };
            // Each kind's ShowDialog opens no dialog here and returns true at once, unlike the
            // label application, which shows its dialog to the user.
            foreach (var kind in own)
                Kind.Declare(kind.Key).Named(VarName).Props("1 Name S; 2 Value S; 3 DataSource s; 9 Length i; 10 AutoLength b; " + kind.Value)
                    .OnPut(VarValue, SetValue)
                    .Method(6, "ShowDialog", (o, a) => true)
                    .Method(7, "DisplayValue", (o, a) => o.Get<string>(VarValue));
            Kind.Get("Free").Child(560, "PickList");
            Kind.Get("Formula").Method(517, "Test", (o, a) => IsExpression(o.Get<string>(514)));

            // A table lookup keeps its keys and whether it is connected to its data link (DatabaseSource).
            Kind.Get("TableLookup")
                .Method(517, "Keys", (o, a) => string.Join(";", Lookup(o).Keys.Select(k => k.Key + "=" + k.Value)))
                .Method(520, "AddKey", (o, a) => Lookup(o).Keys[(string)a[0]] = (string)a[1])
                .Method(521, "DeleteKey", (o, a) => Lookup(o).Keys.Remove((string)a[0])
                    || o.App.Fail((int)enumErrorCode.lppxErrorDbTableLookup, "The table lookup " + o.Name + " has no key " + a[0]))
                .Method(523, "Connect", (o, a) => File.Exists(Path.Combine(o.App.Folder("OLEDBCnx"), o.Get<string>(514) + ".udl"))
                    ? Lookup(o).Connected = true : o.App.Fail((int)enumErrorCode.lppxErrorDbConnectFailed, "Could not connect to data link " + o.Get<string>(514)))
                .Method(524, "Disconnect", (o, a) => Lookup(o).Connected
                    ? !(Lookup(o).Connected = false) : o.App.Fail((int)enumErrorCode.lppxErrorDbNotConnected, "The table lookup " + o.Name + " is not connected"));

            // A pick list's values (Data); GetValue, SetValue, DeleteValue and DefaultId count from 1.
            Kind.Declare("PickList").Props("257 Name S; 258 Shared b; 259 DefaultId s")
                .Method(337, "GetValue", (o, a) => PickValues(o)[PickIndex(o, a[0])])
                .Method(338, "SetValue", (o, a) => PickValues(o)[PickIndex(o, a[0])] = (string)a[1])
                .Method(339, "AddValue", (o, a) => { PickValues(o).Add((string)a[0]); return true; })
                .Method(340, "DeleteValue", (o, a) => (a[0] is string value ? PickValues(o).Remove(value) : PickValues(o).Count >= Convert.ToInt32(a[0]) && Convert.ToInt32(a[0]) >= 1
                    && PickValues(o).Remove(PickValues(o)[Convert.ToInt32(a[0]) - 1])) || o.App.Fail((int)enumErrorCode.lppxErrorObjectNotFound, "The pick list has no value " + a[0]))
                .Method(341, "GetSize", (o, a) => (short)PickValues(o).Count)
                .Method(342, "ShowDialog", (o, a) => 1);
        }

        public sealed class TableLookupState
        {
            public readonly Dictionary<string, string> Keys = new Dictionary<string, string>();
            public bool Connected;
        }

        private static TableLookupState Lookup(AutomationObject lookup)
        {
            return (TableLookupState)(lookup.Data ??= new TableLookupState());
        }

        private static List<string> PickValues(AutomationObject pickList)
        {
            return (List<string>)(pickList.Data ??= new List<string>());
        }

        private static int PickIndex(AutomationObject pickList, object id)
        {
            int index = Convert.ToInt32(id) - 1;
            return index >= 0 && index < PickValues(pickList).Count ? index : throw new HostException((int)enumErrorCode.lppxErrorObjectNotFound, "The pick list has no value " + id);
        }

        /// <summary>What Formula.Test accepts: a non-empty expression with its parentheses and quotes paired.</summary>
        private static bool IsExpression(string expression)
        {
            int depth = 0;
            foreach (var c in expression)
            {
                if ((depth += c == '(' ? 1 : c == ')' ? -1 : 0) < 0)
                    return false;
            }
            return depth == 0 && expression.Trim().Length > 0 && expression.Count(c => c == '"') % 2 == 0;
        }

        /// <summary>Sets a variable's value; a change marks its document modified and raises its Change event.</summary>
        public static void SetValue(AutomationObject variable, object value)
        {
            var old = variable.Get<string>(VarValue);
            variable.Write(VarValue, value);
            if (old == variable.Get<string>(VarValue))
                return;
            variable.Parent.Parent.Parent.Write(DocModified, true);
            variable.Parent.Parent.Parent.Raise(1);
        }

        public static IEnumerable<AutomationObject> AllVariables(AutomationObject document)
        {
            var variables = document.Get<AutomationObject>(1);
            return VariableKinds.Values.Select(v => v.Child).Distinct().SelectMany(child => variables.Get<AutomationObject>(child).Items);
        }

        private static AutomationObject FindVariable(AutomationObject document, object key)
        {
            var all = AllVariables(document).ToList();
            var variable = key is string name
                ? all.FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase))
                : all.ElementAtOrDefault(Convert.ToInt32(key) - 1);
            return variable ?? throw new HostException((int)enumErrorCode.lppxErrorVariableNotFound, "Could not find variable " + key + " in the label");
        }

        public static AutomationObject AddVariable(AutomationObject document, DataSourceType type, string name)
        {
            if (!VariableKinds.TryGetValue(type, out var kind))
                throw new HostException((int)enumErrorCode.lppxErrorVariableCantCreate, "Cannot create a variable of type " + type);
            var variable = document.Get<AutomationObject>(1).Get<AutomationObject>(kind.Child).AddItem(kind.Kind, name);
            variable.Write(VarDataSource, (short)type);
            return variable;
        }
    }
}
