// Stand-in for the host's grouping of the turnover details (SelroTro.Ogolne): the callers name the
// contractor grouping (combo index 0) and the prefix grouping (index 1) in several ways.
namespace SelroTro.Ogolne
{
    public enum TurnoversGrouping
    {
        Contractors = 0,
        Contractor = Contractors,
        ByContractor = Contractors,
        Prefixes = 1,
        Item = Prefixes,
        ByPrefix = Prefixes,
        Supervisors = Prefixes
    }
}
