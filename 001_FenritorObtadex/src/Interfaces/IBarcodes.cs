/*
 * The barcodes of a document, a keyed collection whose Parent is the document's objects.
 */
namespace Fenritor.Obtadex.Interfaces
{
    public interface IBarcodes : IObjectCollection<Barcode>
    {
        DocObjects Parent { get; }
    }
}
