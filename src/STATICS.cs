/// <summary>
/// Values shared by the scenes: mute state, the daily quiz tally and the ranking server's
/// addresses (placeholders; a run reaches the server stand-in through the proxy setting).
/// </summary>
public class STATICS {

	public static bool is_game = true;
	public static bool is_mute;

	public static int right_answer_count;
	public static int made_money_by_quiz;
	public static string timeSTamp_key = string.Empty;

	public static string url_join = "http://rankserver.example/games/join.php";
	public static string url_update_record = "http://rankserver.example/games/update_record.php";
	public static string url_update_nationality = "http://rankserver.example/games/update_nationality.php";
	public static string url_ranking = "http://rankserver.example/games/get_ranking.php";
}
