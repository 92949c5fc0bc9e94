/*
 * Spins rot about z at 20 degrees per second and places the shadow at up to three units of offset
 * derived from rot's world z angle. Update reads that angle before advancing f_angle, so the
 * shadow lags the rotation by one frame.
 */
using UnityEngine;

public class Test_tankShadow : MonoBehaviour {
	public Transform rot;
    public float f_angle;

    public Transform shadow;

    private void Awake()
    {
        if (rot == null)
        {
            rot = transform.GetChild(0);
        }
    }

    private void RealTimeShadow(float f_angle)
    {
        float _f_x = Calc_X(f_angle);
        float _f_y = Calc_Y(f_angle);

        shadow.transform.localPosition = new Vector3(_f_x, _f_y, 0f);
    }

    /// <summary>
    /// Sweeps the offset with a doubled angle in 0–90 and 180–270 and pins it at ±3 elsewhere; e.g.
    /// 45 degrees gives cos 90 × 3 = 0.
    /// </summary>
    private float Calc_X(float f_angle)
    {
        float _f_val = 0f;

        if (f_angle >= 0f && f_angle <= 90f)
        {
            _f_val = Mathf.Cos((f_angle * 2f) * Mathf.Deg2Rad) * 3f;
        }
        else if (f_angle >= 180f && f_angle <= 270f)
        {
            _f_val = Mathf.Cos(((f_angle * 2f) - 180f) * Mathf.Deg2Rad) * 3f;
        }
        else if (f_angle > 270f)
        {
            _f_val = 3f;
        }
        else
        {
            _f_val = -3f;
        }

        return _f_val;
    }
    /// <summary>
    /// Same scheme shifted by 90 degrees; e.g. 135 gives cos 270 × 3 = 0, and 200 falls through to
    /// 3.
    /// </summary>
    private float Calc_Y(float f_angle)
    {
        float _f_val = 0f;

        if (f_angle >= 90 && f_angle <= 180)
        {
            _f_val = Mathf.Cos(f_angle * 2f * Mathf.Deg2Rad) * 3f;
        }
        else if (f_angle >= 270f && f_angle <= 360f)
        {
            _f_val = Mathf.Cos(((f_angle * 2f) - 180f) * Mathf.Deg2Rad) * 3f;
        }
        else if (f_angle > 180f)
        {
            _f_val = 3f;
        }
        else
        {
            _f_val = -3f;
        }

        return _f_val;
    }

    private void Update()
    {
        Debug.Log(rot.localEulerAngles);

        RealTimeShadow(rot.eulerAngles.z);

        f_angle += Time.deltaTime * 20f;
		
		if( f_angle > 360f )
		{
			f_angle -= 360f;
		}
		rot.eulerAngles = (Vector3.forward * f_angle) + (Vector3.up * 180f);
	}
}
