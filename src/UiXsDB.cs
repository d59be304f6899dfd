using UnityEngine;

// The exercise dialogs (done, incomplete, quit) are text dialogs: their buttons send UiTextDB's messages.
public class UiXsDB : UiTextDB
{
}

    /// <summary>
    /// UiXsDoneDB for the UI DialogBox that indicates completion of the D/W exercise
    /// </summary>
public class UiXsDoneDB : UiXsDB
    {
    }   // end class UiXsDoneDB
    
    /// <summary>
    /// UiXsIncompleteDB for the UI DialogBox that indicates failure of the D/W exercise
    /// </summary>
public class UiXsIncompleteDB : UiXsDB
    {
    }   // end class UiXsIncompleteDB
    
    /// <summary>
    /// UiXsQuitConfirmDB for the UI DialogBox that indicates user will be leaving the D/W exercise
    /// </summary>
public class UiXsQuitConfirmDB : UiXsDB
    {
    }   // end class UiXsQuitConfirmDB
