/*
 * Releases a project lock held as two native lock objects. The C lock is unlocked first, and the A
 * lock only if that returns 0. The first nonzero native status is returned; 0 means both were
 * released.
 */
namespace CENTUMVP.ENG.UTY.HISCVLIB
{
    public class CBKEEdaLockAdpt
    {
        private unsafe CBKEEdaLock* m_projectLockC = null;

        private unsafe CBKEEdaLock* m_projectLockA = null;

        public CBKEEdaLockAdpt()
        {
        }

        public int ProjectUnlock()
        {
            // The unsigned status is cast to int, so any code above int.MaxValue comes out
            // negative.
            int ret = (int)ProjectUnLockAdpt();
            return ret;
        }

        private unsafe uint ProjectUnLockAdpt()
        {
            uint ret = 0, retNew;

            // If either pointer is null, neither unlock is tried and a fixed nonzero code is
            // returned.
            if ((m_projectLockC == null) || (m_projectLockA == null))
            {
                retNew = 536871179u;
            }
            else
            {
                ret = CENTUMVP.ENG.UTY.HISCVLIB.Module1.CBKEEdaLock_Unlock(m_projectLockC);

                if (ret != 0u)
                {
                    retNew = ret;
                }
                else
                {
                    // Reached only after C unlocked with status 0; if A then fails, C stays
                    // unlocked.
                    ret = CENTUMVP.ENG.UTY.HISCVLIB.Module1.CBKEEdaLock_Unlock(m_projectLockA);

                    if (ret != 0u)
                    {
                        retNew = ret;
                    }
                    else
                    {
                        retNew = 0u;
                    }
                }
            }
            return retNew;
        }

    }
}
