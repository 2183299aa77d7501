using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;


namespace Fenritor.Obtadex
{
    /// <summary>
    /// This class implements database control.
    /// </summary>
    public class Database : IDatabase, IDisposableDispatcher
    {

        /// <summary>
        /// EOF disp DISPID
        /// </summary>
        private static int _dispEOF = 3;

        /// <summary>
        /// BOF disp DISPID
        /// </summary>
        private static int _dispBOF = 4;

        /// <summary>
        /// CreatingVariables disp DISPID
        /// </summary>
        private static int _dispCreatingVariables = 5;

        /// <summary>
        /// IsOpen disp DISPID
        /// </summary>
        private static int _dispIsOpen = 6;

        /// <summary>
        /// ConnectionString disp DISPID
        /// </summary>
        private static int _dispConnectionString = 15;

        /// <summary>
        /// QueryString disp DISPID
        /// </summary>
        private static int _dispQueryString = 16;

        /// <summary>
        /// QueryFileName disp DISPID
        /// </summary>
        private static int _dispQueryFileName = 17;

        /// <summary>
        /// SaveQuery disp DISPID
        /// </summary>
        private static int _dispSaveQuery = 20;

        /// <summary>
        /// MoveNext disp DISPID
        /// </summary>
        private static int _dispMoveNext = 7;

        /// <summary>
        /// MovePrevious disp DISPID
        /// </summary>
        private static int _dispMovePrevious = 8;

        /// <summary>
        /// MoveFirst disp DISPID
        /// </summary>
        private static int _dispMoveFirst = 9;

        /// <summary>
        /// MoveLast disp DISPID
        /// </summary>
        private static int _dispMoveLast = 10;

        /// <summary>
        /// OpenASCII disp DISPID
        /// </summary>
        private static int _dispOpenASCII = 11;

        /// <summary>
        /// OpenQuery disp DISPID
        /// </summary>
        private static int _dispOpenQuery = 12;

        /// <summary>
        /// OpenODBC disp DISPID
        /// </summary>
        private static int _dispOpenODBC = 13;

        /// <summary>
        /// Close disp DISPID
        /// </summary>
        private static int _dispClose = 14;

        /// <summary>
        /// Refresh disp DISPID
        /// </summary>
        private static int _dispRefresh = 18;

        /// <summary>
        /// Find disp DISPID
        /// </summary>
        private static int _dispFind = 19;

        /// <summary>
        /// FindEx disp DISPID
        /// </summary>
        private static int _dispFindEx = 21;

        /// <summary>
        /// UIOptionsEx disp DISPID
        /// </summary>
        private static int _dispUIOptionsEx = 22;

        /// <summary>
        /// ShowSqlBuilderDialog disp DISPID
        /// </summary>
        private static int _dispShowSqlBuilderDialog = 23;

        /// <summary>
        /// GetPosition disp DISPID
        /// </summary>
        private static int _dispGetPosition = 24;

