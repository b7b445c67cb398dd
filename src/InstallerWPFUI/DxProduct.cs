/*
 * Describes an installable product. The constructor fixes its name, display name, image,
 * registration state, disabled state and message. Description, size, includes, tag, update flag
 * and installed state can be changed afterwards. Components are exposed only as an enumerable over
 * a private list, and IsSingle is derived from that list's count.
 */
using System.Collections.Generic;

namespace InstallerWPFUI
{
    public class DxProduct
	{		
		string name;		
		string displayName;
        /// <summary>
        /// Nullable, so null is a third state separate from true and false, passed through
        /// unchanged from the constructor.
        /// </summary>
        bool? isRegistered;
		bool isDisabled;
		/// <summary>
		/// Always null right after construction; it only gets a value through the IsInstalled
		/// setter.
		/// </summary>
		bool? isInstalled;


        string disabledMessage;   
		string description;
		string[] includes;
		string size;

        object tag;                
        string imageName;      
        bool update;        

        /// <summary>
        /// Not set by the constructor, so it stays at 0, false or null until a caller assigns it.
        /// </summary>
        public int SortIndex { get; set; }        
        public bool IsSuite { get; set; }
        public bool IsPhantom { get; set; }
        public string[] Childs { get; set; }
        /// <summary>
        /// A product without components is installed as a whole.
        /// </summary>
        public bool IsSingle { get { return components.Count == 0; } }
        public IEnumerable<DxComponent> Components { get { return components; } }
        /// <summary>
        /// Created at field initialisation and never reassigned, so IsSingle can read Count without
        /// a null check.
        /// </summary>
        List<DxComponent> components = new List<DxComponent>();
        public bool Update
        {
            get
            {
                return update;
            }

            set
            {
                update = value;
            }
        }

        public object Tag
        {
            get
            {
                return tag;
            }

            set
            {
                tag = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public string[] Includes
        {
            get
            {
                return includes;
            }

            set
            {
                includes = value;
            }
        }

        public string Size
        {
            get
            {
                return size;
            }

            set
            {
                size = value;
            }
        }

        public string ImageName
        {
            get
            {
                return imageName;
            }
        }

        public bool IsDisabled
        {
            get
            {
                return isDisabled;
            }
        }

        public string DisabledMessage
        {
            get
            {
                return disabledMessage;
            }
        }

        public bool? IsRegistered
        {
            get
            {
                return isRegistered;
            }
        }

        public bool? IsInstalled
        {
            get
            {
                return isInstalled;
            }

            set
            {
                isInstalled = value;
            }
        }

        /// <summary>
        /// Set only by the constructor; it is false when that argument is omitted.
        /// </summary>
        public bool UncheckedByDefault { get; private set; }

        public DxProduct(
			string name, 
			string displayName, 
			string imageName,
            bool? isRegistered,
			bool isDisabled,
			string disabledMessage, bool uncheckedByDefault = false)
		{			
			this.name = name;
			this.displayName = displayName;
			this.imageName = imageName;

			this.isDisabled = isDisabled;
            this.isRegistered = isRegistered;
			// Installed state starts unknown no matter what the other arguments are.
			this.isInstalled = null;


            this.disabledMessage = disabledMessage;
            this.UncheckedByDefault = uncheckedByDefault;
		}
    }
}
