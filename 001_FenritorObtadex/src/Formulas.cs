using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="Formula"/> within a <see cref="Document"/>.
    /// </summary>
    public class Formulas : DataSourceCollection<Formula>, IFormulas
    {
        internal Formulas(IDispatch obj) : base(obj)
        {
        }

        protected override Formula CreateNewDataSource(IDispatch disp)
        {
            return new Formula(disp);
        }
    }
}
