namespace InstallerWPFUI
{
    /// <summary>
    /// A list of return values indicating types of errors when the components page returns at initialization
    /// </summary>
    public enum PageChooseComponentsInitResult
    {
        /// <summary>
        /// The UI proceeded with no errors
        /// </summary>
        Success = 0x1,
        /// <summary>
        /// All products are already registered.
        /// </summary>
        AllProductsRegistered = 0x2,
        /// <summary>
        /// None of the products are registered.
        /// </summary>
        NoRegisteredProducts = 0x4,
        
    }
}
