/*
 * Adds contractor and prefix filters to the shared margin-query parameters.
 */
namespace SelroTro.TabelaObrotow.Services.Parameters
{
    class MarginAdjusterParams : MarginAdjusterParamsBase
    {
        public int ContractorId { get; set; }

        public string Prefix { get; set; }
    }
}
