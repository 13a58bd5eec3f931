/*
 * Keeps a running game clock that continues from the saved time_count, and shows it as mm:ss along
 * with the raw saved value. Setting the static gamestart to 0 stops the clock and saves the value
 * once.
 */
using UnityEngine;

public class time_count : MonoBehaviour {
	public static int gamestart;
	private int gr; 
	public static int time_count_going;	
	public	GUIText gui;
	public	GUIText gui2;	
	private	int displaySeconds;
	private	int displayMinutes;  
	private bool time_stop;	
	private int startTime;
	void Awake(){
		startTime = (int)Time.time;
	}
	
	void  Start (){
		gamestart = 1;
		// gr is the saved count minus the time at Awake, so gr + Time.time carries on from it. For
		// example, saved 100 and Awake at 3 give gr 97, which reads 107 at time 10.
		gr = PlayerPrefs.GetInt("time_count") - startTime;
	}
	
	void  Update (){
	
		// While leaderboard_clear is nonzero, the count neither advances nor saves, but the last
		// value is still displayed.
		if(PlayerPrefs.GetInt("leaderboard_clear") == 0){
			if(gamestart == 1){
				time_count_going = (int)(gr + Time.time);
			}
			
			// time_stop makes the save happen only once after gamestart drops to 0.
			if(gamestart == 0 && !time_stop){ 
				PlayerPrefs.SetInt("time_count", time_count_going);
				time_stop = true;					
			}			
		}

			
		displaySeconds = time_count_going % 60;
		displayMinutes = time_count_going / 60;
		
		gui.guiText.text = string.Format("{0:00}:{1:00}",
				displayMinutes, 
				displaySeconds );
				
		
		gui2.guiText.text = PlayerPrefs.GetInt("time_count").ToString();
	}
			
	
	void  Main (){
		// Sets fullHP to 100 when it is unset or zero.
		if(PlayerPrefs.GetFloat("fullHP") == 0) PlayerPrefs.SetFloat("fullHP", 100f);	
	}	
}
