/*
 * One dated point of a turnover graph, with its margin and worth.
 */
using System;

namespace SelroTro.TabelaObrotow.Models.TurnoverInfo
{
    internal class TurnoversGraphInfo
    {
        public DateTime TurnoverDate { get; set; }
        public TurnoverBasis BasicInfo { get; set; } = new TurnoverBasis();
    }
}
