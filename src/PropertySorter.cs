using System;
using System.ComponentModel;
using System.Collections;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Manages sorting of property.
    /// </summary>
    internal class PropertySorter : ExpandableObjectConverter
    {
        /// <summary>
        /// Gets a boolean value indicating whether property supports by list index or not.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <returns>Boolean value.</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the designer ask GetProperties for the child properties.
            return true;
        }

        /// <summary>
        /// Gets a collection of properties that have sort order attribute.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="value">Value.</param>
        /// <param name="attributes">Attribute array.</param>
        /// <returns>PropertyDescriptorCollection.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context,
                                                                   object value, Attribute[] attributes)
        {
            // propertyNames holds the sorted names; orderedProperties holds the name and order pairs
            // used for sorting.
            ArrayList propertyNames = new ArrayList();
            ArrayList orderedProperties = new ArrayList();

            // Iterate each property
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(value, attributes);
            // A property without PropertyOrderAttribute gets order 0, so it sorts among attributed
            // properties that also use 0.
            foreach (PropertyDescriptor currProp in props)
            {
                // If this property has sort order, add to order properties
                Attribute att = currProp.Attributes[typeof(PropertyOrderAttribute)];
                if (att != null)
                {
                    PropertyOrderAttribute sortAtt = (PropertyOrderAttribute)att;
                    // The sort order comes from PropertyOrderComparator's comparison of these name
                    // and order pairs.
                    orderedProperties.Add(new PropertyOrderComparator(currProp.Name, sortAtt.Order));
                }
                // Otherwise use zero order
                else orderedProperties.Add(new PropertyOrderComparator(currProp.Name, 0));
            }

            // Sort properties according to order attribute
            orderedProperties.Sort();

            // Iterate result, and add the name of each property
            foreach (PropertyOrderComparator orderedProperty in orderedProperties)
                propertyNames.Add(orderedProperty.Name);

            // Sort properties
            return props.Sort((string[])propertyNames.ToArray(typeof(string)));
        }
    }
}
