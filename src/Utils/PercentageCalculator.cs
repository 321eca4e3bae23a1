/*
 * Computes percentages as a quotient times 100, returning 0 instead of dividing whenever the
 * divisor is zero. Argument order matters, since each method divides by a different one of its two
 * arguments.
 */
namespace SelroTro.TabelaObrotow.Utils
{
    internal static class PercentageCalculator
    {
        public static decimal GetMarginPercentage(decimal netWorth, decimal margin)
        {
            // A margin of 30 on a net worth of 200 gives (30 / 200) * 100 = 15.
            return netWorth != 0 ? (margin / netWorth) * 100 : 0;
        }

        public static decimal GetDepotDifferencePercentage(decimal depotNetWorth, decimal depotPzNetWorth)
        {
            // A depot net of 200 and a PZ net of 150 give ((200 - 150) / 200) * 100 = 25; a PZ
            // value above the depot value yields a negative result.
            return depotNetWorth != 0 ? ((depotNetWorth - depotPzNetWorth) / depotNetWorth) * 100 : 0;
        }

        public static decimal GetSharePercentage(decimal netWorth, decimal turnoverValue)
        {
            // The divisor is the second argument, turnoverValue, not netWorth.
            return turnoverValue != 0 ? (netWorth / turnoverValue) * 100 : 0;
        }

        public static decimal GetPotentialSelroTroPercentage(decimal netWorth, decimal potentialMp)
        {
            return potentialMp != 0 ? (netWorth / potentialMp) * 100 : 0;
        }

        public static decimal GetTotalPotentialPercentage(decimal netWorth, decimal totalPotential)
        {
            return totalPotential != 0 ? (netWorth / totalPotential) * 100 : 0;
        }
    }
}
