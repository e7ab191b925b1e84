/*
 * Defines the conditions that pair an operation with a value. Each change is raised as a
 * DisplayedInfo change, so a node bound to DisplayedInfo redraws its text. The chemical element
 * condition limits its value to the symbols that reflection reads from the fields of Elements.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// A condition of any kind: its name, an operation of TOperation, edited through
    /// EnumTypeConverter, and a value of TValue. Its displayed text is "name operation value".
    /// </summary>
    internal class ConditionInfo<TOperation, TValue> : ConditionOperationInfo
    {
        public ConditionInfo(string name, ConditionElementCategory category, TOperation operation, TValue value)
            : base(name, category)
        {
            operation_ = operation;
            value_ = value;
        }

        [Category("General")]
        [PropertyOrder(2)]
        [DisplayName("Operation")]
        [TypeConverter(typeof(EnumTypeConverter))]
        public TOperation Operation
        {
            get { return operation_; }
            // The change is raised under DisplayedInfo, the property that ConditionNodeWrapper
            // binds a node's Text to. SetProperty raises nothing when the new operation equals the
            // old one.
            set { SetProperty("DisplayedInfo", ref operation_, value); }
        }

        [Category("General")]
        [PropertyOrder(3)]
        [DisplayName("Value")]
        public virtual TValue Value
        {
            get { return value_; }
            set { SetProperty("DisplayedInfo", ref value_, value); }
        }

        public override string GetDisplayedInfo()
        {
            // The operation is shown through the same EnumTypeConverter the grid uses. A null
            // value leaves the last part of the text empty.
            return String.Format("{0} {1} {2}", Name, new EnumTypeConverter(typeof(TOperation)).ConvertToString(operation_), value_);
        }

        public override ConditionOperationInfo Copy()
        {
            // Building the copy through the constructor gives it the same category and values,
            // with no event subscribers.
            return new ConditionInfo<TOperation, TValue>(Name, GetElementCategory(), operation_, value_);
        }

        private TOperation operation_;
        private TValue value_;
    }

    /// <summary>
    /// The chemical element condition: the value is one of the elements' symbols.
    /// </summary>
    internal class ChemicalElementConditionInfo : ConditionInfo<BooleanRelationOperations, string>
    {
        /// <summary>
        /// Starts on the first symbol, so Values must not be empty.
        /// </summary>
        public ChemicalElementConditionInfo()
            : base("Chemical Element", ConditionElementCategory.BOOLEAN_OPERATION, BooleanRelationOperations.EQUAL_TO, ChemicalSymbols.Values[0])
        {
        }

        /// <summary>
        /// Overrides Value only to attach the symbol converter. The base setter still raises the
        /// change.
        /// </summary>
        [TypeConverter(typeof(ChemicalSymbols.Converter))]
        public override string Value
        {
            get { return base.Value; }
            set { base.Value = value; }
        }

        public override ConditionOperationInfo Copy()
        {
            // The initializer runs the setters on the new object. Any change it raises has no
            // subscriber yet.
            return new ChemicalElementConditionInfo { Operation = Operation, Value = Value };
        }
    }

    /// <summary>
    /// The symbols of ChemicalElements, in its order, and the converter that offers them.
    /// </summary>
    internal abstract class ChemicalSymbols : ChemicalElements
    {
        /// <summary>
        /// Keeps the order in which GetFields returns the public static fields. Every such field
        /// must carry TypeSymbolAttribute, or the lookup yields null and the cast value is
        /// dereferenced.
        /// </summary>
        public static readonly string[] Values = typeof(Elements).GetFields(BindingFlags.Public | BindingFlags.Static)
            .Select(field => ((TypeSymbolAttribute)Attribute.GetCustomAttribute(field, typeof(TypeSymbolAttribute))).Value).ToArray();

        internal class Converter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Exclusive values make the grid offer only the listed symbols, with no free text.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new StandardValuesCollection(Values);
            }
        }
    }
}
