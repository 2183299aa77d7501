/*
 * A read-only, enumerable collection of Dialog objects, looked up by DialogType or by integer
 * position, with a short Count.
 */
using System.Collections;
using System.Collections.Generic;
using Fenritor.Obtadex.Enums;

namespace Fenritor.Obtadex.Interfaces
{
    public interface IDialogs : IEnumerable<Dialog>
    {
        short Count { get; }
        Dialog this[DialogType key] { get; }
        Dialog this[int index] { get; }
    }
}
