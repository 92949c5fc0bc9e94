/*
 * Shows an averaged frame rate on a label, refreshed every f_updateInterval seconds and coloured
 * red below 10, yellow below 30 and green otherwise.
 */
using UnityEngine;

public class FPS_Check : MonoBehaviour
{
    public UILabel UI_temp;

    private float f_accum = 0;
    private int i_frames = 0;
    private float f_timeleft;
    private float f_fps;

    private string Str_value;

    public float f_updateInterval = 0.5f;

    // Use this for initialization
    private void Start()
    {
        if (UI_temp == null)
        {
            // Falls back to the first child's UILabel when none is assigned.
            UI_temp = transform.GetChild(0).GetComponent<UILabel>();
        }
        
        f_timeleft = f_updateInterval;
    }

    // Update is called once per frame
    private void Update()
    {
        f_timeleft -= Time.deltaTime;
        // Adds each frame's instantaneous rate scaled by timeScale; e.g. at deltaTime 0.02 and
        // timeScale 1 this adds 50.
        f_accum += Time.timeScale / Time.deltaTime;
        ++i_frames;

        if ( f_timeleft <= 0.0 )
        {
            // Mean of the per-frame rates over the interval; e.g. 25 frames summing to 1250 give
            // 50.
            f_fps = f_accum / i_frames;

            Str_value = string.Format ("{0}", Mathf.RoundToInt(f_fps));
            UI_temp.text = Str_value;

            
            if (f_fps < 10)
            {
                UI_temp.color = Color.red;
            }
            else
            {
                if (f_fps < 30)
                {
                    UI_temp.color = Color.yellow;
                }
                else
                {
                    UI_temp.color = Color.green;
                }
            }

            f_timeleft = f_updateInterval;
            f_accum = 0.0f;
            i_frames = 0;
        }
    }
}
