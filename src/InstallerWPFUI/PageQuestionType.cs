namespace InstallerWPFUI
{
    /// <summary>
    /// There is only pages of type CQuestionPage in UI.
    /// This type is a question type.
    /// </summary>
    public enum PageQuestionType
    {
        /// <summary>
        /// Implicit values start at zero, so append new question types only.
        /// </summary>
        Removing, Repairing, Closing, ProcessError
    }
}
