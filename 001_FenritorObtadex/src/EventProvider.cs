/*
 * The connection both event providers make: a sink advised on a container's connection point for
 * an event interface, and unadvised by Dispose.
 */
using System;
using System.Runtime.InteropServices.ComTypes;

namespace Fenritor.Obtadex
{
    internal abstract class EventProvider
    {
        private IConnectionPoint _connectionPoint;
        private object _sink;
        private int _cookie;

        protected void Connect(IConnectionPointContainer container, Guid iid, object sink)
        {
            container.FindConnectionPoint(ref iid, out _connectionPoint);
            _sink = sink;
            _connectionPoint.Advise(_sink, out _cookie);
        }

        public void Dispose()
        {
            if (_connectionPoint == null)
                return;

            _connectionPoint.Unadvise(_cookie);
            _connectionPoint = null;
            _sink = null;
        }
    }
}
