/*
 * Shared constants for the type codes, prefix count and font name; both type codes hold the same
 * character.
 */
namespace SelroTro.TabelaObrotow
{
    public static class TurnoversConsts
    {
        public const char TurnoverType = 'W';
        public const char ContractorType = 'W';
        public const int PrefixesQuantity = 4;
        public const string FontName = "Arial";
    }
}
