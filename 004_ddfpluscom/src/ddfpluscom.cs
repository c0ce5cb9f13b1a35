/*
 * Declares an enumeration of quote kinds and a mutable value type holding a price, size and
 * timestamp.
 */
using System;
using System.Collections.Concurrent;

namespace ddfpluscom
{
    public enum QuoteType
    {
        /// <summary>
        /// Being zero, this is the value a default or unset QuoteType field takes.
        /// </summary>
        Unknown = 0,
        RealTime = 1,
        RealTimeSnapshot = 2,
        Delayed = 3,
    }

    public struct Tick
    {
        public float m_price;
        public int m_size;
        public System.DateTime m_timeStamp;
    }
}
