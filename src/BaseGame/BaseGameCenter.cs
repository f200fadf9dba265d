/*
 * Connects the game to the platform social service. Start authenticates the local user. On success
 * it loads achievements and fetches the level leaderboard, and that load's callback then fetches
 * the mana leaderboard, so the two loads run one after the other. For each board, the local user's
 * own score is written to PlayerPrefs and varMenuStart is told through SendMessage to refresh.
 * onReport pushes the locally stored counters to the same two boards. The leaderboard handles are
 * static, so every instance shares them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BaseGame{
public class BaseGameCenter:MonoBehaviour{
	//*properties
	public Transform varMenuStart;
	public string leaderboardID = "com.priroren.afighter.test";
	public int highScoreInt=1000;
	
	public string leaderboardIDLevel="com.priroren.afighter.level";
	public string leaderboardIDMana="com.priroren.afighter.mana";
	
	/// <summary>
	/// Each Do method creates its handle afresh, and the matching Did callback reads that handle's
	/// scores, so a board has to be loaded through its Do method before its callback runs.
	/// </summary>
	private static UnityEngine.SocialPlatforms.ILeaderboard m_Leaderboard=null;
	private static UnityEngine.SocialPlatforms.ILeaderboard m_LeaderboardLevel=null;
	private static UnityEngine.SocialPlatforms.ILeaderboard m_LeaderboardMana=null;
	
	private bool gameOver=false;
	//*method
	void Start(){
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	private void onClick(){
		Social.ShowLeaderboardUI();
	}
	
	/// <summary>
	/// Reports the local PlayerPrefs counters to the two boards; a missing key yields 0, which is
	/// then submitted as the score.
	/// </summary>
	private void onReport(){
		ReportScore(PlayerPrefs.GetInt("moveCompletedMission"),leaderboardIDLevel);
		ReportScore(PlayerPrefs.GetInt("buyedItemMana"),leaderboardIDMana);
	}
	
	/// <summary>
	/// Stores the local user's online value under a separate Online key so the local counter is
	/// kept apart, then asks varMenuStart to redraw; varMenuStart must be assigned for SendMessage
	/// to be reached.
	/// </summary>
	private void ProcessLoadScoreMission(float getValue){
		int total=(int)Mathf.Floor(getValue);
		PlayerPrefs.SetInt("OnlineMoveCompletedMission",total);
		varMenuStart.SendMessage("updateLoadGameCenter");
	}
	private void ProcessLoadScoreMana(float getValue){
		int total=(int)Mathf.Floor(getValue);
		PlayerPrefs.SetInt("OnlineBuyedItemMana",total);
		varMenuStart.SendMessage("updateLoadGameCenter");
	}
	
	
	private void ProcessAuthentication(bool success) {
		if (success) {
			Debug.Log ("Authenticated, checking achievements");
			// Request loaded achievements, and register a callback for processing them
			Social.LoadAchievements (ProcessLoadedAchievements);
			
			DoLeaderboardLevel();
		} else {
			Debug.Log ("Failed to authenticate with Game Center.");
		}
	}
	
	
	private void DoLeaderboardLevel()
    {
        m_LeaderboardLevel = Social.CreateLeaderboard();
        m_LeaderboardLevel.id = leaderboardIDLevel;
        
		m_LeaderboardLevel.LoadScores(
                    result => DidLoadLeaderboardLevel(result));
    }
	
	/// <summary>
	/// The result flag is not checked: the scores array is read either way, and the mana board is
	/// requested at the end in every case, so a failed level load does not stop the chain.
	/// </summary>
	void DidLoadLeaderboardLevel(bool result)
    {
		UnityEngine.SocialPlatforms.IScore[] scores = m_LeaderboardLevel.scores;
		if (scores.Length > 0){
			Debug.Log("Received " + scores.Length + " scores");
			string tempStr = "Leaderboard: \n";
			foreach(UnityEngine.SocialPlatforms.IScore score in scores){
				tempStr += "\t" + score.userID + " " + score.formattedValue + " " + score.date + "\n";
				
				// Only the entry whose userID equals the signed-in user's id is stored; if the
				// user is not among the loaded scores, PlayerPrefs is left unchanged.
				if(score.userID==Social.localUser.id){
					ProcessLoadScoreMission(score.value);
				}
			}
			Debug.Log(tempStr);
		}
		else Debug.Log("No scores have been loaded.");
		
		DoLeaderboardMana();
	}
	
	private void DoLeaderboardMana()
    {
        m_LeaderboardMana = Social.CreateLeaderboard();
        m_LeaderboardMana.id = leaderboardIDMana;
        
		m_LeaderboardMana.LoadScores(
                    result => DidLoadLeaderboardMana(result));
    }
	
	void DidLoadLeaderboardMana(bool result)
    {
		UnityEngine.SocialPlatforms.IScore[] scores = m_LeaderboardMana.scores;
		if (scores.Length > 0){
			Debug.Log("Received " + scores.Length + " scores");
			string tempStr = "Leaderboard: \n";
			foreach(UnityEngine.SocialPlatforms.IScore score in scores){
				tempStr += "\t" + score.userID + " " + score.formattedValue + " " + score.date + "\n";
				
				if(score.userID==Social.localUser.id){
					ProcessLoadScoreMana(score.value);
				}
			}
			Debug.Log(tempStr);
		}
		else Debug.Log("No scores have been loaded.");
	}
	
	
	
	/// <summary>
	/// Runs after authentication; whether or not any achievements came back, it reports full
	/// progress (100) for one fixed achievement id.
	/// </summary>
	void ProcessLoadedAchievements(UnityEngine.SocialPlatforms.IAchievement[] achievements) {
		if (achievements.Length == 0){
			Debug.Log ("Error: no achievements found");
		}
		else{
			Debug.Log ("Got " + achievements.Length + " achievements");
		}
			
		Social.ReportProgress ("Achievement01", 100.0, result => {
			if (result)
				Debug.Log ("Successfully reported achievement progress");
			else
				Debug.Log ("Failed to report achievement");
		});
	}
	
	void ReportAchievement(string achievementId, double progress) {
		// Report progress to Social interface.
		Social.ReportProgress(achievementId, progress, result => {
			Debug.Log(result ? string.Format("Successfully reported achievement {0}", achievementId) : string.Format("Failed to report achievement {0}", achievementId));
		});
	}
	
	void ReportScore(long score,string getLeaderboardID) {
		Debug.Log("Reporting score "+score+" on leaderboard " + getLeaderboardID);
		Social.ReportScore(score, getLeaderboardID, success => {
			Debug.Log(success ? "Reported score to leaderboard successfully" : "Failed to report score");
		});
	}
	
	/// <summary>
	/// Loads the board named by leaderboardID and logs each score, without writing anything to
	/// PlayerPrefs.
	/// </summary>
	void DoLeaderboard()
    {
        m_Leaderboard = Social.CreateLeaderboard();
        m_Leaderboard.id = leaderboardID;
        
		m_Leaderboard.LoadScores(
                    result => DidLoadLeaderboard(result));
    }
	
	
	void DidLoadLeaderboard(bool result)
    {
        Debug.Log("Received " + m_Leaderboard.scores.Length + " scores");
        foreach (UnityEngine.SocialPlatforms.IScore score in m_Leaderboard.scores){
			Debug.Log(score);
		}
    }
}
}
