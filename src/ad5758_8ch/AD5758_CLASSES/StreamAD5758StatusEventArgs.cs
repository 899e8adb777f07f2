/*
 * Event data that carries a queue of channel records; the constructor stores the queue reference
 * and Response returns that same reference, so handlers share the caller's queue.
 */
using System;
using System.Collections.Concurrent;

namespace AD5758_CLASSES
{
    public class StreamAD5758StatusEventArgs : EventArgs
    {
        private ConcurrentQueue<ad5758channel> _status;

        public StreamAD5758StatusEventArgs(ConcurrentQueue<ad5758channel> status)
        {
            _status = status;
        }

        public ConcurrentQueue<ad5758channel> Response
        {
            get { return _status; }
        }
    }

}
