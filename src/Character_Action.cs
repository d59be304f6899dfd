using UnityEngine;

public enum Character_Action
{
    /// <summary>
    /// Set to -1 so that eat starts at zero and the actions count up from there.
    /// </summary>
    noAction = -1,
    eat,
    drink,
    talk,
    userAction1,
    userAction2,
    userAction3,
    userAction4,
    userAction5,
    userAction6,
    userAction7,
    userAction8
}

public enum Character_Action_Result
{
    /// <summary>
    /// Tells the caller whether to run the action again, finish it or fail it.
    /// </summary>
    repeat, // repeat this action
    done, // done
    failed // fail this action
}
