/*
 * Disposable Guid-keyed collection of UI controls that exposes one selected ID and selects
 * controls by ID.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace IXRARIO.Expert.Remote
{
    internal interface IUIControlCollection : IEnumerable<KeyValuePair<Guid, IUIControl>>, IDisposable
    {
        IUIControl Select(Guid controlID);

        IUIControl this[Guid controlID] { get; }

        Guid SelectedID { get; }
    }
}
