/*
 * Lets a tree-node wrapper act as a Windows Forms binding target for its wrapped ConditionElement.
 * The binding context and the binding collection are created on first read, so a derived
 * constructor can add bindings right away. Dispose clears any bindings and then raises Disposed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    internal abstract class BindableTreeNodeWrapper : TreeNodeWrapper, IBindableComponent, IDisposable
    {
        public BindableTreeNodeWrapper(ConditionElement wrappedElement)
        :base(wrappedElement)
        {
        }

        #region [-------- IDisposable members --------]
        public event EventHandler Disposed
        {
            add => disposedHandler_ += value;
            remove => disposedHandler_ -= value;
        }

        public void Dispose()
        {
            // If DataBindings was never read, there is nothing to clear. Otherwise the bindings
            // are cleared before Disposed is raised, so listeners see a wrapper with no live
            // bindings.
            if (dataBindings_ != null) { dataBindings_.Clear(); }

            // Copying the delegate to a local keeps a concurrent unsubscribe from making it null
            // between the check and the call.
            var handler = disposedHandler_; if (handler != null) handler(this, EventArgs.Empty);
        }
        #endregion


        #region [-------- IBindableComponent members --------]
        [Browsable(false)]
        public BindingContext BindingContext
        {
            get
            {
                // Created on first read, so a wrapper outside any form still has a context. A
                // context assigned through the setter is kept instead.
                if (bindingContext_ == null) bindingContext_ = new BindingContext();
                return bindingContext_;
            }
            set => bindingContext_ = value;
        }

        [Browsable(false)]
        public ControlBindingsCollection DataBindings
        {
            get
            {
                // The collection is built with this wrapper as its owner, so bindings added to it
                // set properties such as Text on the wrapper itself.
                if (dataBindings_ == null) dataBindings_ = new ControlBindingsCollection(this);
                return dataBindings_;
            }
            set => dataBindings_ = value;
        }


        #endregion


        #region [-------- IComponent members --------]
        [Browsable(false)]
        public ISite Site
        {
            get => site_;
            set => site_ = value;
        }
        #endregion


        // EVENTS : --------------------------------------------------------------
        EventHandler disposedHandler_ = null;

        // ATTRIBUTES : -----------------------------------------------------------
        ISite site_ = null;
        BindingContext bindingContext_ = null;
        ControlBindingsCollection dataBindings_ = null;
    }
}
