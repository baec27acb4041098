namespace sydaNia.MobileLib
{
    /// <summary>
    /// Row counts at which a screen's list counts as empty (see EmptyListHandler).
    /// </summary>
    public static class ScreenInformation
    {
        /// <summary>The process list has no fixed rows.</summary>
        public const int Proc_ProcessList = 0;
    }
}
