// Stand-in for the native C++ class CBKHASPReadOpeMarkPDBH of the alarm-setpoint FCS read (the
// reader of operation marks through the process database), which can't be had here. Part 005
// holds it by pointer; nothing here creates one, so Cleanup and Cancel do nothing.
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.FCSReadBeforeWrite.PDBH
{
    internal struct CBKHASPReadOpeMarkPDBH
    {
        public void Cleanup()
        {
        }

        public void Cancel()
        {
        }
    }
}
