/*
 * On wake, starts an endless coroutine that moves this object down 0.1 units per second in local
 * space.
 */
using UnityEngine;
using System.Collections;

public class Test_move : MonoBehaviour {
	
    private void Awake()
    {
        StartCoroutine(Move());
    }

    private IEnumerator Move()
    {
        while (true)
        {
            transform.Translate(Vector3.down * Time.deltaTime * 0.1f);

            yield return null;
        }
    }
}
