/*
 * Wraps a Project so that each of its operation methods runs the matching Project call inside
 * CoBrickThread.ExecuteWithLock. The wrapper also re-raises the project's four progress events
 * with itself as sender. Calls with results store them in a local captured by the lambda and copy
 * that local to the caller's out parameter. Node results come back wrapped in a new GuardedNode.
 * Each forwarded progress event first records its kind in EventKind, which listeners can read.
 * Dispose releases the Project inside the same ExecuteWithLock call and drops the reference.
 */
using System;

using Ixxat.BrickInterop.CanOpen;

namespace norlatia.CoBrickWrappers.ThreadGuarding
{
    /// <summary>
    /// コンストラクタ時にProjectを受け取って、スレッドセーフにする。
    /// </summary>
    public class GuardedProject:GuardedProcess
    {
        /// <summary>
        /// Kind of the most recent progress event from any of the four sources. It is never reset,
        /// so it keeps the last value after an operation ends.
        /// </summary>
        private eEventKind m_EventKind;
        private Project m_Project;

        /// <summary>
        /// Only the four forwarding handlers below write the backing field.
        /// </summary>
        public eEventKind EventKind
        {
            get { return m_EventKind; }
        }

        /// <summary>
        /// Subscribes to all four progress events at once, so a null pProject throws
        /// NullReferenceException here.
        /// </summary>
        public GuardedProject(Project pProject)
        {
            m_Project = pProject;

            m_Project.CalculateProgress += new EventHandler<ProgressEventArgs>(OnCalculateProgress);
            m_Project.ClearLinksProgress += new EventHandler<ProgressEventArgs>(OnClearLinksProgress);
            m_Project.GenerateProgress += new EventHandler<ProgressEventArgs>(OnGenerateProgress);
            m_Project.UploadProgress += new EventHandler<ProgressEventArgs>(OnUploadProgress);
        }

        /// <summary>
        /// Returns the unwrapped Project, so calls made through it do not go through
        /// ExecuteWithLock.
        /// </summary>
        public Project IProject
        {
            get { return m_Project; }
        }

        public event EventHandler<ProgressEventArgs> CalculateProgress;
        private void OnCalculateProgress(object sender, ProgressEventArgs e)
        {
            // Recorded before forwarding, so handlers reading EventKind see this event's kind.
            // With no subscribers, only the kind is recorded. The same pattern holds for the other
            // three handlers.
            m_EventKind = eEventKind.Calculate;

            if (CalculateProgress != null)
                CalculateProgress(this, e);
        }

        public event EventHandler<ProgressEventArgs> ClearLinksProgress;
        private void OnClearLinksProgress(object sender, ProgressEventArgs e)
        {
            m_EventKind = eEventKind.ClearLink;

            if (ClearLinksProgress != null)
                ClearLinksProgress(this, e);
        }

        public event EventHandler<ProgressEventArgs> GenerateProgress;
        private void OnGenerateProgress(object sender, ProgressEventArgs e)
        {
            m_EventKind = eEventKind.Generate;

            if (GenerateProgress != null)
                GenerateProgress(this, e);
        }

        public event EventHandler<ProgressEventArgs> UploadProgress;
        private void OnUploadProgress(object sender, ProgressEventArgs e)
        {
            m_EventKind = eEventKind.Upload;

            if (UploadProgress != null)
                UploadProgress(this, e);
        }

        /// <summary>
        /// The add rule is fixed to BNF_AS_ARGUMENT. The resulting node is wrapped in GuardedNode
        /// after ExecuteWithLock returns, outside the lambda.
        /// </summary>
        public void AddNode(string aDeviceCatalogKey, uint aNodeID, out GuardedNode aNode)
        {
            Node pNode = null;

            // A lambda cannot use an out parameter, so the lambda writes into the local pNode and
            // aNode is set from it afterwards.
            CoBrickThread.ExecuteWithLock(() =>
                               {
                                   m_Project.AddNode(aDeviceCatalogKey, aNodeID,
                                                     AddNodeRule.BNF_AS_ARGUMENT, out pNode);
                               });

            aNode = new GuardedNode(pNode);
        }

        public void Calculate(CalculateRule aRules, out ErrorList aErrors)
        {
            // pErrors is copied out in finally, so the caller's aErrors is assigned even when the
            // call throws. It holds whatever the project had set, or null if it set nothing, while
            // the exception still propagates. Generate, Upload, GetObjectLinkList and
            // GetProjectInfo follow the same pattern.
            ErrorList pErrors = null;
                try
                {
                    CoBrickThread.ExecuteWithLock(() =>
                                        {
                                            m_Project.Calculate(aRules, out pErrors);
                                        });
                }
                finally
                {
                    aErrors = pErrors;
                }
        }

