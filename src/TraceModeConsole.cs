/*
 * Registers a debug console command "TM" that drives the trace screen by broadcasting messages to
 * the object named PfUiTraceMode, or that adds coins.
 */
using UnityEngine;

public class TraceModeConsole : MonoBehaviour
{
    void Start()
    {
        UiConsole.AddCommand(new TraceMode());
    }

    class TraceMode : UiConsole.Command
    {
        public TraceMode()
            : base("TM")
        { }

        public override string Help()
        {
            return "TM < ltr >";
        }

        /// <summary>
        /// Arguments after TM: "next" shows the next letter, "ltr X" shows letter X, and "reward N"
        /// adds N coins. Unknown or missing words do nothing.
        /// </summary>
        public override void Execute(params string[] args)
        {
            if (args != null && args.Length > 0)
            {
                if (args[0] == "next")
                {
                    GameObject obj = GameObject.Find("PfUiTraceMode");
                    if (obj != null)
                    {
                        obj.BroadcastMessage("ShowNextLetter");
                    }
                }
                else if (args[0] == "ltr")
                {
                    char ltr = 'A';
                    // Only a single character is taken. Its case picks upper or lower case before
                    // the letter is shown, so "ltr b" shows lower-case b.
                    if (args.Length > 1 && args[1].Length == 1)
                    {
                        ltr = args[1][0];
                        GameObject obj = GameObject.Find("PfUiTraceMode");
                        if (obj != null)
                        {
                            obj.BroadcastMessage("SetCase", char.IsUpper(ltr));
                            obj.BroadcastMessage("ShowLetter", ltr);
                        }
                    }
                }
                else if (args[0] == "reward")
                {
                    int coins = 0;
                    // A missing or non-numeric amount fails to parse and leaves coins at 0, so "TM
                    // reward abc" adds 0 and "TM reward 50" adds 50.
                    int.TryParse(args.Length > 1 ? args[1] : null, out coins);
                    if (GameSettings.pInstance != null)
                    {
                        GameSettings.pInstance.AddCoins(coins);
                    }
                }
            }
        }
    }
}
