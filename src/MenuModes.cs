/*
 * Mode-selection menu: each mode button writes its mode into the shared Configuration instance and
 * then opens the team menu, so the mode is stored before the scene changes. The tutorial button
 * sets the mode to Unknown and loads its scene directly. Back and Escape return to the home menu.
 */
using UnityEngine;

public class MenuModes : MonoBehaviour
{
  public Button m_wall;
  public Button m_target;
  public Button m_timeAttack;
  public Button m_back;
	public Button m_tutorial;
  public Button m_shootout;
		
		/// <summary>
		/// Hooks every button's Click event, so all six buttons must be assigned in the inspector.
		/// </summary>
		private void
		Start()
		{
				m_wall.Click += this.WallClick;
				m_target.Click += this.TargetClick;
				m_timeAttack.Click += this.TimeAttackClick;
				m_back.Click += this.BackClick;
				m_tutorial.Click += TutorialClick;
    m_shootout.Click += this.ShootoutClick;
    }

    private void ShootoutClick(Button button,Vector3 pointer)
    {
      Configuration.GetInstance().Mode = ModeIds.Shootout;
      SceneTeams();
    }
		
		private void
		TutorialClick(Button button, Vector3 pointer)
		{
				Configuration.GetInstance().Mode = ModeIds.Unknown;
				Application.LoadLevel("Tutorial");
		}
		
		private void
		BackClick(Button button, Vector3 pointer)
		{
				SceneMainMenu();
		}
		
		private void
		Update()
		{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
				Application.LoadLevel("Menu Home");
		}
		}
		
		private void
		WallClick(Button button, Vector3 pointer)
		{
				Configuration.GetInstance().Mode = ModeIds.Wall;
				SceneTeams();
		}
		
		private void
		TargetClick(Button button, Vector3 pointer)
		{
				Configuration.GetInstance().Mode = ModeIds.Target;
				SceneTeams();
		}
		
		private void
		TimeAttackClick(Button button, Vector3 pointer)
		{
				Configuration.GetInstance().Mode = ModeIds.TimeAttack;
				SceneTeams();
    }

    private void SceneMainMenu()
    {
		Application.LoadLevel("Menu Home");
    }

		/// <summary>
		/// Goes through MenuHandler, unlike the home-menu paths in this class, which call
		/// Application.LoadLevel directly.
		/// </summary>
		private void 
		SceneTeams()
		{
				MenuHandler.GetInstance().LoadScene("Menu Teams");
		}
}
