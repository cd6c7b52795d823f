/*
 * Keeps a fixed table of achievements, each with a name, a goal, an incremental flag and a type,
 * and turns game events into progress reports to the UM_GameServiceManager singleton. Awake builds
 * the table and subscribes to the GooglePlayManager load and update events. IncreaseAchievement
 * walks the table for the given type and does nothing unless DRADAFEN_PlatformManager reports a
 * login.
 */
using UnityEngine;
using System.Collections.Generic;

public class DRADAFEN_AchievementManager : CSingletonMonobehaviour<DRADAFEN_AchievementManager> {
	List<AchievementInfo> achievementList;
	class AchievementInfo
	{
		public string achievement_name;
		public int goal;
		public bool is_incremental_type;
		public ACHIEVEMENT_TYPE achievement_type;
	
		public AchievementInfo(string achievement_name, int goal, bool is_incremental_type,ACHIEVEMENT_TYPE achievement_type)
		{
			this.achievement_name = achievement_name;
			this.goal = goal;
			this.is_incremental_type = is_incremental_type;
			this.achievement_type = achievement_type;
		}
	}
	
	void Awake()
	{
		DontDestroyOnLoad (gameObject);
		achievementList = new List<AchievementInfo> ();
		LoadData ();
		
		GooglePlayManager.ActionAchievementsLoaded += OnAchievementLoaded;
		GooglePlayManager.ActionAchievementUpdated += OnAchievementUpdated;
	}
	
	void LoadData()
	{
		// Goals are in the units the caller passes: the score for SCORE, the count given to
		// AddObject for ACCUM_OBJECT, and finished rounds for PLAYCOUNT. No entry uses
		// ACCUM_SCORE, so calls of that type change nothing.
		achievementList.Add(new AchievementInfo("achievement_egyptian", 210, true,ACHIEVEMENT_TYPE.SCORE));
		achievementList.Add(new AchievementInfo("achievement_chinese", 420, true,ACHIEVEMENT_TYPE.SCORE));
		achievementList.Add(new AchievementInfo("achievement_parisienne", 630, true,ACHIEVEMENT_TYPE.SCORE));
		achievementList.Add(new AchievementInfo("achievement_travel_guide", 1000, true,ACHIEVEMENT_TYPE.SCORE));
		achievementList.Add(new AchievementInfo("achievement_travel_company_ceo", 3000, false,ACHIEVEMENT_TYPE.SCORE));
		
		achievementList.Add(new AchievementInfo("achievement_never_falliing", 10, false,ACHIEVEMENT_TYPE.ACCUM_OBJECT));
		achievementList.Add(new AchievementInfo("achievement_keep_flying", 100, false,ACHIEVEMENT_TYPE.ACCUM_OBJECT));
		achievementList.Add(new AchievementInfo("achievement_sky_crawler", 300, false,ACHIEVEMENT_TYPE.ACCUM_OBJECT));
		
		
		
		achievementList.Add(new AchievementInfo("achievement_beginer", 10, false,ACHIEVEMENT_TYPE.PLAYCOUNT));
		achievementList.Add(new AchievementInfo("achievement_sincere_worker", 100, true,ACHIEVEMENT_TYPE.PLAYCOUNT));
		achievementList.Add(new AchievementInfo("achievement_hard_worker", 500, true,ACHIEVEMENT_TYPE.PLAYCOUNT));
		achievementList.Add(new AchievementInfo("achievement_you_are_insane", 1000, true,ACHIEVEMENT_TYPE.PLAYCOUNT));
	}
	
	void OnAchievementLoaded(GooglePlayResult result)
	{
		if (result.isSuccess)
		{
		}
	}
	
    bool IsAchievementComplete(string achievementID)
    {
		if(SA_Singleton<UM_GameServiceManager>.Instance.GetAchievementProgress( achievementID ) >= 1f) {
			return true;
		}
		return false;
    }
	
	void OnAchievementUpdated(GP_GamesResult result)
	{
	}
	
	public void IncreaseAchievement(int value,ACHIEVEMENT_TYPE type)
	{
		if(!CSingletonMonobehaviour<DRADAFEN_PlatformManager>.Instance.IsLogIn()) return;
		int count = achievementList.Count;
		for(int i = 0 ; i < count; i++) {
			if(achievementList[i].achievement_type!=type) continue;
			if(type==ACHIEVEMENT_TYPE.SCORE) {
				// SCORE entries are touched only once the value reaches their goal: a score of 500
				// reaches 210 and 420 but not 630.
				if(achievementList[i].goal>value) continue;
			}
			// Progress is a percentage of the goal, worked out in float: PLAYCOUNT value 1 against
			// goal 10 gives 10, against goal 1000 it gives 0.1, and a score of 500 against goal
			// 210 gives about 238.
			float target = (float)value/achievementList[i].goal*100f;
			// On iPhone the current progress is added first, so each call raises the total instead
			// of replacing it; on other platforms only the step is sent to IncrementAchievement.
			if( Application.platform==RuntimePlatform.IPhonePlayer)
				target += SA_Singleton<UM_GameServiceManager>.Instance.GetAchievementProgress( achievementList[i].achievement_name );
			SA_Singleton<UM_GameServiceManager>.Instance.IncrementAchievement( achievementList[i].achievement_name, target );
		}
	}
	
	public void ShowAchievement()
	{
		if(Application.platform==RuntimePlatform.IPhonePlayer && !GameCenterManager.IsPlayerAuthenticated) {
			MobileNativeMessage msg = new MobileNativeMessage("Game Center Unavailable", "Player is not signed in");
			return;
		}
		
		SA_Singleton<UM_GameServiceManager>.Instance.ShowAchievementsUI();	
	}
}
