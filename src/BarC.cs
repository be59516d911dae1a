/*
 * Rescales a GUITexture bar laid out for an 800x480 screen to the current screen size. Every
 * frame, its width is also scaled by the percentage held in nmbr.
 */
using UnityEngine;

public class BarC : MonoBehaviour {
    public GUITexture bar_center;
    private float bar_x;
    private float bar_y;
    private float bar_width;
    private float bar_height;
    public int nmbr= 100;

    void Start()
    {
        // Each ratio is the reference size divided by the inset value. For example, an inset x of
        // 200 gives bar_x = 4, so on a 1600-pixel-wide screen the bar starts at 1600/4 = 400.
        bar_x = 800 / bar_center.GetComponent<GUITexture>().pixelInset.x;
        bar_y = 480 / bar_center.GetComponent<GUITexture>().pixelInset.y;
        bar_width = 800 / bar_center.GetComponent<GUITexture>().pixelInset.width;
        bar_height = 480 / bar_center.GetComponent<GUITexture>().pixelInset.height;
        bar_center.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / bar_x, Screen.height / bar_y, Screen.width / bar_width, Screen.height / bar_height);
    }

    void Update()
    {
        // The width is the rescaled full width times nmbr/100. For example, an inset width of 400
        // gives bar_width = 2; with nmbr = 50 on a 1600-wide screen the width is 1600*50/(2*100) =
        // 400.
        bar_center.GetComponent<GUITexture>().pixelInset = new Rect(Screen.width / bar_x, Screen.height / bar_y, Screen.width * nmbr / (bar_width*100), Screen.height / bar_height);
    }
}
