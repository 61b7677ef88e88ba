/*
 * Validates user-entered text and collapses repeated spaces; a failed check leaves its reason in
 * result_string, which a passing check does not clear.
 */
using UnityEngine;

public class input_text_testor {

	public string result_string;
	public input_text_testor(){
	}

	public bool text_test(string in_text , string index){

		// The text is lowercased and trimmed before the length test, so "  Ab1 " counts as three
		// characters and fails.
		in_text = in_text.ToLower ();
		in_text = in_text.Trim ();
		int length = in_text.Length;
		if (length < 4 || length > 15) {
			result_string = index+" must be between 4 and 15 characters long.";
			return false;
		}
		for(int i=0;i<in_text.Length;i++){
			bool is_good = false;
			string letter = in_text [i].ToString ();
			letter = letter.ToLower ();
			
			// Allowed characters are space, a to z and 0 to 9; any other character ends the check.
			if (letter == " "||letter == "a" ||letter == "b" ||letter == "c" ||letter == "d" ||letter == "e" ||letter == "f"
				||letter == "g" ||letter == "h" ){
				is_good = true;
			}
			if (letter == "i" ||letter == "j" ||letter == "k" ||letter == "l" ||letter == "m" ||letter == "n" ||letter == "o" ||letter == "p" ){
				is_good = true;
			}
			if (letter == "q" ||letter == "r" ||letter == "s" ||letter == "t" ||letter == "u" ||letter == "v" ||letter == "w"
				||letter == "x" ||letter == "y" ||letter == "z" ){
				is_good = true;
			}
			if (letter == "1" ||letter == "2" ||letter == "3" ||letter == "4" ||letter == "5" ||letter == "6" ||letter == "7"
				||letter == "8" ||letter == "9" ||letter == "0" ){
				is_good = true;
			}
			if (is_good==false){
				result_string = "Please input alphanumeric characters only";
				return false;
			}
		}

		return true;
	}

	public string remove_space(string instr){

		string returnValue = instr;

		while (true) {
			// Each Replace only halves runs of spaces, so the loop repeats: four spaces become
			// two, then one.
			if(returnValue.IndexOf("  ")==-1)break;
			returnValue = returnValue.Replace("  "," ");
		}

		return returnValue;
	}

}
