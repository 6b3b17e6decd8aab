using UnityEngine;
using BxLib.BxAds;

public class MenuGameOver : MonoBehaviour, IBXListener
{
	public GUIText m_score;
	public GUIText m_highScore;
	public Button m_restart;
	public Button m_menu;
	public Button m_share;

	// Use this for initialization
	void Start()
	{
		m_restart.Click += RestartClick;
		m_menu.Click += MenuClick;
		m_share.Click += FBShareClick;
		m_restart.gameObject.SetActive(false);
		m_menu.gameObject.SetActive(false);
		m_share.gameObject.SetActive(false);
		BxAds.GetInstance().AddListener(this);
		BxAds.GetInstance().ExitGame();
		BxAds.GetInstance().OnLose();
	}

	void OnDestroy()
	{
		Debug.Log("MenuGameOver.OnDestroy()");
		BxAds.GetInstance().RemoveListener(this);
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.LoadLevel("Menu Modes");
		}
	}

	void FBShareClick(Button button, Vector3 pointer)
	{
		if (BxAds.GetInstance() != null)
		{
			BxAds.GetInstance().OnShare("Soccer Football World Cup", "I'm playing Futbol Football World Cup. Check it out now!");
		}
	}

	void MenuClick(Button button, Vector3 pointer)
	{
		SceneMainMenu();
	}

	void RestartClick(Button button, Vector3 pointer)
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void DisplayScore(int score)
	{
		m_score.text = score.ToString();
	}

	public void DisplayHighScore(int score)
	{
		m_highScore.text = score.ToString();
	}

    void SceneMainMenu()
    {
		MenuHandler.GetInstance().LoadScene("Menu Home");
    }
	public void onAdLoadClosed(){		
	}
	
	public void onAdWinClosed(){		
	}
	
	public void onAdLoseClosed(){
		m_restart.gameObject.SetActive(true);
		m_menu.gameObject.SetActive(true);
		m_share.gameObject.SetActive(true);
	}
	
	public void onAdExitClosed(){			
	}
	
	public void onAdRewardedClosed(){		
	}
}
