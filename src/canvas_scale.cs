using UnityEngine;
using UnityEngine.UI;

public class canvas_scale : MonoBehaviour
{
    public int previousHeight;
    public int previousWidth;
	// Use this for initialization
	void Awake () {
		scale();
	}

    void Update()
    {
        // The canvas is rescaled only when the resolution changes.
        if (previousHeight != Screen.height || previousWidth != Screen.width)
        {
            scale();
        }
    }

    void scale()
    {
        previousWidth = Screen.width;
        previousHeight = Screen.height;

        // The scale is a whole multiple of a 480x270 base, and the smaller axis wins. For example,
        // 1920x1080 gives 4 and 1366x768 gives 2; a screen smaller than the base still gives 1.
        int y = ((Screen.height - (Screen.height % 270)) / 270);
        int x = ((Screen.width - (Screen.width % 480)) / 480);
    
        GetComponent<CanvasScaler>().scaleFactor = System.Math.Max(1, y > x ? x : y);
    }

}
