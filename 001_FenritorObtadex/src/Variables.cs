using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;


namespace Fenritor.Obtadex
{
    /// <summary>
    /// This class implements collection of lists.
    /// </summary>
    public class Variables : IVariables, IDispatchCollection<Variable>, IDisposableDispatcher
    {
        /// <summary>
        /// Free variables disp DISPID.
        /// </summary>
        private static int _dispFreeVariables = 1;

        /// <summary>
        /// Form variables disp DISPID
        /// </summary>
        private static int _dispFormVariables = 2;

        /// <summary>
        /// Database variables disp DISPID
        /// </summary>
        private static int _dispDatabaseVariables = 3;

        /// <summary>
        /// Counters disp DISPID.
        /// </summary>
        private static int _dispCounters = 4;

        /// <summary>
        /// Formulas disp DISPID
        /// </summary>
        private static int _dispFormulas = 5;

        /// <summary>
        /// Table lookups disp DISPID
        /// </summary>
        private static int _dispTableLookups = 6;

        /// <summary>
        /// Dates disp DISPID
        /// </summary>
        private static int _dispDates = 7;

        /// <summary>
        /// Count disp DISPID
        /// </summary>
        private static int _dispCount = 8;

        /// <summary>
        /// Item default DISPID.
        /// </summary>
        private static int _dispItem = 11;

        /// <summary>
        /// Add disp DISPID
        /// </summary>
        private static int _dispAdd = 12;

        /// <summary>
        /// Remove disp DISPID
        /// </summary>
        private static int _dispRemove = 13;

        /// <summary>
        /// DataSource disp DISPID
        /// </summary>
        private static int _dispDataSource = 3;


        /// <summary>
        /// Dispatch the interface.
        /// </summary>
        private IDispatch _iVariables = null;

        /// <summary>
        /// The document that owns the template.
        /// </summary>
        private Document _doc;

        /// <summary>
        /// Counters.
        /// </summary>
        private Counters _iCounters = null;

        /// <summary>
        /// Free variables.
        /// </summary>
        private FreeVariables _iFreeVariables = null;

        /// <summary>
        /// Form variables.
        /// </summary>
        private FormVariables _iFormVariables = null;

        /// <summary>
        /// Database variables.
        /// </summary>
        private DatabaseVariables _iDatabaseVariables = null;

        /// <summary>
        /// Dates.
        /// </summary>
        private Dates _iDates = null;

        /// <summary>
        /// Formulas.
        /// </summary>
        private Formulas _iFormulas = null;

        /// <summary>
        /// Table lookups.
        /// </summary>
        private TableLookups _iTableLookups = null;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doc">The document that owns the template.</param>
        /// <param name="obj">Dispatch instance for the variables.</param>
        internal Variables(Document doc, IDispatch obj)
        {
            _iVariables = obj;
            _doc = doc;
        }

    
        /// <summary>
        /// Object that represents a collection of free variables.
        /// </summary>
        public FreeVariables FreeVariables
        {
            get
            {
                if (_iFreeVariables == null)
                {
                    _iFreeVariables = new FreeVariables(DispatchUtility.GetProperty<IDispatch>(_iVariables, _dispFreeVariables));
                }
                
                return _iFreeVariables;
            }
        }


        /// <summary>
        /// Object that represents a collection of form variables.
        /// </summary>
        public FormVariables FormVariables
        {
            get
            {
                if (_iFormVariables == null)
                {
                    _iFormVariables = new FormVariables(DispatchUtility.GetProperty<IDispatch>(_iVariables, _dispFormVariables));
                }
                
                return _iFormVariables;
            }
        }


        /// <summary>
        /// Object that represents a collection of database variables.
        /// </summary>
        public DatabaseVariables DatabaseVariables
        {
            get
            {
                if (_iDatabaseVariables == null)
                {
                    _iDatabaseVariables = new DatabaseVariables(DispatchUtility.GetProperty<IDispatch>(_iVariables, _dispDatabaseVariables));
                }
                
                return _iDatabaseVariables;
            }
        }

    
        /// <summary>
        /// Object that represents a collection of counters.
        /// </summary>
        public Counters Counters
        {
            get
            {
                if (_iCounters == null)
                {
                    _iCounters = new Counters(DispatchUtility.GetProperty<IDispatch>(_iVariables, _dispCounters));
                }
                
                return _iCounters;
            }
        }


        /// <summary>
        /// Object that represents a collection of formulas.
        /// </summary>
        public Formulas Formulas
        {
            get
            {
                if (_iFormulas == null)
                {
                    _iFormulas = new Formulas(DispatchUtility.GetProperty<IDispatch>(_iVariables, _dispFormulas));
                }
                
                return _iFormulas;
            }
        }


