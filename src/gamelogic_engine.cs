/*
 * Static flags shared between the screens and the host: a counter of screens that could show a
 * full-screen ad, the one-shot request to restore the main menu, and whether the exit prompt is open.
 */
public static class gamelogic_engine
{
	public static int show_fulladscounter;
	public static bool is_active_menu;
	public static bool is_show_prompt;
}
