/*
 * An activity contract with a single call for displaying a text string.
 */
namespace Valrolin.mylife.Apps.UI.Droid.Services
{
    public interface iBoundedActivity
    {
        void DisplayText(string ptText);
    }
}
