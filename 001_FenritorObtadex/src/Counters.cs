using Fenritor.Obtadex.Collections;
using Fenritor.Obtadex.Interfaces;

namespace Fenritor.Obtadex
{
    /// <summary>
    /// Represents a collection of <see cref="Counter"/> within a <see cref="Document"/>.
    /// </summary>
    public class Counters : DataSourceCollection<Counter>, ICounters
    {

        internal Counters(IDispatch obj) : base(obj)
        {
        }

        protected override Counter CreateNewDataSource(IDispatch disp)
        {
            return new Counter(disp);
        }
    }
}
