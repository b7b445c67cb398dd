/*
 * Declares a callback that carries a question ID, and the kinds of question page.
 */
using System.Windows;

namespace InstallerUIEngine {
    public delegate void QuestionMessageEventHandler(object sender, int questionID);
    public enum PageQuestionType { Removing, Repairing, Closing, ProcessError }
}
