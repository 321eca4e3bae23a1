// Stand-in for the host's export data kinds (SelroTro.Ogolne): the one kind the module names.
namespace SelroTro.Ogolne
{
    public enum TypDanychExport
    {
        FinSob
    }
}
