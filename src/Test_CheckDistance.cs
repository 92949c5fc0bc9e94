/*
 * Each frame pins this object's z to a depth chosen by its enemy type, then records in f_distance
 * the planar distance to the object tagged "Char". Awake looks up that target once, so it must
 * exist when this component wakes.
 */
using UnityEngine;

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

    /// <summary>
    /// Resolved by tag in Awake and read on every Update.
    /// </summary>
    private GameObject GObj_target;
    /// <summary>
    /// Distance in the XY plane only; z is dropped when the positions become Vector2.
    /// </summary>
    public float f_distance;

    public CheckEnemyType EnemyType;   

    private void Awake()
    {
        if (GObj_target == null)
        {
            GObj_target = GameObject.FindWithTag("Char");
        }
    }

    private void Update()
    {
        // Most types share -5.7; Chinook and Fighter use -6, Ship -5.55 and MiniHelicopter -6.1.
        // Only z changes; x and y keep their current values.
        switch (EnemyType)
        {
            case CheckEnemyType.Tank:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case CheckEnemyType.Train_Tank:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case CheckEnemyType.Turret:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case CheckEnemyType.Sub_Turret:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case CheckEnemyType.Boat:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            case CheckEnemyType.Chinook:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -6f);
                break;

            case CheckEnemyType.Fighter:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -6f);
                break;

            case CheckEnemyType.Ship:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.55f);
                break;

            case CheckEnemyType.MiniHelicopter:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -6.1f);
                break;

            case CheckEnemyType.Boss:
                this.transform.position = new Vector3(transform.position.x, transform.position.y, -5.7f);
                break;

            // Reached only if EnemyType holds a value outside the named members, such as one cast
            // from an int.
            default:
                Debug.Log("test  ___ error not use Index");
                break;
        }
        // Vector3 converts implicitly to Vector2, so a target at (3,4,-5) and this object at
        // (0,0,-5.7) give 5.
        f_distance = Vector2.Distance(GObj_target.transform.position, this.transform.position);
    }
}
