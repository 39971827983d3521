/*
 * Runs a first-run tutorial over the flight HUD, with the counter i marking the next step to show.
 * Start shows the radar hint when StaticVariables.tutoShown is "false"; otherwise it hides the
 * tutorial objects and lets the slider move. Each NextTuto call shows one step and advances i.
 * Steps one to five wait for outside calls. Later steps are triggered by Update polling the slider
 * and altitude, and by a delayed Invoke. The last step saves "true" under "TutorialShown" in
 * PlayerPrefs. TutoForSecondLevel is a separate finger hint that hides itself after six seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    public GameObject finger;
    public Vector3 touchPosForSlider;
    public GameObject mobileModel;
    public GameObject TutoText1, TutoText2,seconfLevelTutoText;
    public GameObject speedMeterTuto, radarTuto, brakeTuto, heightTuto, objectiveTuto;
    public Text tutoText;
    public GameObject blackTexture;
    public GameObject tutoBG, okBtn;
    /// <summary>
    /// Index of the step NextTuto shows next. Start sets it to 1 after the radar step, so cases 1
    /// to 8 run in order. Case 8 does not increment it, so any later call repeats case 8.
    /// </summary>
    private int i;
    /// <summary>
    /// Holds the resting coordinate of whichever callout is being animated. Each step overwrites
    /// it.
    /// </summary>
    private float Val;

    /// <summary>
    /// Unity calls OnEnable before Start, so every hint starts hidden and Start decides what
    /// reappears. Re-enabling the object later hides the current hint without restoring it.
    /// </summary>
    private void OnEnable()
    {
        tutoText.text = string.Empty;
        radarTuto.SetActive(false);
        brakeTuto.SetActive(false);
        heightTuto.SetActive(false);
        speedMeterTuto.SetActive(false);
        objectiveTuto.SetActive(false);
        finger.SetActive(false);
        tutoBG.SetActive(false);
        okBtn.SetActive(false);
    }

    void Start()
    {
        mobileModel.SetActive(false);
        if (StaticVariables.tutoShown == "false")
        {
            radarTuto.SetActive(true);
            Val = radarTuto.transform.position.x;
            // With MoveFrom on a loop, the callout jumps 0.03 to the right of its place and slides
            // back, over and over. For example, Val 1.00 gives motion from 1.03 to 1.00.
            // ignoreTimeScale keeps it moving even while Time.timeScale is 0.
            iTween.MoveFrom(radarTuto.gameObject, iTween.Hash("x", Val+0.03f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop,"ignoreTimeScale",true));
            tutoText.text = "The Radar Will Give Info About Targets";
            tutoBG.SetActive(true);
            okBtn.SetActive(true);
            i++;
        }
        else
        {
            finger.SetActive(false);
            mobileModel.SetActive(false);
            TutoText1.SetActive(false);
            TutoText2.SetActive(false);
            blackTexture.SetActive(false);
            StaticVariables.slidercanMove = true;
            tutoBG.SetActive(false);
            okBtn.SetActive(false);
        }
    }


    void AfterShowingAllTuto()
    {

    }

    public void NextTuto()
    {
        // Each case hides the previous step's object before showing its own, so only one callout
        // is visible at a time.
        switch (i)
        {
            case 1:
                radarTuto.SetActive(false);              
                Val = speedMeterTuto.transform.position.y;
                speedMeterTuto.SetActive(true);
                iTween.MoveFrom(speedMeterTuto.gameObject, iTween.Hash("y", Val + 0.03f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "ignoreTimeScale", true));
                tutoText.text = "Air speed Indicators displays flight speed";
                tutoBG.SetActive(true);
                okBtn.SetActive(true);
                i++;
                break;

            case 2:
                speedMeterTuto.SetActive(false);              
                Val = heightTuto.transform.position.x;
                heightTuto.SetActive(true);
                iTween.MoveFrom(heightTuto.gameObject, iTween.Hash("x", Val + 0.03f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "ignoreTimeScale", true));
               
                tutoText.text = "Indicates the height of flight from sea level";
                tutoBG.SetActive(true);
                okBtn.SetActive(true);
                i++;
                break;

            case 3:
                heightTuto.SetActive(false);
               
                Val = brakeTuto.transform.position.y;
                brakeTuto.SetActive(true);
                iTween.MoveFrom(brakeTuto.gameObject, iTween.Hash("y", Val + 0.03f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "ignoreTimeScale", true));
                tutoText.text = "Used for landing quickly";
                tutoBG.SetActive(true);
                okBtn.SetActive(true);
                i++;
                break;

            case 4:
                tutoText.text = "Current objective";
                brakeTuto.SetActive(false);             
                Val = objectiveTuto.transform.position.x;
                objectiveTuto.SetActive(true);
                iTween.MoveFrom(objectiveTuto.gameObject, iTween.Hash("x", Val + 0.03f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "ignoreTimeScale", true));
              
                tutoBG.SetActive(true);
                okBtn.SetActive(true);
                i++;
                break;

            // Ends the HUD callouts, frees the slider and restores Time.timeScale to 1. It then
            // loops the finger from touchPosForSlider toward y 0.3. With i now 6, Update starts
            // watching the slider.
            case 5:
                tutoText.text = string.Empty;
                objectiveTuto.SetActive(false);
                blackTexture.SetActive(false);
                StaticVariables.slidercanMove = true;
                finger.SetActive(true);
                finger.transform.position = touchPosForSlider;
                iTween.MoveTo(finger, iTween.Hash("y", 0.3, "time", 2, "loopType",
                    iTween.LoopType.loop, "easeType", iTween.EaseType.linear, "ignoreTimeScale", true));
                tutoBG.SetActive(false);
                okBtn.SetActive(false);
                Time.timeScale = 1;
                i++;
                break;

            // Reached from Update once the slider passes 0.35. It rocks the phone model around its
            // local z axis.
            case 6:
                mobileModel.SetActive(true);
                iTween.RotateTo(mobileModel.gameObject, iTween.Hash("z", 60, "easetype", iTween.EaseType.linear,
                    "looptype", iTween.LoopType.pingPong, "time", 2, "islocal", true, "ignoreTimeScale", true));
                TutoText1.SetActive(true);
                i++;
                break;

            // Reached from Update once TutoText1 is showing and the altitude passes 30. It snaps
            // the model to a fixed pose before rocking it around x. After five seconds the Invoke
            // calls NextTuto again, which runs case 8.
            case 7:
                iTween.Stop(mobileModel.gameObject);
                mobileModel.transform.localEulerAngles = new Vector3(-30, 90, 90);
                iTween.RotateTo(mobileModel.gameObject, iTween.Hash("x", 30, "easetype", iTween.EaseType.linear,
                    "looptype", iTween.LoopType.pingPong, "time", 2, "islocal", true, "ignoreTimeScale", true));
                TutoText1.SetActive(false);
                TutoText2.SetActive(true);
                Invoke("After", 5f);
                i++;
                break;

            // Saving to PlayerPrefs as well as the static flag lets the "true" value outlast this
            // session.
            case 8:
                TutoText1.SetActive(false);
                TutoText2.SetActive(false);
                mobileModel.SetActive(false);
                StaticVariables.tutoShown = "true";
                PlayerPrefs.SetString("TutorialShown", "true");
                break;
        }
    }

    /// <summary>
    /// Invoke finds this method by its name string, so renaming it silently stops step 8 from
    /// running.
    /// </summary>
    void After()
    {
        NextTuto();
    }

    void Update()
    {
        if (StaticVariables.tutoShown == "false")
        {
            // Steps up to five advance only through outside NextTuto calls. Past five, this method
            // moves the tutorial along itself.
            if (i <= 5)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    
                }
            }

            else
            {
                // Checking that the finger is active makes this fire once, because the finger is
                // hidden before NextTuto runs.
                if (StaticVariables.sliderVal > 0.35f && finger.activeInHierarchy)
                {
                    finger.SetActive(false);
                    NextTuto();
                }

                else if (TutoText1.activeInHierarchy && GameManager._manager.distancefromEarth > 30)
                {
                    // Hiding TutoText1 first stops this branch from firing again on the next
                    // frame.
                    TutoText1.SetActive(false);
                    NextTuto();
                }
            }
        }
    }



    /// <summary>
    /// Unlike case 5, this tween omits ignoreTimeScale and runs from y 0.3 back to the touch point.
    /// Invoke also uses scaled time, so a timeScale of 0 would stall both the motion and the
    /// hiding.
    /// </summary>
    public void TutoForSecondLevel()
    {
        finger.SetActive(true);
        seconfLevelTutoText.SetActive(true);
        finger.transform.position = touchPosForSlider;
        iTween.MoveFrom(finger, iTween.Hash("y", 0.3, "time", 2, "loopType",
                    iTween.LoopType.loop, "easeType", iTween.EaseType.linear));
        Invoke("After1", 6f);
    }

    /// <summary>
    /// Called by name through Invoke six seconds after TutoForSecondLevel.
    /// </summary>
    void After1()
    {
        finger.SetActive(false);
        seconfLevelTutoText.SetActive(false);
    }

}
