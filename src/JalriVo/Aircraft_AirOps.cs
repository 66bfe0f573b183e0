/*
 * Holds an aircraft's air-operations state: two string-keyed concurrent dictionaries, a count of
 * receiver hookups, and quick-turnaround counters for sorties, penalty time and airborne time.
 * ConcurrentDictionary lets several threads read and write without outside locking.
 */
using System.Collections.Concurrent;

namespace JalriVo
{
    public sealed class Aircraft_AirOps : ActiveUnit_AirOps
    {
        public enum Enum43 : byte
        {
            const_0,
            const_1,
            const_2
        }

        public enum Enum44 : byte
        {
            const_0,
            const_1,
            const_2,
            const_3,
            const_4
        }

        public ConcurrentDictionary<string, byte> mDictRQ;

        public ConcurrentDictionary<string, Enum43> mDictA2ARC;

        public int nA2AR_NumberOfReceiverHookups;

        public bool bQuickTurnaround_Enabled;

        public int nQuickTurnaround_SortiesFlown;

        public int nQuickTurnaround_SortiesTotal;

        public int nQuickTurnaround_TimePentalty;

        public float fQuickTurnaround_AirborneTime_Flown;

        public float fQuickTurnaround_AirborneTime_SortieAverage;

        public float float_3qq = 0.5f;

        public float float_4 = 2f;

        public Aircraft_AirOps(ref ActiveUnit activeUnit)
            : base(ref activeUnit)
        {
            // Both dictionaries are created here, so they are non-null as soon as construction
            // finishes.
            mDictRQ = new ConcurrentDictionary<string, byte>();
            mDictA2ARC = new ConcurrentDictionary<string, Enum43>();
        }
    }
}
