/*
 * Delegate signature that carries the sender and an integer question ID.
 */
namespace InstallerWPFUI
{
    public delegate void QuestionMessageEventHandler(object sender, int questionID);
}
