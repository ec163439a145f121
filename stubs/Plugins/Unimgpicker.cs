// Stands in for the Kakera Unimgpicker device image picker. There is no gallery here: Show hands back
// the image file the host or a test put in PathToReturn (through Completed), or Failed when none is set.
using UnityEngine;

namespace Kakera
{
    public class Unimgpicker : MonoBehaviour
    {
        public delegate void ImageDelegate(string path);
        public delegate void ErrorDelegate(string message);

        public event ImageDelegate Completed;
        public event ErrorDelegate Failed;

        // The file the "player" picks; set by the host or a test.
        public static string PathToReturn;

        public void Show(string title, string outputFileName, int maxSize)
        {
            Debug.Log("Unimgpicker.Show " + title + " -> " + (PathToReturn ?? "(nothing picked)"));
            if (string.IsNullOrEmpty(PathToReturn))
            {
                if (Failed != null)
                    Failed("No image picked");
            }
            else if (Completed != null)
            {
                Completed(PathToReturn);
            }
        }
    }
}
