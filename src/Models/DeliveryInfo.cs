/*
 * Carries the route code held in a contractor profile's delivery data.
 */
namespace SelroTro.TabelaObrotow.Models
{
    public class DeliveryInfo
    {
        public string RouteCode { get; set; }
    }
}
