/*
 * Plain data holder with three flags and a PrognoseDate, carrying no logic.
 */
using System;

namespace sydaNia.MobileLib
{
    public class ProcessPrognoseResult
    {
        public bool     StartIsBad;
        public bool     FinishIsBad;
        public bool     Completed;
        public DateTime PrognoseDate;
    }
}
