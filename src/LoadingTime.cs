/*
 * Measures how long an asynchronous load of the "test" scene takes and draws the results in an
 * IMGUI window. LoadingTimeStart records the real-time clock and starts the load coroutine; while
 * is_check is set, Update sums scaled frame time into f_time, and LoadingTimeEnd turns f_realTime
 * into the elapsed real seconds.
 */
using UnityEngine;
using System.Collections;

public class LoadingTime : MonoBehaviour
{
    public bool is_check;

    public float f_time;
    public float f_realTime;

    public Rect Rect_size;

    private void Awake()
    {
        // Keeps this object and its counters alive across the scene it loads.
        DontDestroyOnLoad(gameObject);

        f_realTime = f_time = 0;

        is_check = false;

        Rect_size = new Rect(100, 100, 500, 500);
    }

    private void OnGUI()
    {
        GUILayout.Window(0, Rect_size, ViewInfoWindow, "Loading Time Window");
    }

    private void ViewInfoWindow(int i_windowIndex)
    {
        GUILayout.Label("DeltaTime = " + f_time);
        GUILayout.Label("RealTime = " + f_realTime);
    }

    public void LoadingTimeStart()
    {
        f_realTime = Time.realtimeSinceStartup;
        StartCoroutine(NEXTSCENE());
    }

    private IEnumerator NEXTSCENE()
    {
        AsyncOperation _async = Application.LoadLevelAsync("test");
        is_check = true;

        while (!_async.isDone)
        {
            yield return null;
        }

        LoadingTimeEnd();
    }

    public void LoadingTimeEnd()
    {
        is_check = false;

        f_realTime = Time.realtimeSinceStartup - f_realTime;
    }


    // Update is called once per frame
    private void Update()
    {
        if (is_check)
        {
            f_time += Time.deltaTime;
        }
    }
}