        public void ChangeNodeID(uint aNodeID, uint aNewNodeID)
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.ChangeNodeID(aNodeID, aNewNodeID);
                                });
        }

        public void Clear()
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.Clear();
                                });
        }

        public void ClearLinks()
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.ClearLinks();
                                });
        }

        /// <summary>
        /// The clone comes back wrapped in a new GuardedNode, like the results of AddNode and
        /// GetNode.
        /// </summary>
        public void CloneNode(uint aNodeID, uint aNewNodeID, out GuardedNode aClone)
        {
            Node pNode = null;

            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.CloneNode(aNodeID, aNewNodeID, out pNode);
                                });

            aClone = new GuardedNode(pNode);
        }

        /// <summary>
        /// The created object is returned as a plain object, without any wrapper.
        /// </summary>
        public void CreateNWV(bool IsInNotOut, Datatype aDatatype, out object aNWV)
        {
            object pObj = null;

            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.CreateNWV(IsInNotOut, aDatatype, out pObj);
                                });

            aNWV = pObj;
        }

        public void DeleteNode(uint aNodeID)
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.DeleteNode(aNodeID);
                                });
        }
        public void DeleteNWV(ObjectIndex aNWV)
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.DeleteNWV(aNWV);
                                });
        }

        /// <summary>
        /// Nulls the field after disposal, so a second Dispose does nothing. The other methods use
        /// m_Project without a null check, so they must not be called afterwards.
        /// </summary>
        public void Dispose()
        {
            if (m_Project != null)
            {
                CoBrickThread.ExecuteWithLock(() =>
                                    {
                                        m_Project.Dispose();
                                    });
                m_Project = null;
            }
        }

        public void Generate(string aTargetFilenamePath, GenerateRule aRules, out ErrorList aErrors)
        {
            ErrorList pErrors = null;
                try
                {
                    CoBrickThread.ExecuteWithLock(() =>
                                        {
                                            m_Project.Generate(aTargetFilenamePath, aRules, out pErrors);
                                        });
                }
                finally
                {
                    aErrors = pErrors;
                }
        }

        /// <summary>
        /// Unlike the methods that copy out in finally, this one assigns aFoldername only when
        /// ExecuteWithLock returns normally.
        /// </summary>
        public void GetCatalogBasefolder(CatalogKind aCatalog, out string aFoldername)
        {
            string pStr = null;

            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.GetCatalogBasefolder(aCatalog, out pStr);
                                });

            aFoldername = pStr;
        }

        /// <summary>
        /// Each call returns a fresh GuardedNode wrapper, even for the same node id.
        /// </summary>
        public void GetNode(uint aNodeID, out GuardedNode aNode)
        {
            Node pNode = null;

            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.GetNode(aNodeID, out pNode);
                                });

            aNode = new GuardedNode(pNode);
        }

        public void GetObjectLinkList(out object pavLinks)
        {
            object pObj = null;
                try
                {
                    CoBrickThread.ExecuteWithLock(() =>
                                        {
                                            m_Project.GetObjectLinkList(out pObj);
                                        });
                }
                finally
                {
                    pavLinks = pObj;
                }
        }

        public void GetProjectInfo(ProjectInfoKind aProjInfoKind, out object aInfo)
        {
            object variant = null;
                try
                {
                    CoBrickThread.ExecuteWithLock(() =>
                                        {
                                            m_Project.GetProjectInfo(aProjInfoKind, out variant);
                                        });
                }
                finally
                {
                    aInfo = variant;
                }
        }

        public void LinkObject(uint aProdNodeID, ObjectIndex aProdObj, uint aConsNodeID, ObjectIndex aConsObj)
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.LinkObject(aProdNodeID, aProdObj, aConsNodeID, aConsObj);
                                });
        }

        public void Save(bool DoConsolidate)
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.Save(DoConsolidate);
                                });
        }

        public void SetCatalogBasefolder(CatalogKind aCatalog, string aFoldername)
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.SetCatalogBasefolder(aCatalog, aFoldername);
                                });
        }

        public void SetProjectInfo(ProjectInfoKind aProjInfoKind, object aInfo)
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.SetProjectInfo(aProjInfoKind, aInfo);
                                });
        }

        public void UnLinkObject(uint aProdNodeID, ObjectIndex aProdObj, uint aConsNodeID, ObjectIndex aConsObj)
        {
            CoBrickThread.ExecuteWithLock(() =>
                                {
                                    m_Project.UnLinkObject(aProdNodeID, aProdObj, aConsNodeID, aConsObj);
                                });
        }

        /// <summary>
        /// aNodeList is passed through as given, and the out errors follow the same finally pattern
        /// as Calculate.
        /// </summary>
        public void Upload(CatalogKeyToNodeId[] aNodeList, string aUploadFilenamePath, UploadRule aRules, out ErrorList aErrors)
        {
            ErrorList pErrors = null;
                try
                {
                    CoBrickThread.ExecuteWithLock(() =>
                                        {
                                            m_Project.Upload(aNodeList, aUploadFilenamePath, aRules, out pErrors);
                                        });
                }
                finally
                {
                    aErrors = pErrors;
                }
        }
    }
}
