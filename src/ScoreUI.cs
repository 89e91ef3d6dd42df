/*
 * Downloads a score list for this device and shows it as up to ten leaderboard rows, with a
 * loading label animating while the reply is pending. Awake posts the request, and getscore splits
 * a good reply into '##'-separated records in DataLine. InitGameObject then builds the row strips
 * from a prefab and opens the world-ranking, today view. The tab handlers do nothing until
 * InitGameObject sets AllClickEvent. After that, each tab re-enables the strips and calls one of
 * six filters. A filter picks rows dated today, this week since Sunday, or this month, then lists
 * either the first ten matches or a ten-row window around this device's own row.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;

public class ScoreUI : MonoBehaviour {
	/// <summary>
	/// The two top tabs; their sprite names are swapped between on and off to show which ranking
	/// mode is active.
	/// </summary>
	GameObject obj_myWorldRanking;
	GameObject obj_topTenPlayers;
	/// <summary>
	/// The form is filled once in Awake with the game id and this device's id, and getscore posts
	/// it.
	/// </summary>
	WWW W_get_score;
	WWWForm score_Getdata;
	/// <summary>
	/// Row strips built by InitGameObject, one per displayed row and at most ten; null until a
	/// reply has been split.
	/// </summary>
	GameObject[] Strip;
	/// <summary>
	/// Rows of the last reply, each a '##'-separated record. The filters read field 0 as score, 1
	/// as name, 2 as star count, 3 as character number, 5 or 6 as country text and 7 as a date.
	/// </summary>
	string[] DataLine;
	public GameObject ScrollView;
	/// <summary>
	/// Scratch arrays used only while renaming each new strip's children.
	/// </summary>
	UILabel[] uilabel;
	UISprite[] uisprite;
	/// <summary>
	/// Looked up again by name for each row, so each field only holds the last object touched.
	/// </summary>
	GameObject Country,Icon,Star_1,Star_2,Star_3,Star_4,Star_5,Name,Number,Score;
	/// <summary>
	/// Strip layout: the first strip sits at local y 8 and each next one 36 units lower, e.g. three
	/// strips at 8, -28 and -64.
	/// </summary>
	float Initial_y = 8.0f;
	float Difference_y = 36.0f;
	/// <summary>
	/// DL is the number of strips actually created, and it bounds every loop that shows or hides
	/// strips.
	/// </summary>
	int TopIndex=0,SubIndex=0,DL=0;
	/// <summary>
	/// Captured once in Awake; every day difference below is measured from this moment, not from
	/// when a tab is pressed.
	/// </summary>
	DateTime currentDate;
	GameObject NoticeBoardText;
	GameObject obj_MonthBar,obj_TodayBar,obj_WeekBar;
	GameObject ScoreView;
	/// <summary>
	/// Scratch fields shared by all filters. changeDate holds the parsed record date, check_caldays
	/// the day difference of this device's own record, and caldays that of the record being tested.
	/// </summary>
	DateTime changeDate;
	string check_caldays;
	string caldays;
	/// <summary>
	/// Index of this device's row in the list being displayed; a strip is highlighted when its list
	/// index equals it.
	/// </summary>
	int MyPositionIndex;
	string DeviceUniqueID;
	/// <summary>
	/// Replaced in Awake by the real length of the current month, e.g. 28 or 31; month filters
	/// accept day differences below it.
	/// </summary>
	int TotalDaysInMonth=30;
	/// <summary>
	/// AllClickEvent becomes true once strips exist and gates every tab handler; ResponseFail marks
	/// a failed download. Either flag ends the loading animation.
	/// </summary>
	bool AllClickEvent;
	bool ResponseFail;
	/// <summary>
	/// Per-filter results: whether this device has a record in the period, and the first list index
	/// of the window to display.
	/// </summary>
	bool showtoday_worldranking;
	int today_IndexPosition;
	bool ShowDataWeek;
	int week_PositionIndex;
	bool ShowDataMonth;
	int month_PositionIndex;
	/// <summary>
	/// Day-difference range for the current week, filled by CalculateStartPoint.
	/// </summary>
	int StartPoint;
	int Endpoint;
	/// <summary>
	/// Working copy of DataLine that the world-ranking filters shrink to the rows of the chosen
	/// period.
	/// </summary>
	List<String> temp_DataLine=new List<string>();
	/// <summary>
	/// Hides ads through the Android activity, builds the request form and starts the download at
	/// once. It then records the date and sets the tabs to the world-ranking state.
	/// </summary>
	void Awake(){
		using (var pluginClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (var ctx = pluginClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				ctx.Call("hideAds", true);
			}
		}
		DeviceUniqueID = SystemInfo.deviceUniqueIdentifier;
		score_Getdata=new WWWForm();
		score_Getdata.AddField("gameid","1049");
		score_Getdata.AddField("uid",DeviceUniqueID);
		// Runs alongside the rest of setup; the reply is handled inside getscore.
		StartCoroutine("getscore");
		currentDate=DateTime.Now;
		// E.g. February in a leap year gives 29.
		TotalDaysInMonth=DateTime.DaysInMonth(currentDate.Year,currentDate.Month);
		obj_myWorldRanking = GameObject.Find ("MyWorldRanking");
		obj_topTenPlayers = GameObject.Find ("Top10Players");
		NoticeBoardText=GameObject.Find("NoticeBoardText");
		// Made visible so the loading and status text can be seen.
		if(!NGUITools.GetActive(NoticeBoardText)){
			NGUITools.SetActive(NoticeBoardText,true);
		}
		if(NGUITools.GetActive(obj_myWorldRanking)){
			obj_myWorldRanking.GetComponent<UISprite>().spriteName="My_world_ranking_on";
		}
		if(NGUITools.GetActive(obj_topTenPlayers)){
			obj_topTenPlayers.GetComponent<UISprite>().spriteName="top_ten_off";
		}
	}
	void Start(){
		obj_MonthBar=GameObject.Find("MonthSprite");
		obj_TodayBar=GameObject.Find("TodaySprite");
		obj_WeekBar=GameObject.Find("WeekSprite");
		// Start runs after Awake, so NoticeBoardText has already been found here.
		NoticeBoardText.GetComponent<UILabel>().text="Loading Data.";
		ScoreView=GameObject.Find("Score View");
		// Begins the dot animation, which keeps restarting itself until data arrives or the
		// download fails.
		StartCoroutine("WaitForServerResponse");
	}
	/// <summary>
	/// Cycles the label through one, two and three dots over about 0.3 seconds, then starts a fresh
	/// copy of itself. The flags are checked only when a copy begins, so the loop ends either at
	/// the next restart or when stopped by name.
	/// </summary>
	IEnumerator WaitForServerResponse(){
		if(!AllClickEvent && !ResponseFail){
			yield return new WaitForSeconds(0.1f);
			NoticeBoardText.GetComponent<UILabel>().text="Loading Data..";
			yield return new WaitForSeconds(0.1f);
			NoticeBoardText.GetComponent<UILabel>().text="Loading Data...";
			yield return new WaitForSeconds(0.1f);
			NoticeBoardText.GetComponent<UILabel>().text="Loading Data.";
			StartCoroutine("WaitForServerResponse");
		}
	}
	/// <summary>
	/// Builds strips for the first min(count, 10) rows, then enables the tabs. A count of zero or
	/// less creates nothing and leaves DL unchanged.
	/// </summary>
	void InitGameObject(int DL1){
		Initial_y = 8.0f;
		if(DL1>0){
			if(DL1>10){
				DL1=10;
			}
			DL=DL1;
			Strip=new GameObject[DL1];
			for(int I=0;I<DL1;I++){
				// Local position, rotation and scale are set after parenting so each strip sits in
				// ScrollView's space at its row height.
				Strip[I]=Instantiate(Resources.Load("Prefabs/SetOfOne"),Vector3.zero,Quaternion.identity) as GameObject;
				Strip[I].gameObject.name="Strip_"+I;;
				Strip[I].transform.parent=ScrollView.transform;
				Strip[I].transform.localPosition=new Vector3(0.0f,Initial_y,0.0f);
				Strip[I].transform.localRotation=Quaternion.Euler(0,0,0);
				Strip[I].transform.localScale=new Vector3(1.0f,1.0f,1.0f);
				
				uilabel=Strip[I].GetComponentsInChildren<UILabel>();
				uisprite=Strip[I].GetComponentsInChildren<UISprite>();
				
				// Appending the strip index lets the filters find a row's parts with
				// GameObject.Find, e.g. a child named Name on strip 3 becomes Name_3.
				for (int i = 0; i < uilabel.Length; i++) {
					uilabel [i].transform.name = uilabel [i].transform.name+"_"+I;
				}
				for (int i = 0; i < uisprite.Length; i++) {
					uisprite [i].transform.name = uisprite [i].transform.name+"_"+I;
				}
				// Moves the next strip one row down.
				Initial_y=Initial_y-Difference_y;
			}
		}
		// From here the tab handlers respond. The loading animation is stopped, and the notice
		// text becomes the message shown when a filter finds no rows.
		AllClickEvent=true;
		StopCoroutine ("WaitForServerResponse");
		ResponseFail=false;
		NoticeBoardText.GetComponent<UILabel>().text="No Record Found";
		// Opens on world ranking, today.
		ClickOnWorldRanking();
	}
	void Update(){
		// The Escape key, which is also the Android back button, restores ads and returns to the
		// menu scene.
		if(Input.GetKeyDown(KeyCode.Escape)){
			using (var pluginClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
				using (var ctx = pluginClass.GetStatic<AndroidJavaObject>("ctx"))
				{
					ctx.Call("hideAds", false);
				}
			}
			Application.LoadLevel("MenuScreen");
		}
	}
	/// <summary>
	/// Switches to world-ranking mode and always resets to the today view; ignored until
	/// InitGameObject has run.
	/// </summary>
	void ClickOnWorldRanking(){
		if(AllClickEvent){
			if(!NGUITools.GetActive(NoticeBoardText)){
				NGUITools.SetActive(NoticeBoardText,true);
			}
			if(NGUITools.GetActive(obj_myWorldRanking)){
				obj_myWorldRanking.GetComponent<UISprite>().spriteName="My_world_ranking_on";
			}
			if(NGUITools.GetActive(obj_topTenPlayers)){
				obj_topTenPlayers.GetComponent<UISprite>().spriteName="top_ten_off";
			}
			TopIndex=0;		//world_ranking
			SubIndex=0;		//today
			OnTodayClick();	//today
		}
	}
	/// <summary>
	/// Same as ClickOnWorldRanking but selects top-ten mode, which lists matching rows in received
	/// order rather than around this device's row.
	/// </summary>
	void ClickOnTopTen(){
		if(AllClickEvent){
			if(!NGUITools.GetActive(NoticeBoardText)){
				NGUITools.SetActive(NoticeBoardText,true);
			}
			if(NGUITools.GetActive(obj_myWorldRanking)){
				obj_myWorldRanking.GetComponent<UISprite>().spriteName="My_world_ranking_off";
			}
			if(NGUITools.GetActive(obj_topTenPlayers)){
				obj_topTenPlayers.GetComponent<UISprite>().spriteName="top_ten_on";
			}
			TopIndex=1;		//top_ten
			SubIndex=0;		//today
			OnTodayClick();	//today
		}
	}
	/// <summary>
	/// Marks the today bar as selected and the others as not, then filters by the current TopIndex.
	/// </summary>
	void OnTodayClick(){
		if(AllClickEvent){
			if(!NGUITools.GetActive(NoticeBoardText)){
				NGUITools.SetActive(NoticeBoardText,true);
			}
			if(NGUITools.GetActive(obj_TodayBar)){
				obj_TodayBar.GetComponent<UISprite>().spriteName="today_selected";
			}
			if(NGUITools.GetActive(obj_WeekBar)){
				obj_WeekBar.GetComponent<UISprite>().spriteName="week_unselected";
			}
			if(NGUITools.GetActive(obj_MonthBar)){
				obj_MonthBar.GetComponent<UISprite>().spriteName="month_unselected";
			}
			SubIndex=0;		//today
			// Filters hide unused strips and mark this device's strip, so every strip is shown
			// again and unmarked before the new filter runs.
			for(int i=0;i<DL;i++){
				NGUITools.SetActive(Strip[i],true);
				Strip[i].GetComponent<UISprite>().spriteName="strip_unselected";
			}
			SplitDataTodayWise();
		}
	}
	/// <summary>
	/// Same steps as OnTodayClick for the week filter.
	/// </summary>
	void OnWeekClick(){
		if(AllClickEvent){
			if(!NGUITools.GetActive(NoticeBoardText)){
				NGUITools.SetActive(NoticeBoardText,true);
			}
			if(NGUITools.GetActive(obj_WeekBar)){
				obj_WeekBar.GetComponent<UISprite>().spriteName="week_selected";
			}
			if(NGUITools.GetActive(obj_TodayBar)){
				obj_TodayBar.GetComponent<UISprite>().spriteName="today_unselected";
			}
			if(NGUITools.GetActive(obj_MonthBar)){
				obj_MonthBar.GetComponent<UISprite>().spriteName="month_unselected";
			}
			SubIndex=1;		//week
			for(int i=0;i<DL;i++){
				NGUITools.SetActive(Strip[i],true);
				Strip[i].GetComponent<UISprite>().spriteName="strip_unselected";
			}
			SplitDataWeekWise();
		}
	}
	/// <summary>
	/// Same steps as OnTodayClick for the month filter.
	/// </summary>
	void OnMonthClick(){
		if(AllClickEvent){
			if(!NGUITools.GetActive(NoticeBoardText)){
				NGUITools.SetActive(NoticeBoardText,true);
			}
			if(NGUITools.GetActive(obj_MonthBar)){
				obj_MonthBar.GetComponent<UISprite>().spriteName="month_selected";
			}
			if(NGUITools.GetActive(obj_WeekBar)){
				obj_WeekBar.GetComponent<UISprite>().spriteName="week_unselected";
			}
			if(NGUITools.GetActive(obj_TodayBar)){
				obj_TodayBar.GetComponent<UISprite>().spriteName="today_unselected";
			}
			SubIndex=2;		//month
			for(int i=0;i<DL;i++){
				NGUITools.SetActive(Strip[i],true);
				Strip[i].GetComponent<UISprite>().spriteName="strip_unselected";
			}
			SplitDataMonthWise();
		}
	}
	/// <summary>
	/// Posts the form, waits for the reply and turns it into DataLine. Failure sets ResponseFail,
	/// stops the loading animation and shows a retry message. Failure is a reply containing the
	/// marker text below, a transport error, an empty or NA reply, or an exception. Success goes on
	/// to InitGameObject.
	/// </summary>
	IEnumerator getscore(){
		W_get_score=new WWW("http://www.scoreboard.example/unity/games/getscore.aspx",score_Getdata.data);
		yield return W_get_score;

		// A reply containing this text counts as a failure even though the request itself
		// completed.
		if((W_get_score.text).Contains("Invalid object name 'tbl")){
			ResponseFail=true;
			StopCoroutine ("WaitForServerResponse");
			NoticeBoardText.GetComponent<UILabel>().text="Please try again later.";
		}

		try{
			// ResponseFail here is the flag the marker check above may have just set.
			if (W_get_score.error == null && W_get_score.isDone==true && ResponseFail==false) {
				string Data_String = W_get_score.text;
				if (Data_String != null) {
					// An NA reply and an empty reply are both treated as failures.
					if (Data_String != "NA" && Data_String!= String.Empty) {
						Debug.Log (Data_String);
						// Order matters: the six-hash separator becomes a comma before leftover
						// triple hashes are removed. Reversed, each six-hash run would vanish as
						// two triples. E.g. 'a##b######c##d' becomes 'a##b,c##d', which splits
						// into two rows.
						Data_String = Data_String.Replace ("######", ",");
						Data_String = Data_String.Replace ("###", string.Empty);
						// Splitting a non-empty string always yields at least one row, so
						// InitGameObject gets a count of one or more.
						DataLine = Data_String.Split (',');
						InitGameObject (DataLine.Length);
					} else {
						ResponseFail=true;
						StopCoroutine ("WaitForServerResponse");	
						NoticeBoardText.GetComponent<UILabel>().text="Please try again later.";
					}
				} else {
					ResponseFail=true;
					StopCoroutine ("WaitForServerResponse");
					NoticeBoardText.GetComponent<UILabel>().text="Please try again later.";
				}
			} else {
				ResponseFail=true;
				StopCoroutine ("WaitForServerResponse");
				NoticeBoardText.GetComponent<UILabel>().text="Please try again later.";
			}
		}catch(Exception ex){
			ResponseFail=true;
			StopCoroutine ("WaitForServerResponse");
			NoticeBoardText.GetComponent<UILabel>().text="Please try again later.";
			// The failure message is already set, so the screen stops showing the loading text
			// before the exception propagates.
			throw ex;//Rethrow the exception
		}
	}
	/// <summary>
	/// Fills strips 0 to DL-1 straight from DataLine in order, with ranks 1 to DL and no date
	/// filter.
	/// </summary>
	void SplitData(int DL){
		for(int I=0;I<DL;I++){
			string Data=DataLine[I];
			string[] word = Regex.Split (Data, "##");
			
			Icon = GameObject.Find("Icon_" + I);
			// Character numbers 1 to 10 pick a matching sprite. Any other number picks a random
			// one, since Random.Range with ints excludes its upper bound and so yields 1 to 10.
			if(Convert.ToInt32(word[3])>0 && Convert.ToInt32(word[3])<11){
				Icon.GetComponent<UISprite>().spriteName="character_"+word[3].ToString();
			}
			else{
				int randomChar=UnityEngine.Random.Range(1,11);
				Icon.GetComponent<UISprite>().spriteName="character_"+randomChar;
			}
			
			CheckStars(Convert.ToInt32(word[2]),I);
			Name = GameObject.Find("Name_" + I);
			Name.GetComponent<UILabel>().text = word[1].ToString();

			Number = GameObject.Find("Number_" + I);
			Number.GetComponent<UILabel>().text = (I+1).ToString();

			Score = GameObject.Find("Score_" + I);
			Score.GetComponent<UILabel>().text = word[0].ToString();

			Country = GameObject.Find("Country_" + I);
			if(word!=null){
				// Shows field 6 instead of field 5 when field 5 is longer than six characters.
				if(word[5].Length>6){
					Country.GetComponent<UILabel>().text=word[6].ToString();
				}
				else{
					Country.GetComponent<UILabel>().text=word[5].ToString();
				}
			}
		}
	}
	/// <summary>
	/// Shows the first s stars of strip i and hides the rest; 5 and every value outside 1 to 5 show
	/// all five. E.g. s=3 shows stars 1 to 3 and hides 4 and 5, while s=0 shows all five.
	/// </summary>
	void CheckStars(int s,int i){
		Star_1 = GameObject.Find("Star_1_"+i);
		Star_2 = GameObject.Find("Star_2_"+i);
		Star_3 = GameObject.Find("Star_3_"+i);
		Star_4 = GameObject.Find("Star_4_"+i);
		Star_5 = GameObject.Find("Star_5_"+i);
		switch(s){
		case 1:
			NGUITools.SetActive(Star_1,true);
			NGUITools.SetActive(Star_2,false);
			NGUITools.SetActive(Star_3,false);
			NGUITools.SetActive(Star_4,false);
			NGUITools.SetActive(Star_5,false);
			break;
		case 2:
			NGUITools.SetActive(Star_1,true);
			NGUITools.SetActive(Star_2,true);
			NGUITools.SetActive(Star_3,false);
			NGUITools.SetActive(Star_4,false);
			NGUITools.SetActive(Star_5,false);
			break;
		case 3:
			NGUITools.SetActive(Star_1,true);
			NGUITools.SetActive(Star_2,true);
			NGUITools.SetActive(Star_3,true);
			NGUITools.SetActive(Star_4,false);
			NGUITools.SetActive(Star_5,false);
			break;
		case 4:
			NGUITools.SetActive(Star_1,true);
			NGUITools.SetActive(Star_2,true);
			NGUITools.SetActive(Star_3,true);
			NGUITools.SetActive(Star_4,true);
			NGUITools.SetActive(Star_5,false);
			break;
		case 5:
			NGUITools.SetActive(Star_1,true);
			NGUITools.SetActive(Star_2,true);
			NGUITools.SetActive(Star_3,true);
			NGUITools.SetActive(Star_4,true);
			NGUITools.SetActive(Star_5,true);
			break;
		default:
			NGUITools.SetActive(Star_1,true);
			NGUITools.SetActive(Star_2,true);
			NGUITools.SetActive(Star_3,true);
			NGUITools.SetActive(Star_4,true);
			NGUITools.SetActive(Star_5,true);
			break;
		}
	}
	//---------------------Today wise-----------------------
	void SplitDataTodayWise(){
		// Any TopIndex other than 1 falls back to world ranking; each filter starts at list index
		// 0 and strip 0.
		switch(TopIndex){
		    case 0: //world_ranking
			    SplitDataTodayWise_WorldRanking(0,0,DeviceUniqueID);
			    break;
		    case 1: //top_ten
			    SplitDataTodayWise_TopTenRanking(0,0);
			    break;
		    default:
			    SplitDataTodayWise_WorldRanking(0,0,DeviceUniqueID);
			    break;
		}
	}
	//---------------------Week wise-----------------------
	void SplitDataWeekWise(){
		// Same routing as the today switch.
		switch(TopIndex){
		case 0: //world_ranking
			SplitDataWeekWise_WorldRanking(0,0,DeviceUniqueID);
			break;
		case 1: //top_ten
			SplitDataWeekWise_TopTenRanking(0,0);
			break;
		default:
			SplitDataWeekWise_WorldRanking(0,0,DeviceUniqueID);
			break;
		}
	}
	//--------------------Month wise----------------------
	void SplitDataMonthWise(){
		// Same routing as the today switch.
		switch(TopIndex){
		case 0: //world_ranking
			SplitDataMonthWise_WorldRanking(0,0,DeviceUniqueID);
			break;
		case 1: //top_ten
			SplitDataMonthWise_TopTenRanking(0,0);
			break;
		default:
			SplitDataMonthWise_WorldRanking(0,0,DeviceUniqueID);
			break;
		}
	}
	//---------------------Today wise- world_ranking --------------------------
	void SplitDataTodayWise_WorldRanking(int j,int i,string UID){
		// Today world ranking: copies DataLine, checks whether this device's record is dated today
		// and trims the copy to today's rows. It then fills up to ten strips starting at the
		// window chosen by RemoveTodayData_WorldRanking. If this device has no record today, every
		// strip is hidden and only the notice shows.
		temp_DataLine=new List<string>();
		showtoday_worldranking=false;
		today_IndexPosition=0;
		if(DataLine!=null){
			for(int l=0;l<DataLine.Length;l++){
				temp_DataLine.Add(DataLine[l]);
				// A record belongs to this device when the device id appears between '##'
				// delimiters; only records with exactly eight fields are date-checked.
				if((DataLine[l]).Contains("##"+UID+"##")){
					MyPositionIndex=l;
					string Data=temp_DataLine[l];
					string[] word = Regex.Split (Data, "##");
					if(word.Length==8){
						// When parsing fails, TryParse leaves changeDate at DateTime.MinValue,
						// which gives a huge day difference that fails every period test.
						if(DateTime.TryParse(word[7].ToString(),out changeDate)){
							changeDate=DateTime.Parse(word[7].ToString());
						}
						// currentDate includes the time of day and Days truncates toward zero.
						// Seen at 15:00, a record dated yesterday is 1 day 15 hours old, so Days
						// is 1; one dated today gives 0.
						TimeSpan cal=currentDate.Subtract(changeDate.Date);
						// Kept in a field because RemoveTodayData_WorldRanking reads it, so this
						// scan must run before that call.
						check_caldays=cal.Days.ToString();
						if(Convert.ToInt32(check_caldays)==0){
							showtoday_worldranking=true;
						}
					}
				}
			}
			RemoveTodayData_WorldRanking(j,i,UID);
			// i and j are passed by value, so the window start comes back through
			// today_IndexPosition, not through j.
			j=today_IndexPosition;
			// Stops at the end of the trimmed list, after ten strips, or at once when this device
			// has nothing today. The rank shown is the row's position in the trimmed list plus
			// one.
			for(;j!=temp_DataLine.Count && i!=10 && showtoday_worldranking ;i++,j++)
			{
				string Data=temp_DataLine[j];
				string[] word = Regex.Split (Data, "##");

				Icon = GameObject.Find("Icon_" + i);
				if(Convert.ToInt32(word[3])>0 && Convert.ToInt32(word[3])<11){
					Icon.GetComponent<UISprite>().spriteName="character_"+word[3].ToString();
				}
				else{
					int randomChar=UnityEngine.Random.Range(1,11);
					Icon.GetComponent<UISprite>().spriteName="character_"+randomChar;
				}

				CheckStars(Convert.ToInt32(word[2]),i);
				Name = GameObject.Find("Name_" + i);
				Name.GetComponent<UILabel>().text = word[1].ToString();
				
				Number = GameObject.Find("Number_" + i);
				Number.GetComponent<UILabel>().text = (j+1).ToString();
				
				Score = GameObject.Find("Score_" + i);
				Score.GetComponent<UILabel>().text = word[0].ToString();
				
				Country = GameObject.Find("Country_" + i);
				if(word!=null){
					if(word[5].Length>6){
						Country.GetComponent<UILabel>().text=word[6].ToString();
					}
					else{
						Country.GetComponent<UILabel>().text=word[5].ToString();
					}
				}
				if(j==MyPositionIndex){
					Strip[i].GetComponent<UISprite>().spriteName = "strip_selected";
				}
			}
			// Hides strips left without a row.
			for(;i<DL;i++){
				NGUITools.SetActive(Strip[i],false);
			}
		}
		// The notice still holds the no-record message set in InitGameObject.
		if(!showtoday_worldranking){
			NGUITools.SetActive(NoticeBoardText,true);
			for(int l=0;l<DL;l++){
				NGUITools.SetActive(Strip[l],false);
			}
		}
		else{
			NGUITools.SetActive(NoticeBoardText,false);
		}
	}
	//---------------------today wise -world_ranking - remove not today's date data
	void RemoveTodayData_WorldRanking(int j,int i,string UID){
		// Removes every row not dated today from temp_DataLine. j advances only past kept rows,
		// because RemoveAt shifts the rest down. If this device's own record was not dated today,
		// check_caldays is not 0 and every row is removed.
		while(j!=temp_DataLine.Count){
			string Data=temp_DataLine[j];
			string[] word = Regex.Split (Data, "##");
			if(DateTime.TryParse(word[7].ToString(),out changeDate)){
				changeDate=DateTime.Parse(word[7].ToString());
			}
			TimeSpan cal=currentDate.Subtract(changeDate.Date);
			caldays=cal.Days.ToString();
			if(Convert.ToInt32(caldays)==0 && Convert.ToInt32(check_caldays)==0){
				i++;
				j++;
			}
			else{
				temp_DataLine.RemoveAt(j);
			}
		}
		// At index 10 or more the window starts five rows above this device. E.g. index 12 shows
		// rows 7 to 16 as ranks 8 to 17, with this device on the sixth strip. Below index 10 the
		// window stays at 0. The changes to i and j here are local only.
		for(int k=0;k<temp_DataLine.Count;k++){
			if((temp_DataLine[k]).Contains("##"+UID+"##")){
				MyPositionIndex=k;
				j=k;
				if(MyPositionIndex>=10){
					j=j-5;
					i=0;
					today_IndexPosition=j;
				}
			}
		}
	}
	//---------------------Today wise- top_ten ranking --------------------------
	void SplitDataTodayWise_TopTenRanking(int j,int i){
		// Today top ten: fills the next strip with each row dated today, in received order,
		// stopping after ten. Ranks are 1 to 10 by display position. The notice is hidden once a
		// row is shown; if none is, it stays visible as the tab handler left it and every strip is
		// hidden.
		if(DataLine!=null){
			for(;j!=DataLine.Length && i!=10;j++)
			{
				string Data=DataLine[j];
				string[] word = Regex.Split (Data, "##");
				if(DateTime.TryParse(word[7].ToString(),out changeDate)){
					changeDate=DateTime.Parse(word[7].ToString());
				}
				TimeSpan cal=currentDate.Subtract(changeDate.Date);
				caldays=cal.Days.ToString();
				if(Convert.ToInt32(caldays)==0){
					Icon = GameObject.Find("Icon_" + i);
					if(Convert.ToInt32(word[3])>0 && Convert.ToInt32(word[3])<11){
						Icon.GetComponent<UISprite>().spriteName="character_"+word[3].ToString();
					}
					else{
						int randomChar=UnityEngine.Random.Range(1,11);
						Icon.GetComponent<UISprite>().spriteName="character_"+randomChar;
					}
					
					CheckStars(Convert.ToInt32(word[2]),i);
					Name = GameObject.Find("Name_" + i);
					Name.GetComponent<UILabel>().text = word[1].ToString();
					
					Number = GameObject.Find("Number_" + i);
					Number.GetComponent<UILabel>().text = (i+1).ToString();
					
					Score = GameObject.Find("Score_" + i);
					Score.GetComponent<UILabel>().text = word[0].ToString();

					Country = GameObject.Find("Country_" + i);
					if(word!=null){
						if(word[5].Length>6){
							Country.GetComponent<UILabel>().text=word[6].ToString();
						}
						else{
							Country.GetComponent<UILabel>().text=word[5].ToString();
						}
					}
					i++;
					if(NGUITools.GetActive(NoticeBoardText)){
						NGUITools.SetActive(NoticeBoardText,false);
					}
				}
			}
			// Hides strips left without a row.
			for(;i<DL;i++){
				NGUITools.SetActive(Strip[i],false);
			}
		}
	}
	//---------------------Week wise- world_ranking --------------------------
	void SplitDataWeekWise_WorldRanking(int j,int i,string UID){
		// Week world ranking follows the today flow, with the period running from the most recent
		// Sunday to today. StartPoint and Endpoint are reset here and set only when this device's
		// record is found.
		ShowDataWeek=false;
		StartPoint=0;
		Endpoint=0;
		temp_DataLine=new List<string>();
		week_PositionIndex=0;
		if(DataLine!=null){
			for(int l=0;l<DataLine.Length;l++){
				temp_DataLine.Add(DataLine[l]);
				if((DataLine[l]).Contains("##"+UID+"##")){
					MyPositionIndex=l;
					string Data=temp_DataLine[l];
					string[] word = Regex.Split (Data, "##");
					if(word.Length==8){
						if(DateTime.TryParse(word[7].ToString(),out changeDate)){
							changeDate=DateTime.Parse(word[7].ToString());
						}
						TimeSpan cal=currentDate.Subtract(changeDate.Date);
						check_caldays=cal.Days.ToString();
						// Depends only on currentDate, so the range is the same for every row,
						// e.g. Wednesday gives 0 to 3 days back.
						CalculateStartPoint(currentDate);
						if(Convert.ToInt32(check_caldays)>=StartPoint && Convert.ToInt32(check_caldays)<=Endpoint){
							ShowDataWeek=true;
						}
					}
				}
			}
			RemoveWeekData_WorldRanking(j,i,UID);		//--removeweekdata-world_ranking()
			j=week_PositionIndex;
			// The rank is the row's position in the trimmed list plus one, and this device's strip
			// is highlighted.
			for(;j!=temp_DataLine.Count && i!=10 && ShowDataWeek;i++,j++)
			{
				string Data=temp_DataLine[j];
				string[] word = Regex.Split (Data, "##");
				
				Icon = GameObject.Find("Icon_" + i);
				if(Convert.ToInt32(word[3])>0 && Convert.ToInt32(word[3])<11){
					Icon.GetComponent<UISprite>().spriteName="character_"+word[3].ToString();
				}
				else{
					int randomChar=UnityEngine.Random.Range(1,11);
					Icon.GetComponent<UISprite>().spriteName="character_"+randomChar;
				}
				
				CheckStars(Convert.ToInt32(word[2]),i);
				Name = GameObject.Find("Name_" + i);
				Name.GetComponent<UILabel>().text = word[1].ToString();
				
				Number = GameObject.Find("Number_" + i);
				Number.GetComponent<UILabel>().text = (j+1).ToString();
				
				Score = GameObject.Find("Score_" + i);
				Score.GetComponent<UILabel>().text = word[0].ToString();
				
				Country = GameObject.Find("Country_" + i);
				if(word!=null){
					if(word[5].Length>6){
						Country.GetComponent<UILabel>().text=word[6].ToString();
					}
					else{
						Country.GetComponent<UILabel>().text=word[5].ToString();
					}
				}
				if(j==MyPositionIndex){
					Strip[i].GetComponent<UISprite>().spriteName = "strip_selected";
				}
			}
			for(;i<DL;i++){
				NGUITools.SetActive(Strip[i],false);
			}
		}
		if(!ShowDataWeek){
			NGUITools.SetActive(NoticeBoardText,true);
			for(int l=0;l<DL;l++){
				NGUITools.SetActive(Strip[l],false);
			}
		}
		else{
			NGUITools.SetActive(NoticeBoardText,false);
		}
	}
	//---------------------Week wise-  world_ranking - remove not week's date data
	void RemoveWeekData_WorldRanking(int j,int i,string UID){
		// Keeps rows whose day difference lies in StartPoint to Endpoint, but only when this
		// device has a record this week; otherwise the list is emptied. The window start is then
		// chosen as in the today version.
		while(j!=temp_DataLine.Count){
			string Data=temp_DataLine[j];
			string[] word = Regex.Split (Data, "##");
			if(DateTime.TryParse(word[7].ToString(),out changeDate)){
				changeDate=DateTime.Parse(word[7].ToString());
			}
			TimeSpan cal=currentDate.Subtract(changeDate.Date);
			caldays=cal.Days.ToString();
			if(Convert.ToInt32(caldays)>=StartPoint && Convert.ToInt32(caldays)<=Endpoint && ShowDataWeek==true)
			{
				j++;
			}
			else{
				temp_DataLine.RemoveAt(j);
			}
		}
		for(int k=0;k<temp_DataLine.Count;k++){
			if((temp_DataLine[k]).Contains("##"+UID+"##")){
				MyPositionIndex=k;
				j=k;
				if(MyPositionIndex>=10){
					j=j-5;
					i=0;
					week_PositionIndex=j;
				}
			}
		}
	}
	//---------------------Week wise- top_ten ranking --------------------------
	void SplitDataWeekWise_TopTenRanking(int j,int i){
		// Week top ten: lists up to ten rows in received order that are dated this week and also
		// fall in the current calendar month. E.g. on Tuesday the 2nd, a record from Sunday the
		// 31st is skipped.
		if(DataLine!=null){
			for(;j!=DataLine.Length && i!=10;j++)
			{
				string Data=DataLine[j];
				string[] word = Regex.Split (Data, "##");
				if(DateTime.TryParse(word[7].ToString(),out changeDate)){
					changeDate=DateTime.Parse(word[7].ToString());
				}
				TimeSpan cal=currentDate.Subtract(changeDate.Date);
				caldays=cal.Days.ToString();
				CalculateStartPoint(currentDate);
				if(Convert.ToInt32(caldays)>=StartPoint && Convert.ToInt32(caldays)<=Endpoint){
					if((changeDate.Month).Equals(currentDate.Month)){
						Icon = GameObject.Find("Icon_" + i);
						if(Convert.ToInt32(word[3])>0 && Convert.ToInt32(word[3])<11){
							Icon.GetComponent<UISprite>().spriteName="character_"+word[3].ToString();
						}
						else{
							int randomChar=UnityEngine.Random.Range(1,11);
							Icon.GetComponent<UISprite>().spriteName="character_"+randomChar;
						}
						
						CheckStars(Convert.ToInt32(word[2]),i);
						Name = GameObject.Find("Name_" + i);
						Name.GetComponent<UILabel>().text = word[1].ToString();
						
						Number = GameObject.Find("Number_" + i);
						Number.GetComponent<UILabel>().text = (i+1).ToString();
						
						Score = GameObject.Find("Score_" + i);
						Score.GetComponent<UILabel>().text = word[0].ToString();
						
						Country = GameObject.Find("Country_" + i);
						if(word!=null){
							if(word[5].Length>6){
								Country.GetComponent<UILabel>().text=word[6].ToString();
							}
							else{
								Country.GetComponent<UILabel>().text=word[5].ToString();
							}
						}
						i++;
						if(NGUITools.GetActive(NoticeBoardText)){
							NGUITools.SetActive(NoticeBoardText,false);
						}
					}
				}
			}
			for(;i<DL;i++){
				NGUITools.SetActive(Strip[i],false);
			}
		}
	}
	//  --------------------- Month wise - world_ranking --------------------------
	void SplitDataMonthWise_WorldRanking(int j,int i,string UID){	
		// Month world ranking: keeps rows dated in the current calendar month with a day
		// difference of zero or more. They are shown only if this device has such a record. E.g.
		// on the 20th, records from the 1st to the 20th pass.
		ShowDataMonth=false;
		temp_DataLine=new List<string>();
		month_PositionIndex=0;
		if(DataLine!=null){
			for(int l=0;l<DataLine.Length;l++){
				temp_DataLine.Add(DataLine[l]);
				if((DataLine[l]).Contains("##"+UID+"##")){
					MyPositionIndex=l;
					string Data=temp_DataLine[l];
					string[] word = Regex.Split (Data, "##");
					if(word.Length==8){
						if(DateTime.TryParse(word[7].ToString(),out changeDate)){
							changeDate=DateTime.Parse(word[7].ToString());
						}
						TimeSpan cal=currentDate.Subtract(changeDate.Date);
						check_caldays=cal.Days.ToString();
						if(Convert.ToInt32(check_caldays)>=0 && Convert.ToInt32(check_caldays)<TotalDaysInMonth){
							if((changeDate.Month).Equals(currentDate.Month)){
								ShowDataMonth=true;
							}
						}
					}
				}
			}
			RemoveMonthData_WorldRanking(j,i,UID);		//--removemonthdata-world_ranking()
			j=month_PositionIndex;
			// No ShowDataMonth check is needed here: RemoveMonthData_WorldRanking empties the list
			// when it is false, so j starts equal to Count and the loop does not run.
			for(;j!=temp_DataLine.Count && i!=10 ;i++,j++)
			{
				string Data=temp_DataLine[j];
				string[] word = Regex.Split (Data, "##");
				
				Icon = GameObject.Find("Icon_" + i);
				if(Convert.ToInt32(word[3])>0 && Convert.ToInt32(word[3])<11){
					Icon.GetComponent<UISprite>().spriteName="character_"+word[3].ToString();
				}
				else{
					int randomChar=UnityEngine.Random.Range(1,11);
					Icon.GetComponent<UISprite>().spriteName="character_"+randomChar;
				}
				
				CheckStars(Convert.ToInt32(word[2]),i);
				Name = GameObject.Find("Name_" + i);
				Name.GetComponent<UILabel>().text = word[1].ToString();
				
				Number = GameObject.Find("Number_" + i);
				Number.GetComponent<UILabel>().text = (j+1).ToString();
				
				Score = GameObject.Find("Score_" + i);
				Score.GetComponent<UILabel>().text = word[0].ToString();
				
				Country = GameObject.Find("Country_" + i);
				if(word!=null){
					if(word[5].Length>6){
						Country.GetComponent<UILabel>().text=word[6].ToString();
					}
					else{
						Country.GetComponent<UILabel>().text=word[5].ToString();
					}
				}
				if(j==MyPositionIndex){
					Strip[i].GetComponent<UISprite>().spriteName = "strip_selected";
				}
			}
			for(;i<DL;i++){
				NGUITools.SetActive(Strip[i],false);
			}
		}
		if(!ShowDataMonth){
			NGUITools.SetActive(NoticeBoardText,true);
			for(int l=0;l<DL;l++){
				NGUITools.SetActive(Strip[l],false);
			}
		}
		else{
			NGUITools.SetActive(NoticeBoardText,false);
		}
	}
	//------------------------Month wise - world_ranking - remove not month's date data
	void RemoveMonthData_WorldRanking(int j,int i,string UID){
		// A row is kept only when its day difference is below TotalDaysInMonth, its month is the
		// current one, and this device has a record this month. continue skips the removal; any
		// other row is removed with j left in place.
		while(j!=temp_DataLine.Count){
			string Data=temp_DataLine[j];
			string[] word = Regex.Split (Data, "##");
			if(DateTime.TryParse(word[7].ToString(),out changeDate)){
				changeDate=DateTime.Parse(word[7].ToString());
			}
			TimeSpan cal=currentDate.Subtract(changeDate.Date);
			caldays=cal.Days.ToString();
			if(Convert.ToInt32(caldays)>=0 && Convert.ToInt32(caldays)<TotalDaysInMonth)
			{
				if((changeDate.Month).Equals(currentDate.Month) && ShowDataMonth==true){
					j++;
					continue;
				}
			}
			temp_DataLine.RemoveAt(j);
		}
		// Same window rule as the other world-ranking filters: at index 10 or more the window
		// starts five rows above this device.
		for(int k=0;k<temp_DataLine.Count;k++){
			if((temp_DataLine[k]).Contains("##"+UID+"##")){
				MyPositionIndex=k;
				j=k;
				if(MyPositionIndex>=10){
					j=j-5;
					i=0;
					month_PositionIndex=j;
				}
			}
		}
	}
	//---------------------Month wise- top_ten ranking --------------------------
	void SplitDataMonthWise_TopTenRanking(int j,int i){
		// Month top ten: the first ten rows in received order dated in the current month, ranked 1
		// to 10 by display position.
		if(DataLine!=null){
			for(;j!=DataLine.Length && i!=10;j++)
			{
				string Data=DataLine[j];
				string[] word = Regex.Split (Data, "##");
				if(DateTime.TryParse(word[7].ToString(),out changeDate)){
					changeDate=DateTime.Parse(word[7].ToString());
				}
				TimeSpan cal=currentDate.Subtract(changeDate.Date);
				caldays=cal.Days.ToString();
				if(Convert.ToInt32(caldays)>=0 && Convert.ToInt32(caldays)<TotalDaysInMonth){
					if((changeDate.Month).Equals(currentDate.Month)){
						Icon = GameObject.Find("Icon_" + i);
						if(Convert.ToInt32(word[3])>0 && Convert.ToInt32(word[3])<11){
							Icon.GetComponent<UISprite>().spriteName="character_"+word[3].ToString();
						}
						else{
							int randomChar=UnityEngine.Random.Range(1,11);
							Icon.GetComponent<UISprite>().spriteName="character_"+randomChar;
						}
						
						CheckStars(Convert.ToInt32(word[2]),i);
						Name = GameObject.Find("Name_" + i);
						Name.GetComponent<UILabel>().text = word[1].ToString();
						
						Number = GameObject.Find("Number_" + i);
						Number.GetComponent<UILabel>().text = (i+1).ToString();
						
						Score = GameObject.Find("Score_" + i);
						Score.GetComponent<UILabel>().text = word[0].ToString();
						
						Country = GameObject.Find("Country_" + i);
						if(word!=null){
							if(word[5].Length>6){
								Country.GetComponent<UILabel>().text=word[6].ToString();
							}
							else{
								Country.GetComponent<UILabel>().text=word[5].ToString();
							}
						}
						i++;
						if(NGUITools.GetActive(NoticeBoardText)){
							NGUITools.SetActive(NoticeBoardText,false);
						}
					}
				}
			}
			for(;i<DL;i++){
				NGUITools.SetActive(Strip[i],false);
			}
		}
	}
	//------------------------Week wise - DayOfWeek-----extra method-----------------
	void CalculateStartPoint(DateTime DOW){
		// Counts Sunday as the week's first day: StartPoint is always 0 and Endpoint is the number
		// of days since Sunday. E.g. Thursday gives 0 to 4, and Sunday gives 0 to 0.
		if(DOW.DayOfWeek==DayOfWeek.Sunday){
			StartPoint=0;
			Endpoint=0;
		}
		else if(DOW.DayOfWeek==DayOfWeek.Monday){
			StartPoint=0;
			Endpoint=1;
		}
		else if(DOW.DayOfWeek==DayOfWeek.Tuesday){
			StartPoint=0;
			Endpoint=2;
		}
		else if(DOW.DayOfWeek==DayOfWeek.Wednesday){
			StartPoint=0;
			Endpoint=3;
		}
		else if(DOW.DayOfWeek==DayOfWeek.Thursday){
			StartPoint=0;
			Endpoint=4;
		}
		else if(DOW.DayOfWeek==DayOfWeek.Friday){
			StartPoint=0;
			Endpoint=5;
		}
		else if(DOW.DayOfWeek==DayOfWeek.Saturday){
			StartPoint=0;
			Endpoint=6;
		}
	}
	//---------------------------------------------------------------
	void okButtonClick(){
		// Restores ads and returns to the menu scene, as the Escape key does in Update.
		using (var pluginClass = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (var ctx = pluginClass.GetStatic<AndroidJavaObject>("ctx"))
			{
				ctx.Call("hideAds", false);
			}
		}
		Application.LoadLevel("MenuScreen");
	}
}
