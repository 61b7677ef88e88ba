using UnityEngine;

public class input_text_testor {

	public string result_string;
	public input_text_testor(){
	}

	/// <summary>
	/// Lowercases and trims first, so the length check ignores outer spaces. On failure
	/// result_string holds the message and false is returned.
	/// </summary>
	public bool text_test(string in_text , string index){

		in_text = in_text.ToLower ();
		in_text = in_text.Trim ();
		int length = in_text.Length;
		if (length < 4 || length > 15) {
			result_string = index+" must be between 4 and 15 characters long.";
			return false;
		}
		for(int i=0;i<in_text.Length;i++){
			bool goodt = false;
			string isme = in_text [i].ToString ();
			isme = isme.ToLower ();
			
			// Only space, a to z and 0 to 9 are allowed. Any other character fails the whole text.
			if (isme == " "||isme == "a" ||isme == "b" ||isme == "c" ||isme == "d" ||isme == "e" ||isme == "f"
				||isme == "g" ||isme == "h" ){
				goodt = true;
			}
			if (isme == "i" ||isme == "j" ||isme == "k" ||isme == "l" ||isme == "m" ||isme == "n" ||isme == "o" ||isme == "p" ){
				goodt = true;
			}
			if (isme == "q" ||isme == "r" ||isme == "s" ||isme == "t" ||isme == "u" ||isme == "v" ||isme == "w"
				||isme == "x" ||isme == "y" ||isme == "z" ){
				goodt = true;
			}
			if (isme == "1" ||isme == "2" ||isme == "3" ||isme == "4" ||isme == "5" ||isme == "6" ||isme == "7"
				||isme == "8" ||isme == "9" ||isme == "0" ){
				goodt = true;
			}
			if (goodt==false){
				result_string = "Please input alphanumeric characters only";
				return false;
			}
		}

		return true;
	}

	public string remove_space(string instr){

		string returnValue = instr;

		// Repeats until no double space remains, so a run of any length collapses to a single
		// space.
		while (true) {
			if(returnValue.IndexOf("  ")==-1)break;
			returnValue = returnValue.Replace("  "," ");
		}

		return returnValue;
	}

}
