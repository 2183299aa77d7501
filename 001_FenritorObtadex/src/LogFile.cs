using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Gestion du fichier de journal
    /// </summary>
    public class LogFile : ILogFile
    {
        private IDispatch _iLogFile;

        //INT
        private static int _dispEnable = 1;
        private static int _dispUseDocumentName = 2;
        private static int _dispPathName = 3;
        private static int _dispFileName = 4;
        private static int _dispEditor = 5;
        private static int _dispDateFormat = 6;
        private static int _dispDateCalcul = 7;
        private static int _dispDataSourceMode = 8;
        private static int _dispFileFormat = 9;
        private static int _dispSetOption = 10;
        private static int _dispGetOption = 11;
        private static int _dispExtension = 12;
        private static int _dispGetDatePreview = 13;
        private static int _dispDailyBasedName = 14;
        private static int _dispOutputPath = 15;
        internal LogFile(IDispatch obj)
        {
            _iLogFile = obj;
        }

        #region Properties

        /// <summary>
        /// Activer le fichier de journal
        /// </summary>
        public bool Enable
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iLogFile, _dispEnable);
            }
            set
            {
                DispatchUtility.SetProperty(_iLogFile, _dispEnable, value);
            }
        }

        /// <summary>
        /// Journaliser avec le nom du document <see cref="UseDocumentName"/> ou non
        /// </summary>
        public bool UseDocumentName
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iLogFile, _dispUseDocumentName);
            }
            set
            {
                DispatchUtility.SetProperty(_iLogFile, _dispUseDocumentName, value);
            }
        }

        /// <summary>
        /// Chemin du fichier de travail pour créer les journaux
        /// </summary>
        public string PathName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iLogFile, _dispPathName);
            }
        }

        /// <summary>
        /// Nom du fichier d'échange
        /// </summary>
        public string FileName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iLogFile, _dispFileName);
            }
            set
            {
                DispatchUtility.SetProperty(_iLogFile, _dispFileName, value);
            }
        }

        /// <summary>
        /// Nom du logiciel de tableur
        /// </summary>
        public string Editor
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iLogFile, _dispEditor);
            }
            set
            {
                DispatchUtility.SetProperty(_iLogFile, _dispEditor, value);
            }
        }

        /// <summary>
        /// Format de sortie des dates
        /// </summary>
        public string DateFormat
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iLogFile, _dispDateFormat);
            }
            set
            {
                DispatchUtility.SetProperty(_iLogFile, _dispDateFormat, value);
            }
        }

        /// <summary>
        /// Base de calcul des dates
        /// </summary>
        public string DateCalcul
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iLogFile, _dispDateCalcul);
            }
            set
            {
                DispatchUtility.SetProperty(_iLogFile, _dispDateCalcul, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le mode de saisie des données dans le fichier d'échange
        /// </summary>
        public LogFileDataSourceMode DataSourceMode
        {
            get
            {
                return (LogFileDataSourceMode)DispatchUtility.GetProperty<int>(_iLogFile, _dispDataSourceMode);
            }
            set
            {
                DispatchUtility.SetProperty(_iLogFile, _dispDataSourceMode, (int)value);
            }
        }

        /// <summary>
        /// Format du fichier d'échange
        /// </summary>
        public LogFileFormat FileFormat
        {
            get
            {
                return (LogFileFormat)DispatchUtility.GetProperty<int>(_iLogFile, _dispFileFormat);
            }
            set
            {
                DispatchUtility.SetProperty(_iLogFile, _dispFileFormat, (int)value);
            }
        }
        #endregion

        /// <summary>
        /// Définit si oui ou non doivent être inscrites les options que touches. Les options valables sont
        /// </summary>
        /// <param name="option">Option.</param>
        /// <param name="bValue">Si la propriété doit <c>true</c> ou non <c>false</c>.</param>
        public void SetOption(LogFileOptions option, bool bValue)
        {
            DispatchUtility.InvokeMember(_iLogFile, _dispSetOption, (int)option, bValue);
        }

        /// <summary>
        /// Donne l'état d'une option
        /// </summary>
        /// <param name="option">Option.</param>
        /// <returns>Si la propriété a la valeur <c>true</c> ou non <c>false</c>.</returns>
        public bool GetOption(LogFileOptions option)
        {
            return DispatchUtility.InvokeMember<bool>(_iLogFile, _dispGetOption, (int)option);
        }


        /// <summary>
        /// Libérer les objets non-managés
        /// </summary>
        public void Dispose()
        {
            if (_iLogFile != null)
            {
                if (Marshal.IsComObject(_iLogFile)) Marshal.ReleaseComObject(_iLogFile);
                _iLogFile = null;
            }
        }
    }
}
