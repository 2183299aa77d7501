/*
 * An OLE object on a document, created by embedding or linking a file, by connecting to a server
 * by CLSID or name, or from a native OLE file, each reporting success as a bool.
 */
using System;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IOLEObject : IDocObject, IDrawPlugin, IDrawObject
    {
        object Object { get; }
        bool EmbedFile(string strFileName);
        bool LinkFile(string strLinkFileName);
        bool ConnectServer(string strCLSIDOrServerName);
        bool IsConnectedToServer { get; }
        string LinkedFileName { get; set; }
        bool CreateFromNativeOLEObject(string strFileName);
    }
}
