/*
 * Shows the objective text for the selected level whenever this object is enabled, and clears it
 * when disabled. The texts sit in a 26-slot array indexed by level number, so slot 0 is never
 * assigned. Most levels follow a repeating five-step cycle; levels 5, 10, 15, 20 and 25 differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInfoOnStartGame : MonoBehaviour {

	public Text textField;
	/// <summary>
	/// Indexed directly by StaticVariables.selectedLevel, taken as 1-based; the entries are
	/// refilled on each enable.
	/// </summary>
	string[] levelTexts = new string[26];

	void OnEnable()
	{
		levelTexts[1]="Pass Through All Rings\nIn Radar";
		levelTexts[6]="Pass Through All Rings\nIn Radar";
		levelTexts[11]="Pass Through All Rings\nIn Radar";
		levelTexts[16]="Pass Through All Rings\nIn Radar";
		levelTexts[21]="Pass Through All Rings\nIn Radar";

		levelTexts[2]="Follow the Radar to Land\nthe Flight in a Safe Area";
		levelTexts[7]="Follow the Radar to Land\nthe Flight in a Safe Area";
		levelTexts[12]="Follow the Radar to Land\nthe Flight in a Safe Area";
		levelTexts[17]="Follow the Radar to Land\nthe Flight in a Safe Area";
		levelTexts[22]="Follow the Radar to Land\nthe Flight in a Safe Area";

		levelTexts[3]="Drop the Boxes at Specific\n Points";
		levelTexts[8]="Drop the Boxes at Specific\n Points";
		levelTexts[13]="Drop the Boxes at Specific\n Points";
		levelTexts[18]="Drop the Boxes at Specific\n Points";
		levelTexts[23]="Drop the Boxes at Specific\n Points";

		levelTexts[4]="Collect All Stars and \npass through the Ring";
		levelTexts[9]="Collect All Stars and \npass through the Ring";
		levelTexts[14]="Collect All Stars and \npass through the Ring";
		levelTexts[19]="Collect All Stars and \npass through the Ring";
		levelTexts[24]="Collect All Stars and \npass through the Ring";

		levelTexts[5]="Rescue the One who got \nStuck in the Boat ";

		levelTexts[10]="Reach Target Area Showed\nIn Radar";
		levelTexts[15]="Reach Target Area Showed\nIn Radar";
		levelTexts[20]="Reach Target Area Showed\nIn Radar";

		levelTexts[25]="Search and Rescue Operation \nfor Crashed Plane";

		// For example, level 7 gives 7 mod 5 = 2, the landing text; a level above 25 would be out
		// of range.
		textField.text=levelTexts[StaticVariables.selectedLevel];
	}

	void OnDisable()
	{
		// The next enable rebuilds the text from the current level.
		textField.text=string.Empty;
	}

	// Use this for initialization
	void Start () {
	
	}
}
