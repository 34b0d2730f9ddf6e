/*
 * Declares a method attribute, allowed several times per method and inherited by overrides, that
 * only stores a contract text and a flag about full states.
 */
using System;
using System.Diagnostics.Contracts;
using JetBrains.Annotations;

namespace wpf_project.Annotations {
    /// <summary>
    /// ReSharper の Contract Annotations 属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public sealed class ContractAnnotationAttribute : Attribute {
        /// <summary>
        /// Delegates to the two-argument constructor, leaving ForceFullStates false.
        /// </summary>
        public ContractAnnotationAttribute([NotNull] String fdt) : this(fdt, false) {
        }

        public ContractAnnotationAttribute([NotNull] String fdt, Boolean forceFullStates) {
            FDT = fdt;
            ForceFullStates = forceFullStates;
        }

        /// <summary>
        /// Setters are private and only the constructor assigns them, so values stay fixed after
        /// construction.
        /// </summary>
        public String FDT { get; private set; }
        // ReSharper disable once UnusedAutoPropertyAccessor.Local
        public Boolean ForceFullStates { get; private set; }
    }
}
