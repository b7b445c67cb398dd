/*
 * Maps product keys to the text shown for each product and to the name of the image used for it.
 * Both tables are static and are filled once by the static constructor before any member is first
 * used. Each dictionary is keyed by the string constants below, and both hold the same eighteen
 * keys, so a key found in one is also found in the other. Callers look up a product's key to get
 * its label or image name.
 */
using System;
using System.Collections.Generic;

namespace InstallerWPFUI {
    public static class DevExpressProducts {
        /// <summary>
        /// The value of ASP is "ASP.NET" and the value of ASPNET is "ASP". Each is a separate key
        /// with its own label and image.
        /// </summary>
        public const string ASP = "ASP.NET";
        public const string ASPNET = "ASP";
        /// <summary>
        /// Each "_Free" key is its paid counterpart's value with "_Free" added, and it reuses that
        /// counterpart's image.
        /// </summary>
        public const string ASPFree = "ASP.NET_Free";
        public const string SL = "SL Components";
        public const string Win = "Windows Forms";
        public const string WinFree = "Windows Forms_Free";
        public const string WPF = "WPF Components";
        public const string WPFFree = "WPF Components_Free";
        public const string Xaf = "eXpressAppFramework";
        public const string WinRT = "WinRT";
        public const string UWP = "UWP";
        public const string DevExtremeNew = "DevExtreme HTML JS";
        public const string DevExtremeASPMVC = "DevExtreme ASP.NET MVC Controls";
        public const string CodeRushRoslyn = "CodeRushRoslyn";
        public const string Dashboard = "Dashboard";
        public const string DocServer = "Docs";
        public const string OfficeFileAPI = "OfficeFileAPI";
        public const string Reporting = "XtraReports";

        /// <summary>
        /// Both tables are filled only in the static constructor. After that, the only access is
        /// through the properties at the end of the class.
        /// </summary>
        static Dictionary<string, string> productWithImages;
        static Dictionary<string, string> productDisplayNames;

        /// <summary>
        /// The runtime runs this once, before the first access to any static member. The two calls
        /// fill unrelated tables, so their order does not matter.
        /// </summary>
        static DevExpressProducts() {
            InitProductImages();
            InitDisplayNames();
        }

        /// <summary>
        /// Most labels put Environment.NewLine at a chosen point so the label shows on two lines.
        /// For example, the WPF label becomes "WPF", then a line break, then "Controls". Short
        /// names are stored as one line.
        /// </summary>
        static void InitDisplayNames() {
            productDisplayNames = new Dictionary<string, string>();
            productDisplayNames[ASP] = string.Format("ASP.NET Controls &{0}MVC Extensions", Environment.NewLine);
            productDisplayNames[ASPNET] = string.Format("WebForms, MVC,{0}Bootstrap, Core", Environment.NewLine);
            productDisplayNames[SL] = string.Format("Silverlight{0}Controls", Environment.NewLine);
            productDisplayNames[Win] = string.Format("WinForms{0}Controls", Environment.NewLine);
            productDisplayNames[WPF] = string.Format("WPF{0}Controls", Environment.NewLine);
            productDisplayNames[Xaf] = string.Format("eXpressApp{0}Framework", Environment.NewLine);
            productDisplayNames[WinRT] = "Windows 8 XAML";
            productDisplayNames[UWP] = "Windows 10 Apps";
            productDisplayNames[DevExtremeNew] = string.Format("DevExtreme{0}HTML JS", Environment.NewLine);
            productDisplayNames[DevExtremeASPMVC] = string.Format("DevExtreme ASP.NET{0}MVC Controls", Environment.NewLine);
            productDisplayNames[CodeRushRoslyn] = "CodeRush";
            // The Dashboard label is the key itself, "Dashboard".
            productDisplayNames[Dashboard] = Dashboard;
            productDisplayNames[DocServer] = string.Format("Document{0}Server", Environment.NewLine);
            productDisplayNames[OfficeFileAPI] = "Office File API";
            productDisplayNames[Reporting] = "Reporting";
            productDisplayNames[WinFree] = string.Format("WinForms{0}Free Controls", Environment.NewLine);
            productDisplayNames[WPFFree] = string.Format("WPF{0}Free Controls", Environment.NewLine);
            productDisplayNames[ASPFree] = string.Format("ASP.NET & MVC{0}Free Controls", Environment.NewLine);
        }

        /// <summary>
        /// The values are image base names, not display text, and several products share one. WinRT
        /// and UWP both use "Win8", DocServer and OfficeFileAPI both use "Doc_Server", and each
        /// free edition uses its paid edition's image.
        /// </summary>
        static void InitProductImages() {
            productWithImages = new Dictionary<string, string>();
            productWithImages[ASP] = "ASP_NET";
            productWithImages[ASPNET] = "ASP_NET_MVC";
            productWithImages[SL] = "SL";
            productWithImages[Win] = "Win";
            productWithImages[WPF] = "WPF";
            productWithImages[Xaf] = "XAF";
            productWithImages[WinRT] = "Win8";
            productWithImages[UWP] = "Win8";
            productWithImages[DevExtremeNew] = "HTML5";
            productWithImages[DevExtremeASPMVC] = "DevExtreme_MVC";
            // The CodeRushRoslyn and Dashboard keys double as their own image names.
            productWithImages[CodeRushRoslyn] = CodeRushRoslyn;
            productWithImages[Dashboard] = Dashboard;
            productWithImages[DocServer] = "Doc_Server";
            productWithImages[OfficeFileAPI] = "Doc_Server";
            productWithImages[Reporting] = "Reporting";
            productWithImages[WinFree] = "Win";
            productWithImages[WPFFree] = "WPF";
            productWithImages[ASPFree] = "ASP_NET";
        }

        /// <summary>
        /// Both properties return the shared dictionary itself, so a change made by a caller is
        /// seen by every later lookup. Reading with the indexer and a key not set above throws
        /// KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> ProductDisplayNames { get { return productDisplayNames; } }
        public static Dictionary<string, string> ProductWithImages { get { return productWithImages; } }
    }
}
