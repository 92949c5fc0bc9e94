/*
 * Tracks visibility: becoming visible sets is_attack. Becoming invisible clears is_attack, or, if
 * it was already clear, clears is_play once; each clear is logged.
 */
using UnityEngine;

public class mesRenderTest : MonoBehaviour {
    public bool is_play;
    public bool is_attack;

	private void Awake()
    {
        is_play = true;
        is_attack = false;
    }

    private void OnBecameVisible()
    {
        if (!is_attack)
        {
            is_attack = true;
        }
    }

    private void OnBecameInvisible()
    {
        if (is_attack)
        {
            is_attack = false;
            Debug.Log("is_attack false");
        }
        else
        {
            if (is_play)
            {
                is_play = false;
                Debug.Log("is_play false");
            }
        }
    }
}
