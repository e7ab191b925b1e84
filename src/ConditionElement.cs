using System;
using System.Collections.Generic;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// An element of a query condition tree: a group of elements or a single condition. A change
    /// of a shown value is raised under the name of the property that displays it.
    /// </summary>
    internal abstract class ConditionElement : NotifyPropertyChanged
    {
        /// <summary>
        /// Raised when the displayed text changes, for Mono's data binding (see ValueChanged).
        /// </summary>
        public event EventHandler DisplayedInfoChanged;

        public abstract IEnumerable<ConditionElement> GetNestedElements();

        public abstract ConditionElementCategory GetElementCategory();

        public abstract string GetDisplayedInfo();

        /// <summary>
        /// Assigns the field and raises the change only when the value differs.
        /// </summary>
        protected void SetProperty<T>(string propertyName, ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;

            field = value;
            OnPropertyChanged(propertyName);

            if (propertyName == "DisplayedInfo") DisplayedInfoChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
