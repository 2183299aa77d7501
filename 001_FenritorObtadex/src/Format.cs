using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Helpers.Dispatch;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    public class Format : IFormat, IDisposableDispatcher, IDispatcher
    {
        #region Fields

        private IDispatch _iFormat;

        //INT
        private static int _dispPageHeight = 3;
        private static int _dispPageWidth = 4;
        private static int _dispLabelHeight = 5;
        private static int _dispLabelWidth = 6;
        private static int _dispMarginLeft = 7;
        private static int _dispMarginTop = 8;
        private static int _dispCorner = 9;
        private static int _dispHorizontalGap = 10;
        private static int _dispVerticalGap = 11;
        private static int _dispRowCount = 12;
        private static int _dispColumnCount = 13;
        private static int _dispPortrait = 14;
        private static int _dispAutoSize = 15;
        private static int _dispStockType = 16;
        private static int _dispStockName = 17;
        private static int _dispSupportType = 19;
        private static int _dispPaperType = 20;
        private static int _dispPaperName = 21;
        private static int _dispSupportName = 22;
        private static int _dispAutomaticMargins = 23;
        private static int _dispBackground = 24;
        private static int _dispSaveStock = 18;
        private static int _dispComment = 26;
        private static int _dispCanShowDialog = 27;
        #endregion

        internal Format(IDispatch obj)
        {
            _iFormat = obj;
        }

        #region Properties

        /// <summary>
        /// Détermine si les marges de la feuille doivent être calculé automatiquement. S'il s'agit d'une fond perdu.
        /// </summary>
        /// <value>
        ///   <c> true</c>  Si les marges de la feuille doivent être calculé automatiquement;
        ///   <c> false</c> Si les marges de la feuille ne doivent pas être calculé automatiquement. Valeur par défaut.
        /// </value>
        public bool AutomaticMargins
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iFormat, _dispAutomaticMargins);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispAutomaticMargins, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la couleur d'arrière-plan de  l'étiquette.
        /// </summary>
        /// <value>
        /// La couleur d'arrière-plan.
        /// </value>
        public string Background
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iFormat, _dispBackground);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispBackground, value);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sauvegarde les paramètres de mise en page courant pour le prochain démarrage de OBTADEX.
        /// Enregistre les changements de type de feuille, nombre d'étiquettes, dimensions, marges.
        /// Ne stocke pas les changements de type de support bobine.
        /// </summary>
        public void SaveStock()
        {
            DispatchUtility.InvokeMember(_iFormat, _dispSaveStock);
        }

        /// <summary>
        /// Vérifie la mise en page actuelle.
        /// </summary>
        /// <param name="error">The error.</param>
        /// <returns>System.Int16.</returns>
        public short Check(ref string error)
        {
            Type objType = _iFormat.GetType();
            // Reflection finds "Check" only on a COM object; any other IDispatch is called by name.
            object[] args = { Marshal.IsComObject(_iFormat) ? error : new VariantWrapper(error) };
            short result = Marshal.IsComObject(_iFormat)
                ? (short)objType.InvokeMember("Check", BindingFlags.InvokeMethod, null, _iFormat, args, new[] { new ParameterModifier(1) { [0] = true } }, null, null)
                : DispatchUtility.InvokeMember<short>(_iFormat, "Check", args);
            error = args[0] as string;
            return result;
        }

        #endregion

        /// <summary>
        /// Obtient ou définit un témoin d'ajustement automatique du format pour le type de
        /// support sélectionné. Lorsque ce témoin est sur VRAI, lorsque l'utilisateur change
        /// de support, les propriétés du format sont automatiquement ajustées aux valeurs
        /// correspondant
        /// à la norme du support courant, notamment le nombre d'étiquettes par feuille, les
        /// marges, les gouttières, etc. Pour un support personnalisé, ce témoin a toujours la
        /// valeur FALSE et les propriétés ne peuvent pas être ajustées automatiquement
        /// </summary>
        /// <value>
        ///   <c> true</c> s'il faut ajuster automatiquement le format; sinon, <c> false</c>.
        /// </value>
        public bool AutoSize
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iFormat, _dispAutoSize);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispAutoSize, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la valeur indiquant si l'orientation est en portrait.
        /// </summary>
        /// <value>
        /// <c>true</c> si l'orientation est en portrait; sinon, <c>false</c>.
        /// </value>
        public bool Portrait
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(_iFormat, _dispPortrait);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispPortrait, value);
            }
        }

        /// <summary>
        /// Paramétrage bas niveau: Nom de papier distant sous Windows. Idem PaperName.
        /// </summary>
        /// <value>
        /// Nom de papier distant sous Windows.
        /// </value>
        public string PaperName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iFormat, _dispPaperName);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispPaperName, value);
            }
        }

        /// <summary>
        /// Obtient le nom de la référence sur l'étiquette.
        /// </summary>
        /// <value>
        /// Nom de la référence sur l'étiquette.
        /// </value>
        public string StockName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iFormat, _dispStockName);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispStockName, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le type de support papier sélectionné (papier, transfert
        /// thermique, jet d'encre ou personnalisé).
        /// </summary>
        /// <value>
        /// Le type de support papier.
        /// </value>
        public FormatSupportType SupportType
        {
            get
            {
                return (FormatSupportType)DispatchUtility.GetProperty<int>(_iFormat, _dispSupportType);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispSupportType, (int)value);
            }
        }

        /// <summary>
        /// Obtient ou définit le type de support papier sélectionné en format textuel.    
        /// </summary>
        /// <value>
        /// Le type de support papier textuel.
        /// </value>
        public string SupportName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iFormat, _dispSupportName);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispSupportName, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le format sélectionné
        /// </summary>
        /// <value>
        /// Le type de format.
        /// </value>
        public string StockType
        {
            get
            {
                return DispatchUtility.GetProperty<string>(_iFormat, _dispStockType);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispStockType, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le nombre de colonnes d'étiquettes sur la page.
        /// </summary>
        /// <value>
        /// Le nombre de colonnes.
        /// </value>
        public int ColumnCount
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispColumnCount);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispColumnCount, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le nombre de ligne d'étiquettes sur la page.
        /// </summary>
        /// <value>
        /// Le nombre de lignes.
        /// </value>
        public int RowCount
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispRowCount);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispRowCount, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la valeur de l'espacement entre deux étiquettes consécutives.
        /// Pour Letter USA pour un papier dont la largeur est 21,59 cm le shift nominal est de 2 mm.
        /// </summary>
        /// <value>
        /// Décalage horizontal.
        /// </value>
        public int HorizontalGap
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispHorizontalGap);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispHorizontalGap, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la valeur du décalage vertical entre deux étiquettes.
        /// </summary>
        /// <value>
        /// Décalage vertical.
        /// </value>
        public int VerticalGap
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispVerticalGap);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispVerticalGap, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la longueur de la page.
        /// </summary>
        /// <value>
        /// La longueur de la page.
        /// </value>
        public int PageHeight
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispPageHeight);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispPageHeight, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la valeur de la largeur de la page.
        /// </summary>
        /// <value>
        /// La largeur de la page.
        /// </value>
        public int PageWidth
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispPageWidth);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispPageWidth, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la hauteur de l'étiquette.
        /// </summary>
        /// <value>
        /// Hauteur de l'étiquette.
        /// </value>
        public int LabelHeight
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispLabelHeight);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispLabelHeight, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la largeur de l'étiquette.
        /// </summary>
        /// <value>
        /// Largeur de l'étiquette.
        /// </value>
        public int LabelWidth
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispLabelWidth);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispLabelWidth, value);
            }
        }

        /// <summary>
        /// Obtient ou définit l'arrondi des angles de l'étiquette en mm.
        /// </summary>
        /// <value>
        /// Arrondi des angles de l'étiquette en mm.
        /// </value>
        public int Corner
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispCorner);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispCorner, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la marge à gauche.
        /// </summary>
        /// <value>
        /// Marge à gauche.
        /// </value>
        public int MarginLeft
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispMarginLeft);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispMarginLeft, value);
            }
        }

        /// <summary>
        /// Obtient ou définit la marge du haut.
        /// </summary>
        /// <value>
        /// Marge du haut.
        /// </value>
        public int MarginTop
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispMarginTop);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispMarginTop, value);
            }
        }

        /// <summary>
        /// Obtient ou définit le type de papier personnalisé:
        /// 
        /// 0 ou -1 pour un papier défini par l’utilisateur,
        /// 1 pour un papier "mat",
        /// 2 pour un thermo transfert
        /// 3 pour un papier jet d’encre.
        /// </summary>
        /// <value>
        /// Le type de papier.
        /// </value>
        public int PaperType
        {
            get
            {
                return DispatchUtility.GetProperty<int>(_iFormat, _dispPaperType);
            }
            set
            {
                DispatchUtility.SetProperty(_iFormat, _dispPaperType, value);
            }
        }

        public bool IsDisposed { get; private set; }
        public IDispatch Dispatcher { get { return _iFormat; } }

        void IDisposableDispatcher.Dispose()
        {
            Dispose();
        }

        internal void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }
            if (_iFormat != null)
            {
                if (Marshal.IsComObject(_iFormat)) Marshal.ReleaseComObject(_iFormat);
                _iFormat = null;
            }
            IsDisposed = true;
        }
    }
}
