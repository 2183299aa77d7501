/*
 * An enumerable set of variables that also exposes typed sub-collections for free, form, database,
 * counter, formula, table lookup and date variables. Lookup by key or by index may return null.
 * Add creates a variable from a data source type and a name.
 */
using System.Collections.Generic;

namespace Fenritor.Obtadex.Interfaces;

public interface IVariables : IEnumerable<Variable>
{
  FreeVariables FreeVariables { get; }

  FormVariables FormVariables { get; }

  DatabaseVariables DatabaseVariables { get; }

  Counters Counters { get; }

  Formulas Formulas { get; }

  TableLookups TableLookups { get; }

  Dates Dates { get; }

  short Count { get; }

  Variable? this[string key] { get; }

  Variable? this[int index] { get; }

  Variable Add(DataSourceType varType, string varName);

  void Remove(string key);
}
