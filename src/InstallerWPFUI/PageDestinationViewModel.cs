/*
 * Extends the license page with a destination folder whose path lives in a
 * StringValidationViewModel. Its IsValid is recomputed at construction and again on each accept
 * attempt, and accepting reaches the base OnAccept only when the path passes. Browsing is handed
 * to whatever handles OnBrowse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace InstallerWPFUI {
    public class PageDestinationViewModel : PageEulaViewModel {
        StringValidationViewModel destinationVailidator;

        public StringValidationViewModel DestinationVailidator {
            get { return destinationVailidator; }
            set {
                destinationVailidator = value;
                OnPropertyChanged("DestinationVailidator");
            }
        }
        
        /// <summary>
        /// Reads and writes go through the validator, so it must be assigned before the path is
        /// used.
        /// </summary>
        public string DestinationPath {
            get { return DestinationVailidator.Value; }
            set {
                DestinationVailidator.Value = value;
                OnPropertyChanged("DestinationPath");
            }
        }

        public event EventHandler OnBrowse;

        public RelayCommand BrowseCommand { get { return new RelayCommand(BrowseExecute); } }

        private void BrowseExecute(object obj) {
            if (OnBrowse != null)
                OnBrowse(this, null);
        }

        public PageDestinationViewModel(List<EulaComponent> eulas, string destinationPath)
            : base(eulas) {
            DestinationVailidator = new StringValidationViewModel(null);
            DestinationVailidator.Value = destinationPath;
            CheckDestinationValid();
        }

        protected override void AcceptExecute(object obj) {
            if (CheckDestinationValid())
                base.AcceptExecute(obj);
        }

        bool CheckDestinationValid() {
            DestinationVailidator.IsValid = IsDirectoryValid(DestinationPath);
            return DestinationVailidator.IsValid;
        }

        bool IsDirectoryValid(string dir) {
            // The path must be non-blank and must begin with a logical drive root, compared
            // ignoring case. For example, "d:\Apps" passes when "D:\" exists, while a relative
            // path or a "\\server\share" path fails.
            bool driveCorrect = false;
            if (string.IsNullOrEmpty(dir))
                return false;
            if (string.IsNullOrEmpty(dir.Trim()))
                return false;
            string[] drives = Directory.GetLogicalDrives();
            foreach (var drive in drives) {
                if (dir.StartsWith(drive, StringComparison.InvariantCultureIgnoreCase)) {
                    driveCorrect = true;
                }
            }
            if (!driveCorrect)
                return false;
            // Any character the system lists as invalid in paths rejects the whole path.
            foreach (char invalidChar in Path.GetInvalidPathChars()) {
                if (dir.Contains(invalidChar))
                    return false;
            }
            // A drive root such as "C:\" has no parent and is rejected as a destination; a path the
            // system cannot parse, such as one with a second colon or a wildcard, is invalid too.
            try {
                if (Directory.GetParent(dir) == null)
                    return false;
            } catch (Exception) {
                return false;
            }
            return true;
        }
    }
}
