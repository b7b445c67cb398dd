/*
 * A class-only, non-inherited, single-use attribute that records one Type, stored as given and
 * read back through Constraint.
 */
using System;

namespace InstallerUIEngine.Interactivity {
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class TypeConstraintAttribute : Attribute {
        public Type Constraint { get; private set; }

        public TypeConstraintAttribute(Type constraint) {
            this.Constraint = constraint;
        }
    }
}
