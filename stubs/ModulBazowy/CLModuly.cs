// Stand-in for the host program's module registry (SelroTro.ModulBazowy): the modules the host
// has loaded, by name. Only the documents module is registered here.
using System;
using System.Collections.Generic;

namespace SelroTro.ModulBazowy
{
    public class CLModuly
    {
        public static readonly Dictionary<string, CLModuly> ListaModulow = new Dictionary<string, CLModuly>
        {
            ["Dokumenty"] = new CLModuly(typeof(FmDokumenty))
        };

        private readonly Type _typFormy;

        private CLModuly(Type typFormy)
        {
            _typFormy = typFormy;
        }

        public FmModulBazowy CreateInstance(object o)
        {
            return (FmModulBazowy)Activator.CreateInstance(_typFormy, o);
        }
    }
}
