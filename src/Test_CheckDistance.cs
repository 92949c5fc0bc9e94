using UnityEngine;

/// <summary>
/// Pins this enemy to the depth set for its type, then measures the planar distance to the
/// Char-tagged object.
/// </summary>
public class Test_CheckDistance : MonoBehaviour {
    
    // 0 : tank, 1 : train_tank, 2 : turret, 3 : sub_turret, 4 : boat, 5 : Chinook, 
    // 6 : Fighter, 7, ship, 8 : MiniHelicopter, 9 : boss
    public enum CheckEnemyType
    {
        Tank,
        Train_Tank,
        Turret,
        Sub_Turret,
        Boat,
        Chinook,
        Fighter,
        Ship,
        MiniHelicopter,
        Boss,
    }

    private GameObject GObj_target;
    public float f_distance;

    public CheckEnemyType EnemyType;   

    private void Awake()
    {
        if (GObj_target == null)
        {
            // Requires an object tagged Char; the distance check in Update needs it.
            GObj_target = GameObject.FindWithTag("Char");
        }
    }

    private void Update()
    {
        switch ((int)EnemyType)
        {
            case 0:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case 1:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case 2:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case 3:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case 4:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case 5:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -6f);
                break;

            case 6:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -6f);
                break;

            case 7:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.55f);
                break;

            case 8:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -6.1f);
                break;

            case 9:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            default:
                Debug.Log("test  ___ error not use Index");
                break;
        }
        // Vector2 ignores z, so the depth offsets do not change the distance.
        f_distance = Vector2.Distance(GObj_target.transform.position, this.transform.position);
    }
}
