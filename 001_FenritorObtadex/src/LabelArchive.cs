using System;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class LabelArchive : ILabelArchive, IDisposableDispatcher, IDispatcher
    {
        private IDispatch _iLabelArchive;
        private readonly Application _app;

        //INT
        private static int _dispConnected = 1;
        private static int _dispVersion = 2;
        private static int _dispConnect = 4;
        private static int _dispDisconnect = 5;
        private static int _dispCheckOut = 6;
        private static int _dispGetCategories = 7;
        private static int _dispAvailable = 8;
        private static int _dispHistoryMask = 9;
        private static int _dispWorksOnlyWithLabelArchive = 10;
        private static int _dispCheckInAllowed = 12;
        internal LabelArchive(Application app, IDispatch obj)
        {
            _app = app;
            _iLabelArchive = obj;
        }

        #region Properties

        public Application Application { get { return _app; } }

        /// <summary>
        ///  Indique si la connexion avec le serveur est active.
        /// </summary>
        /// <value>
        /// <c> true</c> si la connexion avec le serveur est active; sinon, <c> false</c>.
        /// </value>
        public bool Connected
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iLabelArchive, _dispConnected);
            }
        }

        /// <summary>
        ///  Obtient la version du serveur connecté.
        /// </summary>
        /// <value>
        /// La version du serveur.
        /// </value>
        public int Version { get { return DispatchUtility.GetProperty<int>(_iLabelArchive, _dispVersion); } }

        public bool Available { get { return DispatchUtility.GetProperty<bool>(_iLabelArchive, _dispAvailable); } }

        /// <summary>
        /// Obtient ou définit le type d'historique.
        /// </summary>
        /// <value>
        /// Le type historique.
        /// </value>
        public int HistoryMask
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iLabelArchive, _dispHistoryMask);
            }
            set
            {
                DispatchUtility.SetProperty(_iLabelArchive, _dispHistoryMask, value);
            }
        }

        /// <summary>
        /// Obtient ou définit si le signet travaille seulement avec Label Archive.
        /// </summary>
        /// <value>
        /// <c>true</c> si le signet travaille seulement avec Label Archive, sinon, <c>false</c>.
        /// </value>
        public bool WorksOnlyWithLabelArchive
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iLabelArchive, _dispWorksOnlyWithLabelArchive);
            }
            set
            {
                DispatchUtility.SetProperty(_iLabelArchive, _dispWorksOnlyWithLabelArchive, value);
            }
        }

        #endregion

        /// <summary>
        /// Ouvre la connexion avec le serveur.
        /// </summary>
        /// <param name="userName">Le nom d’utilisateur.</param>
        /// <param name="password">Le mot de passe.</param>
        /// <param name="clientName">Type du client (window TS hôte ou TSE).</param>
        /// <param name="reserved">0 (Réservé).</param>
        public bool Connect(string userName, string password, string clientName, int reserved)
        {
            return DispatchUtility.InvokeMember<bool>(_iLabelArchive, _dispConnect, userName, password, clientName, reserved);
        }

        /// <summary>
        /// Ferme la connexion avec le serveur.
        /// </summary>
        public bool Disconnect()
        {
            return DispatchUtility.InvokeMember<bool>(_iLabelArchive, _dispDisconnect);
        }

        public Document CheckOut(string name, int version, bool readOnly)
        {
            IDispatch document = DispatchUtility.InvokeMember<IDispatch>(_iLabelArchive, _dispCheckOut, name, version, readOnly);
            return document != null ? new Document(Application, document) : null;
        }

        /// <summary>
        /// Récupère la structure des catégories et familles d'étiquettes gérées par le serveur Label Archive.
        /// </summary>
        /// <param name="categories">Non utilisé.</param>
        /// <param name="parentCategory">Non utilisé.</param>
        /// <returns>Un tableau contenant les catégories gérées par le serveur.</returns>
        public string[] GetCategories(string categories, string parentCategory)
        {
            IDispatch categoriesArray = DispatchUtility.InvokeMember<IDispatch>(_iLabelArchive, _dispGetCategories);
            string[] array = DispatchUtility.StringsToArray(categoriesArray);
            if (Marshal.IsComObject(categoriesArray)) Marshal.ReleaseComObject(categoriesArray);
            return array;
        }
        internal void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            if (_iLabelArchive != null)
            {
                if (Marshal.IsComObject(_iLabelArchive)) Marshal.ReleaseComObject(_iLabelArchive);
                _iLabelArchive = null;
            }
            IsDisposed = true;
        }

        public bool IsDisposed { get; private set; }
        public IDispatch Dispatcher { get { return _iLabelArchive; } }
        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }
    }
}
