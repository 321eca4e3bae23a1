namespace SelroTro.TabelaObrotow.Models.Enums
{
    /// <summary>
    /// Numbering starts at 3, after the period, from-date and to-date columns.
    /// </summary>
    internal enum TurnoversTimePeriodColumns
    {
        Net = 3,
        Gross,
        Margin,
        MarginPercent,
        Quantity
    }
}
