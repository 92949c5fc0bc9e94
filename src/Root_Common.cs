/*
 * Builds the firing pattern for a player weapon at a given level, and provides shared position,
 * random-number and enum helpers. SearchWeaponLVBlance takes a weapon type and a level and hands
 * off to one of four colour routines. Each routine appends Vector3 entries to the shared
 * Arr_spawnList. An entry is either a shot, with its offset in x and y and a single or double
 * marker in z, or a pause, with its length in x and DELAYCheck in y. Red, blue and yellow offsets
 * come from arrays that small init coroutines fill the first time a sentinel slot is still zero.
 * Nothing here clears the list, so repeated calls keep adding entries to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// As a MonoBehaviour, the parameterless position helpers and the x, y, z and xyz properties read
/// and write this component's own transform.
/// </summary>
public class Root_Common : MonoBehaviour
{
    /// <summary>
    /// 스폰 오브젝트 리스트
    /// Spawn_Obj 클래스 사용
    /// </summary>
    protected System.Collections.ArrayList Arr_spawnList = new System.Collections.ArrayList();

		private int i_charBoomDamage;
		public int CharBoomDamage
		{
				// Each read first stores 2 into the backing field and then returns it, so the
				// property always yields 2 and any other value written to i_charBoomDamage is
				// replaced on the next read.
				get{
						i_charBoomDamage = 2;
						return i_charBoomDamage;
				}
	
		}
		
		/// <summary>
		/// The f enemy fire distance.
		/// </summary>
		private float f_enemyFireDistanceMin;
		public float EnemyFireDistanceMin
		{
				// Every read rewrites the field with 0.25 before returning it, so the minimum is
				// fixed; together with EnemyFireDistanceMax at 0.45 the pair spans a 0.2 window.
				get{
						f_enemyFireDistanceMin = 0.25f;
						return f_enemyFireDistanceMin;
				}
		}
		
		private float f_enemyFireDistanceMax;
		public float EnemyFireDistanceMax
		{
				// Same pattern as the minimum: every read resets the field to 0.45 and returns it.
				get{
						f_enemyFireDistanceMax = 0.45f;
						return f_enemyFireDistanceMax;
				}
		}
		

    /// <summary>
    /// 총알 Delay 값 조정
		/// 총알 추가시 2차원 배열 i 값 +1 (0 : 간격, 1, 2 : 값)
    /// </summary>
    protected float DELAYValue = 0.1f;        //Delay 값
    /// <summary>
    /// DELAYCheck fills the y slot of a spawn entry, and every real y offset used in this class
    /// lies between -0.4 and 0.7, so -100 cannot be mistaken for a position and the entry's x holds
    /// the pause length instead.
    /// </summary>
    protected float DELAYCheck = -100f;       //Delay 인지 체크, DelayOne()에 -100을 보내면 작동(pos, angle, delay)
    protected float WEAPONSINGLE = 1f;        //SpawnOneShot_splObj type
    protected float WEAPONDOUBLE = 2f;        //SpawnOneShot_splObj type

    #region PosValue

    private float[] f_redPosX = new float[11];//0 ~ 9 레벨별, 10 파워오버
    /// <summary>
    /// Index 0 holds 0.4 for the first row and index 1 holds 0 for the side row; rows at -0.4 come
    /// from negating index 0 at the point of use.
    /// </summary>
    private float[] f_redPosY = new float[2];
    /// <summary>
    /// Index 0 lies on the centre line; indexes 1 and 2 sit to the right and are mirrored to the
    /// left with _X when used.
    /// </summary>
    private Vector2[] Vec2_blue = new Vector2[3];
    /// <summary>
    /// Four offsets on one row at y 0.4, with x of 0, 0.1, 0.2 and 0.3; the yellow routine swaps
    /// and negates them to reach side and rear positions.
    /// </summary>
    private Vector2[] Vec2_yellow = new Vector2[4];

    /// <summary>
    /// red weapon 기본 포지션 값 초기화
    /// </summary>
    private IEnumerator Init_WeaponPos_Red()
    {
        //planeWeaponPos 기본값
        f_redPosX[0] = 0.0f;
        // Indexes 0 to 9 step by 0.07, so f_redPosX[k] is 0.07 × k; level 3, for example, reads
        // indexes 1 and 3 for x offsets of 0.07 and 0.21.
        f_redPosX[1] = 0.07f;
        f_redPosX[2] = 0.14f;
        f_redPosX[3] = 0.21f;
        f_redPosX[4] = 0.28f;
        f_redPosX[5] = 0.35f;
        f_redPosX[6] = 0.42f;
        f_redPosX[7] = 0.49f;
        f_redPosX[8] = 0.56f;
        f_redPosX[9] = 0.63f;
        // Index 10 jumps by 0.14 to 0.77 rather than continuing to 0.70; because it is non-zero
        // after init, it is also the slot WeaponName_Red tests to see whether this routine has
        // run.
        f_redPosX[10] = 0.77f;
        f_redPosY[0] = 0.4f;
        f_redPosY[1] = 0.0f;

        // Every assignment runs before this first yield, and StartCoroutine executes a coroutine
        // synchronously up to its first yield, so the arrays are already filled when the caller's
        // StartCoroutine returns.
        yield return null;
    }

    /// <summary>
    /// blue weapon 기본 포지션 값 초기화
    /// </summary>
    private IEnumerator Init_WeaponPos_Blue()
    {
        //planeWeaponPos  기본값
        Vec2_blue[0] = XY(0.0f, 0.4f);

        // XY(float, float) returns a Vector3 with z 0; storing it in a Vector2 slot keeps only x
        // and y.
        Vec2_blue[1] = XY(0.1f, 0.7f);
        Vec2_blue[2] = XY(0.2f, 0.7f);

        yield return null;
    }

    private IEnumerator Init_WeaponPos_Yellow()
    {
        Vec2_yellow[0] = XY(0.0f, 0.4f);

        Vec2_yellow[1] = XY(0.1f, 0.4f);
        Vec2_yellow[2] = XY(0.2f, 0.4f);
        Vec2_yellow[3] = XY(0.3f, 0.4f);

        yield return null;
    }

    #endregion

    /// <summary>
    /// Weapons the name ver2.
    /// weapon lv을 체크 기능 추가 ver2
    /// </summary>
    /// <returns>The name ver2.</returns>
    public IEnumerator SearchWeaponLVBlance(int i_type, int i_lv)
    {
        #region 쓰지는 않지만 중요한 정보 yellow 포지션 초기화
        // Index 0 becomes (0, 0.4) once initialised, so a zero vector means Init_WeaponPos_Yellow
        // has not run; the check lives here because WeaponName_Yellow reads the array without
        // checking it.
        if (Vec2_yellow[0] == Vector2.zero)
            StartCoroutine(Init_WeaponPos_Yellow());
        #endregion

        // Type 1 routes to green, 2 to blue and 3 to yellow, as CharWeaponType numbers them; 0 and
        // every other value fall through to red.
        if (i_type == (int)CharWeaponType.Green)
        {
            //무기레벨별 포지션와 각도로 무기를 뿌림
            yield return StartCoroutine( WeaponName_Green(i_lv));
        }
        else if (i_type == (int)CharWeaponType.Blue)
        {
            // Yielding the inner coroutine makes this one finish only after the inner one does,
            // which is a frame later because each colour routine yields null once; the list
            // entries are still added during the very first step.
            yield return StartCoroutine( WeaponName_Blue(i_lv));
        }
        else if (i_type == (int)CharWeaponType.Yellow)
        {
            yield return StartCoroutine( WeaponName_Yellow(i_lv));
        }
        else
        {
            yield return StartCoroutine( WeaponName_Red(i_lv));
        }
	}

		/// <summary>
		/// 밸런스 조정 85% => 90% 상향
		/// 당일 05-01
		/// 8레벨 이후 사용자들의 공격이 버거워서 기본 밸런스를 약간 상향함.
		/// SearchWeaponLVBlance();
		/// </summary>
		/// <returns></returns>
    IEnumerator WeaponName_Green(int i_lv)
    {
		// Green never reads the position arrays, and every shot sits at (0, 0.4). Levels 1 to 5
		// fire level + 1 shots separated by level pauses of 0.1. From level 5 on there are six
		// shots and five pauses. Levels 6 to 10 turn the first 2, 3, 4 and 5 shots, and then all
		// 6, into doubles.
		switch (i_lv)
		{
		case 0:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 1:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			// In this pause entry x carries DELAYValue (0.1), y carries the DELAYCheck marker and
			// z is 0; its place in the list puts it between the two shots it separates.
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 2:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 3:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 4:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 5:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 6:
			// Level 6 is the first green level with WEAPONDOUBLE in z, and the doubles always come
			// at the start of the sequence.
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 7:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 8:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 9:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONSINGLE));
			break;
		case 10:
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f));//Delay
			Arr_spawnList.Add(XYZ(0.0f, 0.4f, WEAPONDOUBLE));
			break;
		default:
			// Levels outside 0 to 10, negatives included, only log and add nothing, yet the
			// coroutine still yields once and completes normally.
			Debug.Log("not ues LV");
			break;
		}
        // The single yield keeps this an iterator so SearchWeaponLVBlance can wait on it; all the
        // Adds above run before it.
        yield return null;
    }

    IEnumerator WeaponName_Red(int i_lv)
    {
        // The last slot stays 0 until Init_WeaponPos_Red runs, so this one check covers all eleven
        // x values and both y values.
        if (f_redPosX[10] == 0)
            StartCoroutine(Init_WeaponPos_Red());

        // Levels 0, 2, 4, 6 and 8 start from one centre shot at (0, 0.4), and the other levels
        // start from a pair at ±0.07. Each further row spreads wider, mostly by two indexes of
        // f_redPosX. Level 4 yields (0, 0.4), pause, (±0.14, 0), pause, (±0.28, -0.4), seven
        // entries in all.
        switch (i_lv)
        {
            case 0:
                // Level 0's single shot, like several other red entries, carries 0 in z rather
                // than WEAPONSINGLE or WEAPONDOUBLE.
                Arr_spawnList.Add(XYZ(+f_redPosX[0], f_redPosY[0], 0.0f));
                break;
            case 1:
                // In every red pair that carries a type, the left copy (negative x) is
                // WEAPONSINGLE and the right copy is WEAPONDOUBLE.
                Arr_spawnList.Add(XYZ(-f_redPosX[1], f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[1], f_redPosY[0], WEAPONDOUBLE));
                break;
            case 2:
                Arr_spawnList.Add(XYZ(+f_redPosX[0], f_redPosY[0], 0.0f));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[2], f_redPosY[1], 0.0f));
                Arr_spawnList.Add(XYZ(+f_redPosX[2], f_redPosY[1], 0.0f));
                break;
            case 3:
                Arr_spawnList.Add(XYZ(-f_redPosX[1], f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[1], f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[3], f_redPosY[1], 0.0f));
                Arr_spawnList.Add(XYZ(+f_redPosX[3], f_redPosY[1], 0.0f));
                break;
            case 4:
                Arr_spawnList.Add(XYZ(+f_redPosX[0], f_redPosY[0], 0.0f));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[2], f_redPosY[1], 0.0f));
                Arr_spawnList.Add(XYZ(+f_redPosX[2], f_redPosY[1], 0.0f));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                // Negating f_redPosY[0] puts this pair at y -0.4, opposite the first row's 0.4.
                Arr_spawnList.Add(XYZ(-f_redPosX[4], -f_redPosY[0], 0.0f));
                Arr_spawnList.Add(XYZ(+f_redPosX[4], -f_redPosY[0], 0.0f));
                break;
            case 5:
                Arr_spawnList.Add(XYZ(-f_redPosX[1], f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[1], f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[3], f_redPosY[1], 0.0f));
                Arr_spawnList.Add(XYZ(+f_redPosX[3], f_redPosY[1], 0.0f));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[5], -f_redPosY[0], 0.0f));
                Arr_spawnList.Add(XYZ(+f_redPosX[5], -f_redPosY[0], 0.0f));
                break;
            case 6:
                Arr_spawnList.Add(XYZ(+f_redPosX[0], f_redPosY[0], 0.0f));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[2], f_redPosY[1], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[2], f_redPosY[1], WEAPONDOUBLE));

                // DELAYValue × 0.05 is 0.005, a pause one twentieth the length of the usual 0.1
                // entries.
                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[4], f_redPosY[1], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[4], f_redPosY[1], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[6], -f_redPosY[0], 0.0f));
                Arr_spawnList.Add(XYZ(+f_redPosX[6], -f_redPosY[0], 0.0f));
                break;
            case 7:
                Arr_spawnList.Add(XYZ(-f_redPosX[1], f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[1], f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[3], f_redPosY[1], 0.0f));
                Arr_spawnList.Add(XYZ(+f_redPosX[3], f_redPosY[1], 0.0f));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[5], -f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[5], -f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[7], -f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[7], -f_redPosY[0], WEAPONDOUBLE));
                break;
            case 8:
                Arr_spawnList.Add(XYZ(+f_redPosX[0], f_redPosY[0], 0.0f));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[2], f_redPosY[1], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[2], f_redPosY[1], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[4], f_redPosY[1], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[4], f_redPosY[1], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[6], -f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[6], -f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[8], -f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[8], -f_redPosY[0], WEAPONDOUBLE));
                break;
            case 9:
                Arr_spawnList.Add(XYZ(-f_redPosX[1], f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[1], f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[3], f_redPosY[1], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[3], f_redPosY[1], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[5], f_redPosY[1], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[5], f_redPosY[1], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[7], -f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[7], -f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[9], -f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[9], -f_redPosY[0], WEAPONDOUBLE));
                break;
            case 10:
                Arr_spawnList.Add(XYZ(-f_redPosX[1], f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[1], f_redPosY[0], WEAPONDOUBLE));

                // Level 10 is the only red level whose first pause is the short one and whose
                // second row also sits at y 0.4 instead of 0.
                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay 

                Arr_spawnList.Add(XYZ(-f_redPosX[3], f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[3], f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[5], f_redPosY[1], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[5], f_redPosY[1], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay

                Arr_spawnList.Add(XYZ(-f_redPosX[7], f_redPosY[1], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[7], f_redPosY[1], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0.0f)); //Delay 

                Arr_spawnList.Add(XYZ(-f_redPosX[9], -f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[9], -f_redPosY[0], WEAPONDOUBLE));

                Arr_spawnList.Add(XYZ(DELAYValue * 0.05f, DELAYCheck, 0.0f)); //Delay

                // Index 10 (0.77) is read only here, making this the widest red pair at ±0.77.
                Arr_spawnList.Add(XYZ(-f_redPosX[10], -f_redPosY[0], WEAPONSINGLE));
                Arr_spawnList.Add(XYZ(+f_redPosX[10], -f_redPosY[0], WEAPONDOUBLE));
                break;
            default:
                Debug.Log(" not use LV ");
                break;
        }
        yield return null;
    }
    /// <summary>
    /// Blue mixes a centre shot at (0, 0.4) with mirrored pairs at (±0.1, 0.7) and (±0.2, 0.7),
    /// each built by passing an offset and its _X mirror to XY with a z type. When both pairs
    /// appear, the inner pair comes before the outer one. Pauses of 0.1 split the higher levels
    /// into up to four groups.
    /// </summary>
    IEnumerator WeaponName_Blue(int i_lv)
    {
        //기본값 Init
        if (Vec2_blue[0] == Vector2.zero)
            StartCoroutine(Init_WeaponPos_Blue());
        #region 신 밸런스
		// The zero check above relies on index 0 becoming (0, 0.4) after init, and starting the
		// init coroutine runs its assignments at once, so this switch reads filled values.
		switch (i_lv)
		{
		case 0:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONSINGLE));
			break;
		case 1:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			// XYZ takes the int 0 as 0f for z, so this pause entry matches the float ones in the
			// other routines.
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			break;
		case 2:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONSINGLE));
			// _X negates only x, so this entry is (-0.1, 0.7) and the next one is (0.1, 0.7).
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONSINGLE));
			break;
		case 3:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONSINGLE));
			break;
		case 4:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONSINGLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(_X(Vec2_blue[2]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[2], WEAPONSINGLE));
			break;
		case 5:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONSINGLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONSINGLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[2]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[2], WEAPONSINGLE));
			break;
		case 6:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONSINGLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[2]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[2], WEAPONSINGLE));
			break;
		case 7:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONSINGLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[2]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[2], WEAPONSINGLE));
			break;
		case 8:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONDOUBLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONDOUBLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONSINGLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[2]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[2], WEAPONSINGLE));
			break;
		case 9:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONDOUBLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONDOUBLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[2]), WEAPONSINGLE));
			Arr_spawnList.Add(XY(Vec2_blue[2], WEAPONSINGLE));
			break;
		case 10:
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONDOUBLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[1]), WEAPONDOUBLE));
			Arr_spawnList.Add(XY(Vec2_blue[1], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			// Level 10 is the only blue level where the outer pair at ±0.2 is WEAPONDOUBLE, and
			// that pair appears twice.
			Arr_spawnList.Add(XY(_X(Vec2_blue[2]), WEAPONDOUBLE));
			Arr_spawnList.Add(XY(Vec2_blue[2], WEAPONDOUBLE));
			Arr_spawnList.Add(XYZ(DELAYValue, DELAYCheck, 0));
			Arr_spawnList.Add(XY(Vec2_blue[0], WEAPONDOUBLE));
			Arr_spawnList.Add(XY(_X(Vec2_blue[2]), WEAPONDOUBLE));
			Arr_spawnList.Add(XY(Vec2_blue[2], WEAPONDOUBLE));
			break;
		default:
			Debug.Log("not use LV");
			break;
		}
        #endregion
        yield return null;
    }
    /// <summary>
    /// Yellow adds no pauses and only WEAPONSINGLE entries. Levels differ by direction: XY_yx swaps
    /// x and y, and _X, _Y and _XY negate components, turning one row at y 0.4 into side and rear
    /// positions. Level 3 adds (0, 0.4), (-0.4, 0), (0.4, 0) and (0, -0.4).
    /// </summary>
    IEnumerator WeaponName_Yellow(int i_lv)
    {
        switch (i_lv)
        {
            case 0:
                Arr_spawnList.Add(XY(Vec2_yellow[0], WEAPONSINGLE));
                break;
            case 1:
                Arr_spawnList.Add(XY(Vec2_yellow[1], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(Vec2_yellow[1]), WEAPONSINGLE));
                break;
            case 2:
                Arr_spawnList.Add(XY(Vec2_yellow[0], WEAPONSINGLE));
                // XY_yx turns (0, 0.4) into (0.4, 0), and _X then flips it to (-0.4, 0).
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[0])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[0]), WEAPONSINGLE));
                break;
            case 3:
                Arr_spawnList.Add(XY(Vec2_yellow[0], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[0])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[0]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[0]), WEAPONSINGLE));
                break;
            case 4:
                Arr_spawnList.Add(XY(_X(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(Vec2_yellow[1], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[0])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[0]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[0]), WEAPONSINGLE));
                break;
            case 5:
                Arr_spawnList.Add(XY(_X(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(Vec2_yellow[1], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[0])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[0]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[1]), WEAPONSINGLE));
                break;
            case 6:
                Arr_spawnList.Add(XY(_X(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(Vec2_yellow[1], WEAPONSINGLE));
                // Swapping (0.1, 0.4) gives (0.4, 0.1). Through _X, _XY and plain or _Y, this line
                // and the next three produce (-0.4, 0.1), (-0.4, -0.1), (0.4, 0.1) and (0.4,
                // -0.1), two on each side.
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[0]), WEAPONSINGLE));
                break;
            case 7:
                Arr_spawnList.Add(XY(_X(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(Vec2_yellow[1], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[1]), WEAPONSINGLE));
                break;
            case 8:
                Arr_spawnList.Add(XY(Vec2_yellow[0], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(Vec2_yellow[2]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(Vec2_yellow[2], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[1]), WEAPONSINGLE));
                break;
            case 9:
                Arr_spawnList.Add(XY(Vec2_yellow[0], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(Vec2_yellow[2]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(Vec2_yellow[2], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[0]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(Vec2_yellow[2]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[2]), WEAPONSINGLE));
                break;
            case 10:
                Arr_spawnList.Add(XY(_X(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(Vec2_yellow[1], WEAPONSINGLE));
                // Only level 10 reads index 3. It adds pairs at (±0.3, 0.4), and through _XY and
                // _Y it also adds (-0.3, -0.4) and (0.3, -0.4).
                Arr_spawnList.Add(XY(_X(Vec2_yellow[3]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(Vec2_yellow[3], WEAPONSINGLE));
                Arr_spawnList.Add(XY(_X(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(XY_yx(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(XY_yx(Vec2_yellow[1])), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[1]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_XY(Vec2_yellow[3]), WEAPONSINGLE));
                Arr_spawnList.Add(XY(_Y(Vec2_yellow[3]), WEAPONSINGLE));
                break;
            default:
                Debug.Log("not use LV");
                break;
        }
        yield return null;
    }

    #region Vector 및 위치값 함수
    /// <summary>
    /// node에 값 여러개를 넣을 시에도 이렇게 되나?
    /// 값을 조합을 해서 vector 에 넣어서 출력해줌.
    /// 함수 X Y XZ
    /// (Mathf 만으로 직접 계산 할 수도 있지만, vector를 조합해서 놀 때가 더 많아서 함수의 사용빈도가 높기 때문에 따로 모아서 만들어서 사용해봄.)
    /// http://docs.unity3d.com/Manual/UnderstandingVectors.html
    /// 자리를 비울 시에는 0 으로 한다. mathf.nan사용 방법 몰라서 그냥 0으로 함
    /// http://forum.unity3d.com/threads/how-to-set-illegal-values-on-a-vector3.299290/
    /// http://answers.unity3d.com/questions/421169/vector3-variables-with-null-values.html   //값이 없을 시 sort 정렬이 안된다
    /// unity3d.com/manual/LandingPage?path=ScriptReference/Single.NaN.html
    /// vector.nan을 하려면 float Null 해제 해줘야함...걍 0으로?
    /// -------------------------------------------------------------------------------------------
    /// 있으면 편하고 시간 절약됨. 
    /// 시간절약이 돈이라 생각함
    /// inspector 노출 때문에 준비하느라 시간 걸렸지만 다 만들어 놓으니까 쓸 데가 많다!
    /// -------------------------------------------------------------------------------------------
		/// xyz, x~z 란 일단 전용으로 이쪽으로 조정해놓은 곳 밖에 검색 못했다.
		/// 왜냐하면 3차원만 쓰는 우리 게임 특징, 연산을 절약하기 위해서 사용하는 우리 게임의 특징, 2D 계산이라면 굳이 vector3을 선언하지 않았다. (처음부터 array로 끝났다)
    /// </summary>
    public float x
    {
        // Each getter reads the live transform position, so these properties reflect moves made by
        // any other code.
        get { return transform.position.x; }
        // YZ() builds (0, y, z) from the current position and X(value) gives (value, 0, 0), so
        // their sum replaces only x: with position (1, 2, 3), setting x to 5 gives (5, 2, 3).
        set { transform.position = X(value) + YZ(); }
    }
    public float y
    {
        get { return transform.position.y; }
        // For y the same approach applies: XZ() keeps the current x and z, and Y(value) supplies
        // the new y.
        set { transform.position = Y(value) + XZ(); }
    }
    public float z
    {
        get { return transform.position.z; }
        // XY() here is the parameterless overload that returns the current (x, y, 0), so only z
        // changes.
        set { transform.position = Z(value) + XY(); }
    }
    public Vector3 xyz
    {
        get { return transform.position; }
        set { transform.position = value; }
    }

    //현재 위치 X값
    public Vector3 X() { return X(transform.position.x); }
    //현재 Y값
    public Vector3 Y() { return Y(transform.position.y); }
    //현재 Z값
    public Vector3 Z() { return Z(transform.position.z); }
    //현재 XY값
    public Vector3 XY() { return XY(transform.position.x, transform.position.y); }
    //현재 XZ값
    public Vector3 XZ() { return XZ(transform.position.x, transform.position.z); }
    //현재 YZ값
    public Vector3 YZ() { return YZ(transform.position.y, transform.position.z); }
    //현재 XYZ값
    public Vector3 XYZ() { return transform.position; }

    /// <summary>
    /// These scale Unity's unit vectors, so X(3) is (3, 0, 0) and every component not named is 0.
    /// </summary>
    public Vector3 X(float x) { return Vector3.right * x; }
    public Vector3 Y(float y) { return Vector3.up * y; }
    public Vector3 Z(float z) { return Vector3.forward * z; }
    /// <summary>
    /// Missing components are filled with 0, so XY(a, b) always lies on the z = 0 plane and a
    /// deliberate 0 looks the same as an absent value.
    /// </summary>
    public Vector3 XY(float x, float y) { return new Vector3(x, y, 0); }
    public Vector3 XZ(float x, float z) { return new Vector3(x, 0, z); }
    public Vector3 YZ(float y, float z) { return new Vector3(0, y, z); }
    public Vector3 XYZ(float x, float y, float z) { return new Vector3(x, y, z); }

    /// <summary>
    /// The Vector3 overloads keep the named components of the argument and zero the rest: XZ of (1,
    /// 2, 3) gives (1, 0, 3).
    /// </summary>
    public Vector3 X(Vector3 _Vec3) { return X(_Vec3.x); }
    public Vector3 Y(Vector3 _Vec3) { return Y(_Vec3.y); }
    public Vector3 Z(Vector3 _Vec3) { return Z(_Vec3.z); }
    public Vector3 XY(Vector3 _Vec3) { return XY(_Vec3.x, _Vec3.y); }
    public Vector3 XZ(Vector3 _Vec3) { return XZ(_Vec3.x, _Vec3.z); }
    public Vector3 YZ(Vector3 _Vec3) { return YZ(_Vec3.y, _Vec3.z); }

    /// <summary>
    /// The Transform overloads read the world position, not localPosition.
    /// </summary>
    public Vector3 X(Transform _Trans) { return X(_Trans.position.x); }
    public Vector3 Y(Transform _Trans) { return Y(_Trans.position.y); }
    public Vector3 Z(Transform _Trans) { return Z(_Trans.position.z); }
    public Vector3 XY(Transform _Trans) { return XY(_Trans.position); }
    public Vector3 XZ(Transform _Trans) { return XZ(_Trans.position); }
    public Vector3 YZ(Transform _Trans) { return YZ(_Trans.position); }
    public Vector3 XYZ(Transform _Trans) { return _Trans.position; }

    /// <summary>
    /// The GameObject overloads go through _GObj.transform and give the same result as passing that
    /// transform directly.
    /// </summary>
    public Vector3 X(GameObject _GObj) { return X(_GObj.transform.position.x); }
    public Vector3 Y(GameObject _GObj) { return Y(_GObj.transform.position.y); }
    public Vector3 Z(GameObject _GObj) { return Z(_GObj.transform.position.z); }
    public Vector3 XY(GameObject _GObj) { return XY(_GObj.transform.position); }
    public Vector3 XZ(GameObject _GObj) { return XZ(_GObj.transform.position); }
    public Vector3 YZ(GameObject _GObj) { return YZ(_GObj.transform.position); }
    public Vector3 XYZ(GameObject _GObj) { return _GObj.transform.position; }

    //xy 위치에 z 값(무기 타입)을 붙임
    private Vector3 XY(Vector2 xy, float z) { return new Vector3(xy.x, xy.y, z); }

    /// <summary>
    ///향음 
    /// 연산을 줄이기 위해서 눈에 보기 불편하지만
    /// XY(0,100)으로 간단하게 방향을 불러오기 위해
    /// 또는 다른 용도로 사용하기 위해 짧게 함수 이름 줄임
    /// </summary>    
    private Vector2 _X(Vector2 xy) { return new Vector2(xy.x * -1, xy.y); }                              //-1 곱하기
    /// <summary>
    /// _Y mirrors across the x axis: (0.1, 0.4) becomes (0.1, -0.4).
    /// </summary>
    private Vector2 _Y(Vector2 xy) { return new Vector2(xy.x, xy.y * -1); }
    /// <summary>
    /// _XY negates both components, a half turn about the origin: (0.1, 0.4) becomes (-0.1, -0.4).
    /// </summary>
    private Vector2 _XY(Vector2 xy) { return new Vector2(xy.x * -1, xy.y * -1); }

    //XY_yx === 축 변경 test
    private Vector2 XY_yx(Vector2 xy) { return new Vector2(xy.y, xy.x); }

    /// <summary>
    /// SpawnData에서 사용하는 것이기에
    /// SpawnData 에서만 사용함
    /// (enemymissile에서도 사용함 현재)
    /// </summary>
    public int iRand(int iStart, int iEnd) { return Random.Range(iStart, iEnd + 1); }      //Spawn Data 에서 사용해줌. 각 enemy Setup 전에.. 해준다. 상대 위치에 사용하기 위해서
    /// <summary>
    /// Random.Range with int arguments excludes its maximum, so adding 1 makes iEnd reachable:
    /// iRand(3) returns 0, 1, 2 or 3, and iRand(2, 4) returns one of 2, 3 or 4.
    /// </summary>
    public int iRand(int iEnd) { return Random.Range(0, iEnd + 1); }                       //ex.GenIndexValue();
    /// <summary>
    /// The float overload of Random.Range can return both ends, so fRand passes its bounds through
    /// unchanged.
    /// </summary>
    public float fRand(float fStart, float fEnd) { return Random.Range(fStart, fEnd); }
    #endregion


    #region const value
    /// <summary>
    /// SearchWeaponLVBlance takes these values as its i_type; any value but Green, Blue and Yellow
    /// fires Red there.
    /// </summary>
    protected enum CharWeaponType
    {
        /// <summary>
        /// With Red at 0, an int weapon type left at its default value selects the red patterns in
        /// SearchWeaponLVBlance.
        /// </summary>
        Red = 0,
        Green = 1,
        Blue = 2,
        Yellow = 3,
        Twinkle = 4,
    }

    /// <summary>
    /// Every member has an explicit value from 0 to 18 with no gaps, so casts between int and this
    /// enum keep their meaning even if members are reordered.
    /// </summary>
    public enum EnemyType
    {
        MiniHelicopter = 0,
        ChinookHelicopter = 1,
        ItemsAir = 2,
        Tank = 3,
        EnemyMissile = 4,
        Turret = 5,
        DieBoom = 6,
        ItemsLand = 7,
        Boat = 8,
        Ship = 9,
        ESub_Turret = 10,
        BattleShip = 11,
        Fighter = 12,
        Train_Tank = 13,
        SubBGObject = 14,
        EnemyMissileTwinkle = 15,
        TypeScore_Die = 16,
        TypeScore_Hit = 17,
        Boss = 18,
    }

    public enum BoomType
    {
        No1_MiniHeli = 0,
        No2_Tank = 1,
        No3_Ship = 2,
        No4_Chinook = 3,
        No5_Fighter = 4,
        No6_MiniHeliOther = 5,
        Damage_Enemy = 6,
        Damage_Object = 7,
		Char = 8,
    }

    /// <summary>
    /// The four weapon items are numbered 1 to 4, one above the matching CharWeaponType values:
    /// WeaponR is 1 against Red at 0.
    /// </summary>
    public enum ItemType
    {
        Boom = 0,
        WeaponR = 1,
        WeaponG = 2,
        WeaponB = 3,
        WeaponY = 4,
        PowerUp = 5,
        Life = 6,
        Star = 7,
    }

    public enum TankMovePattern
    {
        Infinite_TwoAction = 0,
        One_Loop_Action = 1,
        Once_Loop_AddValueAction = 2,
        Wait_AfterAction = 3,
        Once_LocalAllAction = 4,
        InputDelayOnce_LocalAllAction = 5,
        InputDelayOnce_AddValueAction = 6,
    }

    /// <summary>
    ///버튼 이름 모을 때 사용
    ///전부 이 enum 정보에서 갖고 오기 때문에 배열 번호와 동일해야함 
    /// </summary>
    public enum UIBtnMenu
    {
        Menu_Pause = 0,
        Menu_Sound = 1,
        Menu_Resume = 2,
        Menu_Exit = 3,
        Menu_Btn_Yes = 4,
        Menu_Btn_No = 5,
        Menu_Btn_Boom = 6,
        Menu_BtnCheat = 7,
    }

    #endregion

    public enum AudioState
    {
        None = 0,
        /// <summary>
        /// Numbering starts at 1: SoundMaster indexes Audio_list by the value itself, so its entry 0
        /// goes with None.
        /// </summary>
        Stage_No1 = 1,
        Stage_No2 = 2,
        Stage_No3 = 3,
        Stage_No4 = 4,
        Stage_No5 = 5,
        Stage_No6 = 6,
        Stage_No7 = 7,
        Stage_No8 = 8,
        Stage_No9 = 9,
        Stage_No10 = 10,

        CalcInfo = 11,
        TakeOff = 12,

        CharWeapon_R = 13,
        CharWeapon_G = 14,
        CharWeapon_B = 15,
        CharWeapon_Y = 16,
        CharBoom = 17,

        GetItem = 18,

        EnemyDie_Mini = 19,
        EnemyDie_Tank = 20,
        EnemyDie_Chinook = 21,
        EnemyDie_Boss = 22,

        EnemyHit = 23,
        EnemyAttack = 24,

        /// <summary>
        /// Each double entry sits 12 above its single counterpart: CharWeapon_R is 13 and
        /// Double_CharWeapon_R is 25.
        /// </summary>
        Double_CharWeapon_R = 25,
        Double_CharWeapon_G = 26,
        Double_CharWeapon_B = 27,
        Double_CharWeapon_Y = 28,

    }
}
