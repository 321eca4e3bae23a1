namespace SelroTro.TabelaObrotow.Models.Enums
{
    /// <summary>
    /// Turnover table column numbers start at 1. The order of the members sets their positions.
    /// </summary>
    internal enum TurnoversColumns
    {
        PotentialTotalPercent = 1,
        PotentialTotal,
        PotentialMpPercent,
        PotentialMp,
        Quantity,
        Share,
        MarginPercent,
        Margin,
        Gross,
        Net
    }
}
