/*
 * Sends four tanks at a time into the last-boss fight, each on a fixed waypoint path from one of
 * four start points. Init fills built-in paths when no start positions were assigned, sets is_play
 * and starts the spawn loop. Stop clears is_play, so the loop ends at its next check. Each top
 * path starts with extra nodes and then joins its side's bottom path.
 */
using UnityEngine;
using System.Collections;

public class Boss_Last_subTank : Root_Common
{
	public SpawnCenter CS_spawnMaster;

	public bool is_play;
	public Vector3[] Vec3_startPos;
	public Vector3[] Vec3_node_LB;
	public Vector3[] Vec3_node_LT;
	public Vector3[] Vec3_node_RB;
	public Vector3[] Vec3_node_RT;

	//spawn count type
	private int i_bottomNodeIndexMax;
	private int i_topNodeIndexMax;

	public void Init()
	{
		// Setting sizes the bottom arrays with 16 and the top arrays with 19. Each must be at
		// least the number of entries Setting writes, or an index throws.
		i_bottomNodeIndexMax = 16;
		i_topNodeIndexMax = 19;

		// Only the start array is checked. If start positions are assigned in the inspector, the
		// node arrays are used as assigned too.
		if(Vec3_startPos.Length == 0){
			Setting ();
		}
		is_play = true;
		StartCoroutine (LastBoss_SpawnTank ());
	}
	private IEnumerator LastBoss_SpawnTank()
	{
		if(CS_spawnMaster == null){
			CS_spawnMaster = GameObject.FindWithTag ("SpawnCenter").GetComponent<SpawnCenter> ();
		}

		float _f_delayTime = 10f;
		// The first wave comes after 15 s (10 × 1.5), then one wave every 10 s.
		yield return new WaitForSeconds(_f_delayTime * 1.5f);

		// is_play is read only after each wait. A Stop during a wait therefore prevents any
		// further wave, including the first.
		while (is_play) {
			// Each path goes with the start point at the same height. LB and RB start at y 925
			// (indices 0 and 2), LT and RT at y 985 (indices 1 and 3). The tanks spawn under this
			// object's parent.
			CS_spawnMaster.Spawn ((int)EnemyType.Tank, TankMovePattern.InputDelayOnce_LocalAllAction, Vec3_node_LB, Vec3_startPos [0], transform.parent, 0f, 0f , 3);
			CS_spawnMaster.Spawn ((int)EnemyType.Tank, TankMovePattern.InputDelayOnce_LocalAllAction, Vec3_node_LT, Vec3_startPos [1], transform.parent, 0f, 0f , 3);
			CS_spawnMaster.Spawn ((int)EnemyType.Tank, TankMovePattern.InputDelayOnce_LocalAllAction, Vec3_node_RB, Vec3_startPos [2], transform.parent, 0f, 0f , 3);
			CS_spawnMaster.Spawn ((int)EnemyType.Tank, TankMovePattern.InputDelayOnce_LocalAllAction, Vec3_node_RT, Vec3_startPos [3], transform.parent, 0f, 0f , 3);

			yield return new WaitForSeconds(_f_delayTime);
		}
		yield return null;
	}
	public void Stop()
	{
		is_play = false;
	}
	private void Setting()
	{

		// Left starts are at x -160 and right starts at x 270. Bottom starts are at y 925 and top
		// starts at y 985, matching the first node of each path.
		Vec3_startPos = new Vector3[4];
		Vec3_startPos [0] = new Vector3 (-160f, 925f, -5.7f);
		Vec3_startPos [1] = new Vector3 (-160f, 985f, -5.7f);
		Vec3_startPos [2] = new Vector3 (270f, 925f, -5.7f);
		Vec3_startPos [3] = new Vector3 (270f, 985f, -5.7f);

		// The left bottom path ends at (-95, 350).
		Vec3_node_LB = new Vector3[i_bottomNodeIndexMax];
		Vec3_node_LB [0] = new Vector3 (-40f, 925f, -5.7f);
		Vec3_node_LB [1] = new Vector3 (-30f, 921f, -5.7f);
		Vec3_node_LB [2] = new Vector3 (-14f, 892f, -5.7f);
		Vec3_node_LB [3] = new Vector3 (-3f, 880f, -5.7f);
		Vec3_node_LB [4] = new Vector3 (33f, 880f, -5.7f);
		Vec3_node_LB [5] = new Vector3 (40f, 878f, -5.7f);
		Vec3_node_LB [6] = new Vector3 (43f, 872f, -5.7f);
		Vec3_node_LB [7] = new Vector3 (45f, 862f, -5.7f);
		Vec3_node_LB [8] = new Vector3 (45f, 714f, -5.7f);
		Vec3_node_LB [9] = new Vector3 (-49f, 642f, -5.7f);
		Vec3_node_LB [10] = new Vector3 (-60f, 635f, -5.7f);
		Vec3_node_LB [11] = new Vector3 (-85f, 635f, -5.7f);
		Vec3_node_LB [12] = new Vector3 (-92f, 632f, -5.7f);
		Vec3_node_LB [13] = new Vector3 (-94f, 624f, -5.7f);
		Vec3_node_LB [14] = new Vector3 (-95f, 614f, -5.7f);
		Vec3_node_LB [15] = new Vector3 (-95f, 350f, -5.7f);

		// The first four nodes bring the tank from y 985 to (-30, 921), which is LB[1]. Entries 5
		// to 18 then equal LB 2 to 15, so both left tanks finish on the same route.
		Vec3_node_LT = new Vector3[i_topNodeIndexMax];
		Vec3_node_LT[0] = new Vector3(-45f, 985f, -5.7f);
		Vec3_node_LT[1] = new Vector3(-36f, 982f, -5.7f);
		Vec3_node_LT[2] = new Vector3(-31f, 976f, -5.7f);
		Vec3_node_LT[3] = new Vector3(-30f, 960f, -5.7f);
		Vec3_node_LT[4] = new Vector3(-30f, 921f, -5.7f);
		Vec3_node_LT[5] = new Vector3(-14f, 892f, -5.7f);
		Vec3_node_LT[6] = new Vector3(-3f, 880f, -5.7f);
		Vec3_node_LT[7] = new Vector3(33f, 880f, -5.7f);
		Vec3_node_LT[8] = new Vector3(40f, 878f, -5.7f);
		Vec3_node_LT[9] = new Vector3(43f, 872f, -5.7f);
		Vec3_node_LT[10] = new Vector3(45f, 862f, -5.7f);
		Vec3_node_LT[11] = new Vector3(45f, 714f, -5.7f);
		Vec3_node_LT[12] = new Vector3(-49f, 642f, -5.7f);
		Vec3_node_LT[13] = new Vector3(-60f, 635f, -5.7f);
		Vec3_node_LT[14] = new Vector3(-85f, 635f, -5.7f);
		Vec3_node_LT[15] = new Vector3(-92f, 632f, -5.7f);
		Vec3_node_LT[16] = new Vector3(-94f, 624f, -5.7f);
		Vec3_node_LT[17] = new Vector3(-95f, 614f, -5.7f);
		Vec3_node_LT[18] = new Vector3(-95f, 350f, -5.7f);

		// The right bottom path ends at (224, 350).
		Vec3_node_RB = new Vector3[i_bottomNodeIndexMax];
		Vec3_node_RB[0] = new Vector3(160f, 925f, -5.7f);
		Vec3_node_RB[1] = new Vector3(150f, 921f, -5.7f);
		Vec3_node_RB[2] = new Vector3(134f, 892f, -5.7f);
		Vec3_node_RB[3] = new Vector3(123f, 880f, -5.7f);
		Vec3_node_RB[4] = new Vector3(88f, 880f, -5.7f);
		Vec3_node_RB[5] = new Vector3(81f, 878f, -5.7f);
		Vec3_node_RB[6] = new Vector3(77f, 872f, -5.7f);
		Vec3_node_RB[7] = new Vector3(75f, 862f, -5.7f);
		Vec3_node_RB[8] = new Vector3(75f, 714f, -5.7f);
		Vec3_node_RB[9] = new Vector3(172f, 642f, -5.7f);
		Vec3_node_RB[10] = new Vector3(183f, 635f, -5.7f);
		Vec3_node_RB[11] = new Vector3(209f, 635f, -5.7f);
		Vec3_node_RB[12] = new Vector3(218f, 632f, -5.7f);
		Vec3_node_RB[13] = new Vector3(222f, 624f, -5.7f);
		Vec3_node_RB[14] = new Vector3(224f, 614f, -5.7f);
		Vec3_node_RB[15] = new Vector3(224f, 350f, -5.7f);

		// RT[4] equals RB[1], and entries 5 to 18 equal RB 2 to 15.
		Vec3_node_RT = new Vector3[i_topNodeIndexMax];
		Vec3_node_RT[0] = new Vector3(165f, 985f, -5.7f);
		Vec3_node_RT[1] = new Vector3(157f, 982f, -5.7f);
		Vec3_node_RT[2] = new Vector3(152f, 976f, -5.7f);
		Vec3_node_RT[3] = new Vector3(150f, 960f, -5.7f);
		Vec3_node_RT[4] = new Vector3(150f, 921f, -5.7f);
		Vec3_node_RT[5] = new Vector3(134f, 892f, -5.7f);
		Vec3_node_RT[6] = new Vector3(123f, 880f, -5.7f);
		Vec3_node_RT[7] = new Vector3(88f, 880f, -5.7f);
		Vec3_node_RT[8] = new Vector3(81f, 878f, -5.7f);
		Vec3_node_RT[9] = new Vector3(77f, 872f, -5.7f);
		Vec3_node_RT[10] = new Vector3(75f, 862f, -5.7f);
		Vec3_node_RT[11] = new Vector3(75f, 714f, -5.7f);
		Vec3_node_RT[12] = new Vector3(172f, 642f, -5.7f);
		Vec3_node_RT[13] = new Vector3(183f, 635f, -5.7f);
		Vec3_node_RT[14] = new Vector3(209f, 635f, -5.7f);
		Vec3_node_RT[15] = new Vector3(218f, 632f, -5.7f);
		Vec3_node_RT[16] = new Vector3(222f, 624f, -5.7f);
		Vec3_node_RT[17] = new Vector3(224f, 614f, -5.7f);
		Vec3_node_RT[18] = new Vector3(224f, 350f, -5.7f);
	}
}
