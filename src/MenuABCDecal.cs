/*
 * Menu for the ABC book UI: it registers itself with the parent UiABCBook, selects itself, then
 * has the book fill it.
 */
using UnityEngine;

public class MenuABCDecal : UiMenu
{
    public string _ReadModeTransitMessage = "Do you want to go to the READ MODE?"; 
    
    UiABCBook mMainUI;

    public override void Initialize(UiInterface parentInt)
    {
        // The parent must be a UiABCBook, or this cast throws.
        mMainUI = (UiABCBook)parentInt;
        mMainUI.mABCMenu = this;

        base.Initialize(parentInt);
        parentInt.SelectMenu(this);

        mMainUI.PopulateMenu();
    }

    public override void ProcessSelected(UiItem item, int idx)
    {
        base.ProcessSelected(item, idx);
    }
}
