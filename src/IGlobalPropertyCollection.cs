/*
 * Contract for a Guid-keyed registry of global properties, enumerable as pairs and indexed by ID.
 */
using System;
using System.Collections.Generic;

namespace IXRARIO.Expert.Remote
{
    interface IGlobalPropertyCollection : IEnumerable<KeyValuePair<Guid, IGlobalProperty>>
    {
        void RegisterProperty(Guid propertyID, IGlobalProperty property);
        IGlobalProperty this[Guid propertyID] { get; }
    }
}
