/*
 * At wake, logs offsets for _i_fireCount shots: up to half they step by +30, after that by -30;
 * e.g. a count of 5 gives half 2 and 0, 30, 60, -30, -60.
 */
using UnityEngine;

public class test_temp : MonoBehaviour {
    public int _i_fireCount;

	// Use this for initialization
	private void Awake()
    {
        int _i_temp = 0;

        int _i_half = (int)(_i_fireCount * 0.5f);
        Debug.Log("_i_half = " + _i_half);

        for (int i = 0; i < _i_fireCount; i++)
        {
            if (i <= _i_half)
            {
                _i_temp = i * 30;
            }
            else
            {
                _i_temp = (i - _i_half) * (-30);
            }

            Debug.Log("temp = " + _i_temp);
        }
	}
}
