/*
 * Loads the "test" scene asynchronously at high background priority and keeps the operation in
 * static fields shared by all instances. Setting NextSceneLoading pushes the flag into
 * allowSceneActivation and, when the flag is true, releases the stored operation.
 */
using UnityEngine;
using System.Collections;

public class Title_BGLoad : MonoBehaviour
{
    private static AsyncOperation Async_load;
    private static bool is_allow;
    public static bool NextSceneLoading
    {
        get { return is_allow; }
        set
        {
            is_allow = value;
            Async_load.allowSceneActivation = is_allow;
            
            if (is_allow)
            {
                Async_load = null; 
            }
        }
    }

    private IEnumerator BGLoading()
    {
        Application.backgroundLoadingPriority = ThreadPriority.High;
        Async_load = Application.LoadLevelAsync("test");
        Async_load.priority = 4;

        NextSceneLoading = true;

        yield return null;
    }


    public void Call_BGLoading()
    {
        StartCoroutine(BGLoading());
    }
}