        /// <summary>
        /// SetPosition disp DISPID
        /// </summary>
        private static int _dispSetPosition = 25;

        
        /// <summary>
        /// Dispatch the interface.
        /// </summary>
        private IDispatch _iDatabase = null;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Dispatch instance for the database variable/control.</param>
        internal Database(IDispatch obj)
        {
            _iDatabase = obj;
        }

        
        /// <summary>
        /// Returns whether the current position is EOF mark.
        /// </summary>
        public bool EOF
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iDatabase, _dispEOF);
            }
        }


        /// <summary>
        /// Returns whether the current position is BOF mark.
        /// </summary>
        public bool BOF
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iDatabase, _dispBOF);
            }
        }


        /// <summary>
        /// Sets or returns whether to create variables at the database opening.
        /// </summary>
        public bool CreatingVariables
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iDatabase, _dispCreatingVariables);
            }
            set
            {
                DispatchUtility.SetProperty(_iDatabase, _dispCreatingVariables, value);
            }
        }


        /// <summary>
        /// Returns whether the database is open.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return ((_iDatabase != null) && DispatchUtility.GetProperty<bool>(_iDatabase, _dispIsOpen));
            }
        }


        /// <summary>
        /// Returns connection string for the opened ODBC database.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iDatabase, _dispConnectionString);
            }
        }


        /// <summary>
        /// Returns current opened query string.
        /// </summary>
        public string QueryString
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iDatabase, _dispQueryString);
            }
        }


        /// <summary>
        /// Returns/sets the query file as base to/from which the query with name is read/written.
        /// </summary>
        public string QueryFileName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iDatabase, _dispQueryFileName);
            }
            set
            {
                DispatchUtility.SetProperty(_iDatabase, _dispQueryFileName, value);
            }
        }


        /// <summary>
        /// Sets or returns whether the QueryString is saving into the Query file.
        /// </summary>
        public bool SaveQuery
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iDatabase, _dispSaveQuery);
            }
            set
            {
                DispatchUtility.SetProperty(_iDatabase, _dispSaveQuery, value);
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
        /// The dispatch for the report (save to the initialized)
        /// </summary>
        public IDispatch Dispatcher
        {
            get
            {
                return _iDatabase;
            }
        }


        /// <summary>
        /// Move the current position to next record.
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            return DispatchUtility.InvokeMember<bool>(_iDatabase, _dispMoveNext);
        }

        /// <summary>
        /// Move the current position to previous record.
        /// </summary>
        /// <returns></returns>
        public bool MovePrevious()
        {
            return DispatchUtility.InvokeMember<bool>(_iDatabase, _dispMovePrevious);
        }


        /// <summary>
        /// Move the current position to the first record of the database.
        /// </summary>
        /// <returns>true if it succeeds; otherwise, false.</returns>
        public bool MoveFirst()
        {
            return DispatchUtility.InvokeMember<bool>(_iDatabase, _dispMoveFirst);
        }

        /// <summary>
        /// Move the current position to the last record of the database.
        /// </summary>
        /// <returns></returns>
        public bool MoveLast()
        {
            return DispatchUtility.InvokeMember<bool>(_iDatabase, _dispMoveLast);
        }

        /// <summary>
        /// Opens an ASCII/CSV/TXT database. If the descFileName contains valid description file,
        /// the additional parameters are ignored.
        /// </summary>
        /// <param name="fileName">Source document name.</param>
        /// <param name="descFileName">Description document name. It could be empty.</param>
        /// <returns>bool</returns>
        public bool OpenASCII(string fileName, string descFileName)
        {
            return DispatchUtility.InvokeMember<bool>(_iDatabase, _dispOpenASCII, fileName, descFileName);
        }

        /// <summary>
        /// Opens a query database from the query document.
        /// </summary>
        /// <param name="queryFileName">Query file name.</param>
        /// <returns></returns>
        public bool OpenQuery(string queryFileName)
        {
            return DispatchUtility.InvokeMember<bool>(_iDatabase, _dispOpenQuery, queryFileName);
        }

        /// <summary>
        /// Opens an query database through the ODBC connection.
        /// </summary>
        /// <param name="dataSource">DSN connection string or empty to use the Data Link Properties dialog.</param>
        /// <param name="sqlQuery">SQL query.</param>
        /// <returns></returns>
        public bool OpenODBC(string dataSource, string sqlQuery)
        {
            return DispatchUtility.InvokeMember<bool>(_iDatabase, _dispOpenODBC, dataSource, sqlQuery);
        }

        /// <summary>
        /// Closes the opened database.
        /// </summary>
        public void Close()
        {
            DispatchUtility.InvokeMember(_iDatabase, _dispClose);
        }

        /// <summary>
        /// Updates the database and all children database variables.
        /// </summary>
        /// <returns></returns>
        public bool Refresh()
        {
            return DispatchUtility.InvokeMember<bool>(_iDatabase, _dispRefresh);
        }

        /// <summary>
        /// Searches for the record then moves the position to the first matching record.
        /// </summary>
        /// <remarks>
        /// If Mode is HIT_FIRST or NEXT_MATCH, the Value shall be a valid number.
        /// If Mode is CURRENT_MATCH, the Value shall be an float and it means a tolerance value.
        /// If Mode is TEXT search, the Value shall be a string value. It could have a wildcard (*).
        /// If Mode is FIRST_MATCH, the field shall be empty this value shall have the constant LPDB_DIFF.
        /// </remarks>
        /// <param name="mode">Search Mode.</param>
        /// <param name="field">Field index (index from 0) or the name of the field.</param>
        /// <param name="value">The search value.</param>
        /// <returns></returns>
        public int Find(DatabaseFindMode mode, string field, string value)
        {
            return DispatchUtility.InvokeMember<int>(_iDatabase, _dispFind, (int)mode, field, value);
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

            if (_iDatabase != null)
            {
                if (System.Runtime.InteropServices.Marshal.IsComObject(_iDatabase)) System.Runtime.InteropServices.Marshal.ReleaseComObject(_iDatabase);
                _iDatabase = null;
            }

            IsDisposed = true;
        }
    }
}
