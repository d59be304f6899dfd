/*
 * Registers an "add money" console command when the component starts, which reads an optional
 * amount argument and adds it to the money total if the Money object is ready.
 */
using UnityEngine;

public class MoneyConsole : MonoBehaviour {
	void Start() {
		UiConsole.AddCommand(new AddMoney());
	}

	class AddMoney : UiConsole.Command {
		public AddMoney() : base("add money") { }


		public override string Help() {
			return "Add Money <amount> - adds amount to the current total";
		}

		public override void Execute(string[] args) {
			// With no argument the amount stays -1; a given first argument is parsed with 0 passed
			// as the fallback value.
			int amount = -1;
			if (args != null && args.Length > 0) {
				amount = UtStringUtil.ParseForNumber<int>(args[0], 0);
			}

			// Reports an error instead of adding when Money is not ready.
			if (Money.pIsReady) {
				Money.AddMoney(amount, true);
				UiConsole.WriteLine("New Money Total is " + (Money.pGameCurrency+amount));
			} else {
				UiConsole.WriteLine("ERROR: Money object isn't ready.");
			}
		}
	}
}
