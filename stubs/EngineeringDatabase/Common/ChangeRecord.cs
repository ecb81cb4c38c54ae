// Stand-in for the native change-history log record (CBKECHGHistLog): kept apart from the
// audit-trail record of the same wrapper, which may share its (null) object address.
namespace EngineeringDatabase
{
    internal sealed class ChangeRecord : HistRecord
    {
    }
}
