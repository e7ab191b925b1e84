/*
 * Generic read of a typed property value, plus a parameterless reset.
 */
#region Using directives

#endregion

namespace IXRARIO.Expert.Remote
{
    internal interface IPropertyValueGetter<T>
    {
        T GetPropertyValue();

        void ResetProperty();
    }
}
