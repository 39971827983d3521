/*
 * Seeds PlayerPrefs with starting progress on first launch, then copies the saved values into
 * StaticVariables on every enable, so other code reads them from there.
 */
using UnityEngine;

public class UnlockSetter : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {

		// HasValuesGotSet is written last, so these defaults apply only while it is missing, and
		// later runs keep saved progress.
		if(!PlayerPrefs.HasKey("HasValuesGotSet")) {
			// Set all initial unlocks and save States
			PlayerPrefs.SetString("UnlockedFlights","1_0_0_0_0_0_0_0_0_0_");
			PlayerPrefs.SetString("AchivedStars","0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_");
			PlayerPrefs.SetInt("TotalScore",1000);
			PlayerPrefs.SetInt("TotalStars",0);
			PlayerPrefs.SetInt("UnlockedLevels",1);
			PlayerPrefs.SetString("TutorialShown","false");
			PlayerPrefs.SetInt("LastSelectedFlight",0);
			PlayerPrefs.SetInt("TotalstarsCollectedInGame",0);
			PlayerPrefs.SetString("ShareAlreadyDone","false");
			PlayerPrefs.SetString("HasValuesGotSet","true");
		}

		StaticVariables.unlockedFlights = PlayerPrefs.GetString("UnlockedFlights");
		StaticVariables.totalScore = PlayerPrefs.GetInt("TotalScore");
		StaticVariables.totalStars=PlayerPrefs.GetInt("TotalStars");
		StaticVariables.unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		StaticVariables.tutoShown = PlayerPrefs.GetString("TutorialShown");
		StaticVariables.ratePopUpAlreadyShown = PlayerPrefs.GetString("RatePopUpShown");
		StaticVariables.selectedFlight=PlayerPrefs.GetInt("LastSelectedFlight");
		StaticVariables.totalcollectedStarsIngame=PlayerPrefs.GetInt("TotalstarsCollectedInGame");

		StaticVariables.shareAlreadyDone = PlayerPrefs.GetString("ShareAlreadyDone");


		// The array is allocated only while still null, so one filled earlier keeps its ten
		// entries across re-enables.
		if(StaticVariables.buyCosts==null){
			StaticVariables.buyCosts = new string[10];
		}

		for(int i=0; i<7;i++){
		}
	}
}
