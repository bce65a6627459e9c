/*
 * Wraps a CANopen project server so that its construction, its disposal and every project
 * operation run inside CoBrickThread.ExecuteWithLock as anonymous delegates. Methods that yield a
 * project assign a captured local inside the delegate. They wrap it in a GuardedProject after
 * ExecuteWithLock returns, outside the delegate. CloseProject hands the server the Project held by
 * a GuardedProject.
 */
using Ixxat.BrickInterop.CanOpen;

namespace norlatia.CoBrickWrappers.ThreadGuarding
{
    public class GuardedPrjServer
    {
        private ProjectServer m_ProjectServer;

        public GuardedPrjServer()
        {
            CoBrickThread.ExecuteWithLock
            (
                delegate() { this.m_ProjectServer = new ProjectServer(); }
            );
        }

        public void CloneProject( string aPath, string aName, 
            string aNewPath, string aNewName, out GuardedProject aClone )
        {
            // Captured by the delegate; the server's out value is read from it once
            // ExecuteWithLock has returned.
            Project pProject = null;

            CoBrickThread.ExecuteWithLock
            (
                delegate() 
                { 
                    this.m_ProjectServer.CloneProject( aPath, aName, aNewPath,
                        aNewName, out pProject ); 
                }
            );

            // The wrapping happens outside the delegate, so GuardedProject's constructor does not
            // run under ExecuteWithLock.
            aClone = new GuardedProject ( pProject );
        }

        public void CloseProject(  GuardedProject aProject )
        {
            CoBrickThread.ExecuteWithLock
            (
                delegate()
                { 
                    // aProject must not be null, since its IProject is read inside the delegate.
                    this.m_ProjectServer.CloseProject( aProject.IProject ); 
                }
            );
        }

        public void CreateProject( string aPath, string aName,
            ProjectInfoResources aResources,
            ProjectInfoCommPar aCommPars, out GuardedProject aProject )
        {
            Project pProject = null;

            CoBrickThread.ExecuteWithLock
            (
                delegate()
                {
                    this.m_ProjectServer.CreateProject( aPath, aName, aResources, 
                        aCommPars, out pProject );
                }
            );

            aProject = new GuardedProject ( pProject );
        }

        public void DeleteProject( string aPath, string aName )
        {
            CoBrickThread.ExecuteWithLock
            (
                delegate()
                {
                    this.m_ProjectServer.DeleteProject( aPath, aName );
                }
            );
        }

        public void Dispose()
        {
            // The field is cleared after disposal, so a second call finds it null and does
            // nothing.
            if ( this.m_ProjectServer != null )
            {
                //Just to make sure dispose gets called on the right thread
                CoBrickThread.ExecuteWithLock
                (
                    delegate()
                    {
                        this.m_ProjectServer.Dispose();
                    }
                );

                this.m_ProjectServer = null;
            }
        }

        public void OpenProject( string aPath, string aName, out GuardedProject aProject )
        {
            Project pProject = null;

            CoBrickThread.ExecuteWithLock
            (
                delegate()
                {
                    this.m_ProjectServer.OpenProject( aPath, aName, out pProject );
                }
            );

            aProject = new GuardedProject ( pProject );
        }

    }
}
