public class one_player_manager
{
	public string player_name;
	public string position; // GK, DF, MF or FW
	public string teamName;
	public int scores_in_thisGame;
}
