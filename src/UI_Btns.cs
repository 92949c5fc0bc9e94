/*
 * Forwards a click to the UIManager's GameOverWindowCenter, passing true for the Yes button and
 * false for the No button; the manager is found by its UIManager tag when not assigned.
 */
using UnityEngine;

public class UI_Btns : MonoBehaviour {
    public enum CurMenu
    { 
        No, 
        Yes,
    }

    public UIManager CS_uiMaster;
    public CurMenu viewMenu;

    private void Awake()
    {
        if (CS_uiMaster == null)
        {
            CS_uiMaster = GameObject.FindWithTag("UIManager").GetComponent<UIManager>();
        }   
    }


    private void OnClick()
    {
        if (viewMenu == CurMenu.No)
        {
            CS_uiMaster.GameOverWindowCenter(false);
        }
        else if (viewMenu == CurMenu.Yes)
        {
            CS_uiMaster.GameOverWindowCenter(true);
        }
    }

}
