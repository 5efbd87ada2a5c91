// Stand-in for the auto-complete text box library's provider interface (no registry serves the
// library): the one member that SimpleStaticDataProvider implements.
using System.Collections.Generic;

namespace dragonz.actb.provider
{
    public interface IAutoCompleteDataProvider
    {
        IEnumerable<string> GetItems(string textPattern);
    }
}
