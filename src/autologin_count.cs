/// <summary>
/// Whether the login call has been made in this run of the game, so start_menu_touch makes it once.
/// </summary>
public class autologin_count {
	public static bool islogin;
}
