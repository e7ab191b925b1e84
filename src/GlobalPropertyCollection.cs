using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Global property interface class
    /// </summary>
    internal interface IGlobalProperty
    {
        /// <summary>
        /// Gets property name.
        /// </summary>
        string PropertyName { get; }
        /// <summary>
        /// Gets or sets value.
        /// </summary>
        object Value { get; set; }
    }

    /// <summary>
    /// Manages global properties.
    /// </summary>
    internal class GlobalPropertyCollection :
        IGlobalPropertyCollection,
        IEnumerable<KeyValuePair<Guid, IGlobalProperty>>,
        System.Collections.IEnumerable
    {
        #region Monitor
        // Mapper from property ID to property
        private Dictionary<Guid, IGlobalProperty> propertyMapper_ = null;

        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the GlobalPropertyCollection class.
        /// </summary>
        public GlobalPropertyCollection()
        {
            // Creates the property mapper
            propertyMapper_ = new Dictionary<Guid, IGlobalProperty>();

            // Registers all global properties
            this.RegisterProperty(Constants.GlobalProperties.ExitID, new ExitProperty());
            // Each ID may be registered only once; a second registration of the same ID throws
            // ArgumentOutOfRangeException, so adding a property here must use a new ID.
            this.RegisterProperty(Constants.GlobalProperties.ConnectedID, new ConnectedProperty());
            this.RegisterProperty(Constants.GlobalProperties.MainCaptionID, new MainCaptionProperty());
            // SelectedControlProperty is not registered here, so looking up its ID through the
            // indexer throws ArgumentOutOfRangeException.
            this.RegisterProperty(Constants.GlobalProperties.MainMenuItemsID, new MainMenuItemsProperty());
            this.RegisterProperty(Constants.GlobalProperties.SelectedObjectID, new SelectedObjectProperty());
            this.RegisterProperty(Constants.GlobalProperties.StatusControlsID, new StatusControlsProperty());
            this.RegisterProperty(Constants.GlobalProperties.UserInfoID, new UserInfoProperty());
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns an enumerator that iterates through the property collection.
        /// </summary>
        /// <returns>Enumeration collection.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator forwards to the generic one so that both walk the same
            // dictionary.
            return GetEnumerator();
        }

        /// <summary>
        /// Gets enumerator.
        /// </summary>
        /// <returns>Enumerator.</returns>
        public IEnumerator<KeyValuePair<Guid, IGlobalProperty>> GetEnumerator()
        {
            // Dictionary order is not guaranteed, so callers must not rely on registration order
            // when enumerating.
            return propertyMapper_.GetEnumerator();
        }
        
        /// <summary>
        /// Registers a global property.
        /// </summary>
        /// <param name="propertyID">Property ID.</param>
        /// <param name="property">Global property.</param>
        public void RegisterProperty(Guid propertyID, IGlobalProperty property)
        {
            // If this ID is already registered, throw an exception
            if (propertyMapper_.ContainsKey(propertyID))
                throw new ArgumentOutOfRangeException("propertyID");

            // Add mapping
            propertyMapper_.Add(propertyID, property);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets an item by property ID.
        /// </summary>
        /// <param name="propertyID">Property ID.</param>
        /// <returns>Global property.</returns>
        public IGlobalProperty this[Guid propertyID]
        {
            // An unknown ID throws ArgumentOutOfRangeException rather than returning null, so
            // callers need no null check but must use registered IDs.
            get 
            {
                // If this ID is not registered, throw an exception
                if (!propertyMapper_.ContainsKey(propertyID))
                    throw new ArgumentOutOfRangeException("propertyID");

                // Returns global property
                return propertyMapper_[propertyID];                
            }
        }
        #endregion
    }

    /// <summary>
    /// Global proeprty which indicates whether connection has been sucessfully made.
    /// </summary>
    internal class ConnectedProperty : GlobalProperty<bool>
    {
        /// <summary>
        /// Converts an object to property value.
        /// </summary>
        /// <param name="value">Object value.</param>
        /// <returns>Boolean value.</returns>
        protected override bool ConvertValue(object value)
        {
            // Convert.ToBoolean treats null as false and throws FormatException for strings other
            // than "True" or "False".
            return Convert.ToBoolean(value);
        }
    }

    /// <summary>
    /// Global proeprty which manages main caption.
    /// </summary>
    internal class MainCaptionProperty : GlobalProperty<string>
    {
        /// <summary>
        /// Converts an object to property value.
        /// </summary>
        /// <param name="value">Object value.</param>
        /// <returns>String.</returns>
        protected override string ConvertValue(object value)
        {
            // Convert.ToString turns null into an empty string, so the caption is never null after
            // conversion.
            return Convert.ToString(value);
        }
    }

    /// <summary>
    /// Global proeprty which manages main menu items.
    /// </summary>
    internal class MainMenuItemsProperty : GlobalProperty<ToolStripItem[]>
    {
        /// <summary>
        /// Converts an object to property value.
        /// </summary>
        /// <param name="value">Object value.</param>
        /// <returns>Tool strip item collection.</returns>
        protected override ToolStripItem[] ConvertValue(object value)
        {
            // Null and DBNull both become null, so a missing menu is stored as null rather than
            // causing a failed cast.
            if (object.ReferenceEquals(value, null) ||
                object.ReferenceEquals(value, DBNull.Value))
                return null;
            else return (ToolStripItem[])value;
        }
    }

    /// <summary>
    /// Global proeprty which manages current selected object.
    /// </summary>
    internal class SelectedObjectProperty : GlobalProperty<object>
    {
        /// <summary>
        /// Converts an object to property value.
        /// </summary>
        /// <param name="value">Object value.</param>
        /// <returns>Object.</returns>
        protected override object ConvertValue(object value)
        {
            // The value is stored unchanged, so DBNull.Value stays DBNull here, unlike the array
            // and control properties.
            return value;
        }
    }

    /// <summary>
    /// Global proeprty which manages current selected control.
    /// </summary>
    internal class SelectedControlProperty : GlobalProperty<Control>
    {
        /// <summary>
        /// Converts an object to property value.
        /// </summary>
        /// <param name="value">Object value.</param>
        /// <returns>Control.</returns>
        protected override Control ConvertValue(object value)
        {
            // Null and DBNull map to null; any other non-Control value throws
            // InvalidCastException.
            if (object.ReferenceEquals(value, null) ||
                object.ReferenceEquals(value, DBNull.Value))
                return null;
            else return (Control)value;
        }
    }

    /// <summary>
    /// Global proeprty which manages status bar items.
    /// </summary>
    internal class StatusControlsProperty : GlobalProperty<ToolStripItem[]>
    {
        /// <summary>
        /// Converts an object to property value.
        /// </summary>
        /// <param name="value">Object value.</param>
        /// <returns>Tool strip item collection.</returns>
        protected override ToolStripItem[] ConvertValue(object value)
        {
            // A null value casts to null, but DBNull.Value throws InvalidCastException here
            // because it has no special case.
            return (ToolStripItem[])value;
        }
    }

    /// <summary>
    /// Stores information of the current user.
    /// </summary>
    internal class UserInformation
    {
        #region Monitor
        /// <summary>
        /// Instances are immutable once built; replacing user details means storing a new
        /// UserInformation.
        /// </summary>
        private Guid connectionID_ = Guid.Empty;
        private string userName_ = null;
        private bool userRegistered_ = false;
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the UserInformation class.
        /// </summary>
        /// <param name="connectionID">Connection ID.</param>
        /// <param name="userName">User name.</param>
        /// <param name="userRegistered">Boolean value which indicates whether user registers.</param>
        public UserInformation(Guid connectionID, string userName, bool userRegistered)
        {
            connectionID_ = connectionID;
            userName_ = userName;
            userRegistered_ = userRegistered;
        }
        #endregion
        #region Properties
        public Guid ConnectionID
        {
            get { return connectionID_; }
        }

        public string Name
        {
            get { return userName_; }
        }

        public bool UserRegistered
        {
            get { return userRegistered_; }
        }
        #endregion
    }

    /// <summary>
    /// Global proeprty which manages user information.
    /// </summary>
    internal class UserInfoProperty : GlobalProperty<UserInformation>
    {
        /// <summary>
        /// Converts an object to property value.
        /// </summary>
        /// <param name="value">Object value.</param>
        /// <returns>UserInformation.</returns>
        protected override UserInformation ConvertValue(object value)
        {
            // Null or DBNull yields a placeholder user with an empty ID, empty name and not
            // registered, so readers of this property never get null.
            if (object.ReferenceEquals(value, null) || 
                object.ReferenceEquals(value, DBNull.Value))
                return new UserInformation(Guid.Empty, String.Empty, false);
            else return (UserInformation)value;
        }
    }
}
