/*
 * Declares the bar and tick result interfaces returned to COM callers, which read records by
 * calling nextBar or nextTick until the flag comes back false.
 */
using System;

namespace ddfpluscom
{
    public interface IBarData
    { 
        bool m_isIntraDayBar { get; set; }

        int m_numberOfBars { get; }

        String m_symbol { get; set; }

        Bar nextBar(out bool a_validBar);
    }

    public interface ITickData
    {
        int m_numberOfTicks { get; }

        String m_symbol { get; set; }

        Tick nextTick(out bool a_validTick);
    }
}
