/*
 * Pause overlay that freezes the game for as long as it exists. Start saves the current time
 * scale, sets it to zero and pauses audio, and OnDestroy restores both. Because of that, resume,
 * restart and Escape all unpause simply by destroying the object. BxAds ExitGame and EnterGame are
 * called as a pair at those same two points.
 */
using UnityEngine;
using BxLib.BxAds;

public class MenuPause : MonoBehaviour
{
  public Button m_restart;
  public Button m_mainMenu;
  public Button m_resume;
  public Button m_facebookLike;
  public Button m_soundOn;
  public Button m_soundOff;
  public ToggleButton m_sound;
  public Button m_rate;
	
	[SerializeField]
	private string m_rateURL;

	/// <summary>
	/// Time scale in effect before the pause, written back in OnDestroy.
	/// </summary>
	protected float m_ts;
		
		private void
		Start()
		{
				m_ts = Time.timeScale;
				Time.timeScale = 0.0f;
				AudioListener.pause = true;

				m_restart.Click += this.RestartClick;
				m_mainMenu.Click += this.MainMenuClick;
				m_resume.Click += this.ResumeClick;
				m_facebookLike.Click += this.FacebookLikeClick;
				m_rate.Click += this.RateClick;
				m_sound.Click += this.SoundClick;

				// The toggle shows On when the volume is zero and Off otherwise. This matches
				// SoundClick, which flips the volume between 0 and 1.
				if (AudioListener.volume == 0.0f)
				{
						m_sound.Toggle(ToggleButton.On);
				}
				else
				{
						m_sound.Toggle(ToggleButton.Off);
				}

				BxAds.GetInstance().ExitGame();
		}
		
		private void
		Update()
		{
				if (Input.GetKeyUp(KeyCode.Escape))
				{
						Destroy(gameObject);
				}
		}
		
		private void
		OnDestroy()
		{
				Time.timeScale = m_ts;
				AudioListener.pause = false;

				BxAds.GetInstance().EnterGame();
		}

  private void SoundClick(ToggleButton toggle, Button button, Vector3 pointer)
  {
    if (AudioListener.volume > 0.0f)
    {
      AudioListener.volume = 0.0f;
    }
    else
    {
      AudioListener.volume = 1.0f;
    }
  }

  private void RateClick(Button button, Vector3 pointer)
  {
    Application.OpenURL(m_rateURL);
  }

  private void FacebookLikeClick(Button button, Vector3 pointer)
  {
  }

  private void SoundOnClick(Button button, Vector3 pointer)
  {
    AudioListener.volume = 0.0f;
  }

  private void SoundOffClick(Button button, Vector3 pointer)
  {
    AudioListener.volume = 1.0f;
  }
		
  private void ResumeClick(Button button, Vector3 pointer)
  {
    Destroy(gameObject);
  }
		
  private void MainMenuClick(Button button, Vector3 pointer)
  {
    SceneMainMenu();
  }

  private void RestartClick(Button button, Vector3 pointer)
  {
		// Destroying the overlay runs OnDestroy, so the saved time scale and audio pause state are
		// restored rather than left frozen.
		Application.LoadLevel(Application.loadedLevel);
		Destroy(gameObject);
  }

  private void SceneMainMenu()
  {
		Application.LoadLevel("Menu Home");
  }
}
