namespace SelroTro.TabelaObrotow.Models.Enums
{
    /// <summary>
    /// The details table's trailing columns, counted back from its end: the column of each member
    /// is Columns.Count minus its value, so PotentialTotalPercent is the last one.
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