        /// <summary>
        /// Object that represents a collection of table lookups.
        /// </summary>
        public TableLookups TableLookups
        {
            get
            {
                if (_iTableLookups == null)
                {
                    _iTableLookups = new TableLookups(DispatchUtility.GetProperty<IDispatch>(_iVariables, _dispTableLookups));
                }
                
                return _iTableLookups;
            }
        }


        /// <summary>
        /// Object that represents a collection of dates.
        /// </summary>
        public Dates Dates
        {
            get
            {
                if (_iDates == null)
                {
                    _iDates = new Dates(DispatchUtility.GetProperty<IDispatch>(_iVariables, _dispDates));
                }
                
                return _iDates;
            }
        }


        /// <summary>
        /// Returns the number of all variables.
        /// </summary>
        public short Count
        {
            get
            {
                return DispatchUtility.GetProperty<short>(_iVariables, _dispCount);
            }
        }


        /// <summary>
        /// The dispatch for the report (save to the initialized)
        /// </summary>
        public IDispatch Dispatcher
        {
            get
            {
                return _iVariables;
            }
        }


        /// <summary>
        /// Returns whether the instance was released.
        /// </summary>
        public bool IsDisposed
        {
            get;
            private set;
        }

    
        /// <summary>
        /// Returns a variable by name.
        /// </summary>
        public Variable this[string name]
        {
            get
            {
                IDispatch disp = DispatchUtility.InvokeMember<IDispatch>(_iVariables, _dispItem, name);
                return (disp != null) ? ResolveByDispatch(disp, (DataSourceType)DispatchUtility.GetProperty<short>(disp, _dispDataSource)) : null;
            }
        }


        /// <summary>
        /// Returns a variable by index.
        /// </summary>
        public Variable this[int index]
        {
            get
            {
                // Index is zero based.

                IDispatch disp = DispatchUtility.InvokeMember<IDispatch>(_iVariables, _dispItem, (index + 1));
                return (disp != null) ? ResolveByDispatch(disp, (DataSourceType)DispatchUtility.GetProperty<short>(disp, _dispDataSource)) : null;
            }
        }


        /// <summary>
        /// Adds a new variable. It could be a free, form, database and grouped variable.
        /// </summary>
        /// <param name="varType">Variable type.</param>
        /// <param name="varName">Variable name.</param>
        /// <returns>Reference to the new variable; otherwise, null.</returns>
        public Variable Add(DataSourceType varType, string varName = "")
        {
            IDispatch dispVar = DispatchUtility.InvokeMember<IDispatch>(_iVariables, _dispAdd, (short)varType, varName);
            return ResolveByDispatch(dispVar, varType);
        }


        /// <summary>
        /// Removes a variable.
        /// </summary>
        /// <param name="name">Variable name.</param>
        public void Remove(string name)
        {
            Variable variable = this[name];
            if (variable != null)
            {
                DataSourceType varType = variable.DataSource;

                DispatchUtility.InvokeMember(_iVariables, _dispRemove, name);

                RemoveByDispatch(variable.Dispatcher, varType);
            }
        }


        /// <summary>
        /// Returns the enumerator.
        /// </summary>
        public IEnumerator<Variable> GetEnumerator()
        {
            short count = Count;
            for (int i = 0; i < count; ++i)
            {
                yield return this[i];
            }
        }


