/*
 * Connects a sink for the application's event interface (Interop.IApplicationEvents) through the
 * application's connection-point container, and raises each call the application makes on the
 * sink as an event of this provider, with the provider as sender. Dispose disconnects the sink.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interop;

namespace Fenritor.Obtadex
{
    internal class ApplicationEventProvider : EventProvider
    {
        public event EventHandler<EventArgs> Quit;
        public event EventHandler<EventArgs> Close;
        public event EventHandler<DocumentEventArgs> DocumentClosed;
        public event EventHandler<DocumentEventArgs> DocumentOpened;
        public event EventHandler<MsgBoxInvokedEventArgs> MsgBoxInvoked;

        internal ApplicationEventProvider(IConnectionPointContainer container)
        {
            Connect(container, typeof(IApplicationEvents).GUID, new EventSink(this));
        }

        /// <summary>
        /// The application calls these methods by the DispIds of IApplicationEvents, so each one
        /// implements its interface method directly and carries the same DispId.
        /// </summary>
        [ComVisible(true)]
        [ClassInterface(ClassInterfaceType.None)]
        private sealed class EventSink : IApplicationEvents
        {
            private readonly ApplicationEventProvider _provider;

            internal EventSink(ApplicationEventProvider provider)
            {
                _provider = provider;
            }

            [DispId(1)]
            public void Quit()
            {
                _provider.Quit?.Invoke(_provider, EventArgs.Empty);
            }

            [DispId(2)]
            public void Close()
            {
                _provider.Close?.Invoke(_provider, EventArgs.Empty);
            }

            [DispId(3)]
            public void DocumentClosed(string strDocTitle)
            {
                _provider.DocumentClosed?.Invoke(_provider, new DocumentEventArgs { DocumentName = strDocTitle });
            }

            [DispId(4)]
            public void DocumentOpened(string strDocTitle)
            {
                _provider.DocumentOpened?.Invoke(_provider, new DocumentEventArgs { DocumentName = strDocTitle });
            }

            [DispId(5)]
            public void MsgBoxInvoked(int nResult, int nCode, string strMessage)
            {
                _provider.MsgBoxInvoked?.Invoke(_provider, new MsgBoxInvokedEventArgs { Result = nResult, Code = nCode, Message = strMessage });
            }
        }
    }
}
