/// <summary>
/// Settings of the 30 stages of each world (index stage - 1), and the obstacle times of the endless
/// levels. An obstacle time of 999 means the obstacle does not come in that stage.
/// </summary>
public class StageGame
{
	/// <summary>
	/// Stages 1 to 10 have 3, stages 11 to 20 have 4 and stages 21 to 30 have 5, so stage 30 (index
	/// 29) reads 5.
	/// </summary>
	public static int[] maxnumscene1 = {3,3,3,3,3,3,3,3,3,3, 4,4,4,4,4,4,4,4,4,4, 5,5,5,5,5,5,5,5,5,5};
	public static int[] addnumscene1 = {0,0,0,0,0,0,0,1,1,1, 0,0,0,0,0,0,0,1,1,1, 0,0,0,0,0,0,0,1,1,1};
	/// <summary>
	/// The values 1,1,2,2,2,3,3,3,4,4 repeat in each block of ten stages, so stage 15 (index 14)
	/// reads 2.
	/// </summary>
	public static int[] maxoptscene1 = {1,1,2,2,2,3,3,3,4,4, 1,1,2,2,2,3,3,3,4,4, 1,1,2,2,2,3,3,3,4,4};
	public static int[] maxtimescene1 = {90,90,90,90,90,90,90,90,90,90, 90,90,90,90,90,90,90,90,90,90, 90,90,90,90,90,90,90,90,90,90};
	/// <summary>
	/// This obstacle starts at stage 4 with 12 and drops by one per stage until it reaches 4 at
	/// stage 12. The next two arrays do the same from stages 11 and 21.
	/// </summary>
	public static int[] poimush_timestage = {999,999,999,12,11,10,9,8,7,6, 5,4,4,4,4,4,4,4,4,4, 4,4,4,4,4,4,4,4,4,4};
	public static int[] magicalnet_timestage = {999,999,999,999,999,999,999,999,999,999, 12,11,10,9,8,7,6,5,4,4, 4,4,4,4,4,4,4,4,4,4};
	public static int[] wildboar_timestage = {999,999,999,999,999,999,999,999,999,999, 999,999,999,999,999,999,999,999,999,999, 12,11,10,9,8,7,6,5,4,4};

	/// <summary>
	/// These share the first world's arrays rather than copying them, so changing an element
	/// changes both worlds.
	/// </summary>
	public static int[] maxnumscene2 = maxnumscene1;
	public static int[] addnumscene2 = addnumscene1;
	public static int[] maxoptscene2 = maxoptscene1;
	public static int[] maxtimescene2 = maxtimescene1;
	public static int[] octopus_timestage = poimush_timestage;
	public static int[] pufferfish_timestage = magicalnet_timestage;
	public static int[] seahorse_timestage = wildboar_timestage;

	/// <summary>
	/// Every endless obstacle shares this one array, starting at 12 on level 1 and falling to 4
	/// from level 9 onward.
	/// </summary>
	public static int[] poimush_timeendless = {12,11,10,9,8,7,6,5,4,4, 4,4,4,4,4,4,4,4,4,4, 4,4,4,4,4,4,4,4,4,4};
	public static int[] magicalnet_timeendless = poimush_timeendless;
	public static int[] wildboar_timeendless = poimush_timeendless;
	public static int[] seahorse_timeendless = poimush_timeendless;
	public static int[] pufferfish_timeendless = poimush_timeendless;
	public static int[] octopus_timeendless = poimush_timeendless;
}