        /// <summary>
        /// Returns the enumerator.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            short count = Count;
            for (int i = 0; i < count; ++i)
            {
                yield return this[i];
            }
        }


        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }


        /// <summary>
        /// Releases the interface.
        /// </summary>
        internal void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            if (_iTableLookups != null)
            {
                _iTableLookups.Dispose();
                _iTableLookups = null;
            }

            if (_iFormulas != null)
            {
                _iFormulas.Dispose();
                _iFormulas = null;
            }

            if (_iDatabaseVariables != null)
            {
                _iDatabaseVariables.Dispose();
                _iDatabaseVariables = null;
            }

            if (_iFormVariables != null)
            {
                _iFormVariables.Dispose();
                _iFormVariables = null;
            }

            if (_iFreeVariables != null)
            {
                _iFreeVariables.Dispose();
                _iFreeVariables = null;
            }

            if (_iCounters != null)
            {
                _iCounters.Dispose();
                _iCounters = null;
            }

            if (_iDates != null)
            {
                _iDates.Dispose();
                _iDates = null;
            }

            _doc = null;

            if (_iVariables != null)
            {
                if (Marshal.IsComObject(_iVariables)) Marshal.ReleaseComObject(_iVariables);
                _iVariables = null;
            }

            IsDisposed = true;
        }


        /// <summary>
        /// Resolves the DISPATCH and returns reference to the child.
        /// </summary>
        /// <param name="disp">DISPATCH to be resolved.</param>
        /// <param name="varType">Variable type.</param>
        /// <returns>Reference to the child; otherwise, null.</returns>
        private Variable ResolveByDispatch(IDispatch disp, DataSourceType varType)
        {
            switch (varType)
            {
                case DataSourceType.Counter:
                    {
                        return Counters.ResolveByDispatch(disp);
                    }
                case DataSourceType.Database:
                    {
                        return DatabaseVariables.ResolveByDispatch(disp);
                    }
                case DataSourceType.Date:
                    {
                        return Dates.ResolveByDispatch(disp);
                    }
                case DataSourceType.Form:
                    {
                        return FormVariables.ResolveByDispatch(disp);
                    }
                case DataSourceType.Formula:
                    {
                        return Formulas.ResolveByDispatch(disp);
                    }
                case DataSourceType.Free:
                    {
                        return FreeVariables.ResolveByDispatch(disp);
                    }
                case DataSourceType.TableLookup:
                    {
                        return TableLookups.ResolveByDispatch(disp);
                    }
            }

            return null;
        }


        /// <summary>
        /// Releases the instance if it is in some of the collection.
        /// As side effect the valid object is removed from the collection if it is not released.
        /// </summary>
        /// <param name="disp">Dispatch to be resolved.</param>
        /// <param name="varType">Variable type.</param>
        /// <param name="bDispose">Object is released immediatelly if the collection instance is not found. Otherwise, the instance is not released.</param>
        private void RemoveByDispatch(IDispatch disp, DataSourceType varType, bool bDispose = true)
        {
            switch (varType)
            {
                case DataSourceType.Counter:
                    {
                        Counters.RemoveByDispatch(disp, bDispose);
                        break;
                    }
                case DataSourceType.Database:
                    {
                        DatabaseVariables.RemoveByDispatch(disp, bDispose);
                        break;
                    }
                case DataSourceType.Date:
                    {
                        Dates.RemoveByDispatch(disp, bDispose);
                        break;
                    }
                case DataSourceType.Form:
                    {
                        FormVariables.RemoveByDispatch(disp, bDispose);
                        break;
                    }
                case DataSourceType.Formula:
                    {
                        Formulas.RemoveByDispatch(disp, bDispose);
                        break;
                    }
                case DataSourceType.Free:
                    {
                        FreeVariables.RemoveByDispatch(disp, bDispose);
                        break;
                    }
                case DataSourceType.TableLookup:
                    {
                        TableLookups.RemoveByDispatch(disp, bDispose);
                        break;
                    }
            }
        }


        /// <summary>
        /// Resolves the DISPATCH and returns reference to the child.
        /// </summary>
        /// <param name="disp">DISPATCH to be resolved.</param>
        /// <returns>Reference to the child; otherwise, null.</returns>
        internal Variable ResolveByDispatch(IDispatch disp)
        {
            try
            {
                return (disp != null) ? ResolveByDispatch(disp, (DataSourceType)DispatchUtility.GetProperty<short>(disp, _dispDataSource)) : null;
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Releases the instance if it is in the collection.
        /// As side effect the valid object is removed from the collection if it is not released.
        /// </summary>
        /// <param name="disp">Dispatch to be resolved.</param>
        /// <param name="bDispose">Object is released immediatelly if the collection instance is not found. Otherwise, the instance is not released.</param>
        internal void RemoveByDispatch(IDispatch disp, bool bDispose = true)
        {
            try
            {
                if (disp != null)
                {
                    RemoveByDispatch(disp, (DataSourceType)DispatchUtility.GetProperty<short>(disp, _dispDataSource), bDispose);
                }
            }
            catch
            {
                // Not removed.
            }
        }


        /// <summary>
        /// Resolves the DISPATCH and returns reference to the child for the generic requirements.
        /// </summary>
        /// <param name="disp">DISPATCH to be resolved.</param>
        /// <returns>Reference to the child; otherwise, null.</returns>
        Variable IDispatchCollection<Variable>.ResolveByDispatch(IDispatch disp)
        {
            return ResolveByDispatch(disp);
        }


        /// <summary>
        /// Releases the instance if it is in the collection for the generic requirements.
        /// As side effect the valid object is removed from the collection if it is not released.
        /// </summary>
        /// <param name="disp">Dispatch to be resolved.</param>
        /// <param name="bDispose">Object is released immediatelly if the collection instance is not found. Otherwise, the instance is not released.</param>
        void IDispatchCollection<Variable>.RemoveByDispatch(IDispatch disp, bool bDispose)
        {
            RemoveByDispatch(disp, bDispose);
        }
    }
}
