using System;
using System.ComponentModel;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IApplication
    {
        bool Visible { get; set; }

        bool UserControl { get; }

        /// <summary>
        /// Get the Documents object reference, the collection of documents that are open in the application
        /// </summary>
        Documents Documents { get; }

        /// <summary>
        /// Get the Dialogs object reference, dialog box the application can display
        /// </summary>
        Dialogs Dialogs { get; }

        /// <summary>
        /// Set or get the caption of the application main window
        /// </summary>
        string Caption { get; set; }

        /// <summary>
        /// Set or get the default folder of the working directory, the content scanned is based on the constant defined in the OCX-Files/DefaultFolder.hpp header file.
        /// </summary>
        string DefaultFilePath { get; set; }

        /// <summary>
        /// Return the full path and name of the application
        /// </summary>
        string FullName { get; }

        /// <summary>
        /// Return the name of the application
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Return the path of the application software
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Get the Options object reference, the options of the application
        /// </summary>
        Options Options { get; }

        /// <summary>
        /// Return the version of the application
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Set or get the width of the window
        /// </summary>
        int Width { get; set; }

        /// <summary>
        /// Set or get the height of the window
        /// </summary>
        int Height { get; set; }

        /// <summary>
        /// Set or get the horizontal position of the window
        /// </summary>
        int Left { get; set; }

        /// <summary>
        /// Set or get the vertical position of the window
        /// </summary>
        int Top { get; set; }

        /// <summary>
        /// Return a reference to the active document
        /// </summary>
        Document ActiveDocument { get; }

        bool Locked { get; set; }

        /// <summary>
        /// Get the latest history document
        /// </summary>
        RecentFiles RecentFiles { get; }

        /// <summary>
        /// Set or get to enables events raised by the application object
        /// </summary>
        bool EnableEvents { get; set; }

        /// <summary>
        /// Get the OS name of the currently active printer
        /// </summary>
        string ActivePrinterName { get; }

        /// <summary>
        /// Get the SharedOwner object reference, the shared owner associated to the application object, which controls the access relative to all documents
        /// </summary>
        SharedOwner SharedOwner { get; }

        int MainWndHandle { get; }

        bool IsEval { get; }

        int PID { get; }

        int ProgramCode { get; }

        bool UseUserInterface { get; set; }

        ProductInfos ProductInfos { get; }

        enumTypeCategories Category { get; }

        int SerializationVersion { get; }

        int ClientWindow { get; set; }

        LabelArchive LabelArchive { get; }

        void Quit();

        PrinterSystem PrinterSystem { get; }

        void Resize(int width, int height);

        void Move(int left, int top);

        void ShowHelp(string strHelpFile, int helpContextID);

        int GetLastError();

        string ErrorMessage(enumErrorCode errorCode);

        bool Lock(string key);

        bool Unlock(string key);

        object DocumentStatus(string docName);

        FormatSystem FormatSystem { get; }

        void PreloadUI();
    }
}
