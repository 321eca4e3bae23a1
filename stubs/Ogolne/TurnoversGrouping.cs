// Stand-in for the host's grouping of the turnover details (SelroTro.Ogolne): the contractor
// grouping (combo index 0) and the prefix grouping (index 1).
namespace SelroTro.Ogolne
{
    public enum TurnoversGrouping
    {
        Contractors,
        Prefixes
    }
}
