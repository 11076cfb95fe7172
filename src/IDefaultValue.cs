namespace BrariVan.Application.Framework.WinForms {

    /// <summary>
    /// Container of <see cref="DefaultValue"/> and the methods using that value like <see cref="SetDefault"/>.
    /// </summary>
    internal interface IDefaultValue {
        /// <summary>
        /// Default value. Expects the specified value to be parseable to express a valid value of the value type.
        /// </summary>
        string DefaultValue { get; set; }
        /// <summary>
        /// Sets the underlying value to the specified default value. The <see cref="DefaultValue"/> is expected to be parseable.
        /// </summary>
        void SetDefault();
    }
}
