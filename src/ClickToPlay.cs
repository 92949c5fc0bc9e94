/*
 * Starts the assigned LoadingTime measurement when this object is clicked.
 */
using UnityEngine;

public class ClickToPlay : MonoBehaviour {
    public LoadingTime CS_loadingTimeStart;


    private void OnClick()
    {
        CS_loadingTimeStart.LoadingTimeStart();
    }
}
