/*
 * Builds the EULA page's base view model from a fixed two-entry list of EulaComponent values, each
 * pairing a component name with its agreement text. The first entry carries a multi-paragraph text
 * and the second a one-line text, so both a long and a short agreement can be displayed.
 */
using System.Linq;

namespace InstallerWPFUI {
    /// <summary>
    /// Adds no members of its own: all behavior comes from PageEulaViewModel, and the constructor
    /// only chooses the components it receives.
    /// </summary>
    class PageEulaViewModelDesign : PageEulaViewModel {
        /// <summary>
        /// In the agreement text, lines end with \r\n and paragraphs are separated by \r\n\r\n, so
        /// it keeps Windows line breaks when shown. ToList turns the array into the list handed to
        /// the base constructor, with entries in the order written.
        /// </summary>
        public PageEulaViewModelDesign()
            : base(new[] {
                new EulaComponent(
                    "Components",
                    "NORTHWIND COMPONENTS INC\r\n" +
                    "NORTHWIND .NET Controls and Frameworks\r\n" +
                    "Copyright (C) 2000-2021 Northwind Components Inc. \r\n\r\n" +
                    "Last revised May, 2021\r\n\r\n" +
                    "END-USER LICENSE AGREEMENT\r\n" +
                    "FOR ALL SOFTWARE DEVELOPMENT PRODUCT(S) INCLUDED IN THIS DISTRIBUTION\r\n\r\n" +
                    "IMPORTANT - PLEASE READ THIS END-USER LICENSE AGREEMENT (“AGREEMENT”) CAREFULLY BEFORE DOWNLOADING OR USING THE SOFTWARE DEVELOPMENT PRODUCT(S) INCLUDED IN THIS DISTRIBUTION/INSTALLATION. \r\n\r\n" +
                    "This Northwind Components Inc (\"NORTHWIND\") AGREEMENT constitutes a legally binding agreement between you or the business and/or entity which you represent (\"You\" or \"LICENSEE\") and NORTHWIND for all NORTHWIND products, frameworks, widgets, source code, demos, intermediate files, media, printed materials, and documentation (\"SOFTWARE DEVELOPMENT PRODUCT(S)\") included in this distribution/installation. \r\n\r\n" +
                    "By purchasing, installing, copying, or otherwise using the SOFTWARE DEVELOPMENT PRODUCT(S), you acknowledge that you have read this AGREEMENT and you agree to be bound by its terms and conditions. If you are representing a business and/or entity, you acknowledge that you have the legal authority to bind the business and/or entity you are representing to all the terms and conditions of this AGREEMENT. \r\n\r\n" +
                    "If you do not agree to any of the terms and conditions of this AGREEMENT or if you do not have the legal authority to bind the business and/or entity you are representing to any of the terms and conditions of this AGREEMENT, DO NOT INSTALL, COPY, USE, EVALUATE, OR REPLICATE IN ANY MANNER, ANY PART, FILE OR PORTION OF THE SOFTWARE DEVELOPMENT PRODUCT(S). \r\n\r\n" +
                    "All SOFTWARE DEVELOPMENT PRODUCT(S) is licensed, not sold. \r\n"),
                new EulaComponent(
                    "DevExtreme",
                    "DevExtreme Eula Text"),
            }.ToList()) {
        }
    }
}
