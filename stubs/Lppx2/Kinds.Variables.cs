/*
 * Stand-in for the label application (see README): a document's variables. Each kind of variable
 * lives in its own collection (FreeVariables, Counters, ...); Variables answers over all of them.
 */
using System;
using System.Collections.Generic;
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
                    .Method(5, "Add", (o, a) => AddVariable(o.Parent.Parent, type.Key, a[0] as string));
            }

            foreach (var kind in VariableKinds.Values.Select(v => v.Kind).Distinct())
                Kind.Declare(kind).Named(VarName).Props("1 Name S; 2 Value S; 3 DataSource s; 9 Length i; 10 AutoLength b")
                    .Method(7, "DisplayValue", (o, a) => o.Get<string>(VarValue));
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
