/*
 * Carries field values keyed by property name, which DicToModel reads.
 */
using System.Collections.Generic;

namespace DORDEBEX_Core
{
    public class SaveModel
    {
        public Dictionary<string, object> MainData { get; set; }
    }
}
