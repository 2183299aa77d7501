/*
 * Connects a sink for the document's event interface (Interop.IDocumentEvents) through the
 * document's connection-point container, and raises each call the application makes on the sink
 * as an event of this provider, with the provider as sender. A Cancel set by a handler of a paused
 * or progress event goes back to the application through the sink method's ref argument. Dispose
 * disconnects the sink.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using Fenritor.Obtadex.Helpers;
using Fenritor.Obtadex.Interop;

namespace Fenritor.Obtadex
{
    internal class DocumentEventProvider : EventProvider
    {
        public event EventHandler<DocumentEventArgs> BeginPrinting;
        public event EventHandler<EventArgs> Change;
        public event EventHandler<EventArgs> Close;
        public event EventHandler<EndPrintingEventArgs> EndPrinting;
        public event EventHandler<PausedPrintingEventArgs> PausedPrinting;
        public event EventHandler<ProgressPrintingEventArgs> ProgressPrinting;
        public event EventHandler<EndPrintingReportEventArgs> EndPrintingReport;

        internal DocumentEventProvider(IConnectionPointContainer container)
        {
            Connect(container, typeof(IDocumentEvents).GUID, new EventSink(this));
        }

        /// <summary>
        /// The application calls these methods by the DispIds of IDocumentEvents, so each one
        /// implements its interface method directly and carries the same DispId.
        /// </summary>
        [ComVisible(true)]
        [ClassInterface(ClassInterfaceType.None)]
        private sealed class EventSink : IDocumentEvents
        {
            private readonly DocumentEventProvider _provider;

            internal EventSink(DocumentEventProvider provider)
            {
                _provider = provider;
            }

            [DispId(1)]
            public void Change()
            {
                _provider.Change?.Invoke(_provider, EventArgs.Empty);
            }

            [DispId(2)]
            public void BeginPrinting(string strDocName)
            {
                _provider.BeginPrinting?.Invoke(_provider, new DocumentEventArgs { DocumentName = strDocName });
            }

            [DispId(3)]
            public void ProgressPrinting(short Percent, ref short Cancel)
            {
                var e = new ProgressPrintingEventArgs { Percent = Percent, Cancel = Cancel != 0 };
                _provider.ProgressPrinting?.Invoke(_provider, e);
                Cancel = (short)(e.Cancel ? 1 : 0);
            }

            [DispId(4)]
            public void EndPrinting(int Reason)
            {
                _provider.EndPrinting?.Invoke(_provider, new EndPrintingEventArgs { Reason = (EndPrintingReason)Reason });
            }

            [DispId(5)]
            public void PausedPrinting(int Reason, ref short Cancel)
            {
                var e = new PausedPrintingEventArgs { Reason = (PausedPrintingReason)Reason, Cancel = Cancel != 0 };
                _provider.PausedPrinting?.Invoke(_provider, e);
                Cancel = (short)(e.Cancel ? 1 : 0);
            }

            [DispId(6)]
            public void Close()
            {
                _provider.Close?.Invoke(_provider, EventArgs.Empty);
            }

            [DispId(9)]
            public void EndPrintingReport(int Pages, int Labels)
            {
                _provider.EndPrintingReport?.Invoke(_provider, new EndPrintingReportEventArgs { Pages = Pages, Labels = Labels });
            }
        }
    }
}
