/*
 * Runs the main menu screen. Start hooks the button handlers, sets the sound toggle from the
 * global audio volume and registers this object as a BxAds listener, which OnDestroy removes. Play
 * loads the "Menu Modes" scene and More hands off to the ad service. Escape first leaves
 * cross-promotion bubble mode if it is active; otherwise Quit asks the ad service to exit, and the
 * app quits when that exit ad closes, or at once if there is no ad service.
 */
using UnityEngine;
using BxLib.BxAds;
using BxLib.BxAds.CrossPromotion;

public class MenuMain : MonoBehaviour
	, IBXListener
{
	//BUTTONS
	public Button 				m_play;
	public Button 				m_scores;
	public ToggleButton			m_sound;
	public Button				m_rate;
	public Button				m_likeFacebook;
	public Button				m_more;
	
	[SerializeField]
	private string				m_moreURL;

	// Use this for initialization
	private void Start() 
	{
		m_play.Click += PlayClick;
		m_scores.Click += ScoresClick;
		m_rate.Click += RateClick;
		m_likeFacebook.Click += LikeFacebookClick;
		m_more.Click += MoreClick;
		m_sound.Click += SoundClick;

		// A volume of exactly 0 shows the toggle On; any other volume, such as 0.5, shows it Off.
		if(AudioListener.volume == 0.0f)
		{
			m_sound.Toggle(ToggleButton.On);
		}
		else
		{
			m_sound.Toggle(ToggleButton.Off);
		}

		BxAds.GetInstance().AddListener(this);
	}



	//BUTTON HANDLER
	private void SoundClick(ToggleButton toggle, Button button, Vector3 pointer)
    {
        // Any nonzero volume, such as 0.3, is muted to 0; from 0 it goes to 1, not back to the
        // earlier level.
        if (AudioListener.volume > 0.0f)
        {
            AudioListener.volume = 0.0f;
        }
        else
        {
            AudioListener.volume = 1.0f;
        }

    }

	private void MoreClick ( Button button, Vector3 pointer)
	{
		BxAds.GetInstance ().OnMoreGames ();
	}

	private void LikeFacebookClick (Button button, Vector3 pointer)
	{
	}

	private void RateClick (Button button, Vector3 pointer)
	{
	}

	private void ScoresClick(Button button, Vector3 pointer)
	{
	}
	
	void Update()
	{  
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The bubble takes the first Escape press, so a second press is needed to quit.
            if (QuitCrosspromotion() == false)
            {
                Quit();
            }
        }
	}

    private bool QuitCrosspromotion()
    {
        bool result = false;
        if(CrossPromotionManager.GetInstance() != null && CrossPromotionManager.GetInstance().isInBubbleMode)
        {
            CrossPromotionManager.GetInstance().ExitBubbleMode();
            result = true;
        }
        return result;
    }
    private void Quit()
    {
        if (BxAds.GetInstance() != null)
        {
            BxAds.GetInstance().OnExit();
        }
        else
        {
            Application.Quit();
        }
        
    }

	private void PlayClick ( Button button, Vector3 pointer)
	{
		SceneModes();
	}
	
	private void SceneModes()
	{
		MenuHandler.GetInstance().LoadScene("Menu Modes");
	}
	
	public void OnDestroy()
	{
		Debug.Log ("MenuMain.OnDestroy()");
        BxAds.GetInstance().RemoveListener(this);
	}

    #region IBXListener
    public void onAdLoadClosed() { }
    public void onAdWinClosed() { }
    public void onAdLoseClosed() { }
    /// <summary>
    /// This is the end of the exit path that Quit starts through OnExit.
    /// </summary>
    public void onAdExitClosed()
    {
        Application.Quit();
    }
    public void onAdRewardedClosed()
    {
    }
    #endregion
}
