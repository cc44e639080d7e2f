/*
 * Holds the image path, title and text of one tutorial page, which are fixed after construction,
 * plus a writable Bitmap property typed as object.
 */
namespace Valrolin.mylife.Apps.UI.Core.Models
{
    public class cTutorialDataModel
    {
        public cTutorialDataModel(string ptImagePath, string ptTitle, string ptText)
        {
            ImagePath = ptImagePath;
            Title = ptTitle;
            Text = ptText;
        }

        public string ImagePath {get; private set;}

        public string Text { get; private set;}

        public string Title { get; private set;}

        public object Bitmap {get; set;}
    }
}
