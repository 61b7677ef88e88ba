/*
 * Shortens money amounts for display using truncating integer division; the string overload first
 * parses with Convert.ToInt32, which throws on non-numeric text.
 */
using UnityEngine;

public class moneyCovertor {

	public moneyCovertor(){
	}

	public string convertMoney(string in_money){

		int money_value = System.Convert.ToInt32 (in_money);
		string returnstring = string.Empty;

		if (money_value < 10000) {
			returnstring = money_value.ToString ();
		} else if (money_value >= 10000 && money_value < 1000000) {
			returnstring = (money_value / 1000).ToString () + " K";
		} else {
			returnstring = (money_value / 1000000).ToString () + " M";
		}

		return returnstring;
	}

	public string convertMoney(int money){
		
		string returnstring = string.Empty;
		
		// 9999 stays 9999, 25500 becomes 25 K and 3700000 becomes 3 M.
		if (money < 10000) {
			returnstring = money.ToString ();
		} else if (money >= 10000 && money < 1000000) {
			returnstring = (money / 1000).ToString () + " K";
		} else {
			returnstring = (money / 1000000).ToString () + " M";
		}
		
		return returnstring;
	}



}
