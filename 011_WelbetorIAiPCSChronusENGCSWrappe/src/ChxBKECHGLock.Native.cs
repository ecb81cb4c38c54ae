namespace Welbetor.IA.iPCS.ChronusENG.CSWrapper
{
    public partial class ChxBKECHGLock
    {
        /// <summary>
        /// Destroys and frees the project lock and the backup lock, each if held; clearing the
        /// fields makes a second call do nothing. Releasing the objects does not unlock.
        /// </summary>
        private unsafe void Deinitialize()
        {
            if (m_pBKEEdaProjectLock != null)
            {
                Module1.CBKEEdaLock_Destructor(m_pBKEEdaProjectLock);
                Module1.OperatorDelete(m_pBKEEdaProjectLock);
                m_pBKEEdaProjectLock = null;
            }
            if (m_pBKEEdaBackupLock != null)
            {
                Module1.CBKEEdaLock_Destructor(m_pBKEEdaBackupLock);
                Module1.OperatorDelete(m_pBKEEdaBackupLock);
                m_pBKEEdaBackupLock = null;
            }
        }
    }
}
