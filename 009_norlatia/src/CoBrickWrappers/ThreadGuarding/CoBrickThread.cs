namespace norlatia.CoBrickWrappers.ThreadGuarding
{
    /// <summary>
    /// Serialises every call into the CANopen library (GuardedPrjServer, GuardedProject,
    /// GuardedNode). The calls run on the caller's thread under one process-wide lock; the lock is
    /// re-entrant, and an exception of the call reaches the caller unchanged.
    /// </summary>
    public static class CoBrickThread
    {
        private static readonly object s_Gate = new object();

        /// <summary>
        /// Called once per driver instance before the first library call. The library needs no
        /// apartment thread of its own, so there is nothing to start.
        /// </summary>
        public static void InitCoBrickThread()
        {
        }

        public static void ExecuteWithLock(ProcessFunc pFunc)
        {
            lock (s_Gate)
            {
                pFunc();
            }
        }
    }
}
