/*
 * Guards a shared resource across processes with a named semaphore of 128 slots. Lock opens or
 * creates it and takes one slot, and Release gives that slot back and closes the handle.
 * IsResourceFree reports whether the caller's own slot is the only one taken.
 */
using System;
using System.Threading;

namespace norlatia.CoBrickWrappers.CatalogEditor
{
    public class ResourceLocker
    {
        private Semaphore m_CatalogLock;
        private string m_MutexName;

        public ResourceLocker(string pMutexName)
        {
            m_MutexName = pMutexName;
        }

        public void Lock()
        {
            try
            {
                bool pCreatedNew;
                // Initial and maximum count are both 128, so a semaphore created here starts fully
                // free.
                m_CatalogLock = new Semaphore(128, 128, m_MutexName, out pCreatedNew);
                m_CatalogLock.WaitOne();
            }
            catch (Exception)
            {
                // On any failure the locker stays unlocked, and IsResourceFree then returns false.
                m_CatalogLock = null;
            }
        }

        public void Release()
        {
            if (m_CatalogLock != null)
            {
                try
                {
                    m_CatalogLock.Release();
                }
                catch (SemaphoreFullException)
                {
                    /* ignore, nothing to do with this exception */
                }

                m_CatalogLock.Close();
            }
        }

        public bool IsResourceFree()
        {
            if (m_CatalogLock == null)
            {
                return false;
            }
            //When noone is using the resource
            //We can release all semaphore
            try
            {
                // With only our slot held the count is 127, so adding 2 would pass 128 and throws.
                m_CatalogLock.Release(2);
            }
            catch (SemaphoreFullException)
            {
                return true;
            }

            //If some one is waiting
            //the locker has the resource
            m_CatalogLock.WaitOne();
            // Two waits take back the two slots released above, leaving the count as it was.
            m_CatalogLock.WaitOne();

            return false;
        }

    }
}
