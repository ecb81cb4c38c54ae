// Stand-in for the native C++ class CBKHAlarmSetpointCheckOpeMark of the alarm-setpoint FCS read
// (the check of operation marks), which can't be had here. Part 005 only holds it by pointer.
namespace Welbetor.IA.iPCS.CENTUMVP.HIS.AlarmSetpoint.FCSReadBeforeWrite.CheckOpeMark
{
    internal struct CBKHAlarmSetpointCheckOpeMark
    {
    }
}
