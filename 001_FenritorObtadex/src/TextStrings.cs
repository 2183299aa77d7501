using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="TextString"/> objects within a <see cref="Text"/> of the <see cref="Document"/>.
    /// </summary>
    public class TextStrings : DataSourceCollection<TextString>, ITextStrings
    {
        internal TextStrings(IDispatch obj) : base(obj)
        {
        }

        protected override TextString CreateNewDataSource(IDispatch disp)
        {
            return new TextString(disp);
        }
    }
}
