namespace SelroTro.TabelaObrotow.Models.Enums
{
    /// <summary>
    /// Numbering starts at 3, so Net sits in the third column.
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
