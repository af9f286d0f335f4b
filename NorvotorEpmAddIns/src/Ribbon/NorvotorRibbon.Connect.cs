using System.Collections.Generic;
using Norvotor.Epm.AddIns.Peregrine;

namespace Norvotor.Epm.Addins.Ribbon
{
    /// <summary>
    /// The NORVOTOR ribbon tab: GetCustomUI gives its XML to the host, the host calls back the buttons' actions and images.
    /// </summary>
    public partial class NorvotorRibbon
    {
        public NorvotorRibbon()
        {
            _idMacroLookUp = new Dictionary<string, string>();
        }

        /// <summary>
        /// The ribbon of the add-in, sharing the add-in's Service Center controller.
        /// </summary>
        internal NorvotorRibbon(PeregrineController peregrine)
            : this()
        {
            // This ribbon disposes the shared controller; the add-in only drops its own reference
            // to it.
            _peregrine = peregrine;
        }

        public void Dispose()
        {
            if (SearchSta != null)
            {
                SearchSta.Dispose();
                // Fields are cleared so a second Dispose does nothing.
                SearchSta = null;
            }

            if (_peregrine != null)
            {
                _peregrine.Dispose();
                _peregrine = null;
            }
        }
    }
}
