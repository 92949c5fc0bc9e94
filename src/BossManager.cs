/*
 * Counts boss kills and, once the count reaches the target stored for the given stage index,
 * resets the counter, calls MapController.EventRoom_MoveState and turns on the cheat button in the
 * UI. Both controllers are looked up by tag in Awake.
 */
using UnityEngine;

public class BossManager : Root_Common
{
	private MapController CS_mapMaster;
	private UIManager CS_uiMaster;
	private int[] i_stageBossCount;
	private int i_curBossKill;

	private void Awake()
	{
		Init ();	
	}
	private void Init()
	{
		i_stageBossCount = new int[10];
		i_stageBossCount [0] = 1;
		i_stageBossCount [1] = 1;
		i_stageBossCount [2] = 2;
		i_stageBossCount [3] = 2;
		i_stageBossCount [4] = 1;
		i_stageBossCount [5] = 2;
		i_stageBossCount [6] = 2;
		i_stageBossCount [7] = 2;
		i_stageBossCount [8] = 2;
		i_stageBossCount [9] = 2;

		if(CS_mapMaster == null){
			CS_mapMaster = GameObject.FindWithTag ("MapMaster").GetComponent<MapController> ();
		}
		if(CS_uiMaster == null){
			CS_uiMaster = GameObject.FindWithTag ("UIManager").GetComponent<UIManager> ();
		}

		Boss_KillCount_Init ();
	}
	public void Boss_DieCall(int i_bossIndex)
	{
		i_curBossKill++;

		// An index outside 0..9 throws. Example: index 2 needs 2 kills, so the first call only
		// counts 1 and the second reaches 2 and clears.
		if(i_curBossKill >= i_stageBossCount[i_bossIndex]){
			//미션 성공
			i_curBossKill = 0;
			Boss_Clear ();
		}
	}
	public void Boss_Clear()
	{
		CS_mapMaster.EventRoom_MoveState (false, 2);
		CS_uiMaster.UIBtn_Center ((int)UIBtnMenu.Menu_BtnCheat, true);
	}
	public void Boss_KillCount_Init()
	{
		i_curBossKill = 0;
	}
	public bool LastBossCheck()
	{
		// Returns false only when exactly one kill has been counted since the last reset.
		if (i_curBossKill == 1)
			return false;
		else
			return true;
	}

}
