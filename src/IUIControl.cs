/*
 * Disposable UI control identified by Guid, with name, description, initialization and selection
 * members.
 */
#region Using directives
using System;
#endregion

namespace IXRARIO.Expert.Remote
{
    internal interface IUIControl : IDisposable
    {
        Guid ControlID { get; }
        string ControlName { get; }
        string ControlDescription { get; }

        void Initialize();

        void SelectControl();
    }
}
