/*
 * Defines a periodic-table enumeration in which each member carries its chemical symbol through an
 * attribute, plus the attribute type that holds that symbol. The enum is nested as protected
 * inside an abstract class, so only derived classes can name it, and the outer class cannot be
 * instantiated. A member's symbol is not part of its integer value and must be read back through
 * reflection on the enum field's TypeSymbolAttribute. The enum has 118 members, valued 0 to 117.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Abstract and holding nothing but the nested enum, so it serves only as a base through which
    /// derived classes reach Elements.
    /// </summary>
    abstract class ChemicalElements
    {
        /// <summary>
        /// Members are grouped by periodic-table column, not by atomic number: the alkali metals
        /// come first, then the other groups, and the lanthanides and actinides come last. No
        /// explicit values are assigned, so each member's integer value is its position in this
        /// list. Inserting or reordering members changes those numbers for every element after the
        /// change. For example, Hydrogen is 0, Lithium is 1 and Helium is 83.
        /// </summary>
        protected enum Elements
        {
            /// <summary>
            /// Each symbol is tied to its member only by the attribute on the same line, and a
            /// mistyped symbol string still compiles, so it shows up only where the symbol is read.
            /// </summary>
            [TypeSymbol("H")]   Hydrogen,
            [TypeSymbol("Li")]  Lithium,
            [TypeSymbol("Na")]  Sodium,
            [TypeSymbol("K")]   Potassium,
            [TypeSymbol("Rb")]  Rubidium,
            [TypeSymbol("Cs")]  Caesium,
            [TypeSymbol("Fr")]  Francium,
            /// <summary>
            /// The second column starts here at value 7, directly after Francium at 6.
            /// </summary>
            [TypeSymbol("Be")]  Beryllium,
            [TypeSymbol("Mg")]  Magnesium,
            [TypeSymbol("Ca")]  Calcium,
            [TypeSymbol("Sr")]  Strontium,
            [TypeSymbol("Ba")]  Barium,
            [TypeSymbol("Ra")]  Radium,
            /// <summary>
            /// This column holds Scandium, Yttrium, Lutetium and Lawrencium, while Lanthanum and
            /// Actinium are placed with their series at the end instead.
            /// </summary>
            [TypeSymbol("Sc")]  Scandium,
            [TypeSymbol("Y")]   Yttrium,
            [TypeSymbol("Lu")]  Lutetium,
            [TypeSymbol("Lr")]  Lawrencium,
            [TypeSymbol("Ti")]  Titanium,
            [TypeSymbol("Zr")]  Zirconium,
            [TypeSymbol("Hf")]  Hafnium,
            [TypeSymbol("Rf")]  Rutherfordium,
            [TypeSymbol("V")]   Vanadium,
            [TypeSymbol("Nb")]  Niobium,
            [TypeSymbol("Ta")]  Tantalum,
            [TypeSymbol("Db")]  Dubnium,
            [TypeSymbol("Cr")]  Chromium,
            [TypeSymbol("Mo")]  Molybdenum,
            [TypeSymbol("W")]   Tungsten,
            [TypeSymbol("Sg")]  Seaborgium,
            [TypeSymbol("Mn")]  Manganese,
            [TypeSymbol("Tc")]  Technetium,
            [TypeSymbol("Re")]  Rhenium,
            [TypeSymbol("Bh")]  Bohrium,
            [TypeSymbol("Fe")]  Iron,
            [TypeSymbol("Ru")]  Ruthenium,
            [TypeSymbol("Os")]  Osmium,
            [TypeSymbol("Hs")]  Hassium,
            [TypeSymbol("Co")]  Cobalt,
            [TypeSymbol("Rh")]  Rhodium,
            [TypeSymbol("Ir")]  Iridium,
            [TypeSymbol("Mt")]  Meitnerium,
            [TypeSymbol("Ni")]  Nickel,
            [TypeSymbol("Pd")]  Palladium,
            [TypeSymbol("Pt")]  Platinum,
            [TypeSymbol("Ds")]  Darmstadtium,
            [TypeSymbol("Cu")]  Copper,
            [TypeSymbol("Ag")]  Silver,
            [TypeSymbol("Au")]  Gold,
            [TypeSymbol("Rg")]  Roentgenium,
            [TypeSymbol("Zn")]  Zinc,
            [TypeSymbol("Cd")]  Cadmium,
            [TypeSymbol("Hg")]  Mercury,
            /// <summary>
            /// Symbols run from one to three characters, as Uub here shows, so code that parses or
            /// lays out symbols cannot assume at most two letters.
            /// </summary>
            [TypeSymbol("Uub")] Ununbium,
            [TypeSymbol("B")]   Boron,
            [TypeSymbol("Al")]  Aluminium,
            [TypeSymbol("Ga")]  Gallium,
            [TypeSymbol("In")]  Indium,
            [TypeSymbol("Tl")]  Thallium,
            [TypeSymbol("Uut")] Ununtrium,
            [TypeSymbol("C")]   Carbon,
            [TypeSymbol("Si")]  Silicon,
            [TypeSymbol("Ge")]  Germanium,
            [TypeSymbol("Sn")]  Tin,
            [TypeSymbol("Pb")]  Lead,
            [TypeSymbol("Uuq")] Ununquadium,
            [TypeSymbol("N")]   Nitrogen,
            [TypeSymbol("P")]   Phosphorus,
            [TypeSymbol("As")]  Arsenic,
            [TypeSymbol("Sb")]  Antimony,
            [TypeSymbol("Bi")]  Bismuth,
            [TypeSymbol("Uup")] Ununpentium,
            [TypeSymbol("O")]   Oxygen,
            [TypeSymbol("S")]   Sulfur,
            [TypeSymbol("Se")]  Selenium,
            [TypeSymbol("Te")]  Tellurium,
            [TypeSymbol("Po")]  Polonium,
            [TypeSymbol("Uuh")] Ununhexium,
            [TypeSymbol("F")]   Fluorine,
            [TypeSymbol("Cl")]  Chlorine,
            [TypeSymbol("Br")]  Bromine,
            [TypeSymbol("I")]   Iodine,
            [TypeSymbol("At")]  Astatine,
            [TypeSymbol("Uus")] Ununseptium,
            /// <summary>
            /// The noble-gas column runs from Helium at 83 to Ununoctium at 89.
            /// </summary>
            [TypeSymbol("He")]  Helium,
            [TypeSymbol("Ne")]  Neon,
            [TypeSymbol("Ar")]  Argon,
            [TypeSymbol("Kr")]  Krypton,
            [TypeSymbol("Xe")]  Xenon,
            [TypeSymbol("Rn")]  Radon,
            [TypeSymbol("Uuo")] Ununoctium,
            /// <summary>
            /// The lanthanides run from 90 (Lanthanum) to 103 (Ytterbium), and the actinides from
            /// 104 (Actinium) to 117 (Nobelium), which is the last value.
            /// </summary>
            [TypeSymbol("La")]  Lanthanum,
            [TypeSymbol("Ce")]  Cerium,
            [TypeSymbol("Pr")]  Praseodymium,
            [TypeSymbol("Nd")]  Neodymium,
            [TypeSymbol("Pm")]  Promethium,
            [TypeSymbol("Sm")]  Samarium,
            [TypeSymbol("Eu")]  Europium,
            [TypeSymbol("Gd")]  Gadolinium,
            [TypeSymbol("Tb")]  Terbium,
            [TypeSymbol("Dy")]  Dysprosium,
            [TypeSymbol("Ho")]  Holmium,
            [TypeSymbol("Er")]  Erbium,
            [TypeSymbol("Tm")]  Thulium,
            [TypeSymbol("Yb")]  Ytterbium,
            [TypeSymbol("Ac")]  Actinium,
            [TypeSymbol("Th")]  Thorium,
            [TypeSymbol("Pa")]  Protactinium,
            [TypeSymbol("U")]   Uranium,
            [TypeSymbol("Np")]  Neptunium,
            [TypeSymbol("Pu")]  Plutonium,
            [TypeSymbol("Am")]  Americium,
            [TypeSymbol("Cm")]  Curium,
            [TypeSymbol("Bk")]  Berkelium,
            [TypeSymbol("Cf")]  Californium,
            [TypeSymbol("Es")]  Einsteinium,
            [TypeSymbol("Fm")]  Fermium,
            [TypeSymbol("Md")]  Mendelevium,
            [TypeSymbol("No")]  Nobelium
        }
    }

    /// <summary>
    /// No AttributeUsage is declared, so by the framework defaults it may be placed on any target,
    /// only once per target, and it is inherited.
    /// </summary>
    class TypeSymbolAttribute : Attribute
    {
        /// <summary>
        /// Holds the symbol exactly as passed to the constructor and is never changed afterwards.
        /// </summary>
        private string value_ = null;

        /// <summary>
        /// Accepts any string, including null or empty, without checking it.
        /// </summary>
        public TypeSymbolAttribute(String value)
        {
            value_ = value;
        }

        public String Value { get { return value_; } }
    }
}
